/*
 * Response returning subsets as a plain List<Subset> rather than the Subsets collection, so that
 * collection's counting and formatting helpers don't apply.
 */
using System;
using System.Collections.Generic;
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
    public class SubsetsResponse:ApiBaseResponse
    {
        [DataMember]
        public List<Subset> Subsets { get; set; }
    }
}
