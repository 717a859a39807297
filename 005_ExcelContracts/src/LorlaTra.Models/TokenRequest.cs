/*
 * Credentials and grant type sent to obtain a token; all four string properties are data members,
 * with no JSON name overrides, unlike TokenResponse.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Web;
using System.Runtime.InteropServices;

namespace LorlaTra.Models
{
    [Serializable]
    [DataContract]
	[ComVisible(true)]
    public class TokenRequest
    {
        [DataMember]
        public string Database { get; set; }
        [DataMember]        
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string GrantType { get; set; }
    }
}
