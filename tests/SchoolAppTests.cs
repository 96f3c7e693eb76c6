/*
 * Checks BusinessLogic's school-app calls for app versions, mobile users, device registration,
 * study material and bus locations, reading each back or checking its return count. It also pins
 * the JSON that the NotificationSetting data contract serializes to.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using Business;
using DataModel.DataContracts;
using Xunit;

namespace Tests
{
    /// <summary>BusinessLogic: the school app.</summary>
    [Collection("db")]
    public class SchoolAppTests
    {
        readonly StandIn db;
        readonly BusinessLogic bl = new BusinessLogic();

        public SchoolAppTests(StandIn db)
        {
            this.db = db;
        }

        [Fact]
        public void AppVersionForItsAppType()
        {
            db.Sql("INSERT INTO AppVersions (AppType, AppVersion, updatesAvailable) VALUES ('Parent', '2.4', 'Yes'), ('Driver', '1.1', 'No')");
            var rows = bl.dtAppVersion("Parent").Rows;
            // Single asserts that the Driver row is filtered out by app type.
            Assert.Equal("2.4", rows.Cast<DataRow>().Single()["AppVersion"]);
        }

        [Fact]
        public void RegisteredMobileUserIsKnown()
        {
            Assert.Equal(1, bl.AddMobileAppUser("Meena", "9800000001", "Nagpur", "MG Road", "reg-1", "Pixel"));
            // The UserId is generated on insert, so it is fetched by mobile number before the
            // check.
            string id = db.Sql("SELECT UserId FROM MobileAppUsers WHERE Mobile = '9800000001'").ToString();
            Assert.Equal(1, bl.IsMobileAppUser(id, "9800000001"));
            Assert.Equal(0, bl.IsMobileAppUser(id, "9899999999"));
        }

        [Fact]
        public void DeviceRegistrationAndNotificationSetting()
        {
            Assert.Equal(1, bl.IsDeviceRegistered("4", "40", "5A", "dev-40", "Galaxy"));
            // Registering the same device id again with a different third argument also returns 1.
            Assert.Equal(1, bl.IsDeviceRegistered("4", "40", "6A", "dev-40", "Galaxy"));
            Assert.Equal(1, bl.NotificationSetting("40", "dev-40", "Off"));
            // An unknown device id changes no row and returns 0.
            Assert.Equal(0, bl.NotificationSetting("40", "dev-unknown", "Off"));

            var reply = new MemoryStream();
            new DataContractJsonSerializer(typeof(NotificationSetting)).WriteObject(reply, new NotificationSetting { Status = "Success" });
            // The exact string pins the wire shape: any other data member written by the
            // serializer would break the match.
            Assert.Equal("{\"Status\":\"Success\"}", Encoding.UTF8.GetString(reply.ToArray()));
        }

        [Fact]
        public void StudyMaterialNarrowsStepByStep()
        {
            db.Sql("INSERT INTO StudyMaterial (DeviceType, Class, MaterialType, Subject, TopicChapter, DownloadTitle) VALUES " +
                "('Android', '8', 'Notes', 'Maths', 'Fractions', 'fractions.pdf'), ('Android', '8', 'Notes', 'Maths', 'Algebra', 'algebra.pdf'), " +
                "('Android', '8', 'Notes', 'Science', 'Fractions', 'not-maths.pdf')");
            // Class 8 Notes has subjects Maths, Maths and Science, and the result of 2 shows the
            // subjects come back distinct.
            Assert.Equal(2, bl.dtGetClassSubjects("8", "Notes").Rows.Count);
            Assert.Equal(2, bl.dtGetClassSubjectTopics("8", "Notes", "Maths").Rows.Count);
            // Narrowing to Maths and Fractions drops the Science row, even though it has the same
            // topic.
            var downloads = bl.dtGetClassSubjectTopicDownloads("8", "Notes", "Maths", "Fractions").Rows;
            Assert.Equal("fractions.pdf", downloads.Cast<DataRow>().Single()["DownloadTitle"]);
        }

        [Fact]
        public void BusLastLocationAndOneDaysHistory()
        {
            db.Sql("INSERT INTO BusLocations (SchoolId, BusId, Latitude, Longitude, RecordInsertDate) VALUES " +
                "(4, 2, '21.10', '79.00', '2022-05-01 07:00:00'), (4, 2, '21.20', '79.10', '2022-05-02 07:00:00'), (4, 2, '21.30', '79.20', '2022-05-02 07:30:00')");
            // The newest RecordInsertDate, 07:30 on 2 May, gives latitude 21.30.
            Assert.Equal("21.30", bl.dtLastLocationBus("4", "2").Rows[0]["Latitude"]);
            var day = bl.dtGetLocationHistoryBus("4", "2", "2022-05-02").Rows;
            // Only the two 2 May points are returned, in time order, and the 1 May point is
            // excluded.
            Assert.Equal(new[] { "21.20", "21.30" }, day.Cast<DataRow>().Select(r => (string)r["Latitude"]));
        }
    }
}
