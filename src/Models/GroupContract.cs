/*
 * Holds one version of a group contract as a flat record. It covers numbers and versions, type and
 * status codes with display names, dates, responsible users, administrator details, renewal
 * options and existence flags. Nothing here validates the values or keeps related fields
 * consistent.
 */
using System;

#nullable disable
namespace CyneLix.RestModels.Models
{
    public class GroupContract
    {
        public int groupcontractno { get; set; }
        public int groupcontractversion { get; set; }
        public int previouscontractversion { get; set; }
        public string contracttype { get; set; }
        public string contractstatus { get; set; }
        public string country { get; set; }
        public string currency { get; set; }
        public string contractname { get; set; }
        /// <summary>
        /// These dates are plain strings. The class neither parses nor checks their format, so date
        /// comparisons or arithmetic need parsing first.
        /// </summary>
        public string effectivefromdate { get; set; }
        public string effectivetodate { get; set; }
        public string termdate { get; set; }
        public string renewaldate { get; set; }
        public string nextrenewaldate { get; set; }
        public int cobno { get; set; }
        public string inceptiondate { get; set; }
        public int contracteventtype { get; set; }
        public int changecause { get; set; }
        /// <summary>
        /// The roles uw, administration and claim each repeat across iduser, username, userphone
        /// and useremail, for example iduseruw, usernameuw, userphoneuw and useremailuw.
        /// </summary>
        public string iduseruw { get; set; }
        public string iduseradministration { get; set; }
        public string iduserclaim { get; set; }
        public int clientnoadministrator { get; set; }
        public string quotevalidto { get; set; }
        public int unitno { get; set; }
        public int paymenttaskno { get; set; }
        public string logoid { get; set; }
        public bool usesimplyfiedrenewalprocess { get; set; }
        public bool renewinsurance { get; set; }
        public bool renewgroupcontract { get; set; }
        public string iduser { get; set; }
        /// <summary>
        /// The only DateTime property. It is not nullable, so an instance that never sets it holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime registrationdate { get; set; }
        public string username { get; set; }
        public string usernameuw { get; set; }
        public string usernameadministration { get; set; }
        public string usernameclaim { get; set; }
        public bool isneversaved { get; set; }
        public bool ishistoricversion { get; set; }
        public bool isrecordchanged { get; set; }
        public string cobname { get; set; }
        /// <summary>
        /// newcontracttype and newcontractstatus are separate strings next to contracttype and
        /// contractstatus; nothing ties the old and new values together.
        /// </summary>
        public string newcontracttype { get; set; }
        public string newcontractstatus { get; set; }
        public string contracttypename { get; set; }
        public string contractstatusname { get; set; }
        public bool cancellationonfirstunpaidday { get; set; }
        public string administratorname { get; set; }
        public string administratorstatusdescription { get; set; }
        public string administratororganizationno { get; set; }
        public string administratororgnoformat { get; set; }
        public string partnernamelist { get; set; }
        public bool commentexists { get; set; }
        public bool documentexists { get; set; }
        public bool restrictionexists { get; set; }
        public string taskdescription { get; set; }
        public bool taskdeselectionallowed { get; set; }
        public string userphoneuw { get; set; }
        public string useremailuw { get; set; }
        public string userphoneadministration { get; set; }
        public string useremailadministration { get; set; }
        public string userphoneclaim { get; set; }
        public string useremailclaim { get; set; }
    }
}
