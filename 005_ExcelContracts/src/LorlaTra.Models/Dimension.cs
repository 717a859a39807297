/*
 * Serializable description of a dimension: its name, type text, cardinality, default member,
 * default subset and source, plus lists of hierarchy, alias, property and alternate hierarchy
 * names and its Subsets.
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
	public class Dimension
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Type { get; set; }

		[DataMember]
		public int Cardinality { get; set; }

		[DataMember]
		public string DefaultMember { get; set; }

		[DataMember]
		public List<string> Hierarchies { get; set; }

		[DataMember]
		public List<string> Aliases { get; set; }

		[DataMember]
		public List<string> Properties { get; set; }

		[DataMember]
		public Subsets Subsets { get; set; }

		[DataMember]
		public string DefaultSubset { get; set; }

		[DataMember]
		public string Source { get; set; }

		[DataMember]
		public List<string> AlternateHierarchies { get; set; }		

		/// <summary>
		/// Returns just Name, which may be null.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
