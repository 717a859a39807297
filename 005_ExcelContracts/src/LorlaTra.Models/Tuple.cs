/*
 * Named tuple holding member names as strings; inside this namespace the class name takes
 * precedence over System.Tuple.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace LorlaTra.Models
{
    [Serializable]
    [DataContract]
    [ComVisible(true)]
    public class Tuple
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public List<string> Members { get; set; }
    }   
}
