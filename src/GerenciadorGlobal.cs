using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Static state shared by every script; values persist across scene loads until Start in
/// GerenciadorGame sets them again.
/// </summary>
public class GerenciadorGlobal : MonoBehaviour {
	public static int TempoEntregaDistribuidor;
	public static int TempoEntregaAtacadista;
	public static int TempoEntregaFabrica;
	public static int EstoqueBar;
	public static int EstoqueDistribuidor;
	public static int EstoqueAtacadista;
	public static int EstoqueFabrica;
	public static int LimiteBar;
	public static int LimiteDistribuidor;
	public static int LimiteAtacadista;
	public static int LimiteFabrica;
	public static int DemandaMinima;
	public static int DemandaMaxima;
	public static int DemandaBar;
	/// <summary>
	/// Each Demanda field holds the order placed on that stage by the stage downstream of it;
	/// DemandaMateriaPrima is the factory's own order.
	/// </summary>
	public static int DemandaDistribuidor;
	public static int DemandaAtacadista;
	public static int DemandaFabrica;
	public static int DemandaMateriaPrima;
	public static int BackLogBar;
	public static int BackLogAtacadista;
	public static int BackLogDistribuidor;
	public static int BackLogFabrica;
	public static int BackOrderBar;
	public static int BackOrderAtacadista;
	public static int BackOrderDistribuidor;
	public static int BackOrderFabrica;
	public static int Dia;		// Dia da execucao - CURRENT
	public static int DiaFinal;	// Fim do jogo - TOTAL

	public static int CustoEstoque;		// Custo Diario de Estoque
	public static int CustoBacklog;		// Custo Diario de Backlog (faltou produto)
	public static int CustoBackorder;	// Custo Diario de Backorder (estocou o problema)

	// Custos diarios repassados para o Grafico
	public static int CustoBar;
	public static int CustoAtacadista;
	public static int CustoDistribuidor;
	public static int CustoFabrica;
	/// <summary>
	/// Name of the stage whose turn it is; it must match the case labels in passaTurno exactly.
	/// </summary>
	public static string estabelecimentoPlayer = "Bar";
}
