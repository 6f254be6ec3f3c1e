/*
 * Runs the player's side of a four-stage supply chain (Bar, Atacadista, Distribuidor, Fabrica) as
 * a timed daily cycle. Update advances a day timer that fades a screen overlay, swaps lighting and
 * ambient audio between two lightmap sets, and after 12 seconds calls atualizaDados once to move
 * stock along the chain, cap it and record costs through gerarCustos. A menu then opens and a
 * 60-second countdown runs while OnGUI draws the player's stage panel and order field; Enter,
 * Enviar or the timeout hands the typed order to gerGame.passaTurno. All chain figures are static
 * GerenciadorGlobal fields read and written directly here. hideMenu, which nothing in this class
 * calls, clears the per-day flags and the timer so the cycle can start again; while animando is
 * set, Update plays delivery animations instead.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class ControlePlayer : MonoBehaviour {
	/// <summary>
	/// Never assigned in this class, so it must be set in the Inspector; every order ends up in its
	/// passaTurno.
	/// </summary>
	public GerenciadorGame gerGame;
	// GUIText do contador de tempo
	public GUIText timerText;
	// Campo que guarda o valor do pedido
	private string inserirPedido = string.Empty;
	// Quantidade formatada como int da caixa de pedido
	private int qtdPedido;

	// Variável de controle para exibir a tela de pedido
	private bool showMenu;
	// Variável de controle para exibir o timer da rodada
	public float timerDecisao = 60;
	// Variável de controle para avançar rodada depois de um tempo
	public float timerDay;
	// Controla para executar as tarefas necessárias apenas uma vez
	// atualizaDados e hideMenu
	private bool atualizou;
	/// <summary>
	/// Ensures each lighting and audio switch runs once per window; it is cleared between 2 and 2.3
	/// s so the second switch at 7 s can run.
	/// </summary>
	private bool mudouLuz;
	/// <summary>
	/// Once true, OnGUI shows the final cost screen in place of the daily menu.
	/// </summary>
	public bool final;
	/// <summary>
	/// Starts at -1 and is incremented together with GerenciadorGlobal.Dia in atualizaDados; the
	/// day timer only runs while it is below both Dia and DiaFinal.
	/// </summary>
	private int diaAtual = -1;

	/// <summary>
	/// Cost accrued by each stage in the current day only; atualizaDados sets it from backlog,
	/// gerarCustos adds stock or backorder cost, stores it in infoGrafico and zeroes it.
	/// </summary>
	private int custoTurnoBar;
	private int custoTurnoAtacadista;
	private int custoTurnoDistribuidor;
	private int custoTurnoFabrica;

	GameObject planeAlpha;
	/// <summary>
	/// Color is a struct, so this copy has its alpha edited and is then written back to the
	/// material as a whole.
	/// </summary>
	Color planeColor;
	Glow glow;
	Light lightYellow;
	Light lightBlue;
	GameObject particulasBar;
	// GUIStyle da caixa do pedido
	public GUIStyle myStyle;

	/// <summary>
	/// Its material's _Cutoff value draws the countdown bar.
	/// </summary>
	MeshRenderer tempoBarra;

	// Telas
	GameObject TelaBar;
	GameObject TelaAtacadista;
	GameObject TelaDistribuidor;
	GameObject TelaFabrica;
	GameObject TelaCusto;

	// Botões
	GameObject BotaoBar;
	GameObject BotaoAtacadista;
	GameObject BotaoDistribuidor;
	GameObject BotaoFabrica;
	GameObject BotaoCusto;
	
	// Textos
	GUIText TextoEstabelecimento;
	GUIText TextoCusto;
	GUIText TextoCustoTotalBar;
	GUIText TextoCustoTotalAtacadista;
	GUIText TextoCustoTotalDistribuidor;
	GUIText TextoCustoTotalFabrica;
	GUIText TextoCustoTotalColetivo;
	InfoGrafico infoGrafico;
	
	// Animação
	Transform carroBar;
	Transform caminhaoAtacadista;
	Transform caminhaoDistribuidor;
	Transform caminhaoFabrica;
	/// <summary>
	/// Not set in this class; while true, Update skips all timers and plays outbound vehicle
	/// animations.
	/// </summary>
	public bool animando;
	/// <summary>
	/// Set from day 1 onward in the 7–8.1 s window and not cleared here; while true, all four
	/// return animations are played every frame.
	/// </summary>
	public bool volta;

	// Audio
	AudioSource bgm;
	AudioSource audioBar;
	AudioSource audioCity1;
	AudioSource audioCity2;
	AudioSource audioBarDia;
	AudioSource audioAtacadista;
	AudioSource audioDistribuidor;
	AudioSource audioFabrica;
	AudioSource click;
	/// <summary>
	/// Fade divisor: volume drops by 1/15 per second, so a source started at 0.5 reaches the 0.25
	/// floor after about 3.75 s.
	/// </summary>
	float audioSmooth = 15f;
	
	// Use this for initialization
	void Start () {
		// Localiza o objeto e inicializa a variável timerText
		timerText = GameObject.Find("GUI/Timer").GetComponent<GUIText>();
		// Calcula os valores de minuto e segundo do timer de decisão
		int min = Mathf.FloorToInt(timerDecisao / 60);
		// With the default 60 s: min = 1, sec = FloorToInt(60 - 60) = 0, shown as "1:00".
		int sec = Mathf.FloorToInt(timerDecisao - min * 60);
		// Exibe os valores corretos até que o timer inicie
		string times = string.Format("{0:0}:{1:00}", min, sec);
		// The same min:sec formatting is repeated in Update while the countdown runs.
		timerText.text = times;

		// Only its material's _Cutoff is used, to fill the time bar.
		tempoBarra = GameObject.Find("CameraHUD/Tempo").GetComponent<MeshRenderer>();

		// GameObject.Find only returns active objects, so every button, screen and text is looked
		// up first and only then deactivated; swapping these steps would leave the fields null.
		BotaoBar = GameObject.Find("GUI/BotaoBar");
		BotaoAtacadista = GameObject.Find("GUI/BotaoAtacadista");
		BotaoDistribuidor = GameObject.Find("GUI/BotaoDistribuidor");
		BotaoFabrica = GameObject.Find("GUI/BotaoFabrica");
		BotaoCusto = GameObject.Find("GUI/BotaoCusto");

		// All stage buttons and screens start hidden; OnGUI turns on only the ones for the
		// player's stage.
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

		// Uses the legacy guiText shortcut to reach each object's GUIText component.
		TextoEstabelecimento = GameObject.Find("GUI/TextoEstabelecimento").guiText;
		TextoCusto = GameObject.Find("GUI/TextoCusto").guiText;
		TextoCustoTotalBar = GameObject.Find("GUI/TextoCustoTotalBar").guiText;
		TextoCustoTotalAtacadista = GameObject.Find("GUI/TextoCustoTotalAtacadista").guiText;
		TextoCustoTotalDistribuidor = GameObject.Find("GUI/TextoCustoTotalDistribuidor").guiText;
		TextoCustoTotalFabrica = GameObject.Find("GUI/TextoCustoTotalFabrica").guiText;
		TextoCustoTotalColetivo = GameObject.Find("GUI/TextoCustoTotalColetivo").guiText;

		// Texts stay hidden until OnGUI shows the daily panel or the final totals.
		TextoEstabelecimento.gameObject.SetActive(false);
		TextoCusto.gameObject.SetActive(false);
		TextoCustoTotalBar.gameObject.SetActive(false);
		TextoCustoTotalAtacadista.gameObject.SetActive(false);
		TextoCustoTotalDistribuidor.gameObject.SetActive(false);
		TextoCustoTotalFabrica.gameObject.SetActive(false);
		TextoCustoTotalColetivo.gameObject.SetActive(false);

		// Receives one entry per day in each list from gerarCustos, so list index matches day
		// order.
		infoGrafico = GameObject.Find("#InfoGrafico").GetComponent<InfoGrafico>();
		
		planeAlpha = GameObject.Find("MainCamera/PlaneAlpha");
		// Caches the overlay colour; Update changes only its alpha to fade the screen in and out.
		planeColor = planeAlpha.renderer.material.color;
		glow = GameObject.Find("#Glow").GetComponent<Glow>();
		lightYellow = GameObject.Find("PF_Beer/Lights/Directional_Yellow_RT").GetComponent<Light>();
		lightBlue = GameObject.Find("PF_Beer/Lights/Directional_Blue_RT").GetComponent<Light>();
		particulasBar = GameObject.Find("MusicNotes");

		// The music-note particles are shown only during the night phase started at 1–2 s.
		particulasBar.SetActive(false);

		// Each stage's vehicle is animated in Update, outbound during animando and back when volta
		// is set.
		carroBar = GameObject.Find("Veiculos/BarCar").transform;
		caminhaoAtacadista = GameObject.Find("Veiculos/AtacTruck").transform;
		caminhaoDistribuidor = GameObject.Find("Veiculos/DistTruck").transform;
		caminhaoFabrica = GameObject.Find("Veiculos/FabTruck").transform;

		// The ambience sources are switched and faded in Update and started per stage in OnGUI.
		bgm = GameObject.Find("#Audio/Bgm").GetComponent<AudioSource>();
		audioBar = GameObject.Find("#Audio/Ambiencia/Bar").GetComponent<AudioSource>();
		audioCity1 = GameObject.Find("#Audio/Ambiencia/City1").GetComponent<AudioSource>();
		audioCity2 = GameObject.Find("#Audio/Ambiencia/City2").GetComponent<AudioSource>();
		audioBarDia = GameObject.Find("#Audio/Ambiencia/BarDia").GetComponent<AudioSource>();
		audioAtacadista = GameObject.Find("#Audio/Ambiencia/Atacadista").GetComponent<AudioSource>();
		audioDistribuidor = GameObject.Find("#Audio/Ambiencia/Distribuidor").GetComponent<AudioSource>();
		audioFabrica = GameObject.Find("#Audio/Ambiencia/Fabrica").GetComponent<AudioSource>();

		// Played on every submit attempt, whether or not the order parses.
		click = GameObject.Find("#Audio/Click").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// timerDay conta o tempo decorrido no dia
		if (!animando) {
			// The timer stops once a day has been processed and Dia has not yet moved past
			// diaAtual, or once DiaFinal is reached.
			if(diaAtual < GerenciadorGlobal.DiaFinal && diaAtual < GerenciadorGlobal.Dia)
				timerDay += Time.deltaTime;

			// First second: overlay alpha rises with the timer, e.g. t = 0.4 gives alpha 0.4.
			if(timerDay > 0 && timerDay < 1)
			{
				planeColor.a = timerDay;
				planeAlpha.renderer.material.color = planeColor;
			}

			// Second second: alpha = 2 - t, e.g. t = 1.25 gives 0.75; the switch to lightmap set
			// 2, night particles and bar audio happens once inside this window.
			if(timerDay > 1 && timerDay < 2)
			{
				planeColor.a = 2 - timerDay;
				planeAlpha.renderer.material.color = planeColor;

				if(!mudouLuz)
				{
					LightMapApply.InitLightmaps(2);
					particulasBar.SetActive(true);
					lightYellow.intensity = 0;
					lightBlue.intensity = 0;
					mudouLuz = true;
					audioCity1.volume = 0.5f;
					audioCity2.volume = 0.5f;
					bgm.volume = 0.25f;
					audioCity1.Stop();
					audioCity2.Stop();
					audioBar.Play();
				}
			}
			else if(timerDay > 2 && timerDay < 2.3f)
				mudouLuz = false;

			// Seconds 6–7 fade the overlay back in (alpha = t - 6) before the switch back to
			// lightmap set 1.
			if(timerDay > 6 && timerDay < 7)
			{
				planeColor.a = timerDay - 6;
				planeAlpha.renderer.material.color = planeColor;
			}

			// Seconds 7–8.1 fade the overlay out again (alpha = 8 - t) and restore daytime lights
			// and city audio once; mudouLuz was cleared at 2–2.3 s so this block can run.
			if(timerDay > 7 && timerDay <= 8.1f)
			{
				// Return animations start only from day 1; on the first day nothing has gone out.
				if(GerenciadorGlobal.Dia >= 1)
					volta = true;
				
				planeColor.a = 8 - timerDay;
				planeAlpha.renderer.material.color = planeColor;

				if(!mudouLuz)
				{
					LightMapApply.InitLightmaps(1);
					particulasBar.SetActive(false);
					lightYellow.intensity = 0.25f;
					lightBlue.intensity = 0.15f;
					mudouLuz = true;
					bgm.volume = 0.4f;
					audioBar.Stop();
					audioCity1.Play();
					audioCity2.Play();
				}
			}

			// Glow do Trem
			if(timerDay > 10.8f && timerDay < 11)
				glow.gerarGlow(1);
			
			// Past 12 s the day's stock update runs once, guarded by atualizou until hideMenu
			// clears it.
			if (timerDay > 12) {
				if (!atualizou) {
					atualizaDados(GerenciadorGlobal.estabelecimentoPlayer);
					atualizou = true;
				}

				// diaAtual has already been incremented by atualizaDados, so this compares the
				// just-finished day with DiaFinal.
				if (diaAtual < GerenciadorGlobal.DiaFinal) {
					if(!showMenu)
					{
						// Novo dia, exibe o menu
						showMenu = true;
					}
				} else {
					// Reaching DiaFinal shows the final totals and never opens the menu.
					final = true;
				}
			}
			// Verificar se o menu está ativo para fazer o CountDown
			if (showMenu && !animando) {
				// Countdown runs each frame the menu is open, in real time from Time.deltaTime.
				timerDecisao -= Time.deltaTime;
				// On timeout the current text is submitted; TryParse yields 0 for an empty field,
				// so an untyped order is sent as 0.
				if (timerDecisao <= 0) {
					// Caso o tempo de decisão tenha chegado ao fim, efetiva a última pergunta
					int pedidoFinal;
					int.TryParse(inserirPedido, out pedidoFinal);
					gerGame.passaTurno(GerenciadorGlobal.estabelecimentoPlayer, pedidoFinal);
					inserirPedido = string.Empty;
				}
				// E.g. timerDecisao 45.7 gives min 0, sec 45, shown as "0:45".
				int min = Mathf.FloorToInt(timerDecisao / 60);
				int sec = Mathf.FloorToInt(timerDecisao - min * 60);
				string times = string.Format("{0:0}:{1:00}", min, sec);
				timerText.text = times;
				// Cutoff = (60.5 - t) / 60: t = 60 gives about 0.008, t = 30 about 0.508, t = 0
				// about 1.008, so the bar fills as time runs out.
				tempoBarra.material.SetFloat("_Cutoff", (60.5f - timerDecisao) / 60);
			}
		} else {
			// While animating, all four stage ambience loops are stopped.
			if(audioBarDia.isPlaying)
				audioBarDia.Stop();
			if(audioAtacadista.isPlaying)
				audioAtacadista.Stop();
			if(audioDistribuidor.isPlaying)
				audioDistribuidor.Stop();
			if(audioFabrica.isPlaying)
				audioFabrica.Stop();

			// Picks the vehicle by the player's stage: Atacadista plays the bar car, Distribuidor
			// the wholesaler truck, Fabrica the distributor truck and Bar the factory truck.
			switch(GerenciadorGlobal.estabelecimentoPlayer)
			{
			case "Atacadista":
				carroBar.animation.Play("BarCarIda");
				break;
			case "Distribuidor":
				caminhaoAtacadista.animation.Play("AtacadistaIda");
				break;
			case "Fabrica":
				caminhaoDistribuidor.animation.Play("DistribuidorIda");
				break;
			case "Bar":
				caminhaoFabrica.animation.Play("FabricaIda");
				break;
			default:
				break;
			}
		}

		// Checked outside the animando branch, so return animations play in both states.
		if(volta)
		{
			carroBar.animation.Play("BarCarVolta");
			caminhaoAtacadista.animation.Play("AtacadistaVolta");
			caminhaoDistribuidor.animation.Play("DistribuidorVolta");
			caminhaoFabrica.animation.Play("FabricaVolta");
		}

		// Fades the city pair together down to the 0.25 floor at the audioSmooth rate.
		if(audioCity1.isPlaying && audioCity1.volume > 0.25f)
		{
			audioCity1.volume -= Time.deltaTime / audioSmooth;
			audioCity2.volume -= Time.deltaTime / audioSmooth;
		}
		// Each stage ambience started at 0.5 in OnGUI fades toward 0.25 the same way.
		if(audioBarDia.isPlaying && audioBarDia.volume > 0.25)
			audioBarDia.volume -= Time.deltaTime / audioSmooth;
		if(audioAtacadista.isPlaying && audioAtacadista.volume > 0.25)
			audioAtacadista.volume -= Time.deltaTime / audioSmooth;
		if(audioDistribuidor.isPlaying && audioDistribuidor.volume > 0.25)
			audioDistribuidor.volume -= Time.deltaTime / audioSmooth;
		if(audioFabrica.isPlaying && audioFabrica.volume > 0.25)
			audioFabrica.volume -= Time.deltaTime / audioSmooth;
	}

	/// <summary>
	/// Advances the whole chain one day in fixed order Bar → Atacadista → Distribuidor → Fabrica,
	/// whatever stage is passed in; the parameter is never read. For each stage, stock drops by its
	/// own demand and any positive backorder (which is then cleared), and rises by the next stage's
	/// Demanda value, which that next stage loses. E.g. EstoqueBar 10, DemandaBar 4, BackOrderBar
	/// 3, DemandaAtacadista 5 gives 10 - 4 - 3 + 5 = 8. The factory is refilled from
	/// DemandaMateriaPrima with no source stock.
	/// </summary>
	public void atualizaDados(string estabelecimentoAtual) {
		// Verificar o estabelecimento atual
		// Efetua o passo de tempo a partir do ultimo pedido
		// Ex: Estabelecimento Atual = Bar		
		// Passo de tempo a partir do pedido Atacadista
		// diminui o estoque do bar pela demanda
		// Verifica se houve back order
		// Aumenta o estoque do atacadista pela demanda
		// diminui o estoque do atacadista pela demanda
		GerenciadorGlobal.EstoqueBar -= GerenciadorGlobal.DemandaBar;
		// Folding the backorder into stock lets a shortfall carry into negative stock, which
		// gerarCustos turns back into backorder.
		if (GerenciadorGlobal.BackOrderBar > 0) {
			GerenciadorGlobal.EstoqueBar -= GerenciadorGlobal.BackOrderBar;
			GerenciadorGlobal.BackOrderBar = 0;
		}
		GerenciadorGlobal.EstoqueBar += GerenciadorGlobal.DemandaAtacadista;
		GerenciadorGlobal.EstoqueAtacadista -= GerenciadorGlobal.DemandaAtacadista;
		if (GerenciadorGlobal.BackOrderAtacadista > 0) {
			GerenciadorGlobal.EstoqueAtacadista -= GerenciadorGlobal.BackOrderAtacadista;
			GerenciadorGlobal.BackOrderAtacadista = 0;
		}
		GerenciadorGlobal.EstoqueAtacadista += GerenciadorGlobal.DemandaDistribuidor;
		GerenciadorGlobal.EstoqueDistribuidor -= GerenciadorGlobal.DemandaDistribuidor;
		if (GerenciadorGlobal.BackOrderDistribuidor > 0) {
			GerenciadorGlobal.EstoqueDistribuidor -= GerenciadorGlobal.BackOrderDistribuidor;
			GerenciadorGlobal.BackOrderDistribuidor = 0;
		}
		GerenciadorGlobal.EstoqueDistribuidor += GerenciadorGlobal.DemandaFabrica;
		GerenciadorGlobal.EstoqueFabrica -= GerenciadorGlobal.DemandaFabrica;
		if (GerenciadorGlobal.BackOrderFabrica > 0) {
			GerenciadorGlobal.EstoqueFabrica -= GerenciadorGlobal.BackOrderFabrica;
			GerenciadorGlobal.BackOrderFabrica = 0;
		}
		GerenciadorGlobal.EstoqueFabrica += GerenciadorGlobal.DemandaMateriaPrima;
		
		// Verifica se o valor do estoque do bar é maior que o limite, efetua o backlog
		if (GerenciadorGlobal.EstoqueBar > GerenciadorGlobal.LimiteBar) {
			GerenciadorGlobal.BackLogBar = GerenciadorGlobal.EstoqueBar - GerenciadorGlobal.LimiteBar;
			GerenciadorGlobal.EstoqueBar = GerenciadorGlobal.LimiteBar;
			GerenciadorGlobal.EstoqueAtacadista += GerenciadorGlobal.BackLogBar;
			GerenciadorGlobal.CustoBar += GerenciadorGlobal.BackLogBar * GerenciadorGlobal.CustoBacklog;

			// Assigned, not added: this opens the day's tally, and gerarCustos adds to it later.
			custoTurnoBar = GerenciadorGlobal.BackLogBar * GerenciadorGlobal.CustoBacklog;
		} else {
			GerenciadorGlobal.BackLogBar = 0;
			custoTurnoBar = 0;
		}

		// Verifica se o valor do estoque do atacadista é maior que o limite, efetua o backlog
		if (GerenciadorGlobal.EstoqueAtacadista > GerenciadorGlobal.LimiteAtacadista) {
			GerenciadorGlobal.BackLogAtacadista = GerenciadorGlobal.EstoqueAtacadista - GerenciadorGlobal.LimiteAtacadista;
			GerenciadorGlobal.EstoqueAtacadista = GerenciadorGlobal.LimiteAtacadista;
			GerenciadorGlobal.EstoqueDistribuidor += GerenciadorGlobal.BackLogAtacadista;
			GerenciadorGlobal.CustoAtacadista += GerenciadorGlobal.BackLogAtacadista * GerenciadorGlobal.CustoBacklog;

			custoTurnoAtacadista = GerenciadorGlobal.BackLogAtacadista * GerenciadorGlobal.CustoBacklog;
		} else {
			GerenciadorGlobal.BackLogAtacadista = 0;
			custoTurnoAtacadista = 0;
		}

		// Verifica se o valor do estoque do distribuidor é maior que o limite, efetua o backlog
		if (GerenciadorGlobal.EstoqueDistribuidor > GerenciadorGlobal.LimiteDistribuidor) {
			GerenciadorGlobal.BackLogDistribuidor = GerenciadorGlobal.EstoqueDistribuidor - GerenciadorGlobal.LimiteDistribuidor;
			GerenciadorGlobal.EstoqueDistribuidor = GerenciadorGlobal.LimiteDistribuidor;
			GerenciadorGlobal.EstoqueFabrica += GerenciadorGlobal.BackLogDistribuidor;
			GerenciadorGlobal.CustoDistribuidor += GerenciadorGlobal.BackLogDistribuidor * GerenciadorGlobal.CustoBacklog;

			custoTurnoDistribuidor = GerenciadorGlobal.BackLogDistribuidor * GerenciadorGlobal.CustoBacklog;
		} else {
			GerenciadorGlobal.BackLogDistribuidor = 0;
			custoTurnoDistribuidor = 0;
		}

		// Verifica se o valor do estoque da fabrica é maior que o limite, efetua o backlog
		if (GerenciadorGlobal.EstoqueFabrica > GerenciadorGlobal.LimiteFabrica) {
			GerenciadorGlobal.BackLogFabrica = GerenciadorGlobal.EstoqueFabrica - GerenciadorGlobal.LimiteFabrica;
			GerenciadorGlobal.EstoqueFabrica = GerenciadorGlobal.LimiteFabrica;
			GerenciadorGlobal.CustoFabrica += GerenciadorGlobal.BackLogFabrica * GerenciadorGlobal.CustoBacklog;

			custoTurnoFabrica = GerenciadorGlobal.BackLogFabrica * GerenciadorGlobal.CustoBacklog;
		} else {
			GerenciadorGlobal.BackLogFabrica = 0;
			custoTurnoFabrica = 0;
		}
		// Realizar cálculo do Custo
		gerarCustos();
		// Incrementing both counters stops the day timer in Update until Dia is advanced again.
		diaAtual++;
		GerenciadorGlobal.Dia++;
	}

	/// <summary>
	/// Resets the menu, the lighting guard, the update guard and the day timer so Update replays
	/// the next day's sequence; timerDecisao is left unchanged.
	/// </summary>
	public void hideMenu() {
		showMenu = false;
		mudouLuz = false;
		atualizou = false;
		timerDay = 0;
	}

	// Atribuir Custos
	private void gerarCustos() {
		// Positive or zero stock is charged CustoEstoque per unit. Negative stock becomes
		// backorder: BackOrder minus a negative stock adds the shortfall, stock is set to 0, and
		// the whole backorder is charged. E.g. EstoqueBar -3 after atualizaDados cleared the
		// backorder gives BackOrderBar 3 and cost 3 × CustoBackorder.
		if (GerenciadorGlobal.EstoqueBar >= 0) {
			GerenciadorGlobal.CustoBar += GerenciadorGlobal.EstoqueBar * GerenciadorGlobal.CustoEstoque;

			custoTurnoBar += GerenciadorGlobal.EstoqueBar * GerenciadorGlobal.CustoEstoque;
		} else {
			GerenciadorGlobal.BackOrderBar -= GerenciadorGlobal.EstoqueBar;
			GerenciadorGlobal.EstoqueBar = 0;
			GerenciadorGlobal.CustoBar += GerenciadorGlobal.BackOrderBar * GerenciadorGlobal.CustoBackorder;

			custoTurnoBar += GerenciadorGlobal.BackOrderBar * GerenciadorGlobal.CustoBackorder;
		}
		if (GerenciadorGlobal.EstoqueAtacadista >= 0) {
			GerenciadorGlobal.CustoAtacadista += GerenciadorGlobal.EstoqueAtacadista* GerenciadorGlobal.CustoEstoque;

			custoTurnoAtacadista += GerenciadorGlobal.EstoqueAtacadista * GerenciadorGlobal.CustoEstoque;
		} else {
			GerenciadorGlobal.BackOrderAtacadista -= GerenciadorGlobal.EstoqueAtacadista;
			GerenciadorGlobal.EstoqueAtacadista = 0;
			GerenciadorGlobal.CustoAtacadista += GerenciadorGlobal.BackOrderAtacadista * GerenciadorGlobal.CustoBackorder;

			custoTurnoAtacadista += GerenciadorGlobal.BackOrderAtacadista * GerenciadorGlobal.CustoBackorder;
		}
		if (GerenciadorGlobal.EstoqueDistribuidor >= 0) {
			GerenciadorGlobal.CustoDistribuidor += GerenciadorGlobal.EstoqueDistribuidor * GerenciadorGlobal.CustoEstoque;

			custoTurnoDistribuidor += GerenciadorGlobal.EstoqueDistribuidor * GerenciadorGlobal.CustoEstoque;
		} else {
			GerenciadorGlobal.BackOrderDistribuidor -= GerenciadorGlobal.EstoqueDistribuidor;
			GerenciadorGlobal.EstoqueDistribuidor = 0;
			GerenciadorGlobal.CustoDistribuidor += GerenciadorGlobal.BackOrderDistribuidor * GerenciadorGlobal.CustoBackorder;

			custoTurnoDistribuidor += GerenciadorGlobal.BackOrderDistribuidor * GerenciadorGlobal.CustoBackorder;
		}
		if (GerenciadorGlobal.EstoqueFabrica >= 0) {
			GerenciadorGlobal.CustoFabrica += GerenciadorGlobal.EstoqueFabrica * GerenciadorGlobal.CustoEstoque;

			custoTurnoFabrica += GerenciadorGlobal.EstoqueFabrica * GerenciadorGlobal.CustoEstoque;
		} else {
			GerenciadorGlobal.BackOrderFabrica -= GerenciadorGlobal.EstoqueFabrica;
			GerenciadorGlobal.EstoqueFabrica = 0;
			GerenciadorGlobal.CustoFabrica += GerenciadorGlobal.BackOrderFabrica * GerenciadorGlobal.CustoBackorder;

			custoTurnoFabrica += GerenciadorGlobal.BackOrderFabrica * GerenciadorGlobal.CustoBackorder;
		}
		// Appends one value per stage per day; these lists are the daily history kept in
		// infoGrafico.
		infoGrafico.estoqueBar.Add(GerenciadorGlobal.EstoqueBar);
		infoGrafico.estoqueAtacadista.Add(GerenciadorGlobal.EstoqueAtacadista);
		infoGrafico.estoqueDistribuidor.Add(GerenciadorGlobal.EstoqueDistribuidor);
		infoGrafico.estoqueFabrica.Add(GerenciadorGlobal.EstoqueFabrica);

		infoGrafico.backlogBar.Add(GerenciadorGlobal.BackLogBar);
		infoGrafico.backlogAtacadista.Add(GerenciadorGlobal.BackLogAtacadista);
		infoGrafico.backlogDistribuidor.Add(GerenciadorGlobal.BackLogDistribuidor);
		infoGrafico.backlogFabrica.Add(GerenciadorGlobal.BackLogFabrica);

		infoGrafico.backorderBar.Add(GerenciadorGlobal.BackOrderBar);
		infoGrafico.backorderAtacadista.Add(GerenciadorGlobal.BackOrderAtacadista);
		infoGrafico.backorderDistribuidor.Add(GerenciadorGlobal.BackOrderDistribuidor);
		infoGrafico.backorderFabrica.Add(GerenciadorGlobal.BackOrderFabrica);

		// These per-day costs are the only place custoTurno values are stored before being
		// cleared.
		infoGrafico.custoDiarioBar.Add(custoTurnoBar);
		infoGrafico.custoDiarioAtacadista.Add(custoTurnoAtacadista);
		infoGrafico.custoDiarioDistribuidor.Add(custoTurnoDistribuidor);
		infoGrafico.custoDiarioFabrica.Add(custoTurnoFabrica);

		// Cleared so the next day's backlog assignment starts from zero.
		custoTurnoBar = 0;
		custoTurnoAtacadista = 0;
		custoTurnoDistribuidor = 0;
		custoTurnoFabrica = 0;
	}
	
	
	/// <summary>
	/// OnGUI can run several times per frame, so every SetActive is guarded by activeSelf, and the
	/// final totals are written only in the call that first shows them.
	/// </summary>
	void OnGUI() {
		//RGB(175, 121, 56) - Bar
		//RGB(140, 56, 56) - Atacadista
		//RGB(102, 102, 51) - Distribuidor
		//RGB(69, 127, 124) - Fabrica

		if (final) {
			// The final screen stays up as long as final is true; nothing here hides it.
			if(!TelaCusto.activeSelf) TelaCusto.SetActive(true);
			if(!BotaoCusto.activeSelf) BotaoCusto.SetActive(true);
			if(!TextoCustoTotalBar.gameObject.activeSelf) {
				TextoCustoTotalBar.text = GerenciadorGlobal.CustoBar.ToString();
				TextoCustoTotalBar.gameObject.SetActive(true);
			}
			if(!TextoCustoTotalAtacadista.gameObject.activeSelf) {
				TextoCustoTotalAtacadista.text = GerenciadorGlobal.CustoAtacadista.ToString();
				TextoCustoTotalAtacadista.gameObject.SetActive(true);
			}
			if(!TextoCustoTotalDistribuidor.gameObject.activeSelf) {
				TextoCustoTotalDistribuidor.text = GerenciadorGlobal.CustoDistribuidor.ToString();
				TextoCustoTotalDistribuidor.gameObject.SetActive(true);
			}
			if(!TextoCustoTotalFabrica.gameObject.activeSelf) {
				TextoCustoTotalFabrica.text = GerenciadorGlobal.CustoFabrica.ToString();
				TextoCustoTotalFabrica.gameObject.SetActive(true);
			}
			if(!TextoCustoTotalColetivo.gameObject.activeSelf) {
				// Collective cost is the sum of the four stage totals, e.g. 100 + 80 + 60 + 40 =
				// 340.
				TextoCustoTotalColetivo.text = (GerenciadorGlobal.CustoBar + GerenciadorGlobal.CustoAtacadista + GerenciadorGlobal.CustoDistribuidor + GerenciadorGlobal.CustoFabrica).ToString();
				TextoCustoTotalColetivo.gameObject.SetActive(true);
			}
		} else if (showMenu) {
			if(!animando)
			{
				// Each case hides only the previous stage's button and screen (Atacadista hides
				// Bar's and so on), then shows its own.
				switch (GerenciadorGlobal.estabelecimentoPlayer) {
				case "Bar":
					if(!audioBarDia.isPlaying)
					{
						audioBarDia.volume = 0.5f;
						audioBarDia.Play();
					}
					if(!BotaoBar.activeSelf) BotaoBar.SetActive(true);
					if(!TelaBar.activeSelf) TelaBar.SetActive(true);
					if(!TextoEstabelecimento.gameObject.activeSelf) {
						TextoEstabelecimento.gameObject.SetActive(true);
					}
					if(!TextoCusto.gameObject.activeSelf) {
						TextoCusto.gameObject.SetActive(true);
					}
					
					// 0.686 is 175/255, the red value from the Bar colour above; checking the red
					// channel avoids reassigning the colour on every call.
					if(TextoEstabelecimento.color.r != 0.686f) TextoEstabelecimento.color = new Color(0.686f, 0.475f, 0.22f);
					if(TextoCusto.color.r != 0.686f) TextoCusto.color = new Color(0.686f, 0.475f, 0.22f);
				
					// Five lines: the upstream quantity added to this stage's stock, backorder,
					// backlog, own demand, and stock against capacity; the other cases follow the
					// same layout.
					TextoEstabelecimento.text = GerenciadorGlobal.DemandaAtacadista + "\n" +
						GerenciadorGlobal.BackOrderBar + "\n" +
						GerenciadorGlobal.BackLogBar + "\n" +
						GerenciadorGlobal.DemandaBar + "\n" +
						GerenciadorGlobal.EstoqueBar + "/" + GerenciadorGlobal.LimiteBar;
					TextoCusto.text = GerenciadorGlobal.CustoBar.ToString();
					break;
				case "Atacadista":
					if(!audioAtacadista.isPlaying)
					{
						audioAtacadista.volume = 0.5f;
						audioAtacadista.Play();
					}
					if(BotaoBar.activeSelf) BotaoBar.SetActive(false);
					if(TelaBar.activeSelf) TelaBar.SetActive(false);
					if(!BotaoAtacadista.activeSelf) BotaoAtacadista.SetActive(true);
					if(!TelaAtacadista.activeSelf) TelaAtacadista.SetActive(true);
					if(!TextoEstabelecimento.gameObject.activeSelf) {
						TextoEstabelecimento.gameObject.SetActive(true);
					}
					if(!TextoCusto.gameObject.activeSelf) {
						TextoCusto.gameObject.SetActive(true);
					}
					
					if(TextoEstabelecimento.color.r != 0.549f) TextoEstabelecimento.color = new Color(0.549f, 0.22f, 0.22f);
					if(TextoCusto.color.r != 0.549f) TextoCusto.color = new Color(0.549f, 0.22f, 0.22f);
				
					TextoEstabelecimento.text = GerenciadorGlobal.DemandaDistribuidor + "\n" +
						GerenciadorGlobal.BackOrderAtacadista + "\n" +
						GerenciadorGlobal.BackLogAtacadista + "\n" +
						GerenciadorGlobal.DemandaAtacadista + "\n" +
						GerenciadorGlobal.EstoqueAtacadista + "/" + GerenciadorGlobal.LimiteAtacadista;
					TextoCusto.text = GerenciadorGlobal.CustoAtacadista.ToString();
					break;
				case "Distribuidor":
					if(!audioDistribuidor.isPlaying)
					{
						audioDistribuidor.volume = 0.5f;
						audioDistribuidor.Play();
					}
					if(BotaoAtacadista.activeSelf) BotaoAtacadista.SetActive(false);
					if(TelaAtacadista.activeSelf) TelaAtacadista.SetActive(false);
					if(!BotaoDistribuidor.activeSelf) BotaoDistribuidor.SetActive(true);
					if(!TelaDistribuidor.activeSelf) TelaDistribuidor.SetActive(true);
					if(!TextoEstabelecimento.gameObject.activeSelf) {
						TextoEstabelecimento.gameObject.SetActive(true);
					}
					if(!TextoCusto.gameObject.activeSelf) {
						TextoCusto.gameObject.SetActive(true);
					}
					
					if(TextoEstabelecimento.color.r != 0.4f) TextoEstabelecimento.color = new Color(0.4f, 0.4f, 0.2f);
					if(TextoCusto.color.r != 0.4f) TextoCusto.color = new Color(0.4f, 0.4f, 0.2f);
				
					TextoEstabelecimento.text = GerenciadorGlobal.DemandaFabrica + "\n" +
						GerenciadorGlobal.BackOrderDistribuidor + "\n" +
						GerenciadorGlobal.BackLogDistribuidor + "\n" +
						GerenciadorGlobal.DemandaDistribuidor + "\n" +
						GerenciadorGlobal.EstoqueDistribuidor + "/" + GerenciadorGlobal.LimiteDistribuidor;
					TextoCusto.text = GerenciadorGlobal.CustoDistribuidor.ToString();
					break;
				case "Fabrica":
					if(!audioFabrica.isPlaying)
					{
						audioFabrica.volume = 0.5f;
						audioFabrica.Play();
					}
					if(BotaoDistribuidor.activeSelf) BotaoDistribuidor.SetActive(false);
					if(TelaDistribuidor.activeSelf) TelaDistribuidor.SetActive(false);
					if(!BotaoFabrica.activeSelf) BotaoFabrica.SetActive(true);
					if(!TelaFabrica.activeSelf) TelaFabrica.SetActive(true);
					if(!TextoEstabelecimento.gameObject.activeSelf) {
						TextoEstabelecimento.gameObject.SetActive(true);
					}
					if(!TextoCusto.gameObject.activeSelf) {
						TextoCusto.gameObject.SetActive(true);
					}
					
					if(TextoEstabelecimento.color.r != 0.271f) TextoEstabelecimento.color = new Color(0.271f, 0.498f, 0.486f);
					if(TextoCusto.color.r != 0.271f) TextoCusto.color = new Color(0.271f, 0.498f, 0.486f);
				
					TextoEstabelecimento.text = GerenciadorGlobal.DemandaMateriaPrima + "\n" +
						GerenciadorGlobal.BackOrderFabrica + "\n" +
						GerenciadorGlobal.BackLogFabrica + "\n" +
						GerenciadorGlobal.DemandaFabrica + "\n" +
						GerenciadorGlobal.EstoqueFabrica + "/" + GerenciadorGlobal.LimiteFabrica;
					TextoCusto.text = GerenciadorGlobal.CustoFabrica.ToString();
					break;
				default:
					break;
				}
				
				// Enter or keypad Enter submits the order; the click sound plays even when the
				// field is empty and nothing is sent.
				Event e = Event.current;
				if(e.type == EventType.KeyDown) {
					if(e.keyCode == KeyCode.Return || e.keyCode == KeyCode.KeypadEnter) {
						if (int.TryParse(inserirPedido, out qtdPedido)) {
							click.Play();
							gerGame.passaTurno(GerenciadorGlobal.estabelecimentoPlayer, qtdPedido);
							inserirPedido = string.Empty;
						} else {
							click.Play();
						}
					}
				}

				// The field is named so GUI.FocusControl can keep keyboard focus on it on every
				// call, letting typing go straight into the order box.
				GUI.SetNextControlName("campoPedido");
				// Third argument caps input at 3 characters; the rectangle is in fixed screen
				// pixels.
				inserirPedido = GUI.TextField(new Rect(536, 323, 70, 20), inserirPedido, 3, myStyle);
				// Strips every non-digit character, so the text always parses unless it is empty.
				inserirPedido = Regex.Replace(inserirPedido, "[^0-9]", string.Empty);
				GUI.FocusControl("campoPedido");
			}
			else
			{
				// While animating, every stage button, screen and the two panel texts are hidden.
				if(BotaoBar.activeSelf) BotaoBar.SetActive(false);
				if(TelaBar.activeSelf) TelaBar.SetActive(false);
				if(BotaoAtacadista.activeSelf) BotaoAtacadista.SetActive(false);
				if(TelaAtacadista.activeSelf) TelaAtacadista.SetActive(false);
				if(BotaoDistribuidor.activeSelf) BotaoDistribuidor.SetActive(false);
				if(TelaDistribuidor.activeSelf) TelaDistribuidor.SetActive(false);
				if(BotaoFabrica.activeSelf) BotaoFabrica.SetActive(false);
				if(TelaFabrica.activeSelf) TelaFabrica.SetActive(false);

				if(TextoEstabelecimento.gameObject.activeSelf) {
					TextoEstabelecimento.gameObject.SetActive(false);
				}
				if(TextoCusto.gameObject.activeSelf) {
					TextoCusto.gameObject.SetActive(false);
				}
			}
		}
		else {
			// With no menu and no final screen, only the Fabrica widgets and the panel texts are
			// hidden.
			if(BotaoFabrica.activeSelf) BotaoFabrica.SetActive(false);
			if(TelaFabrica.activeSelf) TelaFabrica.SetActive(false);

			if(TextoEstabelecimento.gameObject.activeSelf) {
				TextoEstabelecimento.gameObject.SetActive(false);
			}
			if(TextoCusto.gameObject.activeSelf) {
				TextoCusto.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Submits the order exactly as the Enter key does: parse, click, pass the turn and clear the
	/// field, or only click when the field is empty.
	/// </summary>
	public void Enviar() {
		if (int.TryParse(inserirPedido, out qtdPedido)) {
			click.Play();
			gerGame.passaTurno(GerenciadorGlobal.estabelecimentoPlayer, qtdPedido);
			inserirPedido = string.Empty;
		} else {
			click.Play();
		}
	}
}
