using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game through Exemplo, as a player would, from a fresh GerenciadorGlobal.
/// </summary>
public static class Jogo
{
	public static void Novo(params string[] comandos)
	{
		foreach (FieldInfo campo in typeof(GerenciadorGlobal).GetFields(BindingFlags.Public | BindingFlags.Static))
			campo.SetValue(null, campo.FieldType == typeof(string) ? "Bar" : 0);
		Programa.Iniciar();
		Comandos(comandos);
	}

	public static void Comandos(params string[] comandos)
	{
		foreach (string comando in comandos)
			Programa.Executar(comando);
	}

	public static T Achar<T>(string caminho) where T : Component
	{
		return GameObject.Find(caminho).GetComponent<T>();
	}
}
