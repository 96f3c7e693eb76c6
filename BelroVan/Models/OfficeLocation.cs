/*
 * Holds an employee's link to an office location, with its coordinates kept as text, plus a
 * Status. The DataMember orders run from 0 to 5 in declaration order.
 */
using System.Web;
using System.Runtime.Serialization;

namespace BelroVan.Models
{
    public class OfficeLocation
    {
        [DataMember(Order = 0, EmitDefaultValue = false)]
        public string CompanyID { get; set; }

        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string EmployeeID { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string LocationID { get; set; }

        /// <summary>
        /// A string, so no number format or range is checked here.
        /// </summary>
        [DataMember(Order = 3, EmitDefaultValue = false)]
        public string Latitude { get; set; }

        [DataMember(Order = 4, EmitDefaultValue = false)]
        public string Longitude { get; set; }


        [DataMember(Order = 5, EmitDefaultValue = false)]
        public string Status { get; set; }

    }
}
