// Stand-in for the Unity engine: objects, components and messages, as far as the scripts in src/ use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public enum SendMessageOptions { DontRequireReceiver = 1 }

	public class GameObject : Object
	{
		internal List<Component> componentes = new List<Component>();
		private bool ativo = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string nome)
		{
			name = nome;
			transform = AddComponent<Transform>();
			Motor.Objetos.Add(this);
		}

		public bool activeSelf { get { return ativo; } }
		public bool activeInHierarchy { get { return ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal string caminho { get { return transform.parent == null ? name : transform.parent.gameObject.caminho + "/" + name; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SetActive(bool valor)
		{
			ativo = valor;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T componente = new T();
			componente.gameObject = this;
			componentes.Add(componente);
			return componente;
		}

		public T GetComponent<T>() where T : Component
		{
			return componentes.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A name with '/' is a path from a root object; only active objects are found.
		/// </summary>
		public static GameObject Find(string nome)
		{
			return Motor.Objetos.FirstOrDefault(o => o.activeInHierarchy && (nome.Contains('/') ? o.caminho : o.name) == nome);
		}

		public void SendMessage(string metodo, object valor, SendMessageOptions opcoes)
		{
			// The message reaches this object's scripts even while the object is inactive, unlike
			// Unity, which sends no messages to inactive objects.
			Chamar(metodo, false, valor);
		}

		public void SendMessage(string metodo, SendMessageOptions opcoes)
		{
			Chamar(metodo, false);
		}

		/// <summary>
		/// Calls the method of that name, whatever its access, on every script of this object.
		/// </summary>
		internal void Chamar(string metodo, bool exigir, params object[] valores)
		{
			bool achou = false;
			foreach (MonoBehaviour script in componentes.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = Motor.Metodo(script.GetType(), metodo, valores.Length);
				if (m != null) {
					m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, valores, null);
					achou = true;
				}
			}
			if (exigir && !achou)
				throw new MissingMethodException(name, metodo);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string metodo, object valor, SendMessageOptions opcoes)
		{
			gameObject.SendMessage(metodo, valor, opcoes);
		}

		public void SendMessage(string metodo, SendMessageOptions opcoes)
		{
			gameObject.SendMessage(metodo, opcoes);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		internal bool iniciado;
	}

	public class Collider : Component { }

	public class Light : Component
	{
		public float intensity = 1;
	}

	/// <summary>
	/// Keeps its state only: no sound is played, and a started source plays until it is stopped.
	/// </summary>
	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Texture2D : Object { }

	public class GUIText : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1);
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
		private Dictionary<string, float> valores = new Dictionary<string, float>();

		public void SetFloat(string propriedade, float valor)
		{
			valores[propriedade] = valor;
		}

		public float GetFloat(string propriedade)
		{
			float valor;
			valores.TryGetValue(propriedade, out valor);
			return valor;
		}
	}

	public class Renderer : Component
	{
		private Material[] lista = new Material[0];
		/// <summary>
		/// The getter gives the first material itself, the same object as sharedMaterial, unlike
		/// Unity, which gives the renderer its own copy of it on first access.
		/// </summary>
		public Material material { get { return lista[0]; } set { lista = new[] { value }.Concat(lista.Skip(1)).ToArray(); } }
		public Material sharedMaterial { get { return lista[0]; } }
		public Material[] materials { get { return (Material[])lista.Clone(); } set { lista = (Material[])value.Clone(); } }
	}

	public class MeshRenderer : Renderer { }

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color Lerp(Color de, Color para, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(de.r + (para.r - de.r) * t, de.g + (para.g - de.g) * t, de.b + (para.b - de.b) * t) { a = de.a + (para.a - de.a) * t };
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		internal List<AnimationEvent> eventos = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evento)
		{
			eventos.Add(evento);
		}
	}

	/// <summary>
	/// Plays one clip at a time; a clip ends at its last event, and each event calls its function on the
	/// scripts of the animated object.
	/// </summary>
	public class Animation : Component
	{
		private Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		private string atual;
		private float tempo;

		public void AddClip(AnimationClip clip, string nome)
		{
			clip.name = nome;
			clips[nome] = clip;
		}

		public bool Play(string nome)
		{
			if (!clips.ContainsKey(nome))
				return false;
			if (atual != nome) {
				atual = nome;
				tempo = 0;
			}
			return true;
		}

		public bool IsPlaying(string nome)
		{
			return atual == nome;
		}

		internal void Avancar(float passo)
		{
			if (atual == null)
				return;
			AnimationClip clip = clips[atual];
			float antes = tempo;
			tempo += passo;
			if (tempo >= clip.eventos.Select(e => e.time).DefaultIfEmpty().Max())
				atual = null;
			foreach (AnimationEvent e in clip.eventos.Where(e => e.time > antes && e.time <= tempo))
				gameObject.Chamar(e.functionName, true);
		}
	}
}
