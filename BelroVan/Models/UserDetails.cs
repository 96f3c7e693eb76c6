/*
 * Holds a user's login result, company and employee identity, role, assigned location with
 * coordinates, whether that location is mandatory, and a Status, all as strings.
 */
using System.Web;
using System.Runtime.Serialization;

namespace BelroVan.Models
{
    public class UserDetails
    {
        [DataMember(Order = 0, EmitDefaultValue = false)]
        public string LoginStatus { get; set; }

        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string CompanyID { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string EmployeeImage { get; set; }


        /// <summary>
        /// The orders skip 3 and go from EmployeeImage at 2 straight to 4; only the relative order
        /// of the numbers matters.
        /// </summary>
        [DataMember(Order = 4, EmitDefaultValue = false)]
        public string EmployeeID { get; set; }

        [DataMember(Order = 5, EmitDefaultValue = false)]
        public string EmployeeCode { get; set; }

        [DataMember(Order = 6, EmitDefaultValue = false)]
        public string EmployeeName { get; set; }

        [DataMember(Order = 7, EmitDefaultValue = false)]
        public string EmployeeRole { get; set; }

        [DataMember(Order = 8, EmitDefaultValue = false)]
        public string LocationID { get; set; }

        [DataMember(Order = 9, EmitDefaultValue = false)]
        public string LocationName { get; set; }

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string Latitude { get; set; }

        [DataMember(Order = 11, EmitDefaultValue = false)]
        public string Longitude { get; set; }

        [DataMember(Order = 12, EmitDefaultValue = false)]
        public string LocationMandatory { get; set; }

        [DataMember(Order = 13, EmitDefaultValue = false)]
        public string Status { get; set; }

    }
}
