/*
 * Subset request extended with a CubeName; its other fields come from SubsetRequest.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[Serializable]
	[DataContract]
	public class CubeSubsetRequest : SubsetRequest
	{
		[DataMember]
		public string CubeName { get; set; }
	}
}
