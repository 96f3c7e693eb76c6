/*
 * Checks BusinessLogic's tracking calls for groups, safe zones, location history and battery level
 * through save-then-read round trips. It joins the "db" collection for its shared database without
 * taking the fixture, and it uses company 6 with its own user ids.
 */
using System;
using System.Data;
using Business;
using Xunit;

namespace Tests
{
    /// <summary>BusinessLogic: tracking groups, safe zones, locations and battery.</summary>
    [Collection("db")]
    public class TrackingTests
    {
        readonly BusinessLogic bl = new BusinessLogic();

        [Fact]
        public void GroupIsCreatedJoinedListedAndLeft()
        {
            string admin = bl.dbSignUpNewAdminUser("6", "", "Group Admin", "9600000001", "pw").Rows[0]["UserId"].ToString();
            string member = bl.dbSaveNewChildUnderAdminParent("6", admin, "Tara", "9600000002", "", "").Rows[0]["UserId"].ToString();
            Assert.Equal(1, bl.dbSaveNewTrackingGroupDetails("6", admin, "Family"));
            string group = bl.dbGetListOfTrackingGroupsCreatedByAdmin("6", admin).Rows[0]["TrackingGroupId"].ToString();
            Assert.Equal(1, bl.dbJoinNewTrackingGroup("6", member, group));
            // Joining the same group a second time changes nothing and returns 0.
            Assert.Equal(0, bl.dbJoinNewTrackingGroup("6", member, group));
            Assert.Equal("Tara", bl.dbGetListofAllUsersOfAnyGroup("6", group).Rows[0]["UserName"]);
            Assert.Equal(1, bl.dbRemoveUserFromTrackingGroup("6", member, group));
            Assert.Equal(0, bl.dbGetListofAllUsersOfAnyGroup("6", group).Rows.Count);
            Assert.Equal(1, bl.dbDeactivateTrackingGroup("6", admin, group));
            // A deactivated group no longer appears in the admin's list.
            Assert.Equal(0, bl.dbGetListOfTrackingGroupsCreatedByAdmin("6", admin).Rows.Count);
        }

        [Fact]
        public void SafeZoneIsSavedListedAndDeleted()
        {
            Assert.Equal(1, bl.dbSaveSafeZoneForChild("6", "61", "School", "21.14", "79.08", "200"));
            DataRow zone = bl.dbGetListOfSafeZonesForChild("6", "61").Rows[0];
            // Compared as an object, so the column must come back as a boxed int 200, not as a
            // string or a decimal.
            Assert.Equal(200, zone["ZoneAreaMeters"]);
            Assert.Equal(1, bl.dbDeleteSafeZoneForChild("6", "61", zone["SafeZoneId"].ToString()));
            Assert.Equal(0, bl.dbGetListOfSafeZonesForChild("6", "61").Rows.Count);
        }

        [Fact]
        public void LastLocationAndHistoryOfARange()
        {
            bl.dbSaveUserLocationHistory("6", "62", "21.10", "79.00", "Sitabuldi", "10.3.3.3");
            // The second save becomes the last location read on the next line.
            Assert.Equal(1, bl.dbSaveUserLocationHistory("6", "62", "21.20", "79.10", "Dharampeth", "10.3.3.3"));
            Assert.Equal("Dharampeth", bl.dbGetLastLocationOfUser("6", "62").Rows[0]["LocationArea"]);
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // The whole-day time window on today's date finds both saves, and a range in 2000
            // finds none.
            Assert.Equal(2, bl.dbGetLocationHistoryOfOneUser("6", "62", today, today, "00:00", "23:59:59").Rows.Count);
            Assert.Equal(0, bl.dbGetLocationHistoryOfOneUser("6", "62", "2000-01-01", "2000-01-02", "00:00", "23:59:59").Rows.Count);
        }

        [Fact]
        public void BatteryLevelIsReadBack()
        {
            Assert.Equal(1, bl.dbSaveUserBatteryLevel("6", "63", "85"));
            // As with the zone area, BatteryLevel must read back as an int, not as the string "85"
            // that was saved.
            Assert.Equal(85, bl.dbGetLastBatteryLevelOfUser("6", "63").Rows[0]["BatteryLevel"]);
        }
    }
}
