/*
 * Reply carrying one Hierarchy plus the inherited Success flag and ErrorData text.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{	
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class HierarchyResponse : ApiBaseResponse
	{
		[DataMember]
		public Hierarchy Hierarchy { get; set; }
	}
}
