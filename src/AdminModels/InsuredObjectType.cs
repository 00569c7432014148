/*
 * Defines two object-type records. The small one holds identity, selection and sum-insured fields.
 * The full one inherits it and adds ordering, relations to other term groups and motor insurance
 * card settings. Because of the inheritance, an InsuredObjectType can stand wherever
 * InsuredObjectTypeMin is expected, such as in the per-term-group lists built by
 * ObjectTypePerTermGroup.Compose.
 */
using System;

namespace CyneLix.RestModels.AdminModels
{
    public class InsuredObjectTypeMin
    {
        public int termgroupno { get; set; }
        public int termgroupversion { get; set; }
        /// <summary>
        /// Compose assigns an object type to a group by termgroupno and termgroupversion together,
        /// while FormReferenceFor compares only objecttypeno.
        /// </summary>
        public int objecttypeno { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string longdescription { get; set; }
        public string selectiontype { get; set; }
        public bool musthaveinsurancelocation { get; set; }
        public string suminsuredtype { get; set; }
        public string occurrence { get; set; }

    }

    public class InsuredObjectType : InsuredObjectTypeMin
    {
        public int interesttypeno { get; set; }
        public string objectdescription { get; set; }
        public int sortorder { get; set; }
        public int calculationorder { get; set; }
        public int generalobjecttypeno { get; set; }
        public bool haverelationtointerest { get; set; }
        /// <summary>
        /// relatedtermgroupno, relatedtermgroupversion and relatedinteresttypeno together point at
        /// an interest in another term group; haverelationtointerest is a separate flag, and
        /// nothing in this class keeps the two consistent.
        /// </summary>
        public int relatedtermgroupno { get; set; }
        public int relatedtermgroupversion { get; set; }
        public int relatedinteresttypeno { get; set; }
        public bool musthavebusiness { get; set; }
        public int contributionfactorgroupno { get; set; }
        public bool allowfunctionforelectriccouncil { get; set; }
        public string printoutgroup { get; set; }
        public string objectidentifierfieldname { get; set; }
        public int lobno { get; set; }
        public bool allowfunctionmotorinsurancecard { get; set; }
        public string motorinsurancecardmodeltextsrc { get; set; }
        public int motorinsurancecarddefaultperiod { get; set; }
        public string motorinsurancecardtype { get; set; }
        public string motorinsurancecardarea { get; set; }
        public string matrixpresentationfieldname { get; set; }
        public string drivingslicensclass { get; set; }
        public bool handlevehiclestatuschange { get; set; }
        public bool handlevehicleaddresschange { get; set; }
        public string policydeclarationtype { get; set; }
        public string iduser { get; set; }
        /// <summary>
        /// If the source supplies no value, this keeps the DateTime default, DateTime.MinValue.
        /// </summary>
        public DateTime registrationdate { get; set; }
    }

}
