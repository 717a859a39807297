/*
 * Serializable column descriptor with a Name and a Type, the type carried as plain text.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{	
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class Column
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Type { get; set; }
	}
}
