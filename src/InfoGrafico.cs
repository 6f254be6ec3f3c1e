/*
 * Holds per-link histories for the charts: one list per link for stock, orders, daily cost,
 * backlog and backorder, all filled by other components rather than by this class.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfoGrafico : MonoBehaviour {

	public List<int> estoqueBar = new List<int>();
	public List<int> estoqueAtacadista = new List<int>();
	public List<int> estoqueDistribuidor = new List<int>();
	public List<int> estoqueFabrica = new List<int>();

	/// <summary>
	/// GerenciadorGame.passaTurno appends each link's order here, one entry per turn, in turn
	/// order.
	/// </summary>
	public List<int> pedidoBar = new List<int>();
	public List<int> pedidoAtacadista = new List<int>();
	public List<int> pedidoDistribuidor = new List<int>();
	public List<int> pedidoFabrica = new List<int>();

	public List<int> custoDiarioBar = new List<int>();
	public List<int> custoDiarioAtacadista = new List<int>();
	public List<int> custoDiarioDistribuidor = new List<int>();
	public List<int> custoDiarioFabrica = new List<int>();

	public List<int> backlogBar = new List<int>();
	public List<int> backlogAtacadista = new List<int>();
	public List<int> backlogDistribuidor = new List<int>();
	public List<int> backlogFabrica = new List<int>();

	public List<int> backorderBar = new List<int>();
	public List<int> backorderAtacadista = new List<int>();
	public List<int> backorderDistribuidor = new List<int>();
	public List<int> backorderFabrica = new List<int>();

	void Start () {
	
	}
	
	void Update () {
	
	}
}
