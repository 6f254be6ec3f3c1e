/*
 * Highlights one building at a time by swapping its renderer's materials between a normal and a
 * glow set, with GerenciadorGame calling gerarGlow for the link whose turn it is. Start must find
 * all four buildings by scene path first, since every gerarGlow call writes to all four.
 */
using UnityEngine;

public class Glow : MonoBehaviour {

	GameObject bar;
	GameObject atacadista;
	GameObject distribuidor;
	GameObject fabrica;

	/// <summary>
	/// Public so the scene can supply them; each array replaces a building's whole material list.
	/// </summary>
	public Material[] barMaterialsNormal;
	public Material[] barMaterialsGlow;
	public Material[] atacadistaMaterialsNormal;
	public Material[] atacadistaMaterialsGlow;
	public Material[] distribuidorMaterialsNormal;
	public Material[] distribuidorMaterialsGlow;
	public Material[] fabricaMaterialsNormal;
	public Material[] fabricaMaterialsGlow;

	void Start () {
		bar = GameObject.Find("PF_Beer/PF_City/Bar");
		atacadista = GameObject.Find("PF_Beer/PF_City/Atacadista");
		distribuidor = GameObject.Find("PF_Beer/PF_City/Distribuidora");
		fabrica = GameObject.Find("PF_Beer/PF_City/Industry");
	}
	
	void Update () {
		// Key A forces index 1, lighting only the bar, outside the turn flow.
		if( Input.GetKeyDown(KeyCode.A) ) {
			gerarGlow(1);
		}
	}

	/// <summary>
	/// 0 sets all four to normal; 1 to 4 make the bar, atacadista, distribuidor or fabrica glow and
	/// reset the other three; any other value leaves the materials unchanged.
	/// </summary>
	public void gerarGlow( int estabelecimento ) {
		switch( estabelecimento ) {
		case 0 : 
				bar.renderer.materials = barMaterialsNormal;
				atacadista.renderer.materials = atacadistaMaterialsNormal;
				distribuidor.renderer.materials = distribuidorMaterialsNormal;
				fabrica.renderer.materials = fabricaMaterialsNormal;
				break;
		case 1 : 
				bar.renderer.materials = barMaterialsGlow;
				atacadista.renderer.materials = atacadistaMaterialsNormal;
				distribuidor.renderer.materials = distribuidorMaterialsNormal;
				fabrica.renderer.materials = fabricaMaterialsNormal;
				break;
		case 2 : 
				bar.renderer.materials = barMaterialsNormal;
				atacadista.renderer.materials = atacadistaMaterialsGlow;
				distribuidor.renderer.materials = distribuidorMaterialsNormal;
				fabrica.renderer.materials = fabricaMaterialsNormal;
				break;
		case 3 : 
				bar.renderer.materials = barMaterialsNormal;
				atacadista.renderer.materials = atacadistaMaterialsNormal;
				distribuidor.renderer.materials = distribuidorMaterialsGlow;
				fabrica.renderer.materials = fabricaMaterialsNormal;
				break;
		case 4 : 
				bar.renderer.materials = barMaterialsNormal;
				atacadista.renderer.materials = atacadistaMaterialsNormal;
				distribuidor.renderer.materials = distribuidorMaterialsNormal;
				fabrica.renderer.materials = fabricaMaterialsGlow;
				break;
		default : break;
		}
	}
}
