/*
 * Defines product structures and turns them into new PolicyObject templates with objectno 0, keyed
 * by the definition's own ids. An Objectgroup template gets one covergroupno field, taken from its
 * first cover group, and the group keeps a link to the new object. An Objecttype records every
 * template it creates in PolicyObjects and uses its occurrence code to limit how many it creates.
 * Product.AvailableObjectGroups drops types with an "S" dependency until an object of the
 * referenced type exists, so creating objects changes which types are available.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Defines an objectgroup
    /// </summary>
    public class Objectgroup
    {
        //id
        public int objectgroupno { get; set; }
        public int termgroupno { get; set; }
        public int termgroupversion { get; set; }
        public int objecttypeno { get; set; }
        public bool masterobject { get; set; }
        public string description { get; set; }
        //data
        public List<ProductField> dictionary { get; set; } = new List<ProductField>();
        public List<Covergroup> covergroups { get; set; } = new List<Covergroup>();

        [JsonIgnore]
        [XmlIgnore]
        public PolicyObject PolicyObject { get; set; }

        public PolicyObject GetNewPolicyObjectTemplate()
        {
            var po = new PolicyObject()
            {
                objectno = 0,
                objectgroupno = this.objectgroupno,
                termgroupno = this.termgroupno,
                termgroupversion = this.termgroupversion,
                objecttypeno = this.objecttypeno,
            };
            po.data = new List<PolicyField>()
            {
                new PolicyField()
                {
                    // First() throws when covergroups is empty, so the group needs at least one
                    // cover group.
                    name = "covergroupno",
                    value = this.covergroups.First().covergroupno.ToString()
                }
            };
            // Links both ways. Each call replaces PolicyObject with the newest template.
            po.ProductObject = this;
            this.PolicyObject = po;
            return po;
        }
    }

    /// <summary>
    /// Defines an objecttype
    /// </summary>
    public class Objecttype
    {
        //id
        public int termgroupno { get; set; }
        public int termgroupversion { get; set; }
        public int objecttypeno { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string longdescription { get; set; }
        public string selectiontype { get; set; }
        public string dependencytype { get; set; }
        public int dependencytermgroupno { get; set; }
        public int dependencytermgroupversion { get; set; }
        public int dependencyobjecttypeno { get; set; }
        //data
        public bool musthaveinsurancelocation { get; set; }
        public string suminsuredtype { get; set; }
        public string occurrence { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public Occurrences Occurrence
        {
            get
            {
                // occurrence must be set, because a null value makes Equals throw. "M" maps to
                // Many, "1" maps to OnlyOne, and any other code maps to None.
                if (occurrence.Equals("M"))
                    return Occurrences.Many;
                else if (occurrence.Equals("1"))
                    return Occurrences.OnlyOne;
                else return Occurrences.None;
            }
            // The inverse mapping. None is written as "N".
            private set
            {
                if (value == Occurrences.Many)
                    occurrence = "M";
                else if (value == Occurrences.OnlyOne)
                    occurrence = "1";
                else occurrence = "N";
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public List<PolicyObject> PolicyObjects { get; set; } = new List<PolicyObject>();

        public List<ProductField> dictionary { get; set; } = new List<ProductField>();
        public List<ProductCover> covers { get; set; } = new List<ProductCover>();


        [JsonIgnore]
        [XmlIgnore]
        public bool CanBeAdded
        {
            get
            {
                // && binds tighter than ||. Many can always be added, OnlyOne only while no object
                // exists, and None never.
                return Occurrence == Occurrences.Many || PolicyObjects.Count == 0 && Occurrence == Occurrences.OnlyOne;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public bool CanBeRemoved
        {
            get
            {
                // Removal needs a selectiontype other than "M", an occurrence other than "N", and
                // at least one existing object. This requires both strings to be set.
                return !selectiontype.Equals("M") && !occurrence.Equals("N") && PolicyObjects.Any();
            }
        }

        public PolicyObject GetNewPolicyObjectTemplate()
        {
            // Applies the same limits as CanBeAdded and throws instead of returning false.
            if (Occurrence == Occurrences.None
                || (PolicyObjects.Any() && Occurrence == Occurrences.OnlyOne))
            {
                throw new Exception("Det går inte att lägga till fler objekt av denna typ.");
            }
            var po = new PolicyObject()
            {
                objectno = 0,
                termgroupno = this.termgroupno,
                termgroupversion = this.termgroupversion,
                objecttypeno = this.objecttypeno,
                data = new List<PolicyField>(),

                ProductObjectType = this
            };

            // Registering the template means later checks of CanBeAdded, CanBeRemoved and
            // dependencies count it, even if it is never used.
            this.PolicyObjects.Add(po);

            return po;
        }
    }

    /// <summary>
    /// Defines a lormeno insurance product with all necessary information to let a user create a policy response object
    /// </summary>
    public class Product
    {
        //id
        public int cobno { get; set; }
        public int productno { get; set; }
        public int version { get; set; }
        public string name { get; set; }
        //data
        public int inceptiondateretroactivedays { get; set; }
        public int inceptiondateinadvancedays { get; set; }
        public bool allowcompanycancellation { get; set; }
        public int minturnover { get; set; }
        public int maxturnover { get; set; }
        public bool seasonalpremium { get; set; }
        public List<Paymentinfo> paymentinfo { get; set; } = new List<Paymentinfo>();
        public List<Distributionmethod> distributionmethods { get; set; } = new List<Distributionmethod>();
        public List<Objectgroup> objectgroups { get; set; } = new List<Objectgroup>();
        public List<Objecttype> objecttypes { get; set; } = new List<Objecttype>();
        public List<ProductField> dictionary { get; set; } = new List<ProductField>();
        public List<InsuranceCompany> insurancecompanies { get; set; } = new List<InsuranceCompany>();
        public List<Campaign> campaigns { get; set; } = new List<Campaign>();
        public List<PremisesType> premisestypes { get; set; } = new List<PremisesType>();
        public List<BusinessIndustryCode> businessregister { get; set; } = new List<BusinessIndustryCode>();

        [System.Xml.Serialization.XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public List<Objecttype> AvailableObjectGroups
        {
            get
            {
                // Recomputed on each read from the current objects of every type.
                return this.objecttypes.Where(i => this.DependencyFullfilled(i)).ToList();
            }
        }

        private bool DependencyFullfilled(Objecttype typeWithDependency)
        {
            // A blank dependencytype means there is no dependency. Codes other than "S" are also
            // treated as fulfilled.
            if (string.IsNullOrWhiteSpace(typeWithDependency.dependencytype))
            {
                return true;
            }
            else if (typeWithDependency.dependencytype.Equals("S"))
            {
                // The referenced type must exist in objecttypes. If it does not, FirstOrDefault
                // returns null and the Any call throws. The dependency counts as met once that
                // type has at least one object.
                return this.objecttypes.FirstOrDefault(i => 
                    i.termgroupno == typeWithDependency.dependencytermgroupno 
                    && i.termgroupversion == typeWithDependency.dependencytermgroupversion 
                    && i.objecttypeno == typeWithDependency.dependencyobjecttypeno).PolicyObjects.Any();
            }

            return true;
        }
    }
}
