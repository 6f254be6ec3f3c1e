/*
 * Plays whole rounds of the game: the day and night cycle, passing an order by Enter, by button or
 * by timeout, the vehicles that hand the turn on, the daily stock and cost results, the Bar's
 * random demand and the end of the game. Each test starts a new game through Jogo and drives it by
 * waiting, typing and clicking. It then reads GerenciadorGlobal's static fields, the GUITexts and
 * which objects are active. The timings rest on Programa's 0.02 s frames and on each route clip
 * lasting 2 s.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TestesRodadas
{
	/// <summary>
	/// The Bar's order screen of day 1 is up.
	/// </summary>
	private static ControlePlayer NoPrimeiroPedido()
	{
		Jogo.Novo("clica BotaoJogar", "espera 13");
		return Jogo.Achar<ControlePlayer>("#Controle");
	}

	/// <summary>
	/// Each link in turn types its order and presses Return, then its vehicle's Ida clip runs out.
	/// </summary>
	private static void Rodada(params int[] pedidos)
	{
		foreach (int pedido in pedidos)
			Jogo.Comandos("digita " + pedido, "tecla Return", "espera 2.1");
	}

	private static bool Ativo(string caminho)
	{
		// Find sees only active objects, so false covers both an inactive object and a missing
		// one.
		return GameObject.Find(caminho) != null;
	}

	/// <summary>
	/// The vehicles with a clip playing.
	/// </summary>
	private static IEnumerable<string> Andando()
	{
		// Looks at every object, active or not, and names the ones playing any of the eight route
		// clips.
		return Motor.Objetos.Select(o => o.GetComponent<Animation>()).Where(a => a != null && Cenas.Clipes.Any(a.IsPlaying)).Select(a => a.name);
	}

	[Fact]
	public void CicloDoDiaTrazNoiteDiaBrilhoEPedido()
	{
		// At 1.5 s it is night: both lights are off, the music notes are shown, the night
		// lightmaps are loaded, the bar ambience plays, and it is day 0 of 40.
		Jogo.Novo("clica BotaoJogar", "espera 1.5");
		Light amarela = Jogo.Achar<Light>("PF_Beer/Lights/Directional_Yellow_RT");
		Light azul = Jogo.Achar<Light>("PF_Beer/Lights/Directional_Blue_RT");
		Assert.Equal(new[] { 0f, 0f }, new[] { amarela.intensity, azul.intensity });
		Assert.True(Ativo("MusicNotes"));
		Assert.Equal("LightMap/Night/LightmapFar-0", LightmapSettings.lightmaps[0].lightmapFar.name);
		Assert.True(Jogo.Achar<AudioSource>("#Audio/Ambiencia/Bar").isPlaying);
		Assert.Equal("Dia 0/40", Jogo.Achar<GUIText>("GUI/Dias").text);

		// By 8.2 s it is day: the lights are back at 0.25 and 0.15, the day lightmaps are loaded,
		// and the city ambience plays instead of the bar's.
		Jogo.Comandos("espera 6.7");
		Assert.Equal(new[] { 0.25f, 0.15f }, new[] { amarela.intensity, azul.intensity });
		Assert.False(Ativo("MusicNotes"));
		Assert.Equal("LightMap/Day/LightmapFar-0", LightmapSettings.lightmaps[0].lightmapFar.name);
		Assert.True(Jogo.Achar<AudioSource>("#Audio/Ambiencia/City1").isPlaying);
		Assert.False(Jogo.Achar<AudioSource>("#Audio/Ambiencia/Bar").isPlaying);

		// At 10.9 s the Bar glows before its order screen is up.
		Jogo.Comandos("espera 2.7");
		Assert.Equal("Bar brilho", Jogo.Achar<MeshRenderer>("PF_Beer/PF_City/Bar").material.name);
		Assert.False(Ativo("GUI/TelaBar"));

		Jogo.Comandos("espera 6.6");
		ControlePlayer controle = Jogo.Achar<ControlePlayer>("#Controle");
		Assert.Equal(1, GerenciadorGlobal.Dia);
		Assert.Equal("Dia 1/40", Jogo.Achar<GUIText>("GUI/Dias").text);
		Assert.True(Ativo("GUI/TelaBar"));
		Assert.Equal("0:54", controle.timerText.text);
		// The HUD timer's _Cutoff follows the time left as (60.5 - timerDecisao) / 60, checked to
		// four decimal places.
		Assert.Equal((60.5f - controle.timerDecisao) / 60, Jogo.Achar<MeshRenderer>("CameraHUD/Tempo").material.GetFloat("_Cutoff"), 4);
	}

	[Fact]
	public void PedidoPassaComEnterOuBotaoSoComDigitos()
	{
		NoPrimeiroPedido();
		// Return with nothing typed passes no order: the Bar keeps the turn, though the click
		// sound plays.
		Jogo.Comandos("tecla Return");
		Assert.Equal("Bar", GerenciadorGlobal.estabelecimentoPlayer);
		Assert.True(Jogo.Achar<AudioSource>("#Audio/Click").isPlaying);

		// Only digits are kept, so 3x0 is ordered as 30. That becomes the Atacadista's demand and
		// the first entry of the Bar's order history.
		Jogo.Comandos("digita 3x0", "tecla Return");
		Assert.Equal(30, GerenciadorGlobal.DemandaAtacadista);
		Assert.Equal(new List<int> { 30 }, Jogo.Achar<InfoGrafico>("#InfoGrafico").pedidoBar);
		Assert.Equal("Atacadista", GerenciadorGlobal.estabelecimentoPlayer);

		// Typing stops at three characters, so 2345 becomes 234. The order 10 is passed by
		// clicking BotaoDistribuidor instead of pressing Return.
		Jogo.Comandos("espera 2.1", "digita 2345", "tecla Return", "espera 2.1", "digita 10", "clica BotaoDistribuidor");
		Assert.Equal(234, GerenciadorGlobal.DemandaDistribuidor);
		Assert.Equal(10, GerenciadorGlobal.DemandaFabrica);
		Assert.Equal("Fabrica", GerenciadorGlobal.estabelecimentoPlayer);
	}

	[Fact]
	public void FimDoTempoPassaOValorDigitadoOuZero()
	{
		NoPrimeiroPedido();
		// Sixty seconds run the timer out, which passes the typed 7.
		Jogo.Comandos("digita 7", "espera 60");
		Assert.Equal(7, GerenciadorGlobal.DemandaAtacadista);
		Assert.Equal("Atacadista", GerenciadorGlobal.estabelecimentoPlayer);

		// 2.1 s for the vehicle plus another 60 s with nothing typed passes 0.
		Jogo.Comandos("espera 62.1");
		Assert.Equal(0, GerenciadorGlobal.DemandaDistribuidor);
		Assert.Equal("Distribuidor", GerenciadorGlobal.estabelecimentoPlayer);
	}

	[Fact]
	public void TurnoPassaDepoisDoVeiculoEFechaODia()
	{
		NoPrimeiroPedido();
		// One second in, the Bar's car is on its way and the Atacadista glows, but its screen
		// waits for the clip to end.
		Jogo.Comandos("digita 30", "tecla Return", "espera 1");
		Assert.True(Jogo.Achar<Animation>("Veiculos/BarCar").IsPlaying("BarCarIda"));
		Assert.False(Ativo("GUI/TelaAtacadista"));
		Assert.Equal("Atacadista brilho", Jogo.Achar<MeshRenderer>("PF_Beer/PF_City/Atacadista").material.name);

		Jogo.Comandos("espera 1.1");
		Assert.True(Ativo("GUI/TelaAtacadista"));
		// After the other three links order, the turn is back at the Bar, but its screen is closed
		// and the Industry no longer glows.
		Rodada(20, 10, 5);
		Assert.Equal("Bar", GerenciadorGlobal.estabelecimentoPlayer);
		Assert.False(Ativo("GUI/TelaBar"));
		Assert.Equal("Industry normal", Jogo.Achar<MeshRenderer>("PF_Beer/PF_City/Industry").material.name);

		Jogo.Comandos("espera 12");
		Assert.Equal("30\n0\n0\n40\n50/200", Jogo.Achar<GUIText>("GUI/TextoEstabelecimento").text);
		Assert.Equal(new[] { 110, 190, 190, 195 }, new[] { GerenciadorGlobal.CustoBar, GerenciadorGlobal.CustoAtacadista, GerenciadorGlobal.CustoDistribuidor, GerenciadorGlobal.CustoFabrica });
		Assert.Equal(new[] { 90, 90, 95 }, new[] { GerenciadorGlobal.EstoqueAtacadista, GerenciadorGlobal.EstoqueDistribuidor, GerenciadorGlobal.EstoqueFabrica });
	}

	[Fact]
	public void DemandaDoBarSorteadaDoQuintoDiaEmDiante()
	{
		GerenciadorGame jogo = NoPrimeiroPedido().gerGame;
		// Up to day 4 the Bar's demand stays 40. From day 5, each new day draws it between the
		// file's 20 and 60, and 50 draws must differ at least once.
		GerenciadorGlobal.Dia = 4;
		jogo.novoDia();
		Assert.Equal(40, GerenciadorGlobal.DemandaBar);

		GerenciadorGlobal.Dia = 5;
		List<int> demandas = new List<int>();
		for (int i = 0; i < 50; i++) {
			jogo.novoDia();
			demandas.Add(GerenciadorGlobal.DemandaBar);
		}
		Assert.All(demandas, d => Assert.InRange(d, 20, 60));
		Assert.True(demandas.Distinct().Count() > 1);
	}

	[Fact]
	public void VeiculosVoltamNoSegundoDia()
	{
		NoPrimeiroPedido();
		// Four zero orders close day 1. 7.5 s later all four vehicles are driving, and 2 s after
		// that their clips have ended and volta is false.
		Rodada(0, 0, 0, 0);
		Jogo.Comandos("espera 7.5");
		Assert.All(new[] { "BarCar", "AtacTruck", "DistTruck", "FabTruck" }, v => Assert.Contains(v, Andando()));
		Jogo.Comandos("espera 2");
		Assert.False(Jogo.Achar<ControlePlayer>("#Controle").volta);
		Assert.Empty(Andando());
	}

	[Fact]
	public void BacklogSobeACadeiaEBackorderSaiDoEstoqueSeguinte()
	{
		Jogo.Novo("clica BotaoJogar", "espera 0.5");
		ControlePlayer controle = Jogo.Achar<ControlePlayer>("#Controle");
		// Expected: the Bar's 190 + 30 = 220 goes over the 200 limit, leaving 200 and a backlog of
		// 20. The Fabrica's 10 against 30 leaves 0 and a backorder of 20. The costs fit 1 per unit
		// held and 2 per unit owed: Bar 200 + 40 = 240, Atacadista 100 - 30 = 90, Fabrica 40.
		GerenciadorGlobal.DemandaBar = 0;
		GerenciadorGlobal.EstoqueBar = 190;
		GerenciadorGlobal.DemandaAtacadista = 30;
		GerenciadorGlobal.EstoqueFabrica = 10;
		GerenciadorGlobal.DemandaFabrica = 30;
		controle.atualizaDados("Bar");
		Assert.Equal(new[] { 200, 20, 90, 0, 20 }, new[] { GerenciadorGlobal.EstoqueBar, GerenciadorGlobal.BackLogBar, GerenciadorGlobal.EstoqueAtacadista, GerenciadorGlobal.EstoqueFabrica, GerenciadorGlobal.BackOrderFabrica });
		Assert.Equal(new[] { 240, 90, 40 }, new[] { GerenciadorGlobal.CustoBar, GerenciadorGlobal.CustoAtacadista, GerenciadorGlobal.CustoFabrica });

		GerenciadorGlobal.DemandaAtacadista = 0;
		GerenciadorGlobal.DemandaFabrica = 0;
		// 25 units of raw material pay the 20 owed and leave 5 in stock, so the Fabrica's cost
		// grows by 5 to 45.
		GerenciadorGlobal.DemandaMateriaPrima = 25;
		controle.atualizaDados("Bar");
		Assert.Equal(new[] { 5, 0, 45 }, new[] { GerenciadorGlobal.EstoqueFabrica, GerenciadorGlobal.BackOrderFabrica, GerenciadorGlobal.CustoFabrica });
		InfoGrafico info = Jogo.Achar<InfoGrafico>("#InfoGrafico");
		// Each update adds one entry: the backlog and the backorder were 20 and then 0, and the
		// Fabrica's daily costs were 40 and then 5.
		Assert.Equal(new List<int> { 20, 0 }, info.backlogBar);
		Assert.Equal(new List<int> { 20, 0 }, info.backorderFabrica);
		Assert.Equal(new List<int> { 40, 5 }, info.custoDiarioFabrica);
	}

	[Fact]
	public void FimDoJogoMostraOsCustosEVoltaAoMenu()
	{
		Jogo.Novo("clica BotaoJogar", "espera 0.5");
		// The game ends after day 1. The collective total of 720 is 90 plus three times 210.
		GerenciadorGlobal.DiaFinal = 1;
		Jogo.Comandos("espera 12");
		Rodada(10, 20, 30, 40);
		Jogo.Comandos("espera 12");
		Assert.True(Ativo("GUI/TelaCusto"));
		Assert.Equal("Final", Jogo.Achar<GUIText>("GUI/Dias").text);
		string[] textos = { "Bar", "Atacadista", "Distribuidor", "Fabrica", "Coletivo" };
		Assert.Equal(new[] { "90", "210", "210", "210", "720" }, textos.Select(t => Jogo.Achar<GUIText>("GUI/TextoCustoTotal" + t).text));

		Jogo.Comandos("clica BotaoCusto");
		Assert.Equal(0, Motor.Cena);

		// A new game starts from the file's settings again. The Bar's 100 less 40 demand leaves
		// 60/200, and at 1 per unit held the costs are 60 for the Bar and 100 for each of the
		// others.
		Jogo.Comandos("clica BotaoJogar", "espera 13");
		Assert.Equal("0\n0\n0\n40\n60/200", Jogo.Achar<GUIText>("GUI/TextoEstabelecimento").text);
		Assert.Equal(new[] { 60, 100, 100, 100 }, new[] { GerenciadorGlobal.CustoBar, GerenciadorGlobal.CustoAtacadista, GerenciadorGlobal.CustoDistribuidor, GerenciadorGlobal.CustoFabrica });
	}
}
