/*
 * Tests BusinessLogic's admin sign-up, mobile-number login, password changes by old password and
 * by one-time password, and notification-device storage against the shared database. Each test
 * signs up its own mobile number, so no test relies on rows another test creates. The "db"
 * collection makes xUnit run these tests one after another rather than in parallel.
 */
using System.Data;
using Business;
using Xunit;

namespace Tests
{
    /// <summary>BusinessLogic: tracking-app accounts, passwords and notifications.</summary>
    [Collection("db")]
    public class AccountTests
    {
        readonly BusinessLogic bl = new BusinessLogic();

        DataRow SignUp(string mobile)
        {
            // Each test reads the new user from the first row of the sign-up result. The role,
            // referral code and UserId checked below all come from that row.
            return bl.dbSignUpNewAdminUser("5", "", "Kiran", mobile, "pass1").Rows[0];
        }

        [Fact]
        public void SignedUpAdminLogsInWithTheRightPasswordOnly()
        {
            var admin = SignUp("9700000001");
            Assert.Equal("Admin", admin["userRole"]);
            // The referral code is "REF" followed by the user id, so id 12 gives REF12.
            Assert.Equal("REF" + admin["UserId"], admin["AdminReffralCode"]);
            Assert.Equal(admin["UserId"], bl.VerifyUserLoginMobileNumberBased("9700000001", "pass1").Rows[0]["UserId"]);
            Assert.Equal(0, bl.VerifyUserLoginMobileNumberBased("9700000001", "wrong").Rows.Count);
        }

        [Fact]
        public void PasswordChangesOnlyWithTheRightOldPassword()
        {
            string id = SignUp("9700000002")["UserId"].ToString();
            // Both change methods return a count: 0 when the old password is wrong and nothing
            // changed, 1 when one row was updated.
            Assert.Equal(0, bl.dbChangeAdminPassword("5", id, "wrong", "pass2"));
            Assert.Equal(1, bl.dbChangeAdminPassword("5", id, "pass1", "pass2"));
            // After the admin change to pass2, the original pass1 no longer counts as the old
            // password.
            Assert.Equal(0, bl.ChangePassword(id, "pass1", "pass3"));
            Assert.Equal(1, bl.ChangePassword(id, "pass2", "pass3"));
            Assert.Equal(1, bl.VerifyUserLoginMobileNumberBased("9700000002", "pass3").Rows.Count);
        }

        [Fact]
        public void OneTimePasswordChangesThePasswordOnlyWhenItMatches()
        {
            SignUp("9700000003");
            var row = bl.dtResetUserPasswordOTP("9700000003").Rows[0];
            string otp = row["OneTimePassword"].ToString(), id = row["UserId"].ToString();
            Assert.Equal(6, otp.Length);
            // Chooses a code that surely differs from the issued six-digit one, so this first
            // attempt must be refused.
            Assert.Equal(0, bl.dbChangeOldPassordUsingOTP("5", id, "9700000003", otp == "123456" ? "654321" : "123456", "otp-pass"));
            Assert.Equal(1, bl.dbChangeOldPassordUsingOTP("5", id, "9700000003", otp, "otp-pass"));
            Assert.Equal(1, bl.VerifyUserLoginMobileNumberBased("9700000003", "otp-pass").Rows.Count);
        }

        [Fact]
        public void SavedNotificationDeviceIsReadBackForItsUser()
        {
            string id = SignUp("9700000004")["UserId"].ToString();
            Assert.Equal(1, bl.dbSaveDeviceForNotifications("5", id, id, "Android", "fcm-token-4", "10.2.2.2"));
            var devices = bl.dbGetUserDeviceForNotification("5", id, "Admin").Rows;
            Assert.Equal("fcm-token-4", devices[0]["deviceregistrationid"]);
            // An unknown user id with the role "User" gives an empty table rather than an error.
            Assert.Equal(0, bl.dbGetUserDeviceForNotification("5", "99999", "User").Rows.Count);
        }
    }
}
