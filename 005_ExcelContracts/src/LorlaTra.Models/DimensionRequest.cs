/*
 * Request scoped to one database, adding DatabaseName to the inherited token; CubeDimensionRequest
 * extends it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class DimensionRequest : ApiBaseRequest
	{
		[DataMember]
		public string DatabaseName { get; set; }
	}
}
