/*
 * Enumeration of three orderings: ascending, descending and natural.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace LorlaTra.Models.Enumerations
{
    public enum Order
    {
        Ascending,
        Descending,
        Natural
    }
}
