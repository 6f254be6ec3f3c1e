/*
 * Shows four centered IMGUI buttons, 50 px apart, for choosing the player's stage. The choice is
 * stored in GerenciadorGlobal.estabelecimentoPlayer, then scene index 1 is loaded.
 */
using UnityEngine;

public class EscolhaEstabelecimento : MonoBehaviour 
{
	void OnGUI()
	{
		// The stored strings must exactly match the case labels that the game scene switches on.
		if(GUI.Button(new Rect(Screen.width/2-50, 200, 100, 40), "Bar"))
        {
			GerenciadorGlobal.estabelecimentoPlayer = "Bar";
			Application.LoadLevel(1);
        }
		if(GUI.Button(new Rect(Screen.width/2-50, 250, 100, 40), "Atacadista"))
        {
			GerenciadorGlobal.estabelecimentoPlayer = "Atacadista";
			Application.LoadLevel(1);
        }
		if(GUI.Button(new Rect(Screen.width/2-50, 300, 100, 40), "Distribuidor"))
        {
			GerenciadorGlobal.estabelecimentoPlayer = "Distribuidor";   
			Application.LoadLevel(1);
        }
		if(GUI.Button(new Rect(Screen.width/2-50, 350, 100, 40), "Fabrica"))
        {
			GerenciadorGlobal.estabelecimentoPlayer = "Fabrica";
			Application.LoadLevel(1);
        }
		
	}
}
