/*
 * Serializable parent-child link with a numeric weight; the only constructor sets all three, and
 * the class has no parameterless one.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class HierarchyMember
	{
		[DataMember]
		public string Parent { get; set; }

		[DataMember]
		public string Child { get; set; }

		[DataMember]
		public double Weight { get; set; }

		public HierarchyMember( string parent, string child, double weight )
		{
			Parent = parent;
			Child = child;
			Weight = weight;
		}
	}
}
