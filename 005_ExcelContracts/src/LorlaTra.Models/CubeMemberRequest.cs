/*
 * Member request extended with CubeName; all other fields come from MemberRequest and its token
 * base.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class CubeMemberRequest : MemberRequest
	{
		[DataMember]
		public string CubeName { get; set; }
	}
}
