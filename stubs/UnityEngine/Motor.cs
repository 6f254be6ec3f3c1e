// Stand-in for the Unity engine: the frame loop that a host drives, scene loading, coroutines, time,
// input, files and settings, as far as the scripts in src/ use them. Nothing is drawn and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> teclas = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode tecla)
		{
			return teclas.Contains(tecla);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float valor)
		{
			return (int)Math.Floor(valor);
		}
	}

	public static class Random
	{
		private static System.Random gerador = new System.Random();

		/// <summary>
		/// From min up to max, never max itself.
		/// </summary>
		public static int Range(int min, int max)
		{
			return gerador.Next(min, max);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int cena)
		{
			Motor.proximaCena = cena;
		}

		public static void Quit()
		{
			Motor.Encerrado = true;
		}
	}

	public class WaitForSeconds
	{
		internal float segundos;

		public WaitForSeconds(float segundos)
		{
			this.segundos = segundos;
		}
	}

	/// <summary>
	/// Reads a file:// URL at once; any other address gives an empty text.
	/// </summary>
	public class WWW
	{
		public string text = "";

		public WWW(string url)
		{
			if (url.StartsWith("file://"))
				text = File.ReadAllText(url.Substring("file://".Length));
		}
	}

	/// <summary>
	/// Loads from the Resources folder beside the running program, whatever the file's extension; the
	/// resource is named by its path there. Nothing is decoded.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string caminho, Type tipo)
		{
			string arquivo = Path.Combine(AppContext.BaseDirectory, "Resources", caminho);
			string pasta = Path.GetDirectoryName(arquivo);
			if (!Directory.Exists(pasta) || Directory.GetFiles(pasta, Path.GetFileName(arquivo) + ".*").Length == 0)
				return null;
			Object recurso = (Object)Activator.CreateInstance(tipo);
			recurso.name = caminho;
			return recurso;
		}
	}

	public class LightmapData
	{
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	/// <summary>
	/// The host's side of the engine: it loads scenes through its own builder and runs frames.
	/// </summary>
	public static class Motor
	{
		public static Action<int> Construtor;
		public static List<GameObject> Objetos = new List<GameObject>();
		public static List<string> Desenhos = new List<string>();
		public static Dictionary<string, Rect> Botoes = new Dictionary<string, Rect>();
		public static int Cena;
		public static float Tempo;
		public static bool Encerrado;
		internal static int? proximaCena;
		private static List<Rotina> rotinas = new List<Rotina>();
		private static Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo>();

		private class Rotina
		{
			public IEnumerator passos;
			public float espera;
		}

		/// <summary>
		/// The old scene's objects and coroutines are gone; the builder makes the new scene.
		/// </summary>
		public static void Carregar(int cena)
		{
			Objetos.Clear();
			rotinas.Clear();
			Desenhos.Clear();
			Botoes.Clear();
			GUI.foco = null;
			Cena = cena;
			Construtor(cena);
		}

		/// <summary>
		/// One frame: Start, the click on a GUITexture object, Update, coroutines, animations, then OnGUI
		/// once for each event and once more for the repaint.
		/// </summary>
		public static void Quadro(float passo, List<Event> eventos = null, GameObject clicado = null)
		{
			eventos = eventos ?? new List<Event>();
			Time.deltaTime = passo;
			Tempo += passo;
			Input.teclas = new HashSet<KeyCode>(eventos.Where(e => e.type == EventType.KeyDown).Select(e => e.keyCode));
			foreach (MonoBehaviour script in Scripts(false)) {
				if (!script.gameObject.activeInHierarchy)
					continue;
				script.iniciado = true;
				Iniciar(Chamar(script, "Start") as IEnumerator);
			}
			if (clicado != null && clicado.GetComponent<GUITexture>() != null)
				foreach (string mensagem in new[] { "OnMouseOver", "OnMouseDown", "OnMouseUp", "OnMouseExit" })
					clicado.Chamar(mensagem, false);
			foreach (MonoBehaviour script in Scripts(true))
				Chamar(script, "Update");
			foreach (Rotina rotina in rotinas.ToList()) {
				rotina.espera -= passo;
				if (rotina.espera <= 0) {
					rotinas.Remove(rotina);
					Iniciar(rotina.passos);
				}
			}
			foreach (Animation animacao in Objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<Animation>()).ToList())
				animacao.Avancar(passo);
			Desenhos.Clear();
			Botoes.Clear();
			foreach (Event evento in eventos.Append(new Event { type = EventType.Repaint })) {
				Event.current = evento;
				foreach (MonoBehaviour script in Scripts(true))
					Chamar(script, "OnGUI");
			}
			if (proximaCena != null) {
				int cena = proximaCena.Value;
				proximaCena = null;
				Carregar(cena);
			}
		}

		private static List<MonoBehaviour> Scripts(bool iniciados)
		{
			return Objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<MonoBehaviour>()).Where(s => s.iniciado == iniciados).ToList();
		}

		private static void Iniciar(IEnumerator passos)
		{
			if (passos == null || !passos.MoveNext())
				return;
			WaitForSeconds espera = passos.Current as WaitForSeconds;
			rotinas.Add(new Rotina { passos = passos, espera = espera == null ? 0 : espera.segundos });
		}

		/// <summary>
		/// Runs the method only while the script's object is still active.
		/// </summary>
		private static object Chamar(MonoBehaviour script, string nome)
		{
			MethodInfo m = Metodo(script.GetType(), nome, 0);
			return m == null || !script.gameObject.activeInHierarchy ? null : m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static MethodInfo Metodo(Type tipo, string nome, int parametros)
		{
			string chave = tipo.FullName + "." + nome + "/" + parametros;
			MethodInfo m;
			if (!metodos.TryGetValue(chave, out m))
				metodos[chave] = m = tipo.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == nome && x.GetParameters().Length == parametros);
			return m;
		}
	}
}
