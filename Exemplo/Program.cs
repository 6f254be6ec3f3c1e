// Exemplo plays the host's part: it loads scene 0, reads commands from standard input, one a line,
// runs the engine stand-in's frames for each and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Programa
{
	/// <summary>
	/// 0.02 s a frame, or 50 frames a second: espera 2.1 runs Math.Round(2.1 / 0.02) = 105 frames.
	/// </summary>
	public const float Passo = 0.02f;

	public static void Main()
	{
		// Numbers print with a '.' decimal point whatever the machine's culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Iniciar();
		Mostrar();
		string linha;
		// Stops at the end of input or once Application.Quit has set Encerrado.
		while (!Motor.Encerrado && (linha = Console.ReadLine()) != null) {
			Executar(linha);
			Mostrar();
		}
	}

	public static void Iniciar()
	{
		// Construtor must be set before Carregar, which calls it. Resetting Tempo and Encerrado
		// lets Jogo.Novo start each test from a fresh menu, and the first frame runs Start on the
		// menu scripts.
		Motor.Construtor = Cenas.Construir;
		Motor.Encerrado = false;
		Motor.Tempo = 0;
		Motor.Carregar(0);
		Motor.Quadro(Passo);
	}

	/// <summary>
	/// clica NOME, digita TEXTO, tecla NOME (a KeyCode), espera S (seconds at 50 frames a second).
	/// </summary>
	public static void Executar(string linha)
	{
		// Splits at the first space only: "digita 3x0" gives the command digita and the text 3x0,
		// and a line with no space gives an empty value.
		string[] partes = linha.Trim().Split(' ', 2);
		string valor = partes.Length > 1 ? partes[1] : "";
		KeyCode tecla;
		float segundos;
		Rect botao;
		if (partes[0] == "clica") {
			GameObject alvo = GameObject.Find(valor);
			// An active object with a GUITexture gets the mouse messages. Otherwise the name is
			// taken as a GUI.Button label from the last repaint and clicked at its centre, as in
			// clica Fabrica.
			if (alvo != null && alvo.GetComponent<GUITexture>() != null)
				Motor.Quadro(Passo, null, alvo);
			else if (Motor.Botoes.TryGetValue(valor, out botao))
				Motor.Quadro(Passo, new List<Event> { new Event { type = EventType.MouseUp, mousePosition = new Vector2(botao.x + botao.width / 2, botao.y + botao.height / 2) } });
			else
				Console.WriteLine("nada a clicar: " + valor);
		}
		else if (partes[0] == "digita")
			Motor.Quadro(Passo, valor.Select(c => new Event { type = EventType.KeyDown, character = c }).ToList());
		else if (partes[0] == "tecla" && Enum.TryParse(valor, out tecla))
			Motor.Quadro(Passo, new List<Event> { new Event { type = EventType.KeyDown, keyCode = tecla } });
		else if (partes[0] == "espera" && float.TryParse(valor, NumberStyles.Float, CultureInfo.InvariantCulture, out segundos))
			for (int i = 0; i < Math.Round(segundos / Passo) && !Motor.Encerrado; i++)
				Motor.Quadro(Passo);
		else
			Console.WriteLine("comandos: clica NOME, digita TEXTO, tecla NOME, espera S");
	}

	private static void Mostrar()
	{
		Console.WriteLine("cena " + Motor.Cena + ", tempo " + Motor.Tempo.ToString("0.00") + " s" + (Motor.Encerrado ? ", encerrado" : ""));
		// Only objects that are active through their whole parent chain are shown.
		List<GameObject> ativos = Motor.Objetos.Where(o => o.activeInHierarchy).ToList();
		foreach (GameObject o in ativos.Where(o => o.guiText != null))
			Console.WriteLine("  " + o.name + ": " + o.guiText.text.Replace("\n", " | "));
		Console.WriteLine("  imagens: " + string.Join(", ", ativos.Where(o => o.GetComponent<GUITexture>() != null).Select(o => o.name)));
		// The strings drawn in the last frame's repaint pass, in drawing order.
		Console.WriteLine("  OnGUI: " + string.Join(" | ", Motor.Desenhos));
		// These objects exist only in the game scene; in the menu, Find would give null.
		if (Motor.Cena == 1)
			Console.WriteLine("  predios: " + string.Join(", ", new[] { "Bar", "Atacadista", "Distribuidora", "Industry" }.Select(n => GameObject.Find("PF_Beer/PF_City/" + n).renderer.material.name))
				+ "; luzes " + GameObject.Find("PF_Beer/Lights/Directional_Yellow_RT").GetComponent<Light>().intensity + " " + GameObject.Find("PF_Beer/Lights/Directional_Blue_RT").GetComponent<Light>().intensity
				+ "; clipes: " + string.Join(", ", ativos.Select(o => o.GetComponent<Animation>()).Where(a => a != null).SelectMany(a => Cenas.Clipes.Where(a.IsPlaying))));
	}
}
