/*
 * Base data contract whose Token member is serialized with every request type derived from it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace LorlaTra.Models
{	
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class ApiBaseRequest
	{
		[DataMember]
		public string Token { get; set; }
	}
}
