/*
 * Reply carrying a Databases list plus the inherited Success and ErrorData.
 */
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[DataContract]
	public class DatabaseResponse : ApiBaseResponse
	{
		[DataMember]
		public Databases Databases { get; set; }
	}
}
