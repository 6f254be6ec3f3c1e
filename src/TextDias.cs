using UnityEngine;

/// <summary>
/// Each frame shows the day, for example "Dia 3/40", or "Final" once ControlePlayer reports the
/// end.
/// </summary>
public class TextDias : MonoBehaviour {
	GUIText gtxt;
	ControlePlayer controle;

	void Start () {
		gtxt = guiText;
		controle = GameObject.Find("#Controle").GetComponent<ControlePlayer>();
	}
	
	void Update () {
		if( controle.final ) {
			gtxt.text = "Final";
		}
		else {
			gtxt.text = "Dia " + GerenciadorGlobal.Dia + "/" + GerenciadorGlobal.DiaFinal;
		}
	}
}
