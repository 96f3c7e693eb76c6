/*
 * Serves one month of attendance log rows past a given DeviceLogId as a list of AttendanceLogs
 * from the BelroVan models. GetAttendance checks the AppKey query value against the ValidAppKey
 * setting and answers 401 on a mismatch; otherwise it passes its other query strings to
 * GetAttendanceLogs. That method builds the month's DeviceLogs table name from parsed integers,
 * joins the rows to Employees and Devices, maps each row to an AttendanceLogs, and chooses the
 * reply from the rows read and any caught error text.
 */
using BelroVan.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace PrilaRia.Controllers
{
    public class GetAttendanceAfterIndexController : ApiController
    {
        /// <summary>
        /// Read each time Web API builds the controller, once per request, and used to open a new
        /// connection for every read.
        /// </summary>
        string CS = ConfigurationManager.ConnectionStrings["str"].ConnectionString;

        //http://localhost:57368/api/GetAttendanceAfterIndex/GetAttendance?AppKey=YOUR_APP_KEY&AttendanceMonth=3&AttendanceYear=2022&AttendanceAfterIndex=831

        [HttpGet]
        public HttpResponseMessage GetAttendance(string AppKey, string AttendanceMonth, string AttendanceYear, string AttendanceAfterIndex)
        {
            //AppKey config key
            string AppKeyConfig = ConfigurationManager.AppSettings["ValidAppKey"];

            // An ordinal comparison, so case matters; only a matching key leads to a database
            // read.
            if (AppKey == AppKeyConfig)
            {
                return GetAttendanceLogs(AttendanceMonth, AttendanceYear, AttendanceAfterIndex);
            }

            return Request.CreateResponse(HttpStatusCode.Unauthorized);
        }

        /// <summary>
        /// All failures are caught below and reported in the msg header. A failure before any row is
        /// read answers 500 with the error; every other reply is 200.
        /// </summary>
        private HttpResponseMessage GetAttendanceLogs(string AttendanceMonth, string AttendanceYear, string AttendanceAfterIndex)
        {
            List<AttendanceLogs> LstAtt = new List<AttendanceLogs>();
            DataTable dtAtt = new DataTable();
            string msg = null;
            try
            {
                using (SqlConnection cn = new SqlConnection(CS))
                {
                    int month;
                    int year;
                    // Month and year must parse as integers before anything else runs. Otherwise
                    // the exception is caught and the caller gets the error.
                    if (!int.TryParse(AttendanceMonth, out month) || !int.TryParse(AttendanceYear, out year))
                    {
                        throw new ArgumentException("Invalid attendance month or year");
                    }

                    // AttendanceMonth 03 and 3 both parse to 3, so both read DeviceLogs_3_2022; a
                    // month whose table does not exist makes the query fail and is answered with
                    // the error.
                    string STableName = "DeviceLogs_" + month.ToString() + "_" + year.ToString();

                    // The inner joins drop log rows with no matching employee or device, and they
                    // repeat a row when its UserId matches two employees. Style 106 writes
                    // AttendanceDate as 15 Mar 2022, and VARCHAR(5) keeps hh:mi of style 108, such
                    // as 09:41. Rows come in rising DeviceLogId, so the last list item has the
                    // highest id sent.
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

                    // Sent as text for SQL Server to convert. A missing query value arrives as
                    // null, which SqlClient treats as an unsupplied parameter, so the query fails
                    // into the catch.
                    cmd.Parameters.AddWithValue("@AttendanceAfterIndex", AttendanceAfterIndex);

                    // Opened only after the month and year are checked and the command is built,
                    // so bad input never opens a connection.
                    cn.Open();
                    SqlDataAdapter da = new SqlDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(dtAtt);
                }

                if (dtAtt.Rows.Count > 0)
                {
                    foreach (DataRow drDevice in dtAtt.Rows)
                    {
                        // ToString turns a NULL column into an empty string and writes date values
                        // in the current culture; AttendanceDate and AttendanceTime are already
                        // text from SQL.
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

            // The msg header is sent on this branch too and holds the error text if one was
            // caught.
            if (dtAtt.Rows.Count > 0)
            {
                var response = Request.CreateResponse(HttpStatusCode.OK, LstAtt);
                response.Headers.Add("msg", msg);
                return response;
            }
            else if (msg != null)
            {
                // The body is Error : followed by the exception message, repeated in the msg
                // header.
                var response = Request.CreateResponse(HttpStatusCode.InternalServerError, msg);
                response.Headers.Add("msg", msg);
                return response;
            }
            else
            {
                // An empty month, with no failure, ends here.
                var response = Request.CreateResponse(HttpStatusCode.OK, "No Record Found...");
                response.Headers.Add("msg", "No Record Found...");
                return response;
            }
        }
    }
}
