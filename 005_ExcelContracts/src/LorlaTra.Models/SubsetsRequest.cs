/*
 * Request naming a database and a dimension; SubsetRequest extends it with a subset name, so both
 * fields are serialized in either request.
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
    public class SubsetsRequest:ApiBaseRequest
    {
        [DataMember]
        public string DatabaseName { get; set; }
        [DataMember]
        public string DimensionName { get; set; }
    }
}
