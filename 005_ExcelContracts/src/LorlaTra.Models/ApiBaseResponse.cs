/*
 * Base reply contract carrying a Success flag and ErrorData text, inherited by the response types
 * here.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{	
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class ApiBaseResponse
	{
		[DataMember]
		public bool Success { get; set; }

		[DataMember]
		public string ErrorData { get; set; }
	}
}
