/*
 * Reply listing Cube entries alongside the inherited Success flag and ErrorData text.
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
	public class CubeResponse : ApiBaseResponse
	{
		[DataMember]
		public List<Cube> Cubes { get; set; }
	}
}
