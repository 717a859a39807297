/*
 * Contract for a named string value, exposed to COM; only Value carries a DataMember attribute.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace LorlaTra.Models
{
    [ComVisible(true)]
    public interface IAttribute
    {
		string Name { get; set; }
        [DataMember]
        string Value { get; set; }
    }
}
