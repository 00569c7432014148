/*
 * Models for a business location and an insured business line. InsuredBusiness keeps a
 * process-wide cache of industry codes. The factory method registers each code it is given and
 * builds a business from it. The IndustryCode property later looks the code up again by the
 * business's industrycode and falls back to a code rebuilt from the business's own fields.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CyneLix.RestModels.Models
{
    public class BusinessLocation
    {
        public List<Premises> premisess { get; set; } = new List<Premises>();
        public int locationno { get; set; }
        public string identity { get; set; }
        public string additionaldescription { get; set; }
        public string country { get; set; }
        public string usstate { get; set; }
        public string streetaddress { get; set; }
        public string areacode { get; set; }
        public string city { get; set; }
        public string regioncode { get; set; }
        public bool municipalitywater { get; set; }
        [System.Text.Json.Serialization.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string ShortAdressText => streetaddress + ", " + areacode + " " + city;
    }

    public class InsuredBusiness
    {
        /// <summary>
        /// Shared by every instance and thread; within this class entries are only added, never
        /// removed or replaced.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        private static ConcurrentDictionary<string, BusinessIndustryCode> Codes { get; set; } = new ConcurrentDictionary<string, BusinessIndustryCode>();
        public static InsuredBusiness NelormeNodBusiness(BusinessIndustryCode code, bool mainBusiness = false)
        {
            // The first code registered for an industrycode wins; later ones with the same key are
            // ignored, also when two threads add the same key at once. A null industrycode throws.
            Codes.TryAdd(code.industrycode, code);
            return new InsuredBusiness
            {
                businessdescription = code.businessname,
                industrycode = code.industrycode,
                ismainbusiness = mainBusiness
            };
        }

        public int businessno { get; set; }
        public bool ismainbusiness { get; set; }
        public string businessdescription { get; set; }
        public string industrycode { get; set; }
        public string comment { get; set; }
        public string currency { get; set; }
        public float turnovernordic { get; set; }
        [System.Text.Json.Serialization.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public int turnovernordicInKronor {
            // Stored turnover is in thousands: the getter multiplies by 1000 and truncates toward
            // zero, e.g. 12.3456 gives 12345, and the setter divides back, e.g. 12345 gives
            // 12.345.
            get => (int)(turnovernordic * 1000);
            set => turnovernordic = value / 1000f;
        }
        public float turnovereu { get; set; }
        public float turnovernorthamerica { get; set; }
        public float turnoverother { get; set; }
        public float turnovertotal { get; set; }
        public float salarycost { get; set; }
        public int minturnover { get; set; }
        public int maxturnover { get; set; }
        [System.Text.Json.Serialization.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public BusinessIndustryCode IndustryCode {
            get
            {
                // Lookup needs a non-null industrycode; a business whose code never went through
                // the factory misses the cache.
                var value = Codes.GetValueOrDefault(industrycode);
                if (value == null)
                {
                    // The fallback is built fresh on each read and not cached, so two reads return
                    // different objects.
                    value = new BusinessIndustryCode()
                    {
                        industrycode = industrycode,
                        businessname = businessdescription
                    };
                }
                return value;
            }
        }
    }
}
