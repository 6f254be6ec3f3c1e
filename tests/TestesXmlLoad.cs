/*
 * Tests that XmlLoad.LoadXML reads an XmlLogistica document: each of the thirteen integer tags
 * maps to its own field, a missing tag leaves its field at zero, and a document carrying a DTD is
 * rejected.
 */
using System;
using System.Xml;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TestesXmlLoad
{
	private static object Ler(string xml)
	{
		// Each call builds a fresh GameObject with a new XmlLoad component and asks for an
		// XmlLogistica result.
		return new GameObject("XmlLoad").AddComponent<XmlLoad>().LoadXML(xml, typeof(XmlLogistica));
	}

	[Fact]
	public void LeAsTrezeTagsEDeixaZeroNaQueFalta()
	{
		string[] tags = { "DemandaMinima", "DemandaMaxima", "EstoqueBarInicial", "EstoqueDistribuidorInicial", "EstoqueAtacadistaInicial", "EstoqueFabricaInicial", "LimiteEstoqueBar", "LimiteEstoqueDistribuidor", "LimiteEstoqueAtacadista", "LimiteEstoqueFabrica", "CustoEstoque", "CustoBacklog", "CustoBackorder" };
		string xml = "<XmlLogistica>";
		// Tag i gets the value i + 1, so all thirteen values differ and any two swapped fields
		// break the equality check.
		for (int i = 0; i < tags.Length; i++)
			xml += "<" + tags[i] + ">" + (i + 1) + "</" + tags[i] + ">";
		XmlLogistica lido = (XmlLogistica)Ler(xml + "</XmlLogistica>");
		int[] valores = { lido.DemandaMinima, lido.DemandaMaxima, lido.EstoqueBarInicial, lido.EstoqueDistribuidorInicial, lido.EstoqueAtacadistaInicial, lido.EstoqueFabricaInicial, lido.LimiteEstoqueBar, lido.LimiteEstoqueDistribuidor, lido.LimiteEstoqueAtacadista, lido.LimiteEstoqueFabrica, lido.CustoEstoque, lido.CustoBacklog, lido.CustoBackorder };
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 }, valores);

		// Only DemandaMinima is present, so CustoEstoque must stay zero.
		XmlLogistica semCusto = (XmlLogistica)Ler("<XmlLogistica><DemandaMinima>20</DemandaMinima></XmlLogistica>");
		Assert.Equal(20, semCusto.DemandaMinima);
		Assert.Equal(0, semCusto.CustoEstoque);
	}

	[Fact]
	public void RecusaDtd()
	{
		// The DTD declares entity x, and loading must throw rather than expand it into
		// DemandaMinima.
		Exception erro = Assert.Throws<InvalidOperationException>(() => Ler("<!DOCTYPE XmlLogistica [<!ENTITY x \"5\">]><XmlLogistica><DemandaMinima>&x;</DemandaMinima></XmlLogistica>"));
		Assert.IsType<XmlException>(erro.InnerException);
	}
}
