/*
 * Request for one subset by name, inheriting the database and dimension fields from the plural
 * subsets request.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Web;

namespace LorlaTra.Models
{
    [Serializable]
    [DataContract]
	[ComVisible(true)]
    public class SubsetRequest:SubsetsRequest
    {
        [DataMember]
        public string SubsetName { get; set; }
    }
}
