/*
 * Serializable pair of a Name and a list of member name strings, exposed to COM.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class MemberNames
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public List<string> Members { get; set; }
	}
}
