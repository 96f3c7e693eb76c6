/*
 * Holds one attendance log row as text: one string per column of the controllers' query, plus a
 * Status. The controllers set every property, from ToString of the matching column or from the
 * constant Success, and return lists of these as the reply body. The DataMember Order values run
 * from 0 to 15 without gaps, one per property in declaration order.
 */
using System.Web;
using System.Runtime.Serialization;

namespace BelroVan.Models
{
    public class AttendanceLogs
    {
        [DataMember(Order = 0, EmitDefaultValue = false)]
        public string DeviceLogId { get; set; }

        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string DeviceId { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string UserId { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false)]
        public string EmployeeCode { get; set; }

        [DataMember(Order = 4, EmitDefaultValue = false)]
        public string EmployeeName { get; set; }

        /// <summary>
        /// The full date value as text, while AttendanceDate and AttendanceTime hold SQL-formatted
        /// parts of it.
        /// </summary>
        [DataMember(Order = 5, EmitDefaultValue = false)]
        public string LogDate { get; set; }

        [DataMember(Order = 6, EmitDefaultValue = false)]
        public string DownloadDate { get; set; }

        [DataMember(Order = 7, EmitDefaultValue = false)]
        public string AttendanceDate { get; set; }

        [DataMember(Order = 8, EmitDefaultValue = false)]
        public string AttendanceTime { get; set; }

        [DataMember(Order = 9, EmitDefaultValue = false)]
        public string Location { get; set; }

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string Direction { get; set; }

        [DataMember(Order = 11, EmitDefaultValue = false)]
        public string AttDirection { get; set; }

        [DataMember(Order = 12, EmitDefaultValue = false)]
        public string DeviceName { get; set; }

        [DataMember(Order = 13, EmitDefaultValue = false)]
        public string SerialNumber { get; set; }

        [DataMember(Order = 14, EmitDefaultValue = false)]
        public string IpAddress { get; set; }

        /// <summary>
        /// Set to Success for each row built; error replies carry text instead of these objects.
        /// </summary>
        [DataMember(Order = 15, EmitDefaultValue = false)]
        public string Status { get; set; }

    }
}
