/*
 * Animation-event callbacks that clear the animando and volta flags on the "#Controle" object's
 * ControlePlayer.
 */
using UnityEngine;

public class FinalAnimacao : MonoBehaviour 
{

	public void AcabouAnimacao()
	{
		GameObject.Find ("#Controle").GetComponent<ControlePlayer>().animando = false;	
	}	
	
	public void AcabouVolta()
	{
		GameObject.Find ("#Controle").GetComponent<ControlePlayer>().volta = false;
	}
	
}
