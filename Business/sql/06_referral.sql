-- Referral, recharge and payments (mobileapp). The users are those of 04_accounts.sql.
CREATE TABLE [mobileapp].[ChildRecharges] (
    RechargeId INT IDENTITY(1,1) PRIMARY KEY,
    TransectionID NVARCHAR(100),
    CompanyId INT,
    UserId INT,
    AdminId INT,
    RechargeTitle NVARCHAR(100),
    RechargeAmount DECIMAL(10,2),
    RechargeDays INT,
    ClaimedStatus NVARCHAR(20) DEFAULT 'Unclaimed',
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[RechargePlans] (
    PlanId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    RechargeTitle NVARCHAR(100),
    RechargeAmount DECIMAL(10,2),
    RechargeDays INT
);
GO
CREATE TABLE [mobileapp].[PaytmResponses] (
    PaytmResponseId INT IDENTITY(1,1) PRIMARY KEY,
    MID NVARCHAR(100), ORDERID NVARCHAR(100), TXNAMOUNT NVARCHAR(20), CURRENCY NVARCHAR(10), TXNID NVARCHAR(100),
    BANKTXNID NVARCHAR(100), STATUS NVARCHAR(50), RESPCODE NVARCHAR(20), RESPMSG NVARCHAR(500), TXNDATE NVARCHAR(50),
    GATEWAYNAME NVARCHAR(100), BANKNAME NVARCHAR(100), PAYMENTMODE NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
-- An admin's bank account (TransferPaymentTo 'Account') and PayTm number ('PayTm').
CREATE TABLE [mobileapp].[PaymentDetails] (
    PaymentDetailId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    AdminId INT,
    TransferPaymentTo NVARCHAR(20),
    AccountNumber NVARCHAR(50),
    IFSCcode NVARCHAR(20),
    BankName NVARCHAR(100),
    BranchName NVARCHAR(100),
    AccountHolderName NVARCHAR(100),
    PayTmNumber NVARCHAR(20),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[PointRedeemRequests] (
    RequestId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    AdminId INT,
    TotalUsersJoined INT,
    TotalPointsPerUser INT,
    TotalPointsEarned DECIMAL(10,2),
    TransferPaymentIn NVARCHAR(20),
    PaymentStatus NVARCHAR(20) DEFAULT 'Pending',
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[AppLinks] (
    CompanyId INT,
    LinkTitle NVARCHAR(200),
    LinkMesage NVARCHAR(1000),
    LinkURL NVARCHAR(500)
);
GO
CREATE TABLE [mobileapp].[ReferralSettings] (
    CompanyId INT,
    TotalPointsPerUser INT,
    BenifitPercentage DECIMAL(5,2)
);
GO
CREATE PROCEDURE [mobileapp].[proc_GetPointsPaidUnpaidReportBetweenDates]
    @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT R.CompanyId, R.AdminId AS AdminIdClaimingPoints, R.UserId, U.UserName AS username, U.UserMobile, R.RechargeId,
        R.ClaimedStatus, R.TransectionID, R.RechargeAmount, R.RecordInsertDate AS RechargeDate
    FROM [mobileapp].[ChildRecharges] R LEFT JOIN [mobileapp].[Users] U ON U.UserId = R.UserId
    WHERE R.CompanyId = @CompanyId AND R.AdminId = @AdminId AND CAST(R.RecordInsertDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY R.RechargeId DESC;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetPointRedeemRequestStatus] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[PointRedeemRequests] WHERE CompanyId = @CompanyId AND AdminId = @AdminId ORDER BY RequestId DESC;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetTotalRechargeAmountToBeClaimed] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT COUNT(*) AS TotalRechargesPending, ISNULL(SUM(RechargeAmount), 0) AS TotalRechargeToBeClaimed
    FROM [mobileapp].[ChildRecharges]
    WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND ClaimedStatus = 'Unclaimed';
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetPointsPaidUnpaidReport] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT R.CompanyId, R.AdminId AS AdminIdClaimingPoints, R.UserId, U.UserName AS username, U.UserMobile, R.RechargeId,
        R.ClaimedStatus, R.TransectionID, R.RechargeAmount, R.RecordInsertDate AS RechargeDate
    FROM [mobileapp].[ChildRecharges] R LEFT JOIN [mobileapp].[Users] U ON U.UserId = R.UserId
    WHERE R.CompanyId = @CompanyId AND R.AdminId = @AdminId
    ORDER BY R.RechargeId DESC;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetRechargesDoneByAdmin] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT R.*, CONVERT(VARCHAR(8), R.RecordInsertDate, 108) AS RecordInsertTime, U.UserName AS username
    FROM [mobileapp].[ChildRecharges] R LEFT JOIN [mobileapp].[Users] U ON U.UserId = R.UserId
    WHERE R.CompanyId = @CompanyId AND R.AdminId = @AdminId
    ORDER BY R.RechargeId DESC;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetPlansForChildBasedRecharge] @CompanyId NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[RechargePlans] WHERE CompanyId = @CompanyId ORDER BY RechargeAmount;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetAccountOrPayTmDetails] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @TranserPaymentTo NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[PaymentDetails]
    WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND TransferPaymentTo = @TranserPaymentTo;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetAppLinksForSharing] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT L.LinkTitle, L.LinkMesage, L.LinkURL, U.AdminReffralCode
    FROM [mobileapp].[AppLinks] L LEFT JOIN [mobileapp].[Users] U ON U.UserId = @AdminId
    WHERE L.CompanyId = @CompanyId;
END
GO
-- The users who signed up with the admin's referral code; active while their recharge runs.
CREATE PROCEDURE [mobileapp].[proc_ActiveInactiveReferredUsers] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT U.UserId, U.UserName, U.UserMobile, U.RechargeExpiryDate,
        CASE WHEN U.RechargeExpiryDate >= GETDATE() THEN 'Active' ELSE 'Inactive' END AS UserActiveStatus
    FROM [mobileapp].[Users] U JOIN [mobileapp].[Users] A ON A.UserId = @AdminId
    WHERE U.CompanyId = @CompanyId AND U.JoinedUsingReffralCode = A.AdminReffralCode
    ORDER BY U.UserName;
END
GO
-- The admin's users whose recharge ends within a week or has ended.
CREATE PROCEDURE [mobileapp].[proc_GetListOfUsersWhoseRechargeExpiring] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @userRole NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[Users]
    WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND userRole = @userRole AND UserId <> @AdminId
      AND RechargeExpiryDate <= DATEADD(day, 7, GETDATE())
    ORDER BY RechargeExpiryDate;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetPointsEarnedByUser] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT Joined AS TotalUsersJoined, PerUser AS TotalPointsPerUser, Joined * PerUser AS TotalPointsEarned
    FROM (SELECT
        (SELECT COUNT(*) FROM [mobileapp].[Users] U JOIN [mobileapp].[Users] A ON A.UserId = @AdminId
            WHERE U.CompanyId = @CompanyId AND U.JoinedUsingReffralCode = A.AdminReffralCode) AS Joined,
        ISNULL((SELECT TotalPointsPerUser FROM [mobileapp].[ReferralSettings] WHERE CompanyId = @CompanyId), 0) AS PerUser) AS Points;
END
GO
-- The admin's share of the recharges paid by the admins who joined with the admin's code.
CREATE PROCEDURE [mobileapp].[proc_GetAmountEarnedUsingReffralRecharge] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT ISNULL(SUM(R.RechargeAmount), 0) * ISNULL((SELECT BenifitPercentage FROM [mobileapp].[ReferralSettings] WHERE CompanyId = @CompanyId), 0) / 100 AS TotalAmountEarned
    FROM [mobileapp].[ChildRecharges] R
    JOIN [mobileapp].[Users] U ON U.UserId = R.AdminId
    JOIN [mobileapp].[Users] A ON A.UserId = @AdminId
    WHERE R.CompanyId = @CompanyId AND U.JoinedUsingReffralCode = A.AdminReffralCode;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetReffralCodeForSharing] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT AdminReffralCode FROM [mobileapp].[Users] WHERE CompanyId = @CompanyId AND UserId = @AdminId;
END
GO
-- Saves the recharge and activates the child until the recharge's days have passed.
CREATE PROCEDURE [mobileapp].[proc_SaveChildBasedRechargeDetails]
    @TransectionID NVARCHAR(100), @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @AdminId NVARCHAR(50),
    @RechargeTitle NVARCHAR(100), @RechargeAmount NVARCHAR(20), @RechargeDays NVARCHAR(10)
AS
BEGIN
    INSERT INTO [mobileapp].[ChildRecharges] (TransectionID, CompanyId, UserId, AdminId, RechargeTitle, RechargeAmount, RechargeDays)
    VALUES (@TransectionID, @CompanyId, @UserId, @AdminId, @RechargeTitle, CAST(@RechargeAmount AS DECIMAL(10,2)), CAST(@RechargeDays AS INT));
    UPDATE [mobileapp].[Users]
    SET RechargeExpiryDate = DATEADD(day, CAST(@RechargeDays AS INT), GETDATE()),
        DateTillValid = DATEADD(day, CAST(@RechargeDays AS INT), GETDATE()), ActiveStatus = 'Active'
    WHERE CompanyId = @CompanyId AND UserId = @UserId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_SavePaytmResponseRecievedOfTransection]
    @MID NVARCHAR(100), @ORDERID NVARCHAR(100), @TXNAMOUNT NVARCHAR(20), @CURRENCY NVARCHAR(10), @TXNID NVARCHAR(100),
    @BANKTXNID NVARCHAR(100), @STATUS NVARCHAR(50), @RESPCODE NVARCHAR(20), @RESPMSG NVARCHAR(500), @TXNDATE NVARCHAR(50),
    @GATEWAYNAME NVARCHAR(100), @BANKNAME NVARCHAR(100), @PAYMENTMODE NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[PaytmResponses] (MID, ORDERID, TXNAMOUNT, CURRENCY, TXNID, BANKTXNID, STATUS, RESPCODE, RESPMSG, TXNDATE, GATEWAYNAME, BANKNAME, PAYMENTMODE)
    VALUES (@MID, @ORDERID, @TXNAMOUNT, @CURRENCY, @TXNID, @BANKTXNID, @STATUS, @RESPCODE, @RESPMSG, @TXNDATE, @GATEWAYNAME, @BANKNAME, @PAYMENTMODE);
END
GO
CREATE PROCEDURE [mobileapp].[proc_AccountDetailsOfUsers]
    @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @AccountNumber NVARCHAR(50), @IFSCcode NVARCHAR(20),
    @BankName NVARCHAR(100), @BranchName NVARCHAR(100), @AccountHolderName NVARCHAR(100)
AS
BEGIN
    UPDATE [mobileapp].[PaymentDetails]
    SET AccountNumber = @AccountNumber, IFSCcode = @IFSCcode, BankName = @BankName, BranchName = @BranchName, AccountHolderName = @AccountHolderName
    WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND TransferPaymentTo = 'Account';
    INSERT INTO [mobileapp].[PaymentDetails] (CompanyId, AdminId, TransferPaymentTo, AccountNumber, IFSCcode, BankName, BranchName, AccountHolderName)
    SELECT @CompanyId, @AdminId, 'Account', @AccountNumber, @IFSCcode, @BankName, @BranchName, @AccountHolderName
    WHERE NOT EXISTS (SELECT 1 FROM [mobileapp].[PaymentDetails] WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND TransferPaymentTo = 'Account');
END
GO
CREATE PROCEDURE [mobileapp].[proc_PayTmDetailsOfUsers]
    @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @PayTmNumber NVARCHAR(20), @AccountHolderName NVARCHAR(100)
AS
BEGIN
    UPDATE [mobileapp].[PaymentDetails] SET PayTmNumber = @PayTmNumber, AccountHolderName = @AccountHolderName
    WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND TransferPaymentTo = 'PayTm';
    INSERT INTO [mobileapp].[PaymentDetails] (CompanyId, AdminId, TransferPaymentTo, PayTmNumber, AccountHolderName)
    SELECT @CompanyId, @AdminId, 'PayTm', @PayTmNumber, @AccountHolderName
    WHERE NOT EXISTS (SELECT 1 FROM [mobileapp].[PaymentDetails] WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND TransferPaymentTo = 'PayTm');
END
GO
-- Claims the admin's unclaimed recharges in one request.
CREATE PROCEDURE [mobileapp].[proc_SavePointsRedeemRequestRecievedRechargeBased] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @TransferPaymentIn NVARCHAR(20)
AS
BEGIN
    INSERT INTO [mobileapp].[PointRedeemRequests] (CompanyId, AdminId, TotalUsersJoined, TotalPointsEarned, TransferPaymentIn)
    SELECT @CompanyId, @AdminId, COUNT(DISTINCT UserId), ISNULL(SUM(RechargeAmount), 0), @TransferPaymentIn
    FROM [mobileapp].[ChildRecharges] WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND ClaimedStatus = 'Unclaimed';
    UPDATE [mobileapp].[ChildRecharges] SET ClaimedStatus = 'Claimed'
    WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND ClaimedStatus = 'Unclaimed';
END
GO
CREATE PROCEDURE [mobileapp].[proc_SavePointsRedeemRequestRecieved]
    @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @TotalUsersJoined NVARCHAR(20), @TotalPointsPerUser NVARCHAR(20),
    @TotalPointsEarned NVARCHAR(20), @TransferPaymentIn NVARCHAR(20)
AS
BEGIN
    INSERT INTO [mobileapp].[PointRedeemRequests] (CompanyId, AdminId, TotalUsersJoined, TotalPointsPerUser, TotalPointsEarned, TransferPaymentIn)
    VALUES (@CompanyId, @AdminId, @TotalUsersJoined, @TotalPointsPerUser, @TotalPointsEarned, @TransferPaymentIn);
END
GO
