/*
 * Defines a term group record in a short form (number, version, effective date, name) and a full
 * form that adds naming, ordering, occurrence and document settings. Number plus version identify
 * a group, and that pair is what ObjectTypePerTermGroup matches object types and form references
 * against.
 */
using System;

namespace CyneLix.RestModels.AdminModels
{
    public class TermGroupMin
    {
        public int termgroupno { get; set; }
        public int termgroupversion { get; set; }
        /// <summary>
        /// If the source supplies no value, this stays at DateTime.MinValue.
        /// </summary>
        public DateTime effectivefromdate { get; set; }
        public string groupname { get; set; }
    }

    public class TermGroup : TermGroupMin
    {
        public string externalname { get; set; }
        public bool musthaveinsurancelocation { get; set; }
        public int calculationorder { get; set; }
        public string occurrenceoninterest { get; set; }
        public string occurrenceoncontract { get; set; }
        public string exernalgroupdescription { get; set; }
        public bool organizationnoismandatory { get; set; }
        public bool usecommondeduction { get; set; }
        public bool excludeondocuments { get; set; }
        public string iduser { get; set; }
        public DateTime registrationdate { get; set; }
    }



}
