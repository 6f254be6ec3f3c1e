using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// The element names must match the XML tags exactly; a missing tag leaves the field at 0.
/// </summary>
[Serializable]
public class XmlLogistica {
	[XmlElement("DemandaMinima")] 					//Demanda Minima
	public int DemandaMinima;

	[XmlElement("DemandaMaxima")] 					//Demanda Maxima
	public int DemandaMaxima;

	[XmlElement("EstoqueBarInicial")] 				//Estoque inicial do bar
	public int EstoqueBarInicial;

	[XmlElement("EstoqueDistribuidorInicial")] 		//Estoque inicial do distribuidor
	public int EstoqueDistribuidorInicial;

	[XmlElement("EstoqueAtacadistaInicial")] 		//Estoque inicial do atacadista
	public int EstoqueAtacadistaInicial;

	[XmlElement("EstoqueFabricaInicial")] 			//Estoque inicial da fabrica
	public int EstoqueFabricaInicial;

	[XmlElement("LimiteEstoqueBar")] 				//Limite do estoque do bar
	public int LimiteEstoqueBar;

	[XmlElement("LimiteEstoqueDistribuidor")] 		//Limite do estoque do distribuidor
	public int LimiteEstoqueDistribuidor;

	[XmlElement("LimiteEstoqueAtacadista")] 		//Limite do estoque do atacadista
	public int LimiteEstoqueAtacadista;

	[XmlElement("LimiteEstoqueFabrica")] 			//Limite do estoque da fabrica
	public int LimiteEstoqueFabrica;

	[XmlElement("CustoEstoque")] 					// Custo Estoque
	public int CustoEstoque;

	[XmlElement("CustoBacklog")] 					// Custo Backlog
	public int CustoBacklog;

	[XmlElement("CustoBackorder")] 					// Custo Backorder
	public int CustoBackorder;
}

public class XmlLoad : MonoBehaviour {

	public XmlLogistica xmlLogistica;
	// Where the settings are read from; the scene sets it, and the default is a path on Windows.
	public string url = "file://C:/Temp/xml/XmlLogistica.xml";

	IEnumerator Start () {
		WWW www = new WWW (url);
		yield return www;
		xmlLogistica = LoadXML (www.text, typeof(XmlLogistica)) as XmlLogistica;
	}

	/// <summary>
	/// The caller casts the returned object; the type passed in must match the root element.
	/// </summary>
	public object LoadXML( string p_xml, Type p_type ) {
		object obj;

		StringReader reader = new StringReader( p_xml );
		XmlReaderSettings settings = new XmlReaderSettings( );
		// Refuses DTDs and resolves no external entities, so the file can pull in no other
		// content.
		settings.ProhibitDtd = true;
		settings.XmlResolver = null;
		XmlReader xmlReader = XmlReader.Create( reader, settings );
		XmlSerializer serializer = new XmlSerializer( p_type );
		obj = serializer.Deserialize( xmlReader );
		xmlReader.Close( );
		reader.Close( );
		
		return obj;
	}
}
