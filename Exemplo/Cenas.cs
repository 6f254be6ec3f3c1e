// Exemplo plays the host's part that Unity plays for the game: it builds the menu (0) and game (1)
// scenes from code, with the objects and components that the scripts look up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Cenas
{
	/// <summary>
	/// Read in step with trajetos: the vehicle at index i gets the clips named after trajetos[i],
	/// so AtacTruck gets AtacadistaIda and AtacadistaVolta. The two arrays must keep the same
	/// length and order.
	/// </summary>
	private static string[] veiculos = { "BarCar", "AtacTruck", "DistTruck", "FabTruck" };
	private static string[] trajetos = { "BarCar", "Atacadista", "Distribuidor", "Fabrica" };
	/// <summary>
	/// All eight clip names, Ida before Volta for each route, in trajetos order. Programa.Mostrar
	/// and the tests ask each Animation which of these is playing.
	/// </summary>
	public static IEnumerable<string> Clipes = trajetos.SelectMany(t => new[] { t + "Ida", t + "Volta" });

	/// <summary>
	/// Motor.Carregar calls this through Motor.Construtor after clearing the old scene. 0 builds
	/// the menu, and any other number builds the game scene.
	/// </summary>
	public static void Construir(int cena)
	{
		if (cena == 0) {
			foreach (string nome in new[] { "BotaoJogar", "BotaoSair" }) {
				// Com calls on the same path reuse the object that Objeto finds, so the GUITexture
				// and the BotaoMenu share one object. Programa's clica command needs that
				// GUITexture before it sends the mouse messages.
				Com<GUITexture>(nome).texture = Textura(nome, "normal");
				BotaoMenu botao = Com<BotaoMenu>(nome);
				botao.normal = Textura(nome, "normal");
				botao.over = Textura(nome, "over");
				botao.click = Textura(nome, "click");
			}
			Com<AudioSource>("AudioClick");
			Com<EscolhaEstabelecimento>("Menu");
			return;
		}
		ControlePlayer controle = Com<ControlePlayer>("#Controle");
		controle.gerGame = Com<GerenciadorGame>("GerenciadorGame");
		controle.myStyle = new GUIStyle();
		Com<XmlLoad>("XmlLoad").url = "file://" + Path.Combine(AppContext.BaseDirectory, "xml", "XmlLogistica.xml");
		Com<InfoGrafico>("#InfoGrafico");

		Glow glow = Com<Glow>("#Glow");
		glow.barMaterialsNormal = Materiais("Bar normal");
		glow.barMaterialsGlow = Materiais("Bar brilho");
		glow.atacadistaMaterialsNormal = Materiais("Atacadista normal");
		glow.atacadistaMaterialsGlow = Materiais("Atacadista brilho");
		glow.distribuidorMaterialsNormal = Materiais("Distribuidora normal");
		glow.distribuidorMaterialsGlow = Materiais("Distribuidora brilho");
		glow.fabricaMaterialsNormal = Materiais("Industry normal");
		glow.fabricaMaterialsGlow = Materiais("Industry brilho");
		// The buildings start with the normal materials that Glow also holds. The tests tell which
		// building is lit by these material names, such as Bar brilho.
		Com<MeshRenderer>("PF_Beer/PF_City/Bar").materials = glow.barMaterialsNormal;
		Com<MeshRenderer>("PF_Beer/PF_City/Atacadista").materials = glow.atacadistaMaterialsNormal;
		Com<MeshRenderer>("PF_Beer/PF_City/Distribuidora").materials = glow.distribuidorMaterialsNormal;
		Com<MeshRenderer>("PF_Beer/PF_City/Industry").materials = glow.fabricaMaterialsNormal;
		// The tests expect both lights at 0 by night and back at these values by day.
		Com<Light>("PF_Beer/Lights/Directional_Yellow_RT").intensity = 0.25f;
		Com<Light>("PF_Beer/Lights/Directional_Blue_RT").intensity = 0.15f;
		// An object with no components; the day cycle test expects it to be active by night and
		// inactive by day.
		Objeto("MusicNotes");
		Com<MeshRenderer>("MainCamera/PlaneAlpha").materials = Materiais("PlaneAlpha");
		Com<MeshRenderer>("CameraHUD/Tempo").materials = Materiais("Tempo");

		Com<GUIText>("GUI/Timer");
		foreach (string nome in new[] { "Estabelecimento", "Custo", "CustoTotalBar", "CustoTotalAtacadista", "CustoTotalDistribuidor", "CustoTotalFabrica", "CustoTotalColetivo" })
			Com<GUIText>("GUI/Texto" + nome);
		foreach (string nome in new[] { "Bar", "Atacadista", "Distribuidor", "Fabrica", "Custo" }) {
			Com<GUITexture>("GUI/Tela" + nome).texture = Textura("Tela" + nome, "normal");
			Com<GUITexture>("GUI/Botao" + nome).texture = Textura("Botao" + nome, "normal");
			BotaoPedido botao = Com<BotaoPedido>("GUI/Botao" + nome);
			botao.normal = Textura("Botao" + nome, "normal");
			botao.over = Textura("Botao" + nome, "over");
			botao.click = Textura("Botao" + nome, "click");
		}
		Com<GUIText>("GUI/Dias");
		Com<TextDias>("GUI/Dias");

		for (int i = 0; i < veiculos.Length; i++) {
			Com<FinalAnimacao>("Veiculos/" + veiculos[i]);
			Animation animacao = Com<Animation>("Veiculos/" + veiculos[i]);
			animacao.AddClip(Clipe("AcabouAnimacao"), trajetos[i] + "Ida");
			animacao.AddClip(Clipe("AcabouVolta"), trajetos[i] + "Volta");
		}
		foreach (string nome in new[] { "Bgm", "Click", "Ambiencia/Bar", "Ambiencia/City1", "Ambiencia/City2", "Ambiencia/BarDia", "Ambiencia/Atacadista", "Ambiencia/Distribuidor", "Ambiencia/Fabrica" })
			Com<AudioSource>("#Audio/" + nome);
		foreach (string nome in new[] { "Bar", "Atacadista", "Distribuidor", "Fabrica" })
			Com<AcompanhamentoGUI>("Cenario/" + nome);
	}

	/// <summary>
	/// The object at that path, made with its parents where they are missing.
	/// </summary>
	private static GameObject Objeto(string caminho)
	{
		// Find sees only active objects, so a path whose object is inactive gets a new object of
		// the same name.
		GameObject objeto = GameObject.Find(caminho);
		if (objeto != null)
			return objeto;
		// For "GUI/TelaBar", barra is 3: the new object is named TelaBar and its parent comes from
		// Objeto("GUI"), which is made first if needed. A path without '/' gives -1 and a root
		// object.
		int barra = caminho.LastIndexOf('/');
		objeto = new GameObject(caminho.Substring(barra + 1));
		if (barra > 0)
			objeto.transform.parent = Objeto(caminho.Substring(0, barra)).transform;
		return objeto;
	}

	/// <summary>
	/// Adds a new component every time, even when the object already has one of that type, so each
	/// path should be asked for each type only once.
	/// </summary>
	private static T Com<T>(string caminho) where T : Component, new()
	{
		return Objeto(caminho).AddComponent<T>();
	}

	private static Texture2D Textura(string objeto, string estado)
	{
		// A texture with no image, named like "BotaoJogar over", so the button state shown can be
		// read from its name.
		return new Texture2D { name = objeto + " " + estado };
	}

	private static Material[] Materiais(string nome)
	{
		return new[] { new Material { name = nome } };
	}

	private static AnimationClip Clipe(string funcao)
	{
		AnimationClip clipe = new AnimationClip();
		clipe.AddEvent(new AnimationEvent { time = 2, functionName = funcao });
		return clipe;
	}
}
