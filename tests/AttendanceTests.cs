/*
 * Drives the attendance Web API routes in memory and checks their JSON, their status codes and
 * their "msg" header. The routes read punches from one table per month, named
 * DeviceLogs_{month}_{year}, and join them to the Employees and Devices rows seeded here. March
 * holds DeviceLogIds 1 to 3 on the 1st, 10th and 20th, and April holds id 1 on the 2nd. The other
 * months have no table, which is how the error cases are produced.
 */
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    [Collection("db")]
    public class AttendanceTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this static flag limits seeding to once
        /// per process while the shared database lives for the whole run.
        /// </summary>
        static bool seeded;

        public AttendanceTests(StandIn db)
        {
            if (seeded) return;
            seeded = true;
            db.Sql("CREATE TABLE DeviceLogs_3_2022 (DeviceLogId INT IDENTITY(1,1) PRIMARY KEY, DownloadDate DATETIME, DeviceId INT, UserId NVARCHAR(50), LogDate DATETIME, Direction NVARCHAR(10), AttDirection NVARCHAR(10))");
            // EmployeeCodeInDevice "101" matches the UserId stored on every seeded punch.
            db.Sql("INSERT INTO Employees (EmployeeName, EmployeeCode, EmployeeCodeInDevice, Location) VALUES (@p0, @p1, @p2, @p3)", "Asha Rao", "E-101", "101", "Pune");
            // The only Devices insert in these tests, so this device gets id 1, which is the
            // DeviceId the punches use.
            db.Sql("INSERT INTO Devices (DeviceFName, SerialNumber, IpAddress) VALUES (@p0, @p1, @p2)", "Main Gate", "SN-77", "10.0.0.7");
            foreach (var at in new[] { "2022-03-01 09:05:00", "2022-03-10 18:30:00", "2022-03-20 09:00:00" })
                db.Sql("INSERT INTO DeviceLogs_3_2022 (DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection) VALUES (@p0, 1, '101', @p0, 'in', 'in')", at);
            db.Sql("CREATE TABLE DeviceLogs_4_2022 (DeviceLogId INT IDENTITY(1,1) PRIMARY KEY, DownloadDate DATETIME, DeviceId INT, UserId NVARCHAR(50), LogDate DATETIME, Direction NVARCHAR(10), AttDirection NVARCHAR(10))");
            db.Sql("INSERT INTO DeviceLogs_4_2022 (DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection) VALUES (@p0, 1, '101', @p0, 'in', 'in')", "2022-04-02 09:01:00");
        }

        /// <summary>
        /// Returns the parsed JSON body and gives back the status code and the first "msg" header,
        /// or null if that header is absent. Error replies are parsed too, since their bodies are
        /// JSON strings.
        /// </summary>
        static JToken Get(string url, out HttpStatusCode status, out string msg)
        {
            var reply = StandIn.Api().GetAsync("http://localhost/api/" + url).Result;
            status = reply.StatusCode;
            msg = reply.Headers.Contains("msg") ? reply.Headers.GetValues("msg").First() : null;
            return JToken.Parse(reply.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void BetweenDatesGivesTheRangesPunchesInIdOrder()
        {
            var rows = Get("WebAPI/GetAttendanceBetweenDates?AppKey=TEST_KEY&StartDate=2022-03-01&EndDate=2022-03-15", out _, out _);
            // 1 to 15 March takes ids 1 (09:05 on the 1st) and 2 (18:30 on the 10th) and leaves
            // out id 3 on the 20th.
            Assert.Equal(new[] { "1", "2" }, rows.Select(r => (string)r["DeviceLogId"]));
            Assert.Equal("01 Mar 2022", (string)rows[0]["AttendanceDate"]);
            Assert.Equal("09:05", (string)rows[0]["AttendanceTime"]);
            Assert.Equal("Main Gate", (string)rows[0]["DeviceName"]);
            Assert.Equal("Asha Rao", (string)rows[0]["EmployeeName"]);
            Assert.Equal("SN-77", (string)rows[0]["SerialNumber"]);
            Assert.Equal("Success", (string)rows[0]["Status"]);
        }

        [Fact]
        public void BetweenDatesReadsEachMonthsTableToTheEndOfTheEndDate()
        {
            // The range spans two months, so both tables are read: the 20 March punch, then the
            // April punch at 09:01 on the end date itself, which shows the end date counts up to
            // the end of that day.
            var rows = Get("WebAPI/GetAttendanceBetweenDates?AppKey=TEST_KEY&StartDate=2022-03-15&EndDate=2022-04-02", out _, out _);
            Assert.Equal(new[] { "20 Mar 2022", "02 Apr 2022" }, rows.Select(r => (string)r["AttendanceDate"]));
        }

        [Fact]
        public void AfterIndexGivesOnlyLaterIds()
        {
            var rows = Get("WebAPI/GetAttendanceAfterIndex?AppKey=TEST_KEY&AttendanceMonth=3&AttendanceYear=2022&AttendanceAfterIndex=1", out _, out _);
            Assert.Equal(new[] { "2", "3" }, rows.Select(r => (string)r["DeviceLogId"]));
            Assert.Equal("Main Gate", (string)rows[1]["DeviceName"]);
        }

        [Fact]
        public void GetAttendanceControllerGivesOnlyLaterIds()
        {
            var rows = Get("GetAttendanceAfterIndex/GetAttendance?AppKey=TEST_KEY&AttendanceMonth=3&AttendanceYear=2022&AttendanceAfterIndex=2", out _, out _);
            Assert.Equal("3", (string)rows.Single()["DeviceLogId"]);
            Assert.Equal("Main Gate", (string)rows.Single()["DeviceName"]);
        }

        [Fact]
        public void ErrorPathsAnswerAsTheCodeSays()
        {
            // A wrong AppKey gives 401 on both routes before any table is read.
            foreach (var url in new[] {
                "WebAPI/GetAttendanceBetweenDates?AppKey=nope&StartDate=2022-03-01&EndDate=2022-03-15",
                "GetAttendanceAfterIndex/GetAttendance?AppKey=nope&AttendanceMonth=3&AttendanceYear=2022&AttendanceAfterIndex=0" })
                Assert.Equal(HttpStatusCode.Unauthorized, StandIn.Api().GetAsync("http://localhost/api/" + url).Result.StatusCode);

            HttpStatusCode status;
            string msg;
            // Each pair is a URL and a fragment its error message must contain: May 2022 has no
            // table, "March" is not a month number, "March" cannot be parsed as a date, and an end
            // date in May needs the missing May table.
            foreach (var failure in new[] {
                new[] { "WebAPI/GetAttendanceAfterIndex?AppKey=TEST_KEY&AttendanceMonth=5&AttendanceYear=2022&AttendanceAfterIndex=0", "DeviceLogs_5_2022" },
                new[] { "GetAttendanceAfterIndex/GetAttendance?AppKey=TEST_KEY&AttendanceMonth=March&AttendanceYear=2022&AttendanceAfterIndex=0", "month or year" },
                new[] { "WebAPI/GetAttendanceBetweenDates?AppKey=TEST_KEY&StartDate=March&EndDate=2022-03-15", "DateTime" },
                new[] { "WebAPI/GetAttendanceBetweenDates?AppKey=TEST_KEY&StartDate=2022-03-01&EndDate=2022-05-01", "DeviceLogs_5_2022" } })
            {
                var error = Get(failure[0], out status, out msg);
                Assert.Equal(HttpStatusCode.InternalServerError, status);
                Assert.Contains(failure[1], msg);
                // The body repeats the message sent in the "msg" header.
                Assert.Equal(msg, (string)error);
            }

            // 21 to 31 March holds no punches, so the reply is 200 with the text "No Record
            // Found..." as both body and header.
            var body = Get("WebAPI/GetAttendanceBetweenDates?AppKey=TEST_KEY&StartDate=2022-03-21&EndDate=2022-03-31", out status, out msg);
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("No Record Found...", (string)body);
            Assert.Equal("No Record Found...", msg);
        }
    }
}
