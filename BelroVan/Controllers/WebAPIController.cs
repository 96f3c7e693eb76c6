/*
 * Serves attendance log rows from SQL Server as lists of AttendanceLogs through two GET actions.
 * Each action compares its AppKey query value with the ValidAppKey setting and answers 401 on a
 * mismatch; otherwise it passes its query strings to a private reader. GetAttendanceLogs walks one
 * DeviceLogs table per month across a date range and filters by LogDate. GetAttLogsAfterIndex
 * reads a single month's table for rows past a DeviceLogId. Both readers catch any exception in
 * their try block, keep its message in msg, and then choose a list, an error or a No Record Found
 * reply from their rows and msg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Configuration;
using System.Web.Http;
using System.Data.SqlClient;
using BelroVan.Models;

namespace BelroVan.Controllers
{
    public class WebAPIController : ApiController
    {
        /// <summary>
        /// Read from the str connection string each time Web API builds the controller, which it
        /// does per request; each reader opens its own connection with it.
        /// </summary>
        string CS = ConfigurationManager.ConnectionStrings["str"].ConnectionString;


        //http://localhost:57368/api/WebAPI/GetAttendanceBetweenDates?AppKey=YOUR_APP_KEY&StartDate=2022-03-01&EndDate=2022-03-15

        [HttpGet]
        public HttpResponseMessage GetAttendanceBetweenDates(string AppKey, string StartDate, string EndDate)
        {
            //AppKey config key
            string AppKeyConfig = ConfigurationManager.AppSettings["ValidAppKey"];

            // A plain ordinal string comparison, so case matters; the database is read only after
            // this matches.
            if (AppKey == AppKeyConfig)
            {
                return GetAttendanceLogs(StartDate, EndDate);
            }

            return Request.CreateResponse(HttpStatusCode.Unauthorized);
        }

        /// <summary>
        /// Failures are caught and put in the msg header. Any failure, even after some months were
        /// read, answers 500 with the error; every other reply is 200.
        /// </summary>
        private HttpResponseMessage GetAttendanceLogs(string StartDate, string EndDate)
        {
            // The list, the table and msg are declared outside the try so the reply code after the
            // catch can see the rows gathered before any failure.
            List<AttendanceLogs> LstAtt = new List<AttendanceLogs>();
            DataTable dtDevice = new DataTable();
            string msg = null;
            try
            {
                using (SqlConnection cn = new SqlConnection(CS))
                {

                    // DateTime.Parse uses the server's culture, and text it cannot read throws
                    // before the query runs. Each month from StartDate's to EndDate's has its own
                    // table, so a range from 2022-03-25 to 2022-04-05 reads DeviceLogs_3_2022 and
                    // then DeviceLogs_4_2022.
                    DateTime dt = DateTime.Parse(StartDate);
                    // dtEnd only bounds the month walk; the SQL filter below uses the EndDate text
                    // itself, not this parsed value.
                    DateTime dtEnd = DateTime.Parse(EndDate);
                    // One connection is opened for all months, so every monthly query in the loop
                    // shares it.
                    cn.Open();
                    // Resetting to the 1st keeps the last month: left unreset, a StartDate of
                    // 2022-03-25 would step to 2022-04-25, which is past an EndDate of 2022-04-05,
                    // and April's table would be skipped. An EndDate in a month before StartDate's
                    // runs no query and ends in No Record Found.
                    for (dt = new DateTime(dt.Year, dt.Month, 1); dt <= dtEnd; dt = dt.AddMonths(1))
                    {
                        // Only the parsed month and year numbers go into the name; no request text
                        // is copied into the SQL.
                        string STableName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();

                        // The inner joins drop log rows whose UserId has no
                        // Employees.EmployeeCodeInDevice match or whose DeviceId has no Devices
                        // row, and a UserId that matches two employees returns the log twice.
                        // Style 106 gives AttendanceDate as dd mon yyyy, such as 15 Mar 2022, and
                        // VARCHAR(5) cuts style 108's hh:mi:ss to hh:mi, such as 09:41. The sort
                        // holds within each month's table only.
                        string SQry = "select DL.DeviceLogId, DL.DownloadDate, DL.DeviceId, D.DeviceFName as DeviceName, " +
                            "DL.UserId, E.EmployeeName,E.EmployeeCode, DL.LogDate, " +
                            "convert(varchar, DL.LogDate, 106) as AttendanceDate, CONVERT(VARCHAR(5),DL.LogDate,108) as AttendanceTime,  " +
                            "DL.Direction, DL.AttDirection, E.Location, D.SerialNumber, D.IpAddress from " + STableName + " DL " +
                            "inner join Employees E on E.EmployeeCodeInDevice = DL.UserId " +
                            "inner join Devices D on D.DeviceId = DL.DeviceId " +
                            "where DL.LogDate between @StartDate and @EndDate " +
                            "order by DL.DeviceLogId asc";

                        SqlCommand cmd = new SqlCommand(SQry, cn);
                        cmd.CommandType = CommandType.Text;

                        // The dates are sent as the raw strings and SQL Server converts them. BETWEEN
                        // includes both ends, so an EndDate of 2022-03-15 with no time is taken to the
                        // last moment of that day.
                        cmd.Parameters.AddWithValue("@StartDate", StartDate);
                        // Text with a colon is taken to carry its own time and is sent unchanged,
                        // so 2022-03-15 08:00 stops at 08:00 that day.
                        cmd.Parameters.AddWithValue("@EndDate", EndDate.Contains(":") ? EndDate : EndDate + " 23:59:59.997");

                        SqlDataAdapter da = new SqlDataAdapter();
                        da.SelectCommand = cmd;
                        // The connection is already open, so Fill leaves it open and adds this
                        // month's rows after those of the months before; the using block closes it.
                        da.Fill(dtDevice);
                    }
                }

                if (dtDevice.Rows.Count > 0)
                {
                    foreach (DataRow drDevice in dtDevice.Rows)
                    {
                        // Each row maps column by column to a new AttendanceLogs. ToString turns a
                        // NULL column into an empty string and writes date values in the current
                        // culture, unlike AttendanceDate and AttendanceTime, which SQL has already
                        // formatted.
                        AttendanceLogs AttLog = new AttendanceLogs();
                        AttLog.DeviceLogId = drDevice["DeviceLogId"].ToString();
                        AttLog.DownloadDate = drDevice["DownloadDate"].ToString();
                        AttLog.DeviceId = drDevice["DeviceId"].ToString();
                        AttLog.DeviceName = drDevice["DeviceName"].ToString();
                        AttLog.UserId = drDevice["UserId"].ToString();
                        AttLog.EmployeeName = drDevice["EmployeeName"].ToString();
                        AttLog.EmployeeCode = drDevice["EmployeeCode"].ToString();
                        AttLog.LogDate = drDevice["LogDate"].ToString();
                        AttLog.AttendanceDate = drDevice["AttendanceDate"].ToString();
                        AttLog.AttendanceTime = drDevice["AttendanceTime"].ToString();
                        AttLog.Direction = drDevice["Direction"].ToString();
                        AttLog.AttDirection = drDevice["AttDirection"].ToString();
                        AttLog.Location = drDevice["Location"].ToString();
                        AttLog.SerialNumber = drDevice["SerialNumber"].ToString();
                        AttLog.IpAddress = drDevice["IpAddress"].ToString();
                        AttLog.Status = "Success";
                        LstAtt.Add(AttLog);

                    }

                }

            }
            catch (Exception ex)
            {
                // Rows of the months read before the failure remain, but the reply is the error.
                msg = "Error : " + ex.Message;
            }

            if (msg == null && dtDevice.Rows.Count > 0)
            {
                var response = Request.CreateResponse(HttpStatusCode.OK, LstAtt);
                response.Headers.Add("msg", msg);
                return response;
            }
            else if (msg != null)
            {
                // The body is the msg text itself, Error : followed by the exception message, and
                // the same text goes in the msg header.
                var response = Request.CreateResponse(HttpStatusCode.InternalServerError, msg);
                response.Headers.Add("msg", msg);
                return response;
            }
            else
            {
                // An empty range, with no failure, gives this reply.
                var response = Request.CreateResponse(HttpStatusCode.OK, "No Record Found...");
                response.Headers.Add("msg", "No Record Found...");
                return response;
            }
        }

        //http://localhost:57368/api/WebAPI/GetAttendanceAfterIndex?AppKey=YOUR_APP_KEY&AttendanceMonth=3&AttendanceYear=2022&AttendanceAfterIndex=831

        [HttpGet]
        public HttpResponseMessage GetAttendanceAfterIndex(string AppKey, string AttendanceMonth, string AttendanceYear, string AttendanceAfterIndex)
        {
            //AppKey config key
            string AppKeyConfig = ConfigurationManager.AppSettings["ValidAppKey"];

            // Same ordinal key check as GetAttendanceBetweenDates; a mismatch gets a 401 with no
            // body.
            if (AppKey == AppKeyConfig)
            {
                return GetAttLogsAfterIndex(AttendanceMonth, AttendanceYear, AttendanceAfterIndex);
            }

            return Request.CreateResponse(HttpStatusCode.Unauthorized);
        }

        /// <summary>
        /// Reads one month's table for rows whose DeviceLogId is above AttendanceAfterIndex, with
        /// the same columns and row mapping as GetAttendanceLogs.
        /// </summary>
        private HttpResponseMessage GetAttLogsAfterIndex(string AttendanceMonth, string AttendanceYear, string AttendanceAfterIndex)
        {
            List<AttendanceLogs> LstAtt = new List<AttendanceLogs>();
            DataTable dtDevice = new DataTable();
            string msg = null;
            try
            {
                using (SqlConnection cn = new SqlConnection(CS))
                {
                    int month;
                    int year;
                    // Only integers reach the table name. Anything else throws and is answered with
                    // the error.
                    if (!int.TryParse(AttendanceMonth, out month) || !int.TryParse(AttendanceYear, out year))
                    {
                        throw new ArgumentException("Invalid attendance month or year");
                    }

                    // AttendanceMonth 03 and 3 both parse to 3 and read the same DeviceLogs_3_2022
                    // table; a month with no such table makes the query fail into the catch.
                    string STableName = "DeviceLogs_" + month.ToString() + "_" + year.ToString();

                    // Same columns, joins and formats as the date-range query; only the filter
                    // differs. Rows come back in rising DeviceLogId, so AttendanceAfterIndex=831
                    // returns the ids above 831, lowest first.
                    string SQry = "select DL.DeviceLogId, DL.DownloadDate, DL.DeviceId, D.DeviceFName as DeviceName, " +
                        "DL.UserId, E.EmployeeName,E.EmployeeCode, DL.LogDate, " +
                        "convert(varchar, DL.LogDate, 106) as AttendanceDate, CONVERT(VARCHAR(5),DL.LogDate,108) as AttendanceTime,  " +
                        "DL.Direction, DL.AttDirection, E.Location, D.SerialNumber, D.IpAddress from " + STableName + " DL " +
                        "inner join Employees E on E.EmployeeCodeInDevice = DL.UserId " +
                        "inner join Devices D on D.DeviceId = DL.DeviceId " +
                        "where DL.DeviceLogId > @AttendanceAfterIndex " +
                        "order by DL.DeviceLogId asc";

                    SqlCommand cmd = new SqlCommand(SQry, cn);
                    cmd.CommandType = CommandType.Text;

                    // The index goes in as text and SQL Server converts it for the comparison. If
                    // the query string omits it, the value is null, which SqlClient treats as a
                    // parameter not supplied, so the query fails into the catch.
                    cmd.Parameters.AddWithValue("@AttendanceAfterIndex", AttendanceAfterIndex);

                    // Opening here, after the table name is built, means bad month or year text
                    // throws before any connection is made.
                    cn.Open();
                    SqlDataAdapter da = new SqlDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(dtDevice);
                }

                if (dtDevice.Rows.Count > 0)
                {
                    foreach (DataRow drDevice in dtDevice.Rows)
                    {
                        AttendanceLogs AttLog = new AttendanceLogs();
                        AttLog.DeviceLogId = drDevice["DeviceLogId"].ToString();
                        AttLog.DownloadDate = drDevice["DownloadDate"].ToString();
                        AttLog.DeviceId = drDevice["DeviceId"].ToString();
                        AttLog.DeviceName = drDevice["DeviceName"].ToString();
                        AttLog.UserId = drDevice["UserId"].ToString();
                        AttLog.EmployeeName = drDevice["EmployeeName"].ToString();
                        AttLog.EmployeeCode = drDevice["EmployeeCode"].ToString();
                        AttLog.LogDate = drDevice["LogDate"].ToString();
                        AttLog.AttendanceDate = drDevice["AttendanceDate"].ToString();
                        AttLog.AttendanceTime = drDevice["AttendanceTime"].ToString();
                        AttLog.Direction = drDevice["Direction"].ToString();
                        AttLog.AttDirection = drDevice["AttDirection"].ToString();
                        AttLog.Location = drDevice["Location"].ToString();
                        AttLog.SerialNumber = drDevice["SerialNumber"].ToString();
                        AttLog.IpAddress = drDevice["IpAddress"].ToString();
                        AttLog.Status = "Success";
                        LstAtt.Add(AttLog);

                    }

                }
            }
            catch (Exception ex)
            {
                msg = "Error : " + ex.Message;
            }

            // Unlike GetAttendanceLogs, only the row count is checked here, so any rows take
            // precedence over an error, and the msg header then carries that error text.
            if (dtDevice.Rows.Count > 0)
            {
                var response = Request.CreateResponse(HttpStatusCode.OK, LstAtt);
                response.Headers.Add("msg", msg);
                return response;
            }
            else if (msg != null)
            {
                // Reached only with no rows and a caught error; the body and the header both hold
                // the Error : text.
                var response = Request.CreateResponse(HttpStatusCode.InternalServerError, msg);
                response.Headers.Add("msg", msg);
                return response;
            }
            else
            {
                // No rows, with no failure, give this reply.
                var response = Request.CreateResponse(HttpStatusCode.OK, "No Record Found...");
                response.Headers.Add("msg", "No Record Found...");
                return response;
            }
        }
    }
}
