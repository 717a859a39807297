/*
 * Serializable database descriptor carrying only a Name, listed by Databases.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class Database
	{
		[DataMember]
		public string Name { get; set; }
	}
}
