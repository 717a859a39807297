/*
 * Reply carrying a Name and its Members list plus the inherited Success and ErrorData fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{	
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class MemberResponse : ApiBaseResponse
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public Members Members { get; set; }
	}
}
