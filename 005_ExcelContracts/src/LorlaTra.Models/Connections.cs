/*
 * List of Connection entries; Configuration serializes each one as a Connection element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorlaTra.Models
{
	[Serializable]
	public class Connections : List<Connection>
	{
	}
}
