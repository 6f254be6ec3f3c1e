/*
 * Checks single parts of the game scene after a game is started from the menu: the four
 * establishment panels, Glow's swap between normal and lit building materials, the day, night and
 * empty lightmap sets, and TriggerTrajeto's route messages. The tests read what was drawn from
 * Motor.Desenhos and the game's state from GerenciadorGlobal's static fields. Some tests set those
 * fields directly to see the screen follow them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TestesCenario
{
	/// <summary>
	/// Names of the materials on the four buildings, in Bar, Atacadista, Distribuidora, Industry
	/// order.
	/// </summary>
	private static string[] Materiais()
	{
		return new[] { "Bar", "Atacadista", "Distribuidora", "Industry" }.Select(n => Jogo.Achar<MeshRenderer>("PF_Beer/PF_City/" + n).material.name).ToArray();
	}

	[Fact]
	public void PaineisMostramOsNumerosDoMomento()
	{
		// Half a second outlasts GerenciadorGame's 0.1 s wait, so the file's settings are loaded.
		Jogo.Novo("clica BotaoJogar", "espera 0.5");
		string[] painel = { "Bar", "Demanda:", "40", "Estoque:", "100/200", "Custo Total:", "0" };
		// Each panel draws seven strings, so the second, third and fourth panels start at 7, 14
		// and 21.
		Assert.Equal(painel, Motor.Desenhos.Take(7));
		Assert.Equal(new[] { "Atacadista", "Distribuidor", "Fabrica" }, new[] { Motor.Desenhos[7], Motor.Desenhos[14], Motor.Desenhos[21] });
		int desenhos = Motor.Desenhos.Count;

		// A panel on an object that is none of the four draws nothing, so the drawing count must
		// not change.
		new GameObject("Outro").AddComponent<AcompanhamentoGUI>();
		GerenciadorGlobal.EstoqueBar = 77;
		Jogo.Comandos("espera 0.04");
		// Two frames later, the panel shows the stock that was set directly in the global field.
		Assert.Equal("77/200", Motor.Desenhos[4]);
		Assert.Equal(desenhos, Motor.Desenhos.Count);
	}

	[Fact]
	public void GlowAcendeUmPredioPorVez()
	{
		Jogo.Novo("clica BotaoJogar", "espera 0.5");
		Glow glow = Jogo.Achar<Glow>("#Glow");
		string[] normais = { "Bar normal", "Atacadista normal", "Distribuidora normal", "Industry normal" };
		// Lighting building i restores the other three, so only index i - 1 is lit each time.
		// After 5 the Industry is still lit, and 0 turns all of them back to normal.
		for (int i = 1; i <= 4; i++) {
			glow.gerarGlow(i);
			string[] esperado = (string[])normais.Clone();
			esperado[i - 1] = esperado[i - 1].Replace("normal", "brilho");
			Assert.Equal(esperado, Materiais());
		}
		glow.gerarGlow(5);
		Assert.Equal("Industry brilho", Materiais()[3]);
		glow.gerarGlow(0);
		Assert.Equal(normais, Materiais());

		// The A key lights the Bar again.
		Jogo.Comandos("tecla A");
		Assert.Equal("Bar brilho", Materiais()[0]);
	}

	[Fact]
	public void LightmapsDeDiaDeNoiteOuVazios()
	{
		// Runs without a scene: 1 loads the Day set, 2 loads the Night set, and 3 leaves five
		// entries with no texture.
		LightMapApply.InitLightmaps(1);
		Assert.Equal(Enumerable.Range(0, 5).Select(i => "LightMap/Day/LightmapFar-" + i), LightmapSettings.lightmaps.Select(l => l.lightmapFar.name));
		LightMapApply.InitLightmaps(2);
		Assert.Equal(Enumerable.Range(0, 5).Select(i => "LightMap/Night/LightmapFar-" + i), LightmapSettings.lightmaps.Select(l => l.lightmapFar.name));
		LightMapApply.InitLightmaps(3);
		Assert.Equal(5, LightmapSettings.lightmaps.Length);
		Assert.All(LightmapSettings.lightmaps, l => Assert.Null(l.lightmapFar));
	}

	/// <summary>
	/// A vehicle that notes the route messages it gets.
	/// </summary>
	private class Veiculo : MonoBehaviour
	{
		public List<string> recebidos = new List<string>();
		private void DefineDistancia(float distancia) { recebidos.Add("DefineDistancia " + distancia); }
		private void DefineOrigem(Transform origem) { recebidos.Add("DefineOrigem " + origem.name); }
		private void DefineDestino(Transform destino) { recebidos.Add("DefineDestino " + destino.name); }
		private void DefineRotation(int graus) { recebidos.Add("DefineRotation " + graus); }
		private void TriggerTrajetoNovo() { recebidos.Add("TriggerTrajetoNovo"); }
		private void PodeIr(bool pode) { recebidos.Add("PodeIr " + pode); }
	}

	[Fact]
	public void TriggerDaMesmaTagMandaORumo()
	{
		// The first car shares the trigger's Rota tag and the second has another tag. The single
		// run of six messages expected shows that the second car gets none.
		GameObject objeto = new GameObject("Trigger") { tag = "Rota" };
		TriggerTrajeto trigger = objeto.AddComponent<TriggerTrajeto>();
		trigger.origem = new GameObject("A").transform;
		trigger.destino = new GameObject("B").transform;
		trigger.distanciaPercorrer = 12;
		trigger.grausRotacionar = 90;
		trigger.podeAvancar = false;
		List<string> recebidos = new List<string>();
		foreach (string tag in new[] { "Rota", "Outra" }) {
			GameObject carro = new GameObject("Carro") { tag = tag };
			Collider colisor = carro.AddComponent<Collider>();
			Veiculo veiculo = carro.AddComponent<Veiculo>();
			objeto.SendMessage("OnTriggerEnter", colisor, SendMessageOptions.DontRequireReceiver);
			recebidos.AddRange(veiculo.recebidos);
		}
		Assert.Equal(new[] { "DefineDistancia 12", "DefineOrigem A", "DefineDestino B", "DefineRotation 90", "TriggerTrajetoNovo", "PodeIr False" }, recebidos);
	}
}
