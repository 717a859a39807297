/*
 * Pairs a username with a Connections collection for XML serialization.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using System.Web;

namespace LorlaTra.Models
{
    [Serializable]
    public class UserConnection
    {
        public string Username { get; set; }
        /// <summary>
        /// Each item of the collection is written as a Connection element.
        /// </summary>
        [XmlArrayItem("Connection")]
        public Connections Connections { get; set; }
    }
}
