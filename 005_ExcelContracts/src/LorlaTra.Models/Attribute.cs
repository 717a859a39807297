/*
 * Serializable name/value pair implementing IAttribute; the single constructor takes both values,
 * and Attributes holds lists of them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{	
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class Attribute : IAttribute
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Value { get; set; }

		public Attribute( string name, string value )
		{
			Name = name;
			Value = value;
		}
	}
}
