// Stand-in for the Unity engine: immediate-mode GUI, screen and input events, as far as the scripts in src/ use them.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public class GUIStyle { }

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum EventType { MouseUp, KeyDown, Repaint }

	public enum KeyCode { None, Backspace, Return, A, KeypadEnter }

	public class Event
	{
		public static Event current;
		public EventType type;
		public KeyCode keyCode;
		public char character;
		public Vector2 mousePosition;
	}

	/// <summary>
	/// Each control takes the current event; what is drawn in the repaint pass is kept in Motor.Desenhos,
	/// and each button's place on the screen in Motor.Botoes.
	/// </summary>
	public static class GUI
	{
		private static Vector2 origem;
		private static Stack<Vector2> grupos = new Stack<Vector2>();
		private static string proximoNome;
		internal static string foco;

		public static void BeginGroup(Rect area)
		{
			grupos.Push(origem);
			origem = new Vector2(origem.x + area.x, origem.y + area.y);
		}

		public static void EndGroup()
		{
			origem = grupos.Pop();
		}

		public static void SetNextControlName(string nome)
		{
			proximoNome = nome;
		}

		public static void FocusControl(string nome)
		{
			foco = nome;
		}

		public static void Box(Rect area, string texto)
		{
			Desenhar(area, texto);
		}

		public static void Label(Rect area, string texto)
		{
			Desenhar(area, texto);
		}

		public static string TextField(Rect area, string texto)
		{
			return TextField(area, texto, -1, null);
		}

		/// <summary>
		/// Only the focused field takes typed characters, up to maxLength; Backspace deletes the last one.
		/// </summary>
		public static string TextField(Rect area, string texto, int maxLength, GUIStyle estilo)
		{
			Event e = Event.current;
			if (Desenhar(area, texto) == foco && foco != null && e.type == EventType.KeyDown) {
				if (e.keyCode == KeyCode.Backspace && texto.Length > 0)
					texto = texto.Substring(0, texto.Length - 1);
				else if (e.character >= ' ' && (maxLength < 0 || texto.Length < maxLength))
					texto += e.character;
			}
			return texto;
		}

		public static bool Button(Rect area, string texto)
		{
			Desenhar(area, texto);
			Rect tela = new Rect(origem.x + area.x, origem.y + area.y, area.width, area.height);
			if (Event.current.type == EventType.Repaint)
				Motor.Botoes[texto] = tela;
			Vector2 p = Event.current.mousePosition;
			return Event.current.type == EventType.MouseUp && p.x >= tela.x && p.x < tela.x + tela.width && p.y >= tela.y && p.y < tela.y + tela.height;
		}

		private static string Desenhar(Rect area, string texto)
		{
			string nome = proximoNome;
			proximoNome = null;
			if (Event.current.type == EventType.Repaint)
				Motor.Desenhos.Add(texto);
			return nome;
		}
	}
}
