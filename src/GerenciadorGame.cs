/*
 * Runs the supply-chain turn cycle: after XmlLoad has parsed its settings, Start seeds the static
 * state in GerenciadorGlobal, and passaTurno hands the decision from Bar to Atacadista to
 * Distribuidor to Fabrica and back to Bar. Each hand-off stores the order as the next link's
 * demand, logs it in InfoGrafico, resets ControlePlayer's timer and moves the Glow highlight;
 * ending the Fabrica turn also sets the bar's demand through novoDia.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

public class GerenciadorGame : MonoBehaviour {
	/// <summary>
	/// Found by name in Start and null until then, so passaTurno and novoDia must not run before
	/// Start ends.
	/// </summary>
	private XmlLoad xmlLoad;
	private ControlePlayer ctrlPlayer;
	private Glow glow;
	private InfoGrafico infoGrafico;

	/// <summary>
	/// Waits 0.1 s so the other components' Start has run first; XmlLoad reads its file
	/// asynchronously, so it then waits each frame until xmlLogistica is read.
	/// </summary>
	private IEnumerator Start () {
		yield return new WaitForSeconds(0.1f);
		xmlLoad = GameObject.Find("XmlLoad").GetComponent<XmlLoad>();
		while( xmlLoad.xmlLogistica == null ) yield return null;
		ctrlPlayer = GameObject.Find("#Controle").GetComponent<ControlePlayer>();
		glow = GameObject.Find("#Glow").GetComponent<Glow>();
		infoGrafico = GameObject.Find("#InfoGrafico").GetComponent<InfoGrafico>();

		// The bar's first demand is fixed at 40, the same value novoDia keeps before day 5.
		GerenciadorGlobal.Dia = 0;
		GerenciadorGlobal.DiaFinal = 40;
		GerenciadorGlobal.EstoqueBar = xmlLoad.xmlLogistica.EstoqueBarInicial;
		GerenciadorGlobal.LimiteBar = xmlLoad.xmlLogistica.LimiteEstoqueBar;
		GerenciadorGlobal.DemandaMinima = xmlLoad.xmlLogistica.DemandaMinima;
		GerenciadorGlobal.DemandaMaxima = xmlLoad.xmlLogistica.DemandaMaxima;
		GerenciadorGlobal.DemandaBar = 40;
		GerenciadorGlobal.EstoqueDistribuidor = xmlLoad.xmlLogistica.EstoqueDistribuidorInicial;
		GerenciadorGlobal.LimiteDistribuidor = xmlLoad.xmlLogistica.LimiteEstoqueDistribuidor;
		GerenciadorGlobal.EstoqueAtacadista = xmlLoad.xmlLogistica.EstoqueAtacadistaInicial;
		GerenciadorGlobal.LimiteAtacadista = xmlLoad.xmlLogistica.LimiteEstoqueAtacadista;
		GerenciadorGlobal.EstoqueFabrica = xmlLoad.xmlLogistica.EstoqueFabricaInicial;
		GerenciadorGlobal.LimiteFabrica = xmlLoad.xmlLogistica.LimiteEstoqueFabrica;
		GerenciadorGlobal.CustoEstoque = xmlLoad.xmlLogistica.CustoEstoque;
		GerenciadorGlobal.CustoBacklog = xmlLoad.xmlLogistica.CustoBacklog;
		GerenciadorGlobal.CustoBackorder = xmlLoad.xmlLogistica.CustoBackorder;
		// Costs, backlogs, backorders and upstream demands restart at zero, since static fields
		// keep their values across scene loads.
		GerenciadorGlobal.CustoBar = GerenciadorGlobal.CustoAtacadista = GerenciadorGlobal.CustoDistribuidor = GerenciadorGlobal.CustoFabrica = 0;
		GerenciadorGlobal.BackLogBar = GerenciadorGlobal.BackLogAtacadista = GerenciadorGlobal.BackLogDistribuidor = GerenciadorGlobal.BackLogFabrica = 0;
		GerenciadorGlobal.BackOrderBar = GerenciadorGlobal.BackOrderAtacadista = GerenciadorGlobal.BackOrderDistribuidor = GerenciadorGlobal.BackOrderFabrica = 0;
		GerenciadorGlobal.DemandaAtacadista = GerenciadorGlobal.DemandaDistribuidor = GerenciadorGlobal.DemandaFabrica = GerenciadorGlobal.DemandaMateriaPrima = 0;
	}
		
	private void Update () {
	}

	/// <summary>
	/// demanda is the order placed by the link named in estabelecimento; any other name falls to
	/// default and changes nothing.
	/// </summary>
	public void passaTurno( string estabelecimento, int demanda ) {
		switch( estabelecimento ) {
			case "Bar" :
				GerenciadorGlobal.DemandaAtacadista = demanda;
				infoGrafico.pedidoBar.Add(demanda);
				GerenciadorGlobal.estabelecimentoPlayer = "Atacadista";
				ctrlPlayer.timerDecisao = 60;
				ctrlPlayer.animando = true;
				// Glow index 2 lights the Atacadista, the next link to decide; the Fabrica case
				// passes 0, which clears every highlight.
				glow.gerarGlow(2);
				break;
			case "Atacadista" :
				GerenciadorGlobal.DemandaDistribuidor = demanda;
				infoGrafico.pedidoAtacadista.Add(demanda);
				GerenciadorGlobal.estabelecimentoPlayer = "Distribuidor";
				ctrlPlayer.timerDecisao = 60;
				ctrlPlayer.animando = true;
				glow.gerarGlow(3);
				break;
			case "Distribuidor" :
				GerenciadorGlobal.DemandaFabrica = demanda;
				infoGrafico.pedidoDistribuidor.Add(demanda);
				GerenciadorGlobal.estabelecimentoPlayer = "Fabrica";
				ctrlPlayer.timerDecisao = 60;
				ctrlPlayer.animando = true;
				glow.gerarGlow(4);
				break;
			case "Fabrica" :
				GerenciadorGlobal.DemandaMateriaPrima = demanda;
				infoGrafico.pedidoFabrica.Add(demanda);
				GerenciadorGlobal.estabelecimentoPlayer = "Bar";
				ctrlPlayer.timerDecisao = 60;
				ctrlPlayer.animando = true;
				glow.gerarGlow(0);
				novoDia();
				break;
			default :
				break;
		}
	}

	public void novoDia() {
		ctrlPlayer.hideMenu();
		// Example: with DemandaMinima 20 and DemandaMaxima 30, the int overload Random.Range(20,
		// 31) excludes 31, giving 20 to 30 inclusive; days 0 to 4 keep 40.
		if( GerenciadorGlobal.Dia < 5 ) {
			GerenciadorGlobal.DemandaBar = 40;
		}
		else {
			//Aleatoriedade dos pedidos no bar
			GerenciadorGlobal.DemandaBar = UnityEngine.Random.Range( GerenciadorGlobal.DemandaMinima, GerenciadorGlobal.DemandaMaxima + 1 );
		}
	}
}
