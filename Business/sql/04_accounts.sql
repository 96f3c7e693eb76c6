-- Tracking-app accounts: sign-up, logins, profiles, passwords and OTP, photos, notification
-- devices and records, important information (mobileapp). Users holds admins (userRole 'Admin',
-- AdminId = own UserId), the users of their groups ('User') and their children ('Child').
CREATE TABLE [mobileapp].[Users] (
    UserId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    AdminId INT,
    EmployeeId NVARCHAR(50),
    userRole NVARCHAR(20),
    UserName NVARCHAR(100),
    UserMobile NVARCHAR(20),
    UserAlternateMobile NVARCHAR(20),
    UserEmail NVARCHAR(100),
    UserAddress NVARCHAR(500),
    UserDesignation NVARCHAR(100),
    UserPassword NVARCHAR(100),
    OneTimePassword NVARCHAR(10),
    UserPhoto NVARCHAR(MAX),
    PhotoUploadedBy NVARCHAR(50),
    AllowTracking NVARCHAR(10) DEFAULT 'Yes',
    TrackAfter NVARCHAR(20),
    AdminReffralCode NVARCHAR(20),
    JoinedUsingReffralCode NVARCHAR(20),
    DateTillValid DATETIME,
    RechargeExpiryDate DATETIME,
    ActiveStatus NVARCHAR(20) DEFAULT 'Active',
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[NotificationDevices] (
    NotificationDeviceId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    UserId INT,
    AdminId INT,
    DeviceType NVARCHAR(20),
    RequestIP NVARCHAR(50),
    deviceregistrationid NVARCHAR(500),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[NotificationsSent] (
    NotificationId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    UserId INT,
    NotificationTitle NVARCHAR(200),
    NotificationDetails NVARCHAR(2000),
    NotificationType NVARCHAR(50),
    DeviceID NVARCHAR(500),
    DeviceType NVARCHAR(20),
    NotificationURL NVARCHAR(500),
    NotificationStatus NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[FirebaseCredentials] (
    CompanyId INT,
    ServerKey NVARCHAR(500),
    SenderId NVARCHAR(100)
);
GO
CREATE TABLE [mobileapp].[ImportantInformation] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    InformationTitle NVARCHAR(200),
    InformationDetail NVARCHAR(4000),
    InformationImage NVARCHAR(500),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[ImportantInformationRead] (
    CompanyId INT,
    AdminId INT,
    InfoId INT,
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
-- Makes a six-digit one-time password for the mobile's user and returns it with the user.
CREATE PROCEDURE [mobileapp].[proc_ForgotPassword] @UserMobile NVARCHAR(20)
AS
BEGIN
    UPDATE [mobileapp].[Users] SET OneTimePassword = CAST(CAST(100000 + RAND() * 900000 AS INT) AS NVARCHAR(6))
    WHERE UserMobile = @UserMobile;
    SELECT UserId, CompanyId, UserName, UserMobile, OneTimePassword FROM [mobileapp].[Users] WHERE UserMobile = @UserMobile;
END
GO
-- An admin's devices and those of the admin's users; anyone else's own devices.
CREATE PROCEDURE [mobileapp].[proc_GetDevicesForFirebaseNotifications] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @UserRole NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[NotificationDevices]
    WHERE CompanyId = @CompanyId AND (UserId = @UserId OR (@UserRole = 'Admin' AND AdminId = @UserId))
    ORDER BY NotificationDeviceId;
END
GO
-- The information the admin has not marked as read.
CREATE PROCEDURE [mobileapp].[proc_GetImportantInformationForPopup] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT I.* FROM [mobileapp].[ImportantInformation] I
    WHERE I.CompanyId = @CompanyId
      AND NOT EXISTS (SELECT 1 FROM [mobileapp].[ImportantInformationRead] R WHERE R.InfoId = I.id AND R.AdminId = @AdminId)
    ORDER BY I.id DESC;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetProfileOfAllUsers] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @userRole NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[Users]
    WHERE CompanyId = @CompanyId AND AdminId = @AdminId AND userRole = @userRole AND UserId <> @AdminId
    ORDER BY UserName;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetUserProfile] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50)
AS
BEGIN
    SELECT U.*, P.AccountNumber, P.IFSCcode, P.BankName, P.BranchName, P.AccountHolderName
    FROM [mobileapp].[Users] U
    LEFT JOIN [mobileapp].[PaymentDetails] P ON P.AdminId = U.UserId AND P.TransferPaymentTo = 'Account'
    WHERE U.CompanyId = @CompanyId AND U.UserId = @UserId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_UserAuthenticationMobileBased] @UserMobile NVARCHAR(20), @UserPassword NVARCHAR(100)
AS
BEGIN
    SELECT * FROM [mobileapp].[Users] WHERE UserMobile = @UserMobile AND UserPassword = @UserPassword;
END
GO
CREATE PROCEDURE [mobileapp].[proc_UserValidityCheck] @UserId NVARCHAR(50)
AS
BEGIN
    SELECT UserId, DateTillValid, RechargeExpiryDate, ActiveStatus FROM [mobileapp].[Users] WHERE UserId = @UserId;
END
GO
-- An admin sets the password of the admin's own account or of one of the admin's users.
CREATE PROCEDURE [mobileapp].[proc_ChangePasswordForAdminOrChild]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @AdminId NVARCHAR(50), @UserPassword NVARCHAR(100)
AS
BEGIN
    UPDATE [mobileapp].[Users] SET UserPassword = @UserPassword
    WHERE CompanyId = @CompanyId AND UserId = @UserId AND (UserId = @AdminId OR AdminId = @AdminId);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveAdminRegistrationDetailsNew]
    @CompanyId NVARCHAR(50), @JoinedUsingReffralCode NVARCHAR(20), @UserName NVARCHAR(100), @UserMobile NVARCHAR(20), @UserPassword NVARCHAR(100)
AS
BEGIN
    INSERT INTO [mobileapp].[Users] (CompanyId, JoinedUsingReffralCode, UserName, UserMobile, UserPassword, userRole)
    VALUES (@CompanyId, @JoinedUsingReffralCode, @UserName, @UserMobile, @UserPassword, 'Admin');
    UPDATE [mobileapp].[Users] SET AdminId = UserId, AdminReffralCode = CONCAT('REF', UserId) WHERE UserId = SCOPE_IDENTITY();
    SELECT * FROM [mobileapp].[Users] WHERE UserId = SCOPE_IDENTITY();
END
GO
-- The user joins the group and comes under the group's admin.
CREATE PROCEDURE [mobileapp].[proc_SaveUserUnderAdminNewWithGroup]
    @CompanyId NVARCHAR(50), @TrackingGroupId NVARCHAR(50), @JoinedUsingReffralCode NVARCHAR(20), @UserName NVARCHAR(100),
    @UserMobile NVARCHAR(20), @UserPassword NVARCHAR(100)
AS
BEGIN
    INSERT INTO [mobileapp].[Users] (CompanyId, AdminId, JoinedUsingReffralCode, UserName, UserMobile, UserPassword, userRole)
    VALUES (@CompanyId, (SELECT GroupAdminId FROM [mobileapp].[TrackingGroups] WHERE TrackingGroupId = @TrackingGroupId),
        @JoinedUsingReffralCode, @UserName, @UserMobile, @UserPassword, 'User');
    INSERT INTO [mobileapp].[TrackingGroupMembers] (CompanyId, TrackingGroupId, UserId) VALUES (@CompanyId, @TrackingGroupId, SCOPE_IDENTITY());
    SELECT * FROM [mobileapp].[Users] WHERE UserId = (SELECT UserId FROM [mobileapp].[TrackingGroupMembers] WHERE MemberId = SCOPE_IDENTITY());
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveAdminRegistrationDetails]
    @CompanyId NVARCHAR(50), @JoinedUsingReffralCode NVARCHAR(20), @UserName NVARCHAR(100), @UserMobile NVARCHAR(20),
    @UserEmail NVARCHAR(100), @UserAddress NVARCHAR(500)
AS
BEGIN
    INSERT INTO [mobileapp].[Users] (CompanyId, JoinedUsingReffralCode, UserName, UserMobile, UserEmail, UserAddress, userRole)
    VALUES (@CompanyId, @JoinedUsingReffralCode, @UserName, @UserMobile, @UserEmail, @UserAddress, 'Admin');
    UPDATE [mobileapp].[Users] SET AdminId = UserId, AdminReffralCode = CONCAT('REF', UserId) WHERE UserId = SCOPE_IDENTITY();
    SELECT * FROM [mobileapp].[Users] WHERE UserId = SCOPE_IDENTITY();
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveNewChildRegistrationDetails]
    @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @UserName NVARCHAR(100), @UserMobile NVARCHAR(20),
    @UserEmail NVARCHAR(100), @UserAddress NVARCHAR(500)
AS
BEGIN
    INSERT INTO [mobileapp].[Users] (CompanyId, AdminId, UserName, UserMobile, UserEmail, UserAddress, userRole)
    VALUES (@CompanyId, @AdminId, @UserName, @UserMobile, @UserEmail, @UserAddress, 'Child');
    SELECT * FROM [mobileapp].[Users] WHERE UserId = SCOPE_IDENTITY();
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetFirebaseAppCredentialsForNotification] @CompanyId NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[FirebaseCredentials] WHERE CompanyId = @CompanyId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveNotificationSentRecord]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @NotificationTitle NVARCHAR(200), @NotificationDetails NVARCHAR(2000),
    @NotificationType NVARCHAR(50), @DeviceID NVARCHAR(500), @DeviceType NVARCHAR(20), @NotificationURL NVARCHAR(500),
    @NotificationStatus NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[NotificationsSent] (CompanyId, UserId, NotificationTitle, NotificationDetails, NotificationType, DeviceID, DeviceType, NotificationURL, NotificationStatus)
    VALUES (@CompanyId, @UserId, @NotificationTitle, @NotificationDetails, @NotificationType, @DeviceID, @DeviceType, @NotificationURL, @NotificationStatus);
END
GO
CREATE PROCEDURE [mobileapp].[proc_UploadPhotoAdminOrMember]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @UserPhoto NVARCHAR(MAX), @UploadedBy NVARCHAR(50)
AS
BEGIN
    UPDATE [mobileapp].[Users] SET UserPhoto = @UserPhoto, PhotoUploadedBy = @UploadedBy
    WHERE CompanyId = @CompanyId AND UserId = @UserId;
END
GO
-- Two callers: dbChangeAdminPassword counts the changed rows, ChangePassword (which sends no
-- company) reads the selected Status, 1 when the old password matched and 0 otherwise.
CREATE PROCEDURE [mobileapp].[proc_ChangePassword]
    @CompanyId NVARCHAR(50) = NULL, @UserId NVARCHAR(50), @OldPassword NVARCHAR(100), @NewPassword NVARCHAR(100)
AS
BEGIN
    UPDATE [mobileapp].[Users] SET UserPassword = @NewPassword
    WHERE UserId = @UserId AND UserPassword = @OldPassword AND (@CompanyId IS NULL OR CompanyId = @CompanyId);
    SELECT @@ROWCOUNT AS Status;
END
GO
CREATE PROCEDURE [mobileapp].[proc_UpdateImportantInfoAsRead] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50), @InfoId NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[ImportantInformationRead] (CompanyId, AdminId, InfoId)
    SELECT @CompanyId, @AdminId, @InfoId
    WHERE NOT EXISTS (SELECT 1 FROM [mobileapp].[ImportantInformationRead] WHERE AdminId = @AdminId AND InfoId = @InfoId);
END
GO
CREATE PROCEDURE [mobileapp].[proc_ChangePasswordUsingOTP]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @UserMobile NVARCHAR(20), @OneTimePassword NVARCHAR(10), @NewPassword NVARCHAR(100)
AS
BEGIN
    UPDATE [mobileapp].[Users] SET UserPassword = @NewPassword, OneTimePassword = NULL
    WHERE UserMobile = @UserMobile AND OneTimePassword = @OneTimePassword;
END
GO
-- A device already saved for the user is updated, a new one added.
CREATE PROCEDURE [mobileapp].[proc_SaveDeviceForFirebaseNotification]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @AdminId NVARCHAR(50), @DeviceType NVARCHAR(20), @RequestIP NVARCHAR(50),
    @deviceregistrationid NVARCHAR(500)
AS
BEGIN
    UPDATE [mobileapp].[NotificationDevices] SET CompanyId = @CompanyId, AdminId = @AdminId, DeviceType = @DeviceType, RequestIP = @RequestIP
    WHERE UserId = @UserId AND deviceregistrationid = @deviceregistrationid;
    INSERT INTO [mobileapp].[NotificationDevices] (CompanyId, UserId, AdminId, DeviceType, RequestIP, deviceregistrationid)
    SELECT @CompanyId, @UserId, @AdminId, @DeviceType, @RequestIP, @deviceregistrationid
    WHERE NOT EXISTS (SELECT 1 FROM [mobileapp].[NotificationDevices] WHERE UserId = @UserId AND deviceregistrationid = @deviceregistrationid);
END
GO
