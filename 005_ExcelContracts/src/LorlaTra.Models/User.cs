/*
 * Data contract for a user's first and last name, login name and description, all plain strings
 * that stay null until set.
 */
using System;
using System.ComponentModel;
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
    public class User
    {
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
