/*
 * Checks the menu: each button, choosing an establishment, and the first settings read from the
 * XML file.
 */
using UnityEngine;
using Xunit;

public class TestesInicio
{
	[Fact]
	public void BotaoJogarLevaAoJogoEBotaoSairEncerra()
	{
		Jogo.Novo("clica BotaoJogar");
		Assert.Equal(1, Motor.Cena);
		Assert.False(Motor.Encerrado);

		// Quitting sets Encerrado without loading another scene, so the scene stays 0.
		Jogo.Novo("clica BotaoSair");
		Assert.Equal(0, Motor.Cena);
		Assert.True(Motor.Encerrado);
	}

	[Fact]
	public void EscolhaDaFabricaLevaAoJogo()
	{
		// No GUITexture object is named Fabrica, so this clicks the OnGUI button with that label.
		Jogo.Novo("clica Fabrica");
		Assert.Equal("Fabrica", GerenciadorGlobal.estabelecimentoPlayer);
		Assert.Equal(1, Motor.Cena);
	}

	[Fact]
	public void JogoComecaComAsConfiguracoesDoArquivo()
	{
		Jogo.Novo("clica BotaoJogar", "espera 0.5");
		Assert.Equal(new[] { 100, 200, 40, 0, 40 }, new[] { GerenciadorGlobal.EstoqueBar, GerenciadorGlobal.LimiteBar, GerenciadorGlobal.DemandaBar, GerenciadorGlobal.Dia, GerenciadorGlobal.DiaFinal });
		Assert.Equal(new[] { 20, 60, 1, 2, 2 }, new[] { GerenciadorGlobal.DemandaMinima, GerenciadorGlobal.DemandaMaxima, GerenciadorGlobal.CustoEstoque, GerenciadorGlobal.CustoBacklog, GerenciadorGlobal.CustoBackorder });

		// A first frame longer than GerenciadorGame's 0.1 s wait: the settings are read after the wait ends.
		Jogo.Novo("clica BotaoJogar");
		// One frame of 0.2 s, called directly instead of the usual 0.02 s steps.
		Motor.Quadro(0.2f);
		Jogo.Comandos("espera 0.5");
		Assert.Equal(new[] { 100, 200 }, new[] { GerenciadorGlobal.EstoqueBar, GerenciadorGlobal.LimiteBar });
	}
}
