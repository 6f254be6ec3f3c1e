/*
 * Hands a moving object its next route when it enters this trigger. Only colliders that share this
 * object's tag are handled, and each one receives the trigger's distance, origin, destination,
 * rotation and advance flag through SendMessage.
 */
using UnityEngine;

public class TriggerTrajeto : MonoBehaviour {

	public Transform origem;
	public Transform destino;
	public Transform waypointIda;
	public Transform waypointVolta;
	public float distanciaPercorrer;
	public float distanciaIda;
	public float distanciaVolta;
	public int grausRotacionar;
	public string direcao = "Proximo"; //anterior; proximo
	public bool podeAvancar = true; // pode avancar para proximo objeto trigger


	void OnTriggerEnter( Collider other ) {
		if (other.tag == transform.tag) {
			AlteraTrajeto (other.transform);
		}
	}

	void AlteraTrajeto( Transform other ) {
		// SendMessage runs handlers synchronously in this order, so TriggerTrajetoNovo sees the
		// new values; DontRequireReceiver skips objects that have no handler.
		other.SendMessage ("DefineDistancia", distanciaPercorrer, SendMessageOptions.DontRequireReceiver);
		other.SendMessage ("DefineOrigem", origem, SendMessageOptions.DontRequireReceiver);
		other.SendMessage ("DefineDestino", destino, SendMessageOptions.DontRequireReceiver);
		other.SendMessage ("DefineRotation", grausRotacionar, SendMessageOptions.DontRequireReceiver);
		other.SendMessage ("TriggerTrajetoNovo", SendMessageOptions.DontRequireReceiver);
		other.SendMessage ("PodeIr", podeAvancar, SendMessageOptions.DontRequireReceiver);
	}

	void AlteraParametros() {
		if( direcao == "Proximo" ) {
		}
		else if( direcao == "Anterior" ) {
		}
	}
}
