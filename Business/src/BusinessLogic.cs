/*
 * Wraps database stored procedures as one method each: every method copies its string arguments
 * into named SqlParameter objects and hands the procedure name and array to a SqlHelper from
 * DataAccess. Each method ends with one of three helper calls: ReturnDtWithProc for reads that
 * come back as a DataTable, ExecuteNonQueryWithProc for writes that return an int, or
 * ExecuteScalarWithProc for the two methods that return a bare object. No method validates,
 * converts or inspects its inputs or the helper's result, and none catches exceptions, so whatever
 * the helper throws reaches the caller. Both fields are reassigned at the top of every method, so
 * calls need no particular order and nothing passes from one call to the next.
 */
using DataAccess;
using System.Data.SqlClient;
using System.Data;

namespace Business
{
    /// <summary>
    /// Every public method follows one pattern: allocate a parameter array of fixed size, fill each
    /// slot with a name and value pair, then return the result of a single helper call. A new
    /// procedure wrapper is added by copying that pattern.
    /// </summary>
    public class BusinessLogic
    {
        /// <summary>
        /// Helper for the current call. Each method replaces it with a new SqlHelper before using
        /// it, so no earlier call's instance is ever reused.
        /// </summary>
        private SqlHelper objSql;
        /// <summary>
        /// Scratch array for the current call. Each method sizes it to exactly the number of slots
        /// it fills, so the indices run from 0 to length minus one. Adding a parameter without
        /// raising the size makes the extra assignment throw IndexOutOfRangeException.
        /// </summary>
        private SqlParameter[] param;

        /// <summary>
        /// Sends nine caller values to [dbo].[sp_SaveAppAttendance] and returns the helper's int.
        /// Every value, coordinates and photo included, is a string, so SqlParameter infers
        /// NVarChar for each one. Any numeric conversion is left to the procedure's declared
        /// parameter types.
        /// </summary>
        public int dbAttendanceSave(string CompanyID, string EmployeeId, string AttendancePhoto, string Latitude, string Longitude, string LocationArea, string AttendanceIP, string Att_Direction_In_Out, string Att_Location_Office_Field)
        {
            objSql = new SqlHelper();
            // Nine slots for nine arguments, indices 0 through 8.
            param = new SqlParameter[9];

            // A null argument leaves this parameter's Value null, which ADO.NET treats as not
            // supplied rather than as SQL NULL. The procedure then uses its default for it, or
            // fails if it has none. An empty string is sent as an empty value, not as NULL.
            param[0] = new SqlParameter("@CompanyID", CompanyID);



            param[1] = new SqlParameter("@EmployeeId", EmployeeId);
            // No Size is set, so SqlParameter takes the size from the string's length. A long
            // photo string therefore goes through as one value of whatever length the caller
            // holds.
            param[2] = new SqlParameter("@AttendancePhoto", AttendancePhoto);

            param[3] = new SqlParameter("@Latitude", Latitude);
            param[4] = new SqlParameter("@Longitude", Longitude);
            param[5] = new SqlParameter("@LocationArea", LocationArea);
            param[6] = new SqlParameter("@AttendanceIP", AttendanceIP);
            // The direction and office-or-field values are passed through unchecked. Which values
            // are accepted is decided entirely by the procedure.
            param[7] = new SqlParameter("@Att_Direction_In_Out", Att_Direction_In_Out);
            param[8] = new SqlParameter("@Att_Location_Office_Field", Att_Location_Office_Field);

            // The int is returned unchanged. Its meaning is set by ExecuteNonQueryWithProc and the
            // procedure, not by this method.
            return objSql.ExecuteNonQueryWithProc("[dbo].[sp_SaveAppAttendance]", param);
        }

        /// <summary>
        /// Sends a company, a location id and a coordinate pair to [dbo].[sp_UpdateOfficeLocation].
        /// If the procedure declares the coordinates as numbers, SQL Server converts the strings,
        /// so a value written with a comma as decimal separator fails inside the database rather
        /// than here.
        /// </summary>
        public int dbUpdateOfficeLocation(string CompanyID, string LocationID, string Latitude, string Longitude)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];

            param[0] = new SqlParameter("@CompanyID", CompanyID);

            param[1] = new SqlParameter("@LocationID", LocationID);
            param[2] = new SqlParameter("@Latitude", Latitude);
            param[3] = new SqlParameter("@Longitude", Longitude);


            return objSql.ExecuteNonQueryWithProc("[dbo].[sp_UpdateOfficeLocation]", param);
        }

        /// <summary>
        /// Returns the rows of [dbo].[sp_GetTopFewSavedAttendance] for one company and employee. No
        /// row limit is passed from here, so how many rows come back is fixed by the procedure.
        /// </summary>
        public DataTable dbGetTopFewAttendanceLogs(string CompanyID, string EmployeeID)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];

            param[0] = new SqlParameter("@CompanyID", CompanyID);
            // This method spells the name @EmployeeID, while dbAttendanceSave uses @EmployeeId.
            // Each name has to agree with its own procedure's declaration, not with the other
            // methods.
            param[1] = new SqlParameter("@EmployeeID", EmployeeID);


            return objSql.ReturnDtWithProc("[dbo].[sp_GetTopFewSavedAttendance]", param);
        }

        /// <summary>
        /// Reads one employee's attendance between two date strings. Whether the range includes its
        /// last day is up to the procedure. If the procedure declares date types, SQL Server parses
        /// the strings under the session's language and DATEFORMAT settings; the yyyyMMdd form
        /// reads the same under every setting.
        /// </summary>
        public DataTable dbGetAttendanceBetweenDates(string CompanyID, string EmployeeID, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];

            param[0] = new SqlParameter("@CompanyID", CompanyID);
            param[1] = new SqlParameter("@EmployeeID", EmployeeID);
            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);


            return objSql.ReturnDtWithProc("[dbo].[sp_GetSavedAttendanceBetweenDates]", param);
        }

        public DataTable dbGetListofAllEmployees(string CompanyId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@CompanyID", CompanyId);

            return objSql.ReturnDtWithProc("[dbo].[Get_EmployeeDetails]", param);
        }
        public DataTable dtGetStudentDetails(string strUserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@userid", strUserId);

            return objSql.ReturnDtWithProc("mobileapp.proc_GetStudentsDetailForLogin", param);
        }
        /// <summary>
        /// Passes only the mobile number to [mobileapp].[proc_ForgotPassword] and returns whatever
        /// rows come back. Nothing in this method creates, checks or sends a code.
        /// </summary>
        public DataTable dtResetUserPasswordOTP(string UserMobile)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@UserMobile", UserMobile);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_ForgotPassword]", param);
        }
        public DataTable dtGetSchoolDetails(string Id)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@studentid", Id);

            return objSql.ReturnDtWithProc("mobileapp.proc_GetSchoolInformations", param);
        }

        /// <summary>
        /// Returns the rows [mobileapp].[proc_GetApiCredentials] yields for the given smsgetway
        /// value. Every column the procedure returns is passed to the caller untouched.
        /// </summary>
        public DataTable dtSMSLoginDetails(string smsgetway)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@smsgetway", smsgetway);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetApiCredentials]", param);
        }

        /// <summary>
        /// Returns the version rows for one app type as a table. Any comparison with an installed
        /// version is left to the caller.
        /// </summary>
        public DataTable dtAppVersion(string AppType)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@apptype", AppType);

            return objSql.ReturnDtWithProc("mobileapp.proc_GetAppVersion", param);
        }

        /// <summary>
        /// Takes the school and then the bus, in the same order they are bound. Both are needed to
        /// pick one bus's latest position from [mobileapp].[proc_GetLastLocationBus].
        /// </summary>
        public DataTable dtLastLocationBus(string schoolid, string BusId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@schoolid", schoolid);
            param[1] = new SqlParameter("@BusId", BusId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetLastLocationBus]", param);
        }

        public DataTable dbGetPointsPaidUnpaidReportBetweenDates(string CompanyId, string AdminId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);
            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetPointsPaidUnpaidReportBetweenDates]", param);
        }

        /// <summary>
        /// Reads status rows for an admin's earlier point-redemption requests. The company and
        /// admin pair is the only filter sent.
        /// </summary>
        public DataTable dbGetStatusOfOldPointRedeemRequestsSubmitted(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetPointRedeemRequestStatus]", param);
        }

        /// <summary>
        /// The total is computed by the procedure and returned inside a DataTable rather than as a
        /// number, so the caller reads the value out of the table's rows.
        /// </summary>
        public DataTable dbGetTotalRechargeAmountTobeClaimed(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetTotalRechargeAmountToBeClaimed]", param);
        }

        /// <summary>
        /// Undated counterpart of dbGetPointsPaidUnpaidReportBetweenDates. It sends only the
        /// company and admin to its own procedure.
        /// </summary>
        public DataTable dbGetPointsPaidUnpaidReport(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetPointsPaidUnpaidReport]", param);
        }

        /// <summary>
        /// Recharge rows for one admin. The column layout comes entirely from
        /// [mobileapp].[proc_GetRechargesDoneByAdmin].
        /// </summary>
        public DataTable dbGetRechargesDoneByAdmin(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetRechargesDoneByAdmin]", param);
        }

        /// <summary>
        /// Only the company id narrows this plan list; no user or admin is sent.
        /// </summary>
        public DataTable dbGetListOfRechargePlansForChild(string CompanyId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetPlansForChildBasedRecharge]", param);
        }

        /// <summary>
        /// Narrows one user's history with four separate bounds, at indices 2 to 5: two dates and
        /// two times. How a date and a time combine, for example whether StartTime applies only on
        /// startDate, is decided by the procedure.
        /// </summary>
        public DataTable dbGetLocationHistoryOfOneUser(string CompanyId, string UserId, string startDate, string EndDate, string StartTime, string EndTime)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);


            // @startDate begins in lower case while @EndDate does not. The names are sent exactly
            // as written here.
            param[2] = new SqlParameter("@startDate", startDate);
            param[3] = new SqlParameter("@EndDate", EndDate);
            param[4] = new SqlParameter("@StartTime", StartTime);
            param[5] = new SqlParameter("@EndTime", EndTime);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetUserLocationHistory]", param);
        }

        /// <summary>
        /// Reads sample group names with the company id alone.
        /// </summary>
        public DataTable dbGetListOfTrackingGroupsSampleNames(string CompanyId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetListTrackingGroupsSampleNames]", param);
        }

        /// <summary>
        /// UserId here is the member whose joined groups are listed.
        /// dbGetListOfTrackingGroupsCreatedByAdmin takes a GroupAdminId instead, and binds it under
        /// that name.
        /// </summary>
        public DataTable dbGetListOfTrackingGroupsJoinedByUser(string CompanyId, string UserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetTrackingGroupsJoinedbyUser]", param);
        }

        public DataTable dbGetListOfTrackingGroupsCreatedByAdmin(string CompanyId, string GroupAdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@GroupAdminId", GroupAdminId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetListTrackingGroupsCreatedByAdmin]", param);
        }

        /// <summary>
        /// Lists zones by the same CompanyId and UserId pair that dbSaveSafeZoneForChild and
        /// dbDeleteSafeZoneForChild send when they write zones.
        /// </summary>
        public DataTable dbGetListOfSafeZonesForChild(string CompanyId, string UserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetListOfSafeZonesForChild]", param);
        }

        /// <summary>
        /// Selects device rows by company, user and a role string. The role is plain text, so the
        /// set of roles that match anything is defined in the procedure.
        /// </summary>
        public DataTable dbGetUserDeviceForNotification(string CompanyId, string UserId, string UserRole)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@UserRole", UserRole);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetDevicesForFirebaseNotifications]", param);
        }

        /// <summary>
        /// Entry and exit records for one user between two date strings.
        /// dbSaveChildInSafeOrUnsafeZoneRecord writes through a different procedure, so any link
        /// between the two lives in the database.
        /// </summary>
        public DataTable dbGetRecordOfEnteringLeavingSafeZone(string CompanyId, string UserId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetListOfEnteringLeavingSafeZone]", param);
        }

        public DataTable dbGetSavedAccountPaytmDetails(string CompanyId, string AdminId, string TranserPaymentTo)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);
            param[2] = new SqlParameter("@TranserPaymentTo", TranserPaymentTo);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetAccountOrPayTmDetails]", param);
        }

        /// <summary>
        /// Returns sharing links for an admin. No link is built or formatted here.
        /// </summary>
        public DataTable dbGetLinksForSharingApp(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetAppLinksForSharing]", param);
        }

        /// <summary>
        /// Reads popup information for an admin. dbImortantInfoStatusAsRead sends the same company
        /// and admin pair plus an InfoId to record that an item was read.
        /// </summary>
        public DataTable dbGetListOfImportantInfoForPopup(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetImportantInformationForPopup]", param);
        }

        public DataTable dbGetLastLocationofAllUsersOfAnyGroup(string CompanyId, string TrackingGroupId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@TrackingGroupId", TrackingGroupId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetLastLocationOfAllUsersOfGroup]", param);
        }

        /// <summary>
        /// Same shape as the group-scoped read above, but the second value is an admin id and goes
        /// to a different procedure.
        /// </summary>
        public DataTable dbGetLastLocationofAllUsers(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetLastLocationOfAllUsers]", param);
        }

        public DataTable dbGetListofAllUsersOfAnyGroup(string CompanyId, string GroupId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@GroupId", GroupId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetUsersListOfAnyGroup]", param);
        }

        /// <summary>
        /// Returns the referred-users rows for an admin. Any split into active and inactive users
        /// is made by the procedure, not here.
        /// </summary>
        public DataTable dbGetListAllReferredUsers(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_ActiveInactiveReferredUsers]", param);
        }

        /// <summary>
        /// userRole is sent as text and picks which profiles the procedure returns. No role value
        /// is checked here.
        /// </summary>
        public DataTable dbGetProfileofAllUsers(string CompanyId, string AdminId, string userRole)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);
            param[2] = new SqlParameter("@userRole", userRole);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetProfileOfAllUsers]", param);
        }

        /// <summary>
        /// Same three inputs as dbGetProfileofAllUsers, sent to
        /// [mobileapp].[proc_GetListOfUsersWhoseRechargeExpiring].
        /// </summary>
        public DataTable dbGetListOfUsersWhoseRechargeIsExpired(string CompanyId, string AdminId, string userRole)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);
            param[2] = new SqlParameter("@userRole", userRole);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetListOfUsersWhoseRechargeExpiring]", param);
        }


        /// <summary>
        /// Takes a single searchDate string instead of a start and end pair, so the day's
        /// boundaries are applied inside the procedure.
        /// </summary>
        public DataTable dtGetLocationHistoryBus(string schoolid, string BusId, string searchDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@schoolid", schoolid);
            param[1] = new SqlParameter("@BusId", BusId);

            param[2] = new SqlParameter("@searchDate", searchDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetLocationHistoryBus]", param);
        }

        /// <summary>
        /// Reads the SMS template rows for one company. No placeholder in a template is filled in
        /// here.
        /// </summary>
        public DataTable dtGetMessageTemplateForClientSMS(string CompanyId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@CompanyId", CompanyId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetSmsTemplateForClient]", param);
        }

        /// <summary>
        /// Calls a procedure in the Transport schema, while most calls here go to mobileapp.
        /// schedule and terminalid are sent as given, at indices 1 and 2.
        /// </summary>
        public DataTable dtGetTransportTerminalStudents(string schoolid, string schedule, string terminalid)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@schoolid", schoolid);
            param[1] = new SqlParameter("@schedule", schedule);

            param[2] = new SqlParameter("@terminalid", terminalid);

            return objSql.ReturnDtWithProc("[Transport].[proc_GetTransportAppStudents]", param);
        }



        public DataTable dtGetTransportAttendanceReport(string School_id, string busid, string attendDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@School_id", School_id);
            param[1] = new SqlParameter("@busid", busid);

            param[2] = new SqlParameter("@attendDate", attendDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetTransportAppAttendance]", param);
        }

        public DataTable dtGetActivitiesDetails(string Id, string strActivityType, string strActivityStartDate, string strActivityEndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@studentid", Id);

            param[1] = new SqlParameter("@ActivityType", strActivityType);
            param[2] = new SqlParameter("@ActivityStartDate", strActivityStartDate);
            param[3] = new SqlParameter("@ActivityEndDate", strActivityEndDate);

            return objSql.ReturnDtWithProc("mobileapp.proc_GetActivitiesClassBased", param);
        }

        /// <summary>
        /// One-argument form that returns the procedure's chosen few activities. No count is passed
        /// from here.
        /// </summary>
        public DataTable dtGetTopFewActivities(string Id)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@studentid", Id);

            return objSql.ReturnDtWithProc("mobileapp.proc_GetTopFewActivitiesClassBased", param);
        }

        /// <summary>
        /// Returns the activity titles available for a student. A value from these rows can be what
        /// dtGetActivitiesDetails later receives as strActivityType.
        /// </summary>
        public DataTable dtGetActivitiesTypes(string Id)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@studentid", Id);

            return objSql.ReturnDtWithProc("mobileapp.proc_GetActivitiesTitle", param);
        }

        public DataTable dtGetAllBuses(string userid)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@userid", userid);

            return objSql.ReturnDtWithProc("mobileapp.proc_GetAllBuses", param);
        }

        /// <summary>
        /// Returns the question rows for one exam. SaveExamAnswers later sends answers per
        /// QuestionId to a different procedure.
        /// </summary>
        public DataTable dtGetExamQuestions(string ExamId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@ExamId", ExamId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetExamQuestion]", param);
        }

        /// <summary>
        /// Company-wide employee list for an admin. It sends only the company id.
        /// </summary>
        public DataTable dtGetEmployeeListForAdmin(string CompanyId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeListforAdmin]", param);
        }

        /// <summary>
        /// First of eight employee reads sharing one shape: company, employee and a start and end
        /// date string in four slots, indices 0 to 3. They differ only in the procedure called.
        /// </summary>
        public DataTable dtGetEmployeeLocationHistory(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeLocationHistory]", param);
        }


        /// <summary>
        /// Same four inputs as dtGetEmployeeLocationHistory, sent to the lunch-record procedure.
        /// </summary>
        public DataTable dtGetEmployeeSavedLunchDetails(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeSavedLunchRecord]", param);
        }

        /// <summary>
        /// Same shape again, sent to the visit-record procedure.
        /// </summary>
        public DataTable dtGetEmployeeSavedVisitRecord(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeVisitRecordDetails]", param);
        }

        /// <summary>
        /// Reads through [mobileapp].[proc_GetEmployeeSavedAttendance]. dbSaveEmployeeAttendance
        /// below writes through a different procedure, [mobileapp].[proc_SaveAttendanceRecord].
        /// </summary>
        public DataTable dtGetEmployeeSavedAttendanceDetails(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeSavedAttendance]", param);
        }

        /// <summary>
        /// Leave records in the date range. Leave types themselves come from dtGetLeaveType.
        /// </summary>
        public DataTable dtGetEmployeeLeaveRecordDetails(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeLeaveRecordDetails]", param);
        }

        /// <summary>
        /// Range read whose write side is dbSaveEmployeeExtraWork, which sends a single Work_Date
        /// rather than a range.
        /// </summary>
        public DataTable dtGetEmployeeExtraWorkDetails(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeExtraWorkDetails]", param);
        }

        /// <summary>
        /// Range read whose write side is dbSaveEmployeeExtraBreakRecord.
        /// </summary>
        public DataTable dtGetEmployeeExtraBreak(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeExtraBreakDetails]", param);
        }

        /// <summary>
        /// Range read whose write side is dbSaveEmployeeExpense.
        /// </summary>
        public DataTable dtGetEmployeeExpenseDetails(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeExpenseDetails]", param);
        }

        /// <summary>
        /// Company-level lookup with one slot; no employee is involved.
        /// </summary>
        public DataTable dtGetLeaveType(string CompanyId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@CompanyId", CompanyId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetLeaveType]", param);
        }


        /// <summary>
        /// Last of the four-slot employee reads, sent to the work-schedule procedure.
        /// </summary>
        public DataTable dtGetEmployeeWorkSchedule(string CompanyId, string EmployeeId, string StartDate, string EndDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);

            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@StartDate", StartDate);
            param[3] = new SqlParameter("@EndDate", EndDate);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeWorkSchedule]", param);
        }


        public DataTable dtGetDriverAssignedBus(string userid)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@userid", userid);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetDriverAssignedBus]", param);
        }

        /// <summary>
        /// The only input is a device type string. The class rows do not depend on any user.
        /// </summary>
        public DataTable dtGetAllClass(string devicetype)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@devicetype", devicetype);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetAllClass]", param);
        }

        /// <summary>
        /// Same single devicetype input as dtGetAllClass, sent to the study-material procedure.
        /// </summary>
        public DataTable dtGetStudyMaterialMaster(string devicetype)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];

            param[0] = new SqlParameter("@devicetype", devicetype);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetStudyMaterialMaster]", param);
        }


        /// <summary>
        /// Top of a three-step drill-down. Subjects need Class and MaterialType in two slots,
        /// topics add Subject for three, and downloads add TopicChapter for four.
        /// </summary>
        public DataTable dtGetClassSubjects(string Class, string MaterialType)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];

            param[0] = new SqlParameter("@Class", Class);
            param[1] = new SqlParameter("@MaterialType", MaterialType);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetClassSubjects]", param);
        }

        /// <summary>
        /// Second step: the values from the subject list are passed back together with the chosen
        /// Subject.
        /// </summary>
        public DataTable dtGetClassSubjectTopics(string Class, string MaterialType, string Subject)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];

            param[0] = new SqlParameter("@Class", Class);
            param[1] = new SqlParameter("@MaterialType", MaterialType);
            param[2] = new SqlParameter("@Subject", Subject);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetClassSubjectsTopics]", param);
        }

        /// <summary>
        /// Final step. All four values must match what the earlier steps returned, or the procedure
        /// receives a combination it may not hold.
        /// </summary>
        public DataTable dtGetClassSubjectTopicDownloads(string Class, string MaterialType, string Subject, string TopicChapter)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];

            param[0] = new SqlParameter("@Class", Class);
            param[1] = new SqlParameter("@MaterialType", MaterialType);
            param[2] = new SqlParameter("@Subject", Subject);
            param[3] = new SqlParameter("@TopicChapter", TopicChapter);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetClassSubjectsTopicDownloads]", param);
        }

        /// <summary>
        /// The argument order is bus first, then school, the reverse of dtLastLocationBus.
        /// Arguments are positional strings, so swapping them at a call site compiles but sends the
        /// wrong values.
        /// </summary>
        public DataTable dtGetBusRutes(string busid, string schoolid)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@busid", busid);
            param[1] = new SqlParameter("@schoolid", schoolid);

            return objSql.ReturnDtWithProc("Transport.proc_getRoutesByBusID_SchoolID", param);
        }

        /// <summary>
        /// Adds routeid after the same bus-then-school pair used by dtGetBusRutes. A route id from
        /// that method's rows can be passed here.
        /// </summary>
        public DataTable dtGetBusTerminals(string busid, string schoolid, string routeid)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@busid", busid);
            param[1] = new SqlParameter("@schoolid", schoolid);
            param[2] = new SqlParameter("@routeid", routeid);

            return objSql.ReturnDtWithProc("Transport.proc_getTerminalListByRouteAndBus", param);
        }

        /// <summary>
        /// Returns the profile rows for one employee in one company.
        /// </summary>
        public DataTable getEmployeeProfile(string CompanyId, string EmployeeId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetEmployeeProfile]", param);
        }

        /// <summary>
        /// Sends the employee id and password text as given; no hashing or comparison happens here.
        /// Whether the login succeeded is read by the caller from the returned rows.
        /// </summary>
        public DataTable dbVerifyAdminManagerLogin(string EmployeeId, string UserPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];

            param[0] = new SqlParameter("@EmployeeId", EmployeeId);
            param[1] = new SqlParameter("@UserPassword", UserPassword);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_AdminManagerAuthentication]", param);
        }


        /// <summary>
        /// Reads a profile by company and user. The procedure is [mobileapp].[proc_GetUserProfile],
        /// whatever the method name says about account details.
        /// </summary>
        public DataTable dbGetAdminProfileWithAccountDetails(string CompanyId, string UserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetUserProfile]", param);
        }



        public DataTable VerifyUserLoginMobileNumberBased(string UserMobile, string UserPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];


            param[0] = new SqlParameter("@UserMobile", UserMobile);
            param[1] = new SqlParameter("@UserPassword", UserPassword);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_UserAuthenticationMobileBased]", param);
        }


        public DataTable VerifyUserLogin(string Username, string UserPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];


            param[0] = new SqlParameter("@Username", Username);
            param[1] = new SqlParameter("@Password", UserPassword);

            return objSql.ReturnDtWithProc("[dbo].[UserLogin]", param);
        }



        public DataTable dbGetAdminDetailsOfAllGroupsJoined(string CompanyId, string UserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@userId", UserId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetAdminDetailsofGroupsJoined]", param);
        }

        public DataTable dbGetCountOfGroupsCreatedJoined(string CompanyId, string UserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@userId", UserId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetGroupsJoinedCount]", param);
        }

        /// <summary>
        /// Reads back what dbSaveUserBatteryLevel sends for the same company and user pair, through
        /// a separate procedure.
        /// </summary>
        public DataTable dbGetLastBatteryLevelOfUser(string CompanyId, string UserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetUserLastBatteryLevel]", param);
        }

        /// <summary>
        /// Returns the latest position for one user. dbSaveUserLocationHistory is the write
        /// counterpart, through its own procedure.
        /// </summary>
        public DataTable dbGetLastLocationOfUser(string CompanyId, string UserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetUserLastLocation]", param);
        }

        /// <summary>
        /// Points earned by an admin, read from [mobileapp].[proc_GetPointsEarnedByUser].
        /// </summary>
        public DataTable dbGetReferralPointsEarnedByAdmin(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetPointsEarnedByUser]", param);
        }

        /// <summary>
        /// Amount earned through referral recharges, read with company and admin only.
        /// </summary>
        public DataTable dbGetAmountEarnedUsingReferralRecharge(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetAmountEarnedUsingReffralRecharge]", param);
        }

        /// <summary>
        /// Returns the referral code rows for an admin. The sign-up methods take a
        /// JoinedUsingReffralCode string as one of their inputs.
        /// </summary>
        public DataTable dbGetReffralCodeForSharingApp(string CompanyId, string AdminId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetReffralCodeForSharing]", param);
        }

        /// <summary>
        /// One-slot validity check. Valid or not is judged by the caller from the rows returned.
        /// </summary>
        public DataTable dbVerifyUserValidity(string UserId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];


            param[0] = new SqlParameter("@UserId", UserId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_UserValidityCheck]", param);
        }

        /// <summary>
        /// Uses ExecuteScalarWithProc, so the result is a single object returned unconverted. The
        /// caller has to cast it and handle any null or DBNull it may be.
        /// </summary>
        public object IsMobileAppUser(string strUserID, string Mobile)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[2];

            param[0] = new SqlParameter("@userid", strUserID);
            param[1] = new SqlParameter("@mobile", Mobile);

            return objSql.ExecuteScalarWithProc("[mobileapp].[proc_CheckWhetherMobileUser]", param);
        }

        /// <summary>
        /// Sends six registration and device fields in one call to a procedure that takes both user
        /// and device data.
        /// </summary>
        public int AddMobileAppUser(string Name, string Mobile, string City, string Address, string deviceregistrationid, string devicename)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];

            param[0] = new SqlParameter("@Name", Name);
            param[1] = new SqlParameter("@Mobile", Mobile);
            param[2] = new SqlParameter("@City", City);
            param[3] = new SqlParameter("@Address", Address);
            param[4] = new SqlParameter("@deviceregistrationid", deviceregistrationid);
            param[5] = new SqlParameter("@devicename", devicename);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_RegisterUserAndNotifications]", param);
        }

        /// <summary>
        /// Saves one answer per call, so an exam of n questions needs n calls. The correct answer
        /// is sent by the caller alongside the user's answer rather than looked up here.
        /// </summary>
        public int SaveExamAnswers(string UserName, string ExamId, string ExamModule, string QuestionId, string UserAnswer, string CorrectAnswer, string TestTakingId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[7];

            param[0] = new SqlParameter("@UserName", UserName);
            param[1] = new SqlParameter("@ExamId", ExamId);
            param[2] = new SqlParameter("@ExamModule", ExamModule);
            param[3] = new SqlParameter("@QuestionId", QuestionId);
            param[4] = new SqlParameter("@UserAnswer", UserAnswer);
            param[5] = new SqlParameter("@CorrectAnswer", CorrectAnswer);
            param[6] = new SqlParameter("@TestTakingId", TestTakingId);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveExamsTakenAnswers]", param);
        }

        /// <summary>
        /// Sends both UserId and AdminId with the new password. Which of them the change applies to
        /// is decided by the procedure.
        /// </summary>
        public int dbChangePasswordForAdminOrChild(string CompanyId, string UserId, string AdminId, string UserPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@AdminId", AdminId);
            param[3] = new SqlParameter("@UserPassword", UserPassword);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_ChangePasswordForAdminOrChild]", param);
        }

        /// <summary>
        /// RechargeTitle is placed at index 4, before RechargeAmount and RechargeDays, although it
        /// comes last among the arguments. The SQL names, not the slot order, tell the procedure
        /// which value is which.
        /// </summary>
        public int dbSaveChildRechargeDetailsAndActivate(string TransectionID, string CompanyId, string UserId, string AdminId, string RechargeAmount, string RechargeDays, string RechargeTitle)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[7];
            param[0] = new SqlParameter("@TransectionID", TransectionID);
            param[1] = new SqlParameter("@CompanyId", CompanyId);
            param[2] = new SqlParameter("@UserId", UserId);
            param[3] = new SqlParameter("@AdminId", AdminId);
            param[4] = new SqlParameter("@RechargeTitle", RechargeTitle);
            param[5] = new SqlParameter("@RechargeAmount", RechargeAmount);
            param[6] = new SqlParameter("@RechargeDays", RechargeDays);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveChildBasedRechargeDetails]", param);
        }

        /// <summary>
        /// Adds a user to a group by company, user and group id. A duplicate join is handled, or
        /// not, inside the procedure.
        /// </summary>
        public int dbJoinNewTrackingGroup(string CompanyId, string UserId, string TrackingGroupId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@TrackingGroupId", TrackingGroupId);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_JoinNewTrackingGroup]", param);
        }

        /// <summary>
        /// The group name is the only descriptive field sent. Any id for the new group is created
        /// in the database and not returned here beyond the helper's int.
        /// </summary>
        public int dbSaveNewTrackingGroupDetails(string CompanyId, string GroupAdminId, string TrackingGroupName)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@GroupAdminId", GroupAdminId);
            param[2] = new SqlParameter("@TrackingGroupName", TrackingGroupName);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveNewTrackingGroup]", param);
        }

        /// <summary>
        /// Six slots: company, user, zone name, coordinate pair and ZoneAreaMeters. All are
        /// strings, so a radius such as 150 travels as the text 150 and is converted by the
        /// procedure if it declares a number.
        /// </summary>
        public int dbSaveSafeZoneForChild(string CompanyId, string UserId, string SafeZoneName, string Latitude, string Longitude, string ZoneAreaMeters)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@SafeZoneName", SafeZoneName);

            param[3] = new SqlParameter("@Latitude", Latitude);
            param[4] = new SqlParameter("@Longitude", Longitude);
            param[5] = new SqlParameter("@ZoneAreaMeters", ZoneAreaMeters);



            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveSafeZoneGeoFence]", param);
        }

        /// <summary>
        /// Writes a new admin, yet returns a DataTable through ReturnDtWithProc, so the caller can
        /// read back rows the procedure selects after saving.
        /// </summary>
        public DataTable dbSignUpNewAdminUser(string CompanyId, string JoinedUsingReffralCode, string UserName, string UserMobile, string UserPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[5];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@JoinedUsingReffralCode", JoinedUsingReffralCode);
            param[2] = new SqlParameter("@UserName", UserName);

            param[3] = new SqlParameter("@UserMobile", UserMobile);
            param[4] = new SqlParameter("@UserPassword", UserPassword);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_SaveAdminRegistrationDetailsNew]", param);
        }

        /// <summary>
        /// Like dbSignUpNewAdminUser, with the tracking group id added at index 1, giving six slots
        /// instead of five.
        /// </summary>
        public DataTable dbSignUpNewUserUnderAdminsGroup(string CompanyId, string TrackingGroupId, string JoinedUsingReffralCode, string UserName, string UserMobile, string UserPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@TrackingGroupId", TrackingGroupId);
            param[2] = new SqlParameter("@JoinedUsingReffralCode", JoinedUsingReffralCode);
            param[3] = new SqlParameter("@UserName", UserName);

            param[4] = new SqlParameter("@UserMobile", UserMobile);
            param[5] = new SqlParameter("@UserPassword", UserPassword);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_SaveUserUnderAdminNewWithGroup]", param);
        }

        /// <summary>
        /// Parent registration without a password: email and address take the places the password
        /// takes in dbSignUpNewAdminUser.
        /// </summary>
        public DataTable dbSaveNewAdminParent(string CompanyId, string JoinedUsingReffralCode, string UserName, string UserMobile, string UserEmail, string UserAddress)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@JoinedUsingReffralCode", JoinedUsingReffralCode);
            param[2] = new SqlParameter("@UserName", UserName);

            param[3] = new SqlParameter("@UserMobile", UserMobile);
            param[4] = new SqlParameter("@UserEmail", UserEmail);
            param[5] = new SqlParameter("@UserAddress", UserAddress);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_SaveAdminRegistrationDetails]", param);
        }

        public DataTable dbSaveNewChildUnderAdminParent(string CompanyId, string AdminId, string UserName, string UserMobile, string UserEmail, string UserAddress)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);
            param[2] = new SqlParameter("@UserName", UserName);

            param[3] = new SqlParameter("@UserMobile", UserMobile);
            param[4] = new SqlParameter("@UserEmail", UserEmail);
            param[5] = new SqlParameter("@UserAddress", UserAddress);

            return objSql.ReturnDtWithProc("[mobileapp].[proc_SaveNewChildRegistrationDetails]", param);
        }


        /// <summary>
        /// Deletes by SafeZoneId together with the company and user. A zone id from
        /// dbGetListOfSafeZonesForChild is what the procedure receives here.
        /// </summary>
        public int dbDeleteSafeZoneForChild(string CompanyId, string UserId, string SafeZoneId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@SafeZoneId", SafeZoneId);



            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_DeleteSafeZonesForChild]", param);
        }

        /// <summary>
        /// Seven slots record a crossing: position, direction, and both the zone's name and its id.
        /// Both are sent, so they have to describe the same zone.
        /// </summary>
        public int dbSaveChildInSafeOrUnsafeZoneRecord(string CompanyId, string UserId, string Latitude, string Longitude, string DirectionToZone_In_Out, string SafeZoneName, string SafeZoneID)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[7];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@Latitude", Latitude);
            param[3] = new SqlParameter("@Longitude", Longitude);
            param[4] = new SqlParameter("@DirectionToZone_In_Out", DirectionToZone_In_Out);
            param[5] = new SqlParameter("@SafeZoneName", SafeZoneName);
            param[6] = new SqlParameter("@SafeZoneID", SafeZoneID);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveChildInSafeUnsafeZoneRecord]", param);
        }

        /// <summary>
        /// Returns notification credential rows for a company. Nothing in this method sends a
        /// notification.
        /// </summary>
        public DataTable dbFirebaseAppCredentials(string CompanyId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@CompanyId", CompanyId);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetFirebaseAppCredentialsForNotification]", param);
        }

        /// <summary>
        /// Deactivates a group by company, user and group id. The same three values, in the same
        /// order, go to the removal procedure below.
        /// </summary>
        public int dbDeactivateTrackingGroup(string CompanyId, string UserId, string TrackingGroupId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@TrackingGroupId", TrackingGroupId);



            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_DeactivateTrackingGroup]", param);
        }

        /// <summary>
        /// Same inputs as dbDeactivateTrackingGroup, sent to a different procedure. Here UserId is
        /// the member being removed.
        /// </summary>
        public int dbRemoveUserFromTrackingGroup(string CompanyId, string UserId, string TrackingGroupId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);
            param[2] = new SqlParameter("@TrackingGroupId", TrackingGroupId);



            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_RemoveUserFromTrackingGroup]", param);
        }

        /// <summary>
        /// Stores a gateway response field by field: thirteen strings at indices 0 to 12, in the
        /// order the arguments arrive. Adding a field means raising the array size to 14 as well.
        /// </summary>
        public int dbSavePaytmResponseOfTransection(string MID, string ORDERID, string TXNAMOUNT, string CURRENCY, string TXNID, string BANKTXNID, string STATUS, string RESPCODE, string RESPMSG, string TXNDATE, string GATEWAYNAME, string BANKNAME, string PAYMENTMODE)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[13];
            param[0] = new SqlParameter("@MID", MID);
            param[1] = new SqlParameter("@ORDERID", ORDERID);
            param[2] = new SqlParameter("@TXNAMOUNT", TXNAMOUNT);

            param[3] = new SqlParameter("@CURRENCY", CURRENCY);
            param[4] = new SqlParameter("@TXNID", TXNID);
            param[5] = new SqlParameter("@BANKTXNID", BANKTXNID);

            param[6] = new SqlParameter("@STATUS", STATUS);
            param[7] = new SqlParameter("@RESPCODE", RESPCODE);
            param[8] = new SqlParameter("@RESPMSG", RESPMSG);

            param[9] = new SqlParameter("@TXNDATE", TXNDATE);
            param[10] = new SqlParameter("@GATEWAYNAME", GATEWAYNAME);
            param[11] = new SqlParameter("@BANKNAME", BANKNAME);
            param[12] = new SqlParameter("@PAYMENTMODE", PAYMENTMODE);



            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SavePaytmResponseRecievedOfTransection]", param);
        }

        /// <summary>
        /// Unlike the employee writers below, this method takes RequestIP from the caller rather
        /// than using a fixed text.
        /// </summary>
        public int dbSaveUserLocationHistory(string CompanyId, string UserId, string Latitude, string Longitude, string LocationArea, string RequestIP)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            param[2] = new SqlParameter("@Latitude", Latitude);
            param[3] = new SqlParameter("@Longitude", Longitude);
            param[4] = new SqlParameter("@LocationArea", LocationArea);

            param[5] = new SqlParameter("@RequestIP", RequestIP);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveUserLocationHistory]", param);
        }

        /// <summary>
        /// BatteryLevel goes as a string. A level such as 85 arrives as the text 85 for the
        /// procedure to convert.
        /// </summary>
        public int dbSaveUserBatteryLevel(string CompanyId, string UserId, string BatteryLevel)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            param[2] = new SqlParameter("@BatteryLevel", BatteryLevel);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveUserBatteryLevel]", param);
        }

        /// <summary>
        /// Nine strings describe one sent notification, including its final NotificationStatus. The
        /// record is written after sending, by whoever calls this.
        /// </summary>
        public int dbSaveNotificationSentRecord(string CompanyId, string UserId, string NotificationTitle, string NotificationDetails, string NotificationType, string DeviceID, string DeviceType, string NotificationURL, string NotificationStatus)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[9];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            param[2] = new SqlParameter("@NotificationTitle", NotificationTitle);
            param[3] = new SqlParameter("@NotificationDetails", NotificationDetails);
            param[4] = new SqlParameter("@NotificationType", NotificationType);

            param[5] = new SqlParameter("@DeviceID", DeviceID);
            param[6] = new SqlParameter("@DeviceType", DeviceType);
            param[7] = new SqlParameter("@NotificationURL", NotificationURL);

            param[8] = new SqlParameter("@NotificationStatus", NotificationStatus);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveNotificationSentRecord]", param);
        }

        public int dbSaveEmployeeExtraBreakRecord(string CompanyId, string EmployeeId, string BreakStartEnd, string Remarks)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[5];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@Break_StartEnd", BreakStartEnd);
            param[3] = new SqlParameter("@Remarks", Remarks);
            param[4] = new SqlParameter("@RequestIP", "IPdetails");


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveExtraBreakRecord]", param);
        }

        public int dbSaveEmployeeExtraWork(string CompanyId, string EmployeeId, string Work_Date, string WorkDetails)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[5];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@Work_Date", Work_Date);
            param[3] = new SqlParameter("@Work_Details", WorkDetails);
            param[4] = new SqlParameter("@RequestIP", "IPdetails");

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveExtraWorkEmployees]", param);
        }

        /// <summary>
        /// The photo string is passed whole. UploadedBy records who uploaded it, as text the caller
        /// supplies.
        /// </summary>
        public int dbUploadPhotoAdminOrMember(string CompanyId, string UserId, string UserPhoto, string UploadedBy)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            param[2] = new SqlParameter("@UserPhoto", UserPhoto);
            param[3] = new SqlParameter("@UploadedBy", UploadedBy);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_UploadPhotoAdminOrMember]", param);
        }

        /// <summary>
        /// Sends both old and new passwords. Any check that the old one matches happens in the
        /// procedure, and its outcome shows only in the returned int.
        /// </summary>
        public int dbChangeAdminPassword(string CompanyId, string UserId, string OldPassword, string NewPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            param[2] = new SqlParameter("@OldPassword", OldPassword);
            param[3] = new SqlParameter("@NewPassword", NewPassword);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_ChangePassword]", param);
        }

        /// <summary>
        /// Seven account fields are sent as given. No format check on the account number or IFSC
        /// code is made here.
        /// </summary>
        public int dbSaveAccountDetailsForAdmin(string CompanyId, string AdminId, string AccountNumber, string IFSCcode, string BankName, string BranchName, string AccountHolderName)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[7];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            param[2] = new SqlParameter("@AccountNumber", AccountNumber);
            param[3] = new SqlParameter("@IFSCcode", IFSCcode);
            param[4] = new SqlParameter("@BankName", BankName);

            param[5] = new SqlParameter("@BranchName", BranchName);
            param[6] = new SqlParameter("@AccountHolderName", AccountHolderName);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_AccountDetailsOfUsers]", param);
        }

        /// <summary>
        /// Marks one information item as read for an admin, using an InfoId from
        /// dbGetListOfImportantInfoForPopup's rows.
        /// </summary>
        public int dbImortantInfoStatusAsRead(string CompanyId, string AdminId, string InfoId)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            param[2] = new SqlParameter("@InfoId", InfoId);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_UpdateImportantInfoAsRead]", param);
        }

        /// <summary>
        /// The OTP and new password go together in one call, so verifying the code and changing the
        /// password happen inside a single procedure run.
        /// </summary>
        public int dbChangeOldPassordUsingOTP(string CompanyId, string UserId, string UserMobile, string OneTimePassword, string NewPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[5];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            param[2] = new SqlParameter("@UserMobile", UserMobile);
            param[3] = new SqlParameter("@OneTimePassword", OneTimePassword);
            param[4] = new SqlParameter("@NewPassword", NewPassword);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_ChangePasswordUsingOTP]", param);
        }

        /// <summary>
        /// Stores the number and holder name for an admin, through a different procedure from the
        /// bank details above.
        /// </summary>
        public int dbSavePayTmDetailsForAdmin(string CompanyId, string AdminId, string PayTmNumber, string AccountHolderName)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[4];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            param[2] = new SqlParameter("@PayTmNumber", PayTmNumber);
            param[3] = new SqlParameter("@AccountHolderName", AccountHolderName);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_PayTmDetailsOfUsers]", param);
        }

        /// <summary>
        /// Sends only where to transfer payment. Amounts are left for the procedure to work out
        /// from stored data.
        /// </summary>
        public int dbSavePointsRedeemRequestRechargesBased(string CompanyId, string AdminId, string TransferPaymentIn)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            param[2] = new SqlParameter("@TransferPaymentIn", TransferPaymentIn);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SavePointsRedeemRequestRecievedRechargeBased]", param);
        }
        /// <summary>
        /// Unlike the recharge-based request, this method sends the counts and totals computed by
        /// the caller, at indices 2 to 4. Nothing here checks that TotalPointsEarned equals users
        /// times points per user.
        /// </summary>
        public int dbSavePointsRedeemRequestRecieved(string CompanyId, string AdminId, string TotalUsersJoined, string TotalPointsPerUser, string TotalPointsEarned, string TransferPaymentIn)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@AdminId", AdminId);

            param[2] = new SqlParameter("@TotalUsersJoined", TotalUsersJoined);
            param[3] = new SqlParameter("@TotalPointsPerUser", TotalPointsPerUser);
            param[4] = new SqlParameter("@TotalPointsEarned", TotalPointsEarned);
            param[5] = new SqlParameter("@TransferPaymentIn", TransferPaymentIn);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SavePointsRedeemRequestRecieved]", param);
        }

        /// <summary>
        /// RequestIP is placed at index 4, before deviceregistrationid, the reverse of their
        /// argument order. The names carry the mapping.
        /// </summary>
        public int dbSaveDeviceForNotifications(string CompanyId, string UserId, string AdminId, string DeviceType, string deviceregistrationid, string RequestIP)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@UserId", UserId);

            param[2] = new SqlParameter("@AdminId", AdminId);
            param[3] = new SqlParameter("@DeviceType", DeviceType);
            param[4] = new SqlParameter("@RequestIP", RequestIP);
            param[5] = new SqlParameter("@deviceregistrationid", deviceregistrationid);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveDeviceForFirebaseNotification]", param);
        }

        /// <summary>
        /// Five arguments plus the fixed IPdetails text fill six slots, with the literal last at
        /// index 5.
        /// </summary>
        public int dbSaveEmployeeExpense(string CompanyId, string EmployeeId, string ExpensePaidUnpaid, string ExpenseDetails, string ExpenseDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@ExpensePaidUnpaid", ExpensePaidUnpaid);
            param[3] = new SqlParameter("@ExpenseDetails", ExpenseDetails);
            param[4] = new SqlParameter("@ExpenseDate", ExpenseDate);

            param[5] = new SqlParameter("@RequestIP", "IPdetails");

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveExpenseDetailsEmployees]", param);
        }

        public int dbSaveEmployeeAttendance(string CompanyId, string EmployeeId, string Attendance_Type_In_Out, string Att_Location_Office_Visit, string Latitude, string Longitude, string LocationArea, string AttendanceDate)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[9];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@Attendance_Type_In_Out", Attendance_Type_In_Out);

            param[3] = new SqlParameter("@Att_Location_Office_Visit", Att_Location_Office_Visit);

            param[4] = new SqlParameter("@Latitude", Latitude);
            param[5] = new SqlParameter("@Longitude", Longitude);
            param[6] = new SqlParameter("@LocationArea", LocationArea);

            param[7] = new SqlParameter("@RequestIP", "IPdetails");
            param[8] = new SqlParameter("@AttendanceDate", AttendanceDate);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveAttendanceRecord]", param);
        }

        /// <summary>
        /// Takes RequestIP from the caller, unlike the neighbouring writers that fix it, and sends
        /// the document file as a string.
        /// </summary>
        public int dbSaveEmployeeDocuments(string CompanyId, string EmployeeId, string DocumentType, string DocumentDetails, string DocumentFile, string RequestIP)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[6];
            param[0] = new SqlParameter("@CompanyId", CompanyId);
            param[1] = new SqlParameter("@EmployeeId", EmployeeId);

            param[2] = new SqlParameter("@DocumentType", DocumentType);
            param[3] = new SqlParameter("@DocumentDetails", DocumentDetails);
            param[4] = new SqlParameter("@DocumentFile", DocumentFile);
            param[5] = new SqlParameter("@RequestIP", RequestIP);


            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_SaveEmployeeDocuments]", param);
        }

        public DataTable dtGetInformationDetails(string InformationID)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[1];
            param[0] = new SqlParameter("@infoid", InformationID);


            return objSql.ReturnDtWithProc("[mobileapp].[proc_GetInformationDetails]", param);
        }
        /// <summary>
        /// Returns the helper's scalar object unconverted. The procedure's single result reaches
        /// the caller as-is, to be cast there.
        /// </summary>
        public object ChangePassword(string strUserID, string strOldPassword, string strNewPassword)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];

            param[0] = new SqlParameter("@userid", strUserID);
            param[1] = new SqlParameter("@oldpassword", strOldPassword);
            param[2] = new SqlParameter("@newpassword", strNewPassword);

            return objSql.ExecuteScalarWithProc("[mobileapp].proc_ChangePassword", param);
        }

        /// <summary>
        /// Returns the helper's int rather than a yes or no, whatever the method name suggests.
        /// Five device and student fields go to [mobileapp].[proc_RegisterMobileDeviceForGCM].
        /// </summary>
        public int IsDeviceRegistered(string strSchoolID, string strStudentID, string Class, string strDeviceID, string strDeviceName)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[5];

            param[0] = new SqlParameter("@schoolid", strSchoolID);
            param[1] = new SqlParameter("@studentid", strStudentID);
            param[2] = new SqlParameter("@class", Class);
            param[3] = new SqlParameter("@deviceid", strDeviceID);
            param[4] = new SqlParameter("@devicename", strDeviceName);

            return objSql.ExecuteNonQueryWithProc("[mobileapp].[proc_RegisterMobileDeviceForGCM]", param);
        }
        /// <summary>
        /// Sets a status string for one student and device pair. The accepted status values are
        /// those the procedure recognises.
        /// </summary>
        public int NotificationSetting(string strStudentID, string strDeviceID, string strStatus)
        {
            objSql = new SqlHelper();
            param = new SqlParameter[3];

            param[0] = new SqlParameter("@studentid", strStudentID);
            param[1] = new SqlParameter("@deviceid", strDeviceID);
            param[2] = new SqlParameter("@status", strStatus);

            return objSql.ExecuteNonQueryWithProc("mobileapp.proc_ManageNotificationSettings", param);
        }
    }
}
