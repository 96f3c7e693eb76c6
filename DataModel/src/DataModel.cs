/*
 * Declares serializable data contracts whose values move through a data contract serializer; none
 * holds logic, and the only link between them is that User nests lists of UserData. Nearly every
 * member is a string, so dates, amounts, counts and flags travel as text and any parsing or
 * checking happens where they are read. Each Order value fixes where a member appears in the
 * serialized output. EmitDefaultValue = false drops a member from the output while it is null.
 * Nine of the detailed contracts have a companion class holding only a Status string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataModel
{
    namespace DataContracts
    {
        /// <summary>
        /// The repeated namespace DataContracts blocks all merge into DataModel.DataContracts, so
        /// every class here shares that one namespace. In AppVersionDetails, AppType, AppVersion
        /// and updatesAvailable vanish from the output while null, but Status is always written. An
        /// instance with only Status set serializes as that single member.
        /// </summary>
        [DataContract]
        public class AppVersionDetails
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string AppType { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string AppVersion { get; set; }

            /// <summary>
            /// No Name is given, so the wire name is the property name exactly as written,
            /// lower-case first letter included; renaming the property changes what serialized data
            /// must contain.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string updatesAvailable { get; set; }

            [DataMember(EmitDefaultValue = true, Order = 3)]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Status has no Order and keeps the default EmitDefaultValue, so it is written even when
        /// null, as an empty value.
        /// </summary>
        [DataContract]
        public class ErrorAppVersion
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Both members keep EmitDefaultValue = true, so a serialized DeviceRegistration always
        /// contains Registration then Status, null values included.
        /// </summary>
        [DataContract]
        public class DeviceRegistration
        {
            [DataMember(EmitDefaultValue = true, Order = 0)]
            public string Registration { get; set; }

            [DataMember(EmitDefaultValue = true, Order = 1)]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// The Name values on Title, Date and Brief equal their property names, so they leave the
        /// wire names unchanged. They would only take effect if a property were renamed, when they
        /// would keep the old wire name. Date is plain text, so no date format is enforced. Status
        /// is the only member written when null.
        /// </summary>
        [DataContract]
        public class Information
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string InfoID { get; set; }

            [DataMember(Name = "Title", EmitDefaultValue = false, Order = 1)]
            public string Title { get; set; }

            [DataMember(Name = "Date", EmitDefaultValue = false, Order = 2)]
            public string Date { get; set; }

            [DataMember(Name = "Brief", EmitDefaultValue = false, Order = 3)]
            public string Brief { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string Details { get; set; }

            [DataMember(EmitDefaultValue = true, Order = 5)]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Has no parameterless constructor and its setters are private, so code outside the class
        /// can set the values only through the constructor. The data contract serializers do not
        /// run constructors when reading and can assign private setters, so a deserialized instance
        /// gets both values straight from the payload.
        /// </summary>
        [DataContract]
        public class MyCustomErrorDetails
        {
            /// <summary>
            /// Stores both arguments unchanged; a null argument stays null and is still written,
            /// because EmitDefaultValue keeps its default of true.
            /// </summary>
            public MyCustomErrorDetails(string strStatus, string strValue)
            {
                Status = strStatus;
                Value = strValue;
            }
            /// <summary>
            /// The private setter means Status cannot change after construction except through
            /// deserialization.
            /// </summary>
            [DataMember]
            public string Status { get; private set; }

            [DataMember]
            public string Value { get; private set; }


        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Carries a single Status string. Without an Order or EmitDefaultValue it is written even
        /// when null.
        /// </summary>
        [DataContract]
        public class NotificationSetting
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Same single-member shape as NotificationSetting: only a status text is carried, and no
        /// other value travels with it.
        /// </summary>
        [DataContract]
        public class Password
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Order runs from 0 to 13 but skips 6. Gaps are allowed and only relative order matters,
        /// so a new member given Order 6 would land between MOBILE_NO and CUST_ID. Every member,
        /// Status included, is omitted while null, so a fresh instance serializes with no members
        /// at all.
        /// </summary>
        [DataContract]
        public class PaytmData
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string MID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string CHANNEL_ID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string INDUSTRY_TYPE_ID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 3)]
            public string WEBSITE { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string EMAIL { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string MOBILE_NO { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 7)]
            public string CUST_ID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 8)]
            public string ORDER_ID { get; set; }

            /// <summary>
            /// The amount is a string, so its decimal format and precision are whatever the setter
            /// supplies; nothing here parses or rounds it.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 9)]
            public string TXN_AMOUNT { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 10)]
            public string CALLBACK_URL { get; set; }

            /// <summary>
            /// Like the rest, it is written only when non-null, and its Order places it after
            /// CALLBACK_URL; the mixed-case name is the wire name as written.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 11)]
            public string checksumFinal { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 12)]
            public string TransectionStatusApiResponse { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 13)]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Holds only Status, which has no Order and is written even when null.
        /// </summary>
        [DataContract]
        public class ErrorPaytmData
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// STATUS and Status are two separate members because data member names are case-sensitive.
        /// STATUS at Order 7 and Status at Order 14 appear as distinct elements, so code reading
        /// this contract has to choose the one it means. As in PaytmData, Order skips 6, and all
        /// members drop out when null.
        /// </summary>
        [DataContract]
        public class PaytmResponse
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string MID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string ORDERID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string TXNAMOUNT { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 3)]
            public string CURRENCY { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string TXNID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string BANKTXNID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 7)]
            public string STATUS { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 8)]
            public string RESPCODE { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 9)]
            public string RESPMSG { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 10)]
            public string TXNDATE { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 11)]
            public string GATEWAYNAME { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 12)]
            public string BANKNAME { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 13)]
            public string PAYMENTMODE { get; set; }

            /// <summary>
            /// Separate from STATUS above; setting one leaves the other null and therefore absent
            /// from the output.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 14)]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Single Status member, written even when null, since EmitDefaultValue keeps its default.
        /// </summary>
        [DataContract]
        public class ErrorPaytmResponse
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// The class computes nothing. BenifitAmount, BenifitAmountReedemed, TotalDue and TotalPaid
        /// are stored exactly as supplied and are not derived here from RechargeAmount or
        /// BenifitPercentage. Every member is omitted while null, so only the fields a caller sets
        /// appear in the output.
        /// </summary>
        [DataContract]
        public class PointsReport
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string CompanyId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string AdminIdClaimingPoints { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string UserId { get; set; }

            /// <summary>
            /// The lower-case username is the wire name as written. Member spellings such as
            /// TransectionID and BenifitAmount are also wire names, so changing any spelling here
            /// changes the serialized form.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 3)]
            public string username { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string UserMobile { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string RechargeId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 6)]
            public string ClaimedStatus { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 7)]
            public string PointClaimedOnDate { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 8)]
            public string TransectionID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 9)]
            public string RechargeAmount { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 10)]
            public string BenifitPercentage { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 11)]
            public string BenifitAmount { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 12)]
            public string BenifitAmountReedemed { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 13)]
            public string TotalDue { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 14)]
            public string TotalPaid { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 15)]
            public string RechargeDate { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 16)]
            public string TotalRechargeAmounts { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 17)]
            public string TotalRechargesPending { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 18)]
            public string TransferPaymentIn { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 19)]
            public string PaymentStatus { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 20)]
            public string RecordInsertDate { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 21)]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Carries only Status, written even when null, with no other report fields.
        /// </summary>
        [DataContract]
        public class ErrorPointsReport
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// RecordInsertDate and RecordInsertTime are separate strings, so date and time are neither
        /// combined nor validated here. RechargeAmount and RechargeDays are text too, and nothing
        /// checks that they hold numbers.
        /// </summary>
        [DataContract]
        public class RechargePlans
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string CompanyId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string UserId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string AdminId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 3)]
            public string RechargeTitle { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string RechargeAmount { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string RechargeDays { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 6)]
            public string RecordInsertDate { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 7)]
            public string RecordInsertTime { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 8)]
            public string TransectionID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 9)]
            public string username { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 10)]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Single Status member; with no Order given it is the only element written.
        /// </summary>
        [DataContract]
        public class ErrorRechargePlans
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Status is the only member without EmitDefaultValue = false, so it is written even when
        /// null. The other six appear only when set.
        /// </summary>
        [DataContract]
        public class RegisterUser
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string Name { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string Mobile { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string City { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 3)]
            public string Address { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string deviceregistrationid { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string devicename { get; set; }

            [DataMember(Order = 6)]
            public string Status { get; set; }


        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Holds just Status, always written.
        /// </summary>
        [DataContract]
        public class RegisterError
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Status is a Boolean here, unlike the string Status elsewhere. Because EmitDefaultValue
        /// keeps its default of true, a false value is written explicitly rather than omitted.
        /// </summary>
        [DataContract]
        public class ResultStatus
        {
            [DataMember]
            public Boolean Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// OneTimePassword and Message are carried as plain strings. Every member, Status included,
        /// drops out of the output while null.
        /// </summary>
        [DataContract]
        public class SendSms
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string SchoolID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string Mobile { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string Message { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 3)]
            public string OneTimePassword { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string UserID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Single Status member, written even when null.
        /// </summary>
        [DataContract]
        public class ErrorSendSMS
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// UserName at Order 1 and username at Order 15 are distinct members, because data member
        /// names are case-sensitive; each must be set on its own. AccountDetailsOfUser and
        /// PaytmDetailsOfUser nest UserData contracts. A null list is omitted, while an empty list
        /// is still written as an empty collection.
        /// </summary>
        [DataContract]
        public class User
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string UserId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string UserName { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string OneTimePassword { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 3)]
            public string CompanyId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string EmployeeId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string userRole { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 6)]
            public string UserMobile { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 7)]
            public string UserPhoto { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 8)]
            public string AllowTracking { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 9)]
            public string TrackAfter { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 10)]
            public string UserDesignation { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 11)]
            public string UserAlternateMobile { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 12)]
            public string UserEmail { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 13)]
            public string UserAddress { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 14)]
            public string AdminId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 15)]
            public string username { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 16)]
            public string UserPassword { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 17)]
            public string RecordInsertDate { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 18)]
            public string DateTillValid { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 19)]
            public string AdminReffralCode { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 20)]
            public string JoinedUsingReffralCode { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 21)]
            public string RechargeExpiryDate { get; set; }

            /// <summary>
            /// Both lists hold the wide UserData contract, so each item emits only the members set
            /// on it. An item with just AccountNumber and IFSCcode set serializes as those two
            /// elements.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 22)]
            public List<UserData> AccountDetailsOfUser { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 23)]
            public List<UserData> PaytmDetailsOfUser { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 24)]
            public string ActiveStatus { get; set; }


            /// <summary>
            /// Status is the last member by Order and, like every other member here, disappears
            /// from the output while null.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 25)]
            public string Status { get; set; }

        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Carries only Status; written even when null.
        /// </summary>
        [DataContract]
        public class ErrorUser
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Holds fifty optional strings with Orders 0 to 52, skipping 3, 10 and 11. The gaps affect
        /// nothing but relative order. Because every member is omitted while null, each instance
        /// emits only the subset a caller fills, which lets one contract serve several record
        /// shapes.
        /// </summary>
        [DataContract]
        public class UserData
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string CompanyId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string UserId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 2)]
            public string AdminId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string Latitude { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string Longitude { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 6)]
            public string LocationArea { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 7)]
            public string RequestIP { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 8)]
            public string SafeZoneName { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 9)]
            public string ZoneAreaMeters { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 12)]
            public string RecordInsertDate { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 13)]
            public string RecordInsertTime { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 14)]
            public string SafeZoneId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 15)]
            public string DirectionTowardsZone { get; set; }

            /// <summary>
            /// Like every count and total in this class, it is text, so arithmetic on it needs
            /// parsing first.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 16)]
            public string RegistrationStatus { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 17)]
            public string username { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 18)]
            public string UserPassword { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 19)]
            public string UserEmail { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 20)]
            public string AdminReffralCode { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 21)]
            public string TotalUsersJoined { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 22)]
            public string TotalPointsPerUser { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 23)]
            public string TotalPointsEarned { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 24)]
            public string AccountNumber { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 25)]
            public string IFSCcode { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 26)]
            public string BankName { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 27)]
            public string BranchName { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 28)]
            public string AccountHolderName { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 29)]
            public string PayTmNumber { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 30)]
            public string InformationTitle { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 31)]
            public string InformationDetail { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 32)]
            public string InformationImage { get; set; }

            /// <summary>
            /// Lower-case id is a member separate from UserId, AdminId and the other identifiers,
            /// and its wire name is exactly id.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 33)]
            public string id { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 34)]
            public string LinkTitle { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 35)]
            public string LinkMesage { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 36)]
            public string LinkURL { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 37)]
            public string TotalAmountEarned { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 38)]
            public string GroupAdminId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 39)]
            public string TrackingGroupName { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 40)]
            public string TrackingGroupId { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 41)]
            public string TotalGroupsCreated { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 42)]
            public string TotalGroupsJoined { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 43)]
            public string TotalAll { get; set; }

            /// <summary>
            /// UserMobile and UserPhoto here repeat names found in User, but they belong to this
            /// contract. Setting them on a UserData item does not affect the enclosing User.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 44)]
            public string UserMobile { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 45)]
            public string UserPhoto { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 46)]
            public string TotalRechargeToBeClaimed { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 47)]
            public string TotalPointsPerRecharge { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 48)]
            public string PaytmHolderName { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 49)]
            public string BatteryLevel { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 50)]
            public string JoinedUsingReffralCode { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 51)]
            public string UserActiveStatus { get; set; }

            /// <summary>
            /// Status is omitted while null, so a UserData item carrying only data fields
            /// serializes without it.
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 52)]
            public string Status { get; set; }

        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Single Status member, written even when null.
        /// </summary>
        [DataContract]
        public class ErrorUserData
        {
            [DataMember]
            public string Status { get; set; }
        }
    }
    namespace DataContracts
    {
        /// <summary>
        /// Order jumps from 1 to 4, which affects only relative placement. All members, including
        /// LoginStatus and Status, are omitted while null, so an empty instance serializes with no
        /// members.
        /// </summary>
        [DataContract]
        public class UserDetailsAmple
        {
            [DataMember(EmitDefaultValue = false, Order = 0)]
            public string LoginStatus { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string CompanyID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 4)]
            public string EmployeeID { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 5)]
            public string EmployeeCode { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 6)]
            public string EmployeeName { get; set; }

            [DataMember(EmitDefaultValue = false, Order = 7)]
            public string EmployeeRole { get; set; }


            [DataMember(EmitDefaultValue = false, Order = 8)]
            public string Status { get; set; }
        }
    }
}
