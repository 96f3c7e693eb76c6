/*
 * Checks BusinessLogic's referral, recharge and payment-detail calls by building admins, children
 * and recharges through the same class and reading the derived totals back. Tests build their
 * records in companies 7 and 8, and the parent and child user ids come from the sign-up calls.
 */
using System;
using System.Data;
using System.Globalization;
using Business;
using Xunit;

namespace Tests
{
    /// <summary>BusinessLogic: referral, recharge and payments.</summary>
    [Collection("db")]
    public class ReferralTests
    {
        readonly StandIn db;
        readonly BusinessLogic bl = new BusinessLogic();

        public ReferralTests(StandIn db)
        {
            this.db = db;
        }

        [Fact]
        public void ChildRechargeShowsInRechargesDoneAndTotalToBeClaimed()
        {
            // Passing an empty referral code signs up an admin who was referred by nobody. The new
            // UserId is read from the first returned row.
            string admin = bl.dbSignUpNewAdminUser("7", "", "Parent", "9500000001", "pw").Rows[0]["UserId"].ToString();
            string child = bl.dbSaveNewChildUnderAdminParent("7", admin, "Kid", "9500000002", "", "").Rows[0]["UserId"].ToString();
            // One row saved and the child's expiry set.
            Assert.Equal(2, bl.dbSaveChildRechargeDetailsAndActivate("TXN-1", "7", child, admin, "299", "30", "Monthly"));
            DataRow recharge = bl.dbGetRechargesDoneByAdmin("7", admin).Rows[0];
            Assert.Equal("Monthly", recharge["RechargeTitle"]);
            Assert.Equal("Kid", recharge["username"]);
            // The only recharge claimed under this admin is 299, so the total to claim is 299. It
            // is parsed with the invariant culture so the decimal separator doesn't depend on the
            // machine.
            Assert.Equal(299m, Convert.ToDecimal(bl.dbGetTotalRechargeAmountTobeClaimed("7", admin).Rows[0]["TotalRechargeToBeClaimed"], CultureInfo.InvariantCulture));
            // Activation has to leave an expiry date on the child for the validity check to read.
            Assert.NotEqual(System.DBNull.Value, bl.dbVerifyUserValidity(child).Rows[0]["RechargeExpiryDate"]);
        }

        [Fact]
        public void ReferrerEarnsTheBenefitPercentageOfRechargesByAdminsWhoJoinedWithTheCode()
        {
            DataRow referrer = bl.dbSignUpNewAdminUser("8", "", "Asha", "9500000081", "pw").Rows[0];
            // The referrer's AdminReffralCode is passed as the referral code, which ties the new
            // admin to the referrer.
            string joined = bl.dbSaveNewAdminParent("8", referrer["AdminReffralCode"].ToString(), "Ravi", "9500000082", "", "").Rows[0]["UserId"].ToString();
            string child = bl.dbSaveNewChildUnderAdminParent("8", joined, "Kid", "9500000083", "", "").Rows[0]["UserId"].ToString();
            bl.dbSaveChildRechargeDetailsAndActivate("TXN-8", "8", child, joined, "499", "365", "Year");
            // The benefit percentage is inserted after the recharge, yet it still applies, so the
            // amount earned is worked out when it is read.
            db.Sql("INSERT INTO [mobileapp].[ReferralSettings] (CompanyId, TotalPointsPerUser, BenifitPercentage) VALUES (8, 5, 10)");
            object earned = bl.dbGetAmountEarnedUsingReferralRecharge("8", referrer["UserId"].ToString()).Rows[0]["TotalAmountEarned"];
            // 10 percent of the 499 recharge gives 49.9.
            Assert.Equal(49.9m, Convert.ToDecimal(earned, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void AccountAndPayTmDetailsAreReadBackByTransferTarget()
        {
            Assert.Equal(1, bl.dbSaveAccountDetailsForAdmin("7", "71", "001122", "SBIN0001", "SBI", "Civil Lines", "Anil"));
            Assert.Equal(1, bl.dbSavePayTmDetailsForAdmin("7", "71", "9500000071", "Anil"));
            // Saving account details again for the same admin leaves one Account row holding the
            // newer number, 334455, as the next two asserts require.
            Assert.Equal(1, bl.dbSaveAccountDetailsForAdmin("7", "71", "334455", "SBIN0001", "SBI", "Civil Lines", "Anil"));
            Assert.Equal("334455", bl.dbGetSavedAccountPaytmDetails("7", "71", "Account").Rows[0]["AccountNumber"]);
            Assert.Equal(1, bl.dbGetSavedAccountPaytmDetails("7", "71", "Account").Rows.Count);
            // Account and PayTm details are stored side by side and chosen by the third argument.
            Assert.Equal("9500000071", bl.dbGetSavedAccountPaytmDetails("7", "71", "PayTm").Rows[0]["PayTmNumber"]);
        }

        [Fact]
        public void PaytmResponseIsStored()
        {
            Assert.Equal(1, bl.dbSavePaytmResponseOfTransection("MID1", "ORD-1", "150.00", "INR", "T1", "B1", "TXN_SUCCESS", "01", "Txn Success", "2022-03-01 10:00:00.0", "WALLET", "WALLET", "PPI"));
        }

        [Fact]
        public void RedeemRequestStatusIsReadBack()
        {
            // A fresh redeem request reads back as "Pending", with "50" (the fifth argument)
            // returned as TotalPointsEarned.
            Assert.Equal(1, bl.dbSavePointsRedeemRequestRecieved("7", "72", "10", "5", "50", "Account"));
            DataRow request = bl.dbGetStatusOfOldPointRedeemRequestsSubmitted("7", "72").Rows[0];
            Assert.Equal("Pending", request["PaymentStatus"]);
            Assert.Equal("50", request["TotalPointsEarned"]);
        }
    }
}
