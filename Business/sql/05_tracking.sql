-- Tracking groups, safe zones, locations and battery (mobileapp).
CREATE TABLE [mobileapp].[TrackingGroups] (
    TrackingGroupId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    GroupAdminId INT,
    TrackingGroupName NVARCHAR(100),
    ActiveStatus NVARCHAR(20) DEFAULT 'Active',
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[TrackingGroupMembers] (
    MemberId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    TrackingGroupId INT,
    UserId INT,
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[TrackingGroupSampleNames] (
    CompanyId INT,
    TrackingGroupName NVARCHAR(100)
);
GO
CREATE TABLE [mobileapp].[SafeZones] (
    SafeZoneId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    UserId INT,
    SafeZoneName NVARCHAR(100),
    Latitude NVARCHAR(50),
    Longitude NVARCHAR(50),
    ZoneAreaMeters INT,
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[SafeZoneCrossings] (
    CrossingId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    UserId INT,
    Latitude NVARCHAR(50),
    Longitude NVARCHAR(50),
    DirectionTowardsZone NVARCHAR(10),
    SafeZoneName NVARCHAR(100),
    SafeZoneId INT,
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[UserLocationHistory] (
    LocationId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    UserId INT,
    Latitude NVARCHAR(50),
    Longitude NVARCHAR(50),
    LocationArea NVARCHAR(200),
    RequestIP NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[UserBatteryLevels] (
    BatteryId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    UserId INT,
    BatteryLevel INT,
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE PROCEDURE [mobileapp].[proc_GetUserLocationHistory]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @startDate NVARCHAR(20), @EndDate NVARCHAR(20), @StartTime NVARCHAR(20), @EndTime NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[UserLocationHistory]
    WHERE CompanyId = @CompanyId AND UserId = @UserId
      AND CAST(RecordInsertDate AS DATE) BETWEEN @startDate AND @EndDate
      AND CAST(RecordInsertDate AS TIME) BETWEEN @StartTime AND @EndTime
    ORDER BY LocationId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetListTrackingGroupsSampleNames] @CompanyId NVARCHAR(50)
AS
BEGIN
    SELECT TrackingGroupName FROM [mobileapp].[TrackingGroupSampleNames] WHERE CompanyId = @CompanyId ORDER BY TrackingGroupName;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetTrackingGroupsJoinedbyUser] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50)
AS
BEGIN
    SELECT G.* FROM [mobileapp].[TrackingGroups] G JOIN [mobileapp].[TrackingGroupMembers] M ON M.TrackingGroupId = G.TrackingGroupId
    WHERE G.CompanyId = @CompanyId AND M.UserId = @UserId AND G.ActiveStatus = 'Active'
    ORDER BY G.TrackingGroupName;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetListTrackingGroupsCreatedByAdmin] @CompanyId NVARCHAR(50), @GroupAdminId NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[TrackingGroups]
    WHERE CompanyId = @CompanyId AND GroupAdminId = @GroupAdminId AND ActiveStatus = 'Active'
    ORDER BY TrackingGroupName;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetListOfSafeZonesForChild] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[SafeZones] WHERE CompanyId = @CompanyId AND UserId = @UserId ORDER BY SafeZoneId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetListOfEnteringLeavingSafeZone]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[SafeZoneCrossings]
    WHERE CompanyId = @CompanyId AND UserId = @UserId AND CAST(RecordInsertDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY CrossingId;
END
GO
-- One row per member of the group: the member's newest location.
CREATE PROCEDURE [mobileapp].[proc_GetLastLocationOfAllUsersOfGroup] @CompanyId NVARCHAR(50), @TrackingGroupId NVARCHAR(50)
AS
BEGIN
    SELECT L.*, U.UserName, U.UserMobile, U.UserPhoto
    FROM [mobileapp].[UserLocationHistory] L
    JOIN [mobileapp].[TrackingGroupMembers] M ON M.UserId = L.UserId AND M.TrackingGroupId = @TrackingGroupId
    LEFT JOIN [mobileapp].[Users] U ON U.UserId = L.UserId
    WHERE L.LocationId IN (SELECT MAX(LocationId) FROM [mobileapp].[UserLocationHistory] WHERE CompanyId = @CompanyId GROUP BY UserId)
    ORDER BY U.UserName;
END
GO
-- One row per user under the admin: the user's newest location.
CREATE PROCEDURE [mobileapp].[proc_GetLastLocationOfAllUsers] @CompanyId NVARCHAR(50), @AdminId NVARCHAR(50)
AS
BEGIN
    SELECT L.*, U.UserName, U.UserMobile, U.UserPhoto
    FROM [mobileapp].[UserLocationHistory] L JOIN [mobileapp].[Users] U ON U.UserId = L.UserId
    WHERE U.AdminId = @AdminId
      AND L.LocationId IN (SELECT MAX(LocationId) FROM [mobileapp].[UserLocationHistory] WHERE CompanyId = @CompanyId GROUP BY UserId)
    ORDER BY U.UserName;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetUsersListOfAnyGroup] @CompanyId NVARCHAR(50), @GroupId NVARCHAR(50)
AS
BEGIN
    SELECT U.UserId, U.UserName, U.UserMobile, U.UserPhoto, U.userRole, M.TrackingGroupId
    FROM [mobileapp].[TrackingGroupMembers] M JOIN [mobileapp].[Users] U ON U.UserId = M.UserId
    WHERE M.CompanyId = @CompanyId AND M.TrackingGroupId = @GroupId
    ORDER BY U.UserName;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetAdminDetailsofGroupsJoined] @CompanyId NVARCHAR(50), @userId NVARCHAR(50)
AS
BEGIN
    SELECT G.TrackingGroupId, G.TrackingGroupName, G.GroupAdminId, U.UserName, U.UserMobile, U.UserPhoto
    FROM [mobileapp].[TrackingGroupMembers] M
    JOIN [mobileapp].[TrackingGroups] G ON G.TrackingGroupId = M.TrackingGroupId AND G.ActiveStatus = 'Active'
    JOIN [mobileapp].[Users] U ON U.UserId = G.GroupAdminId
    WHERE M.CompanyId = @CompanyId AND M.UserId = @userId
    ORDER BY G.TrackingGroupName;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetGroupsJoinedCount] @CompanyId NVARCHAR(50), @userId NVARCHAR(50)
AS
BEGIN
    SELECT Created AS TotalGroupsCreated, Joined AS TotalGroupsJoined, Created + Joined AS TotalAll
    FROM (SELECT
        (SELECT COUNT(*) FROM [mobileapp].[TrackingGroups] WHERE CompanyId = @CompanyId AND GroupAdminId = @userId AND ActiveStatus = 'Active') AS Created,
        (SELECT COUNT(*) FROM [mobileapp].[TrackingGroupMembers] M JOIN [mobileapp].[TrackingGroups] G ON G.TrackingGroupId = M.TrackingGroupId
            WHERE M.CompanyId = @CompanyId AND M.UserId = @userId AND G.ActiveStatus = 'Active') AS Joined) AS Counts;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetUserLastBatteryLevel] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50)
AS
BEGIN
    SELECT TOP 1 * FROM [mobileapp].[UserBatteryLevels] WHERE CompanyId = @CompanyId AND UserId = @UserId ORDER BY BatteryId DESC;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetUserLastLocation] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50)
AS
BEGIN
    SELECT TOP 1 * FROM [mobileapp].[UserLocationHistory] WHERE CompanyId = @CompanyId AND UserId = @UserId ORDER BY LocationId DESC;
END
GO
-- Joins an active group once.
CREATE PROCEDURE [mobileapp].[proc_JoinNewTrackingGroup] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @TrackingGroupId NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[TrackingGroupMembers] (CompanyId, TrackingGroupId, UserId)
    SELECT @CompanyId, @TrackingGroupId, @UserId
    WHERE EXISTS (SELECT 1 FROM [mobileapp].[TrackingGroups] WHERE TrackingGroupId = @TrackingGroupId AND ActiveStatus = 'Active')
      AND NOT EXISTS (SELECT 1 FROM [mobileapp].[TrackingGroupMembers] WHERE TrackingGroupId = @TrackingGroupId AND UserId = @UserId);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveNewTrackingGroup] @CompanyId NVARCHAR(50), @GroupAdminId NVARCHAR(50), @TrackingGroupName NVARCHAR(100)
AS
BEGIN
    INSERT INTO [mobileapp].[TrackingGroups] (CompanyId, GroupAdminId, TrackingGroupName) VALUES (@CompanyId, @GroupAdminId, @TrackingGroupName);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveSafeZoneGeoFence]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @SafeZoneName NVARCHAR(100), @Latitude NVARCHAR(50), @Longitude NVARCHAR(50),
    @ZoneAreaMeters NVARCHAR(20)
AS
BEGIN
    INSERT INTO [mobileapp].[SafeZones] (CompanyId, UserId, SafeZoneName, Latitude, Longitude, ZoneAreaMeters)
    VALUES (@CompanyId, @UserId, @SafeZoneName, @Latitude, @Longitude, CAST(@ZoneAreaMeters AS INT));
END
GO
CREATE PROCEDURE [mobileapp].[proc_DeleteSafeZonesForChild] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @SafeZoneId NVARCHAR(50)
AS
BEGIN
    DELETE FROM [mobileapp].[SafeZones] WHERE CompanyId = @CompanyId AND UserId = @UserId AND SafeZoneId = @SafeZoneId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveChildInSafeUnsafeZoneRecord]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @Latitude NVARCHAR(50), @Longitude NVARCHAR(50),
    @DirectionToZone_In_Out NVARCHAR(10), @SafeZoneName NVARCHAR(100), @SafeZoneID NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[SafeZoneCrossings] (CompanyId, UserId, Latitude, Longitude, DirectionTowardsZone, SafeZoneName, SafeZoneId)
    VALUES (@CompanyId, @UserId, @Latitude, @Longitude, @DirectionToZone_In_Out, @SafeZoneName, @SafeZoneID);
END
GO
-- Only the group's admin deactivates it; the lists leave it out from then on.
CREATE PROCEDURE [mobileapp].[proc_DeactivateTrackingGroup] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @TrackingGroupId NVARCHAR(50)
AS
BEGIN
    UPDATE [mobileapp].[TrackingGroups] SET ActiveStatus = 'Inactive'
    WHERE CompanyId = @CompanyId AND GroupAdminId = @UserId AND TrackingGroupId = @TrackingGroupId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_RemoveUserFromTrackingGroup] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @TrackingGroupId NVARCHAR(50)
AS
BEGIN
    DELETE FROM [mobileapp].[TrackingGroupMembers] WHERE CompanyId = @CompanyId AND UserId = @UserId AND TrackingGroupId = @TrackingGroupId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveUserLocationHistory]
    @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @Latitude NVARCHAR(50), @Longitude NVARCHAR(50), @LocationArea NVARCHAR(200), @RequestIP NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[UserLocationHistory] (CompanyId, UserId, Latitude, Longitude, LocationArea, RequestIP)
    VALUES (@CompanyId, @UserId, @Latitude, @Longitude, @LocationArea, @RequestIP);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveUserBatteryLevel] @CompanyId NVARCHAR(50), @UserId NVARCHAR(50), @BatteryLevel NVARCHAR(10)
AS
BEGIN
    INSERT INTO [mobileapp].[UserBatteryLevels] (CompanyId, UserId, BatteryLevel) VALUES (@CompanyId, @UserId, CAST(@BatteryLevel AS INT));
END
GO
