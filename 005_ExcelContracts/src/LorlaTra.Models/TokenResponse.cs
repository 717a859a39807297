/*
 * Token reply whose properties map to snake_case JSON names through Newtonsoft attributes, so
 * deserializing JSON such as {"access_token": ...} fills AccessToken, and likewise for token_type,
 * expires_in and refresh_token.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Web;

namespace LorlaTra.Models
{
    [Serializable]
    [DataContract]
	[ComVisible(true)]
    public class TokenResponse:ApiBaseResponse
    {
        [DataMember]
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "token_type")]
        public string Type { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "expires_in")]
        public int Expiry { get; set; }
        [DataMember]
        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }
    }
}
