/*
 * Runs one player's daily turn in a four-stage supply chain made up of Bar, Atacadista,
 * Distribuidor and Fabrica. Update advances a day timer, fades the ambient light and recolors the
 * 3D establishments. After six seconds it calls atualizaDados once, which moves stock along the
 * chain, caps it at each limit and prices it through gerarCustos. While the decision menu is open,
 * a 60-second countdown runs, and OnGUI shows the player's panel and reads a numeric order. The
 * order is sent to gerGame.passaTurno on Enter, on Enviar, or when the countdown expires, and
 * hideMenu restarts the cycle. State is shared through static GerenciadorGlobal fields, and chart
 * data goes into InfoGrafico lists.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class ControlePlayer_old : MonoBehaviour
{
	public GerenciadorGame gerGame;
	public GUIText timerText;
	/// <summary>
	/// Parsed order quantity. int.TryParse sets it to 0 whenever the text is empty or unparsable.
	/// </summary>
	private int qtdPedido;
	/// <summary>
	/// Order text typed by the player. OnGUI limits it to 3 characters and strips non-digits, so it
	/// is empty or a value from 0 to 999.
	/// </summary>
	private string inserirPedido = string.Empty;
	/// <summary>
	/// True while the decision interface and countdown are active. Update sets it after 6 s, and
	/// only hideMenu clears it.
	/// </summary>
	private bool showMenu;
	
	/// <summary>
	/// Seconds elapsed in the current day's animation. It grows only while diaAtual is below
	/// GerenciadorGlobal.Dia, and hideMenu resets it to 0.
	/// </summary>
	public float timerDay;
	/// <summary>
	/// Guard so atualizaDados runs once per day, even though Update sees timerDay &gt; 6 on every
	/// later frame. Only hideMenu clears it.
	/// </summary>
	private bool atualizou;
	/// <summary>
	/// Seconds left to decide. It is reset to 60 after every submitted order.
	/// </summary>
	public float timerDecisao = 60f;
	/// <summary>
	/// Set once diaAtual reaches GerenciadorGlobal.DiaFinal. OnGUI then shows the cost screen, and
	/// nothing here unsets it.
	/// </summary>
	private bool final;
	
	/// <summary>
	/// Local day counter. atualizaDados increments it together with GerenciadorGlobal.Dia, so the
	/// gap between the two stays the same.
	/// </summary>
	private int diaAtual = -1;
	
	//cores de noite e dia
	private Color dayColor = new Color(0.3f, 0.3f, 0.3f);
	private Color nightColor = new Color(0f, 0f, 0f);
	
	/// <summary>
	/// Cost of the current turn per stage. atualizaDados sets the backlog part, gerarCustos adds
	/// holding or backorder cost, records the total in infoGrafico and zeroes it.
	/// </summary>
	private int custoTurnoBar;
	private int custoTurnoAtacadista;
	private int custoTurnoDistribuidor;
	private int custoTurnoFabrica;
	
	
	/// <summary>
	/// Interpolation progress for the ambient light. It grows by deltaTime, so a full fade takes
	/// about 1 s; it is reset between the two fades and in hideMenu.
	/// </summary>
	private float lerpFactor;
	//GameObjects dos Estabelecimentos (em 3D)
	private GameObject bar;
	private GameObject distribuidor;
	private GameObject atacadista;
	private GameObject fabrica;
	//Materiais para alterar os estabelecimento caso seja o player
	public Material[] materials;
	//Estilo para o campo de texto
	public GUIStyle myStyle;
	
	//Tempo para realizar a decisao
	private MeshRenderer tempoBarra;
	
	//GameObjects das telas (GUi)
	private GameObject TelaBar;
	private GameObject TelaAtacadista;
	private GameObject TelaDistribuidor;
	private GameObject TelaFabrica;
	private GameObject TelaCusto;
	
	private GameObject BotaoBar;
	private GameObject BotaoAtacadista;
	private GameObject BotaoDistribuidor;
	private GameObject BotaoFabrica;
	private GameObject BotaoCusto;

	
	//Texto modificavel 
	private GUIText TextoEstabelecimento;
	private GUIText TextoCusto;
	
	//Texto Fimal
	private GUIText TextoCustoTotalBar;
	private GUIText TextoCustoTotalAtacadista;
	private GUIText TextoCustoTotalDistribuidor;
	private GUIText TextoCustoTotalFabrica;
	private GUIText TextoCustoTotalColetivo;
	
	/// <summary>
	/// Receives exactly one entry per list per simulated day from gerarCustos.
	/// </summary>
	private InfoGrafico infoGrafico;
	
	/// <summary>
	/// Looks up every HUD element, panel, button, text and scene building by hierarchy path, then
	/// hides the panels, buttons and texts. GameObject.Find only finds active objects, so all of
	/// them must be active in the scene when Start runs.
	/// </summary>
	void Start () 
	{
		timerText = GameObject.Find("GUI/Timer").GetComponent<GUIText>();
		// With the default of 60 s: minutes = 1, seconds = 60 - 60 = 0, so the text shows "1:00".
		int minutes = Mathf.FloorToInt(timerDecisao/60f);
        int seconds = Mathf.FloorToInt(timerDecisao - minutes * 60);
        string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
		timerText.text = niceTime;
		
		tempoBarra =  GameObject.Find("CameraHUD/Tempo").GetComponent<MeshRenderer>();
		
		BotaoBar = GameObject.Find("GUI/BotaoBar");
		BotaoAtacadista = GameObject.Find("GUI/BotaoAtacadista");
		BotaoDistribuidor = GameObject.Find("GUI/BotaoDistribuidor");
		BotaoFabrica = GameObject.Find("GUI/BotaoFabrica");
		BotaoCusto = GameObject.Find("GUI/BotaoCusto");
		
		// Hiding happens only after every reference is stored, because Find could not locate these
		// objects once inactive; OnGUI re-enables the ones for the player's stage.
		BotaoBar.SetActive(false);
		BotaoAtacadista.SetActive(false);
		BotaoDistribuidor.SetActive(false);
		BotaoFabrica.SetActive(false);
		BotaoCusto.SetActive(false);
		
		TelaBar = GameObject.Find("GUI/TelaBar");
		TelaAtacadista = GameObject.Find("GUI/TelaAtacadista");
		TelaDistribuidor = GameObject.Find("GUI/TelaDistribuidor");
		TelaFabrica = GameObject.Find("GUI/TelaFabrica");
		TelaCusto = GameObject.Find("GUI/TelaCusto");
		
		TelaBar.SetActive(false);
		TelaAtacadista.SetActive(false);
		TelaDistribuidor.SetActive(false);
		TelaFabrica.SetActive(false);
		TelaCusto.SetActive(false);
		
		TextoEstabelecimento = GameObject.Find("GUI/TextoEstabelecimento").guiText;
		TextoCusto = GameObject.Find("GUI/TextoCusto").guiText;
		TextoCustoTotalBar = GameObject.Find("GUI/TextoCustoTotalBar").guiText;
		TextoCustoTotalAtacadista = GameObject.Find("GUI/TextoCustoTotalAtacadista").guiText;
		TextoCustoTotalDistribuidor = GameObject.Find("GUI/TextoCustoTotalDistribuidor").guiText;
		TextoCustoTotalFabrica = GameObject.Find("GUI/TextoCustoTotalFabrica").guiText;
		TextoCustoTotalColetivo = GameObject.Find("GUI/TextoCustoTotalColetivo").guiText;
		
		TextoEstabelecimento.gameObject.SetActive(false);
		TextoCusto.gameObject.SetActive(false);
		TextoCustoTotalBar.gameObject.SetActive(false);
		TextoCustoTotalAtacadista.gameObject.SetActive(false);
		TextoCustoTotalDistribuidor.gameObject.SetActive(false);
		TextoCustoTotalFabrica.gameObject.SetActive(false);
		TextoCustoTotalColetivo.gameObject.SetActive(false);
		
		bar = GameObject.Find("Cenario/Bar");
		atacadista = GameObject.Find("Cenario/Atacadista");
		distribuidor = GameObject.Find("Cenario/Distribuidor");
		fabrica = GameObject.Find("Cenario/Fabrica");
		
		infoGrafico = GameObject.Find("#InfoGrafico").GetComponent<InfoGrafico>();
		
		
	}
	
	/// <summary>
	/// Drives the day by timerDay thresholds. From 0 to 2 s the light fades to night, and below 5 s
	/// every building uses its base material. After 5 s the light fades back and the player's
	/// building gets its alternate material. After 6 s the simulation steps once and the menu
	/// opens, and from then on the decision countdown runs.
	/// </summary>
	void Update () 
	{
		// Once diaAtual reaches DiaFinal, timerDay stops advancing and final is set.
		if(diaAtual < GerenciadorGlobal.DiaFinal)
		{
			if(diaAtual < GerenciadorGlobal.Dia)
				timerDay += Time.deltaTime;	
		}
		else 
			final = true;
		
		//Atualiza cor do ambiente durante a animacao
		if(timerDay > 0 && timerDay < 2)
		{
			// lerpFactor reaches 1 after about 1 s, so the light holds at nightColor for the rest
			// of the 2 s window. The 2–2.5 s window zeroes lerpFactor so the fade back at 5 s
			// starts from 0.
			lerpFactor += Time.deltaTime;
			RenderSettings.ambientLight = Color.Lerp(dayColor, nightColor, lerpFactor); 
		}
		else if(timerDay > 2 && timerDay < 2.5)
			lerpFactor = 0;
		
		
		
		//Na parte da subida das mercadorias o player 
		//eh o ultimo estabelecimento da cadeia (ponto negativo)
		//pintar de vermelho todos os estabelecimento
		if(timerDay < 5)
		{
			// Even indices 0, 2, 4 and 6 are the base materials for bar, distribuidor, atacadista
			// and fabrica. Each is assigned only when the renderer does not already share it.
			if(bar.renderer.sharedMaterial != materials[0])
				bar.renderer.material = materials[0];
			if(distribuidor.renderer.sharedMaterial != materials[2])
				distribuidor.renderer.material = materials[2];
			if(atacadista.renderer.sharedMaterial != materials[4])
				atacadista.renderer.material = materials[4];
			if(fabrica.renderer.sharedMaterial != materials[6])
				fabrica.renderer.material = materials[6];
		}
		
		//Depois de 5 segundos no timerDay pinta os estabelecimento de verde, menos o que eh o Player
		if(timerDay > 5)
		{
			// Second fade, from night back to dayColor, completing about 1 s after the 5 s mark.
			lerpFactor += Time.deltaTime;
			RenderSettings.ambientLight = Color.Lerp(nightColor, dayColor, lerpFactor);
			// Odd-index materials mark the player's stage. "Bar" sets bar to 1, "Atacadista" sets
			// the distribuidor object to 3, "Distribuidor" sets the atacadista object to 5, and
			// "Fabrica" sets fabrica to 7; the others keep their even index. Any other string
			// changes nothing here.
			switch(GerenciadorGlobal.estabelecimentoPlayer)
			{
			case "Bar":
				if(bar.renderer.sharedMaterial != materials[1])
					bar.renderer.material = materials[1];
				if(distribuidor.renderer.sharedMaterial != materials[2])
					distribuidor.renderer.material = materials[2];
				if(atacadista.renderer.sharedMaterial != materials[4])
					atacadista.renderer.material = materials[4];
				if(fabrica.renderer.sharedMaterial != materials[6])
					fabrica.renderer.material = materials[6];
				break;	
			
			case "Atacadista":
				if(bar.renderer.sharedMaterial != materials[0])
					bar.renderer.material = materials[0];
				if(distribuidor.renderer.sharedMaterial != materials[3])
					distribuidor.renderer.material = materials[3];
				if(atacadista.renderer.sharedMaterial != materials[4])
					atacadista.renderer.material = materials[4];
				if(fabrica.renderer.sharedMaterial != materials[6])
					fabrica.renderer.material = materials[6];
				break;	
			
			case "Distribuidor":
				if(bar.renderer.sharedMaterial != materials[0])
					bar.renderer.material = materials[0];
				if(distribuidor.renderer.sharedMaterial != materials[2])
					distribuidor.renderer.material = materials[2];
				if(atacadista.renderer.sharedMaterial != materials[5])
					atacadista.renderer.material = materials[5];
				if(fabrica.renderer.sharedMaterial != materials[6])
					fabrica.renderer.material = materials[6];
				break;	
			
			case "Fabrica":
				if(bar.renderer.sharedMaterial != materials[0])
					bar.renderer.material = materials[0];
				if(distribuidor.renderer.sharedMaterial != materials[2])
					distribuidor.renderer.material = materials[2];
				if(atacadista.renderer.sharedMaterial != materials[4])
					atacadista.renderer.material = materials[4];
				if(fabrica.renderer.sharedMaterial != materials[7])
					fabrica.renderer.material = materials[7];
				break;	
			}
			
			
			
		}
		
		//Depois de 6 segundos no timerDay, mostra a interface de decisão
		if(timerDay > 6)
		{
			
			// Without this guard, stock would move and costs would be charged on every frame after
			// 6 s.
			if(!atualizou)
			{
				atualizaDados(GerenciadorGlobal.estabelecimentoPlayer);

				atualizou = true;
			}
			if(!showMenu)
			{
				showMenu = true;
			}
		}
		
		//Faz o timer para decisao
		if(showMenu)
		{
			// The countdown runs only while the menu is shown.
			timerDecisao -= Time.deltaTime;	
			if(timerDecisao <= 0)
			{
				// The parse result is ignored, so an empty field sends an order of 0. On timeout,
				// an order is always submitted.
				int.TryParse(inserirPedido, out qtdPedido);
				gerGame.passaTurno(GerenciadorGlobal.estabelecimentoPlayer, qtdPedido);
				inserirPedido = string.Empty;
				timerDecisao = 60f;
			}
			//Atualiza o tempo na GUIText
			int minutes = Mathf.FloorToInt(timerDecisao/60f);
       		int seconds = Mathf.FloorToInt(timerDecisao - minutes * 60);
			string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
			timerText.text = niceTime;
			// _Cutoff grows as time runs out: about 0.008 at 60 s, 0.508 at 30 s and 1.008 at 0 s.
			tempoBarra.material.SetFloat("_Cutoff", (60.5f - timerDecisao)*(1/60f));
		}
	}
	
	/// <summary>
	/// Steps all four stages one day in chain order. Each stock loses its own Demanda and any
	/// pending BackOrder, which is then cleared, and gains the Demanda of the next stage up
	/// (DemandaMateriaPrima for Fabrica). Stock above each Limite is then capped, the excess is
	/// charged as BackLog and pushed to the next stage. Finally gerarCustos prices the result and
	/// both day counters advance.
	/// </summary>
	public void atualizaDados(string estabelecimentoAtual)
	{
		// Example: EstoqueBar 10, DemandaBar 4, BackOrderBar 3, DemandaAtacadista 5 gives 10 - 4 -
		// 3 + 5 = 8, and BackOrderBar becomes 0. If the result is negative, gerarCustos turns it
		// back into backorder.
		GerenciadorGlobal.EstoqueBar -= GerenciadorGlobal.DemandaBar;
		if(GerenciadorGlobal.BackOrderBar > 0)
		{
			GerenciadorGlobal.EstoqueBar -= GerenciadorGlobal.BackOrderBar;
			GerenciadorGlobal.BackOrderBar =0;
		}
		GerenciadorGlobal.EstoqueBar += GerenciadorGlobal.DemandaAtacadista;
		
		GerenciadorGlobal.EstoqueAtacadista -= GerenciadorGlobal.DemandaAtacadista;
		if(GerenciadorGlobal.BackOrderAtacadista > 0)
		{
			GerenciadorGlobal.EstoqueAtacadista -= GerenciadorGlobal.BackOrderAtacadista;
			GerenciadorGlobal.BackOrderAtacadista = 0;
		}
		GerenciadorGlobal.EstoqueAtacadista += GerenciadorGlobal.DemandaDistribuidor;
		
		GerenciadorGlobal.EstoqueDistribuidor -= GerenciadorGlobal.DemandaDistribuidor;
		if(GerenciadorGlobal.BackOrderDistribuidor > 0)
		{
			GerenciadorGlobal.EstoqueDistribuidor -= GerenciadorGlobal.BackOrderDistribuidor;
			GerenciadorGlobal.BackOrderDistribuidor = 0;
		}
		GerenciadorGlobal.EstoqueDistribuidor += GerenciadorGlobal.DemandaFabrica;
		
		GerenciadorGlobal.EstoqueFabrica -= GerenciadorGlobal.DemandaFabrica;
		if(GerenciadorGlobal.BackOrderFabrica > 0)
		{
			GerenciadorGlobal.EstoqueFabrica -= GerenciadorGlobal.BackOrderFabrica;
			GerenciadorGlobal.BackOrderFabrica = 0;
		}
		GerenciadorGlobal.EstoqueFabrica += GerenciadorGlobal.DemandaMateriaPrima;
		
		
		//Bar
		if(GerenciadorGlobal.EstoqueBar > GerenciadorGlobal.LimiteBar)
		{
			GerenciadorGlobal.BackLogBar = GerenciadorGlobal.EstoqueBar - GerenciadorGlobal.LimiteBar;
			GerenciadorGlobal.EstoqueBar = GerenciadorGlobal.LimiteBar;
			GerenciadorGlobal.EstoqueAtacadista += GerenciadorGlobal.BackLogBar ;
			GerenciadorGlobal.CustoBar += GerenciadorGlobal.BackLogBar * GerenciadorGlobal.CustoBacklog;
			custoTurnoBar = GerenciadorGlobal.BackLogBar * GerenciadorGlobal.CustoBacklog;
		}
		else
		{
			GerenciadorGlobal.BackLogBar = 0;
			custoTurnoBar = 0;
		}
		
		//Atacadista
		if(GerenciadorGlobal.EstoqueAtacadista > GerenciadorGlobal.LimiteAtacadista)
		{
			GerenciadorGlobal.BackLogAtacadista = GerenciadorGlobal.EstoqueAtacadista - GerenciadorGlobal.LimiteAtacadista;
			GerenciadorGlobal.EstoqueAtacadista = GerenciadorGlobal.LimiteAtacadista;
			GerenciadorGlobal.EstoqueDistribuidor += GerenciadorGlobal.BackLogAtacadista;
			GerenciadorGlobal.CustoAtacadista += GerenciadorGlobal.BackLogAtacadista * GerenciadorGlobal.CustoBacklog;
			custoTurnoAtacadista = GerenciadorGlobal.BackLogAtacadista * GerenciadorGlobal.CustoBacklog;
		}
		else
		{
			GerenciadorGlobal.BackLogAtacadista = 0;
			custoTurnoAtacadista = 0;
		}
		
		//Distribuidor
		if(GerenciadorGlobal.EstoqueDistribuidor > GerenciadorGlobal.LimiteDistribuidor)
		{
			GerenciadorGlobal.BackLogDistribuidor = GerenciadorGlobal.EstoqueDistribuidor - GerenciadorGlobal.LimiteDistribuidor;
			GerenciadorGlobal.EstoqueDistribuidor = GerenciadorGlobal.LimiteDistribuidor;
			GerenciadorGlobal.EstoqueFabrica += GerenciadorGlobal.BackLogDistribuidor;
			GerenciadorGlobal.CustoDistribuidor += GerenciadorGlobal.BackLogDistribuidor * GerenciadorGlobal.CustoBacklog;
			custoTurnoDistribuidor = GerenciadorGlobal.BackLogDistribuidor * GerenciadorGlobal.CustoBacklog;
		}
		else
		{
			GerenciadorGlobal.BackLogDistribuidor = 0;
			custoTurnoDistribuidor = 0;
		}
		
		//Fabrica
		if(GerenciadorGlobal.EstoqueFabrica > GerenciadorGlobal.LimiteFabrica)
		{
			GerenciadorGlobal.BackLogFabrica = GerenciadorGlobal.EstoqueFabrica - GerenciadorGlobal.LimiteFabrica;
			GerenciadorGlobal.EstoqueFabrica = GerenciadorGlobal.LimiteFabrica;
			GerenciadorGlobal.CustoFabrica += GerenciadorGlobal.BackLogFabrica * GerenciadorGlobal.CustoBacklog;
			custoTurnoFabrica = GerenciadorGlobal.BackLogFabrica * GerenciadorGlobal.CustoBacklog;
		}
		else
		{
			GerenciadorGlobal.BackLogFabrica = 0;
			custoTurnoFabrica = 0;
		}
		
		//Verifica os estoques e gera custos
		gerarCustos ();
		
		// Both counters rise together, so the diaAtual < Dia test in Update keeps the result it
		// had before this call.
		diaAtual++;
		GerenciadorGlobal.Dia++;
	}
	
	/// <summary>
	/// Closes the decision phase and restarts the day at timerDay 0. Clearing atualizou allows the
	/// next atualizaDados call, and showMenu false makes OnGUI hide the panels and texts.
	/// </summary>
	public void hideMenu()
	{
		showMenu = false;
		lerpFactor = 0;
		atualizou = false;
		timerDay = 0;
	}
	
	/// <summary>
	/// Prices each stage's stock and records the day for the charts. Non-negative stock costs
	/// CustoEstoque per unit. Negative stock is moved into BackOrder, the stock is set to 0, and
	/// the whole BackOrder is charged CustoBackorder. Every infoGrafico list then gets one value,
	/// so all sixteen stay the same length, one entry per day.
	/// </summary>
	void gerarCustos()
	{
		//Bar
		if(GerenciadorGlobal.EstoqueBar >= 0)
		{
			GerenciadorGlobal.CustoBar += GerenciadorGlobal.EstoqueBar * GerenciadorGlobal.CustoEstoque;
			custoTurnoBar += GerenciadorGlobal.EstoqueBar * GerenciadorGlobal.CustoEstoque;
		}
		else
		{
			// Subtracting a negative stock adds its size. Example: EstoqueBar -3 with BackOrderBar
			// 0 (atualizaDados clears it) gives BackOrderBar 3, stock 0 and a cost of 3 *
			// CustoBackorder.
			GerenciadorGlobal.BackOrderBar -= GerenciadorGlobal.EstoqueBar;
			GerenciadorGlobal.EstoqueBar = 0;
			GerenciadorGlobal.CustoBar += GerenciadorGlobal.BackOrderBar * GerenciadorGlobal.CustoBackorder;
			custoTurnoBar += GerenciadorGlobal.BackOrderBar * GerenciadorGlobal.CustoBackorder;
		}
		
		//Atacadista
		if(GerenciadorGlobal.EstoqueAtacadista >= 0)
		{
			GerenciadorGlobal.CustoAtacadista += GerenciadorGlobal.EstoqueAtacadista * GerenciadorGlobal.CustoEstoque;	
			custoTurnoAtacadista += GerenciadorGlobal.EstoqueAtacadista * GerenciadorGlobal.CustoEstoque;
		}
		else
		{
			GerenciadorGlobal.BackOrderAtacadista -= GerenciadorGlobal.EstoqueAtacadista;
			GerenciadorGlobal.EstoqueAtacadista = 0;
			GerenciadorGlobal.CustoAtacadista += GerenciadorGlobal.BackOrderAtacadista * GerenciadorGlobal.CustoBackorder;
			custoTurnoAtacadista += GerenciadorGlobal.BackOrderAtacadista * GerenciadorGlobal.CustoBackorder;
		}
		
		//Distribuidor
		if(GerenciadorGlobal.EstoqueDistribuidor >= 0)
		{
			GerenciadorGlobal.CustoDistribuidor += GerenciadorGlobal.EstoqueDistribuidor * GerenciadorGlobal.CustoEstoque;
			custoTurnoDistribuidor += GerenciadorGlobal.EstoqueDistribuidor * GerenciadorGlobal.CustoEstoque;
		}
		else
		{
			GerenciadorGlobal.BackOrderDistribuidor -= GerenciadorGlobal.EstoqueDistribuidor;
			GerenciadorGlobal.EstoqueDistribuidor = 0;
			GerenciadorGlobal.CustoDistribuidor += GerenciadorGlobal.BackOrderDistribuidor * GerenciadorGlobal.CustoBackorder;
			custoTurnoDistribuidor += GerenciadorGlobal.BackOrderDistribuidor * GerenciadorGlobal.CustoBackorder;
		}
		
		//Fabrica
		if(GerenciadorGlobal.EstoqueFabrica >= 0)
		{
			GerenciadorGlobal.CustoFabrica += GerenciadorGlobal.EstoqueFabrica * GerenciadorGlobal.CustoEstoque;
			custoTurnoFabrica += GerenciadorGlobal.EstoqueFabrica * GerenciadorGlobal.CustoEstoque;
		}
		else
		{
			GerenciadorGlobal.BackOrderFabrica -= GerenciadorGlobal.EstoqueFabrica;
			GerenciadorGlobal.EstoqueFabrica = 0;
			GerenciadorGlobal.CustoFabrica += GerenciadorGlobal.BackOrderFabrica * GerenciadorGlobal.CustoBackorder;
			custoTurnoFabrica += GerenciadorGlobal.BackOrderFabrica * GerenciadorGlobal.CustoBackorder;
		}
		
		infoGrafico.estoqueBar.Add (GerenciadorGlobal.EstoqueBar);
		infoGrafico.estoqueAtacadista.Add (GerenciadorGlobal.EstoqueAtacadista);
		infoGrafico.estoqueDistribuidor.Add (GerenciadorGlobal.EstoqueDistribuidor);
		infoGrafico.estoqueFabrica.Add (GerenciadorGlobal.EstoqueFabrica);
		
		infoGrafico.backlogBar.Add (GerenciadorGlobal.BackLogBar);
		infoGrafico.backlogAtacadista.Add (GerenciadorGlobal.BackLogAtacadista);
		infoGrafico.backlogDistribuidor.Add (GerenciadorGlobal.BackLogDistribuidor	);
		infoGrafico.backlogFabrica.Add (GerenciadorGlobal.BackLogFabrica);
		
		infoGrafico.backorderBar.Add (GerenciadorGlobal.BackOrderBar);
		infoGrafico.backorderAtacadista.Add (GerenciadorGlobal.BackOrderAtacadista);
		infoGrafico.backorderDistribuidor.Add (GerenciadorGlobal.BackOrderDistribuidor);
		infoGrafico.backorderFabrica.Add (GerenciadorGlobal.BackOrderFabrica);
		
		// Each day's cost is the backlog cost from atualizaDados plus the holding or backorder
		// cost added above.
		infoGrafico.custoDiarioBar.Add (custoTurnoBar);
		infoGrafico.custoDiarioAtacadista.Add (custoTurnoAtacadista);
		infoGrafico.custoDiarioDistribuidor.Add (custoTurnoDistribuidor);
		infoGrafico.custoDiarioFabrica.Add (custoTurnoFabrica);
		
		// Zeroed after being recorded; the next atualizaDados sets each value again.
		custoTurnoBar = 0;
		custoTurnoAtacadista = 0;
		custoTurnoDistribuidor = 0;
		custoTurnoFabrica = 0;
	}
	
	
	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event. The activeSelf checks keep
	/// SetActive from being called again on every pass.
	/// </summary>
	void OnGUI()
	{
		//Se for o ultimo dia, mostra tela de custo. NO ouro assim eh garantido
		//Que ele vai passar pelo primeiro e todos os outros estabelecimento
		if(final)
		{
			
			// The cost screen and its button stay visible from the first frame final is set;
			// nothing in this class hides them.
			if(!TelaCusto.activeSelf)
				TelaCusto.SetActive(true);
			if(!BotaoCusto.activeSelf)
				BotaoCusto.SetActive(true);

		}
		
		if(showMenu)
		{
			// The text lines are: Demanda of the next stage up, own BackOrder, own BackLog, own
			// Demanda, then stock/limit. Every case except Bar hides the panel and button of the
			// previous stage in the chain. Only the Bar case activates the two text objects; the
			// other cases set their color and text without doing so.
			switch(GerenciadorGlobal.estabelecimentoPlayer)
			{
			case "Bar":
				if(!BotaoBar.activeSelf)
					BotaoBar.SetActive(true);
				
				if(!TelaBar.activeSelf)
					TelaBar.SetActive(true);
				
				if(!TextoEstabelecimento.gameObject.activeSelf)
					TextoEstabelecimento.gameObject.SetActive(true);
				
				if(!TextoCusto.gameObject.activeSelf)
					TextoCusto.gameObject.SetActive(true);
				
				// Colors are compared by the red channel only. Each palette has a different red
				// value (0.686, 0.549, 0.4, 0.271), so this tells which palette is already
				// applied.
				if(TextoEstabelecimento.color.r != 0.686f)
					TextoEstabelecimento.color = new Color(0.686f, 0.475f, 0.22f);
				
				if(TextoCusto.color.r != 0.686f)
					TextoCusto.color = new Color(0.686f, 0.475f, 0.22f);
				
				//Informacoes do Player
				TextoEstabelecimento.text = 
					GerenciadorGlobal.DemandaAtacadista.ToString() + "\n"+
					GerenciadorGlobal.BackOrderBar.ToString() + "\n"+
					GerenciadorGlobal.BackLogBar.ToString() + "\n"+ 
					GerenciadorGlobal.DemandaBar.ToString() + "\n"+ 
					GerenciadorGlobal.EstoqueBar +"/"+GerenciadorGlobal.LimiteBar;
				TextoCusto.text = GerenciadorGlobal.CustoBar.ToString();
				break;	
			
			case "Atacadista":
				if(BotaoBar.activeSelf)
					BotaoBar.SetActive(false);
				
				if(TelaBar.activeSelf)
					TelaBar.SetActive(false);
				
				if(!BotaoAtacadista.activeSelf)
					BotaoAtacadista.SetActive(true);
				
				if(!TelaAtacadista.activeSelf)
					TelaAtacadista.SetActive(true);
				
				if(TextoEstabelecimento.color.r != 0.549f)
					TextoEstabelecimento.color = new Color(0.549f, 0.22f, 0.22f);
				
				if(TextoCusto.color.r != 0.549f)
					TextoCusto.color = new Color(0.549f, 0.22f, 0.22f);
				
				//Informacoes do Player
				TextoEstabelecimento.text = 
					GerenciadorGlobal.DemandaDistribuidor.ToString() + "\n"+
					GerenciadorGlobal.BackOrderAtacadista.ToString() + "\n"+
					GerenciadorGlobal.BackLogAtacadista.ToString() + "\n"+ 
					GerenciadorGlobal.DemandaAtacadista.ToString() + "\n"+ 
					GerenciadorGlobal.EstoqueAtacadista +"/"+GerenciadorGlobal.LimiteAtacadista;
				TextoCusto.text = GerenciadorGlobal.CustoAtacadista.ToString();
				break;	
			
			case "Distribuidor":
				if(BotaoAtacadista.activeSelf)
					BotaoAtacadista.SetActive(false);
				
				if(TelaAtacadista.activeSelf)
					TelaAtacadista.SetActive(false);
				
				if(!BotaoDistribuidor.activeSelf)
					BotaoDistribuidor.SetActive(true);
				
				if(!TelaDistribuidor.activeSelf)
					TelaDistribuidor.SetActive(true);
				
				if(TextoEstabelecimento.color.r != 0.4f)
					TextoEstabelecimento.color = new Color(0.4f, 0.4f, 0.2f);
				
				if(TextoCusto.color.r != 0.4f)
					TextoCusto.color = new Color(0.4f, 0.4f, 0.2f);
				
				//Informacoes do Player
				TextoEstabelecimento.text = 
					GerenciadorGlobal.DemandaFabrica.ToString() + "\n"+
					GerenciadorGlobal.BackOrderDistribuidor.ToString() + "\n"+
					GerenciadorGlobal.BackLogDistribuidor.ToString() + "\n"+ 
					GerenciadorGlobal.DemandaDistribuidor.ToString() + "\n"+ 
					GerenciadorGlobal.EstoqueDistribuidor +"/"+GerenciadorGlobal.LimiteDistribuidor;
				TextoCusto.text = GerenciadorGlobal.CustoDistribuidor.ToString();
				break;	
			
			case "Fabrica":
				if(BotaoDistribuidor.activeSelf)
					BotaoDistribuidor.SetActive(false);
				
				if(TelaDistribuidor.activeSelf)
					TelaDistribuidor.SetActive(false);
				
				if(!BotaoFabrica.activeSelf)
					BotaoFabrica.SetActive(true);
				
				if(!TelaFabrica.activeSelf)
					TelaFabrica.SetActive(true);
				
				if(TextoEstabelecimento.color.r != 0.271f)
					TextoEstabelecimento.color = new Color(0.271f, 0.498f, 0.486f);
				
				if(TextoCusto.color.r != 0.271f)
					TextoCusto.color = new Color(0.271f, 0.498f, 0.486f);
				
				//Informacoes do Player
				TextoEstabelecimento.text = 
					GerenciadorGlobal.DemandaMateriaPrima.ToString() + "\n"+
					GerenciadorGlobal.BackOrderFabrica.ToString() + "\n"+
					GerenciadorGlobal.BackLogFabrica.ToString() + "\n"+ 
					GerenciadorGlobal.DemandaFabrica.ToString() + "\n"+ 
					GerenciadorGlobal.EstoqueFabrica +"/"+GerenciadorGlobal.LimiteFabrica;
				TextoCusto.text = GerenciadorGlobal.CustoFabrica.ToString();
				break;	
			
			}
			
			// Enter submits only when the field parses, so an empty field is ignored here, unlike
			// on timeout. A successful submit clears the field and restarts the 60 s countdown.
			Event e = Event.current;
			if(e.type == EventType.KeyDown)
			{
				if(e.keyCode == KeyCode.Return || e.keyCode == KeyCode.KeypadEnter)
				{
					if(int.TryParse(inserirPedido, out qtdPedido))
					{
						gerGame.passaTurno(GerenciadorGlobal.estabelecimentoPlayer, qtdPedido);
						inserirPedido = string.Empty;
						timerDecisao = 60f;
					}
				}
			}
			
			// The field is named and refocused on every GUI pass so keystrokes keep going into it.
			// The regex removes any non-digit typed, including a minus sign, so parsing can only
			// fail on an empty string.
			GUI.SetNextControlName("campoPedido");
			inserirPedido = GUI.TextField(new Rect(536f, 323f, 70f, 20f), inserirPedido, 3, myStyle);
			inserirPedido = Regex.Replace(inserirPedido, @"[^0-9]", string.Empty);
			GUI.FocusControl("campoPedido");	
			
		}
		else
		{
			//Inativa todas as Telas
			if(BotaoFabrica.activeSelf)
				BotaoFabrica.SetActive(false);
			// With the menu closed, only the Fabrica button and panel and the two texts are hidden
			// here; the other stages' panels are hidden by the next stage's case above.
			if(TelaFabrica.activeSelf)
				TelaFabrica.SetActive(false);
			if(TextoEstabelecimento.gameObject.activeSelf)
				TextoEstabelecimento.gameObject.SetActive(false);
			if(TextoCusto.gameObject.activeSelf)
				TextoCusto.gameObject.SetActive(false);
		}
		
		
	}
	
	//para ser chamada pelo button na UI
	public void Enviar()
	{
		// Uses the same submission rule as Enter: an order is sent only if the field parses, then
		// the field is cleared and the countdown restarts.
		if(int.TryParse(inserirPedido, out qtdPedido))
		{

			gerGame.passaTurno(GerenciadorGlobal.estabelecimentoPlayer, qtdPedido);
			inserirPedido = string.Empty;
			timerDecisao = 60f;
			
		}
	}
}
