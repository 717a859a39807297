/*
 * Member update payload pairing a member name with alias and property name/value lists; the only
 * constructor sets all three.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class UpdateMember
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public Attributes Aliases { get; set; }

		[DataMember]
		public Attributes Properties { get; set; }

		public UpdateMember( string member, Attributes aliases, Attributes properties )
		{
			Name = member;
			Aliases = aliases;
			Properties = properties;
		}
	}
}
