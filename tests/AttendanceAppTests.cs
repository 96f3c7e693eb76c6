/*
 * Checks BusinessLogic's attendance-app and field-employee calls against the database shared by
 * the "db" collection, saving rows through one call and reading them back through another. Each
 * test uses its own company and employee ids, so rows left by other tests in the same run don't
 * change its counts.
 */
using System;
using System.Data.SqlClient;
using Business;
using Xunit;

namespace Tests
{
    /// <summary>BusinessLogic: the attendance app and field-employee records.</summary>
    [Collection("db")]
    public class AttendanceAppTests
    {
        /// <summary>
        /// Shared fixture for the "db" collection, so data written here stays visible to the other
        /// test classes in that collection.
        /// </summary>
        readonly StandIn db;
        readonly BusinessLogic bl = new BusinessLogic();

        public AttendanceAppTests(StandIn db)
        {
            this.db = db;
        }

        [Fact]
        public void AppAttendanceIsSavedAndReadBack()
        {
            Assert.Equal(1, bl.dbAttendanceSave("1", "7", "photo.jpg", "28.61", "77.20", "Sector 5", "10.1.1.1", "In", "Office"));
            var top = bl.dbGetTopFewAttendanceLogs("1", "7");
            Assert.Equal("Sector 5", top.Rows[0]["LocationArea"]);
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // The save is stamped with the current time, so a today-to-today range finds it and a
            // range in January 2000 finds nothing.
            Assert.Equal(1, bl.dbGetAttendanceBetweenDates("1", "7", today, today).Rows.Count);
            Assert.Equal(0, bl.dbGetAttendanceBetweenDates("1", "7", "2000-01-01", "2000-01-31").Rows.Count);
        }

        [Fact]
        public void LoginNeedsTheRightPassword()
        {
            db.Sql("INSERT INTO OfficeLocations (CompanyID, LocationName, Latitude, Longitude, LocationMandatory) VALUES (2, 'Head Office', '18.52', '73.85', 'Yes')");
            db.Sql("INSERT INTO Employees (EmployeeName, EmployeeCode, CompanyID, EmployeeRole, UserPassword, LocationID) VALUES ('Ravi Kumar', 'RK-9', 2, 'Staff', 'secret', 1)");
            // LocationID 1 refers to the office row inserted just above, because only this test
            // inserts into OfficeLocations.
            var row = bl.VerifyUserLogin("RK-9", "secret").Rows[0];
            Assert.Equal("Ravi Kumar", row["EmployeeName"]);
            Assert.Equal("Head Office", row["LocationName"]);
            Assert.Equal(0, bl.VerifyUserLogin("RK-9", "wrong").Rows.Count);
        }

        [Fact]
        public void NullArgumentWithoutDefaultFails()
        {
            // A null employee id fails as a SqlException from the database rather than in C#, and
            // the test pins error number 201.
            var ex = Assert.Throws<SqlException>(() => bl.dbGetTopFewAttendanceLogs("1", null));
            Assert.Equal(201, ex.Number);
        }

        [Fact]
        public void ExpenseIsReadBackForItsEmployeeAndRange()
        {
            Assert.Equal(1, bl.dbSaveEmployeeExpense("3", "11", "Unpaid", "Taxi to client", "2022-03-05"));
            bl.dbSaveEmployeeExpense("3", "12", "Unpaid", "Other employee", "2022-03-05");
            bl.dbSaveEmployeeExpense("3", "11", "Paid", "Next month", "2022-04-10");
            // Of the three expenses, only the first matches both employee 11 and March 2022: the
            // second belongs to employee 12 and the third is dated April.
            var rows = bl.dtGetEmployeeExpenseDetails("3", "11", "2022-03-01", "2022-03-31").Rows;
            Assert.Equal(1, rows.Count);
            Assert.Equal("Taxi to client", rows[0]["ExpenseDetails"]);
            Assert.Equal("IPdetails", rows[0]["RequestIP"]);
        }
    }
}
