-- The device-log database that the attendance endpoints read. The device software adds one
-- punch table per month, DeviceLogs_<month>_<year> (see the README). The attendance app's
-- procedures (Business/sql) sign employees in with EmployeeCode and UserPassword.
CREATE TABLE [dbo].[Employees] (
    EmployeeId INT IDENTITY(1,1) PRIMARY KEY,
    EmployeeName NVARCHAR(100),
    EmployeeCode NVARCHAR(50),
    EmployeeCodeInDevice NVARCHAR(50),
    Location NVARCHAR(100),
    CompanyID INT,
    EmployeeRole NVARCHAR(50),
    EmployeeImage NVARCHAR(200),
    UserPassword NVARCHAR(100),
    LocationID INT
);
GO
CREATE TABLE [dbo].[Devices] (
    DeviceId INT IDENTITY(1,1) PRIMARY KEY,
    DeviceFName NVARCHAR(100),
    SerialNumber NVARCHAR(50),
    IpAddress NVARCHAR(50)
);
GO
