/*
 * Request for a dimension's hierarchy in one database, with Filter and Order text and a nullable
 * List flag that can be left unset.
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
	public class HierarchyRequest : ApiBaseRequest
	{
		[DataMember]
		public string DatabaseName { get; set; }

		[DataMember]
		public string DimensionName { get; set; }

		[DataMember]
		public string Filter { get; set; }

		[DataMember]
		public string Order { get; set; }

		[DataMember]
		public bool? List { get; set; }
	}
}
