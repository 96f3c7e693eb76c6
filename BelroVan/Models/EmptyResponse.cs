/*
 * Holds a single Status string at DataMember order 0.
 */
using System.Web;
using System.Runtime.Serialization;

namespace BelroVan.Models
{
    public class EmptyResponse
    {

        [DataMember(Order = 0, EmitDefaultValue = false)]
        public string Status { get; set; }

    }
}
