/*
 * Wraps a policy together with its product, price matrix and client, and derives the values a
 * quote view needs from them: turnover, the selected cover group and its extras, installment
 * figures, special requirements and the inception date. SetupOrRefreshFieldToFieldValueReferences
 * links policy objects and data fields to their product definitions, which CoverGroup,
 * AvailableExtras and similar members then read through Value and ProductObject, so it has to run
 * before those members are used. Turnover is held in thousands, capped by a lone business's
 * maximum, and every change is announced through a static event. ExpandTemplateString replaces
 * {{name.arg}} placeholders by looking each name up in a per-instance Placeholder table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Models
{
    public class HandlePolicyResponse
    {
        /// <summary>
        /// Entry in the template table: Name is compared with the lowercased first dotted segment
        /// of a placeholder, and the function receives this response and every segment.
        /// </summary>
        protected class Placeholder
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public Func<HandlePolicyResponse, string[], string> PlaceholderFunction { get; set; }
        }

        /// <summary>
        /// Empty when no exception is stored; otherwise the exception's UserMessage with
        /// "&lt;br/&gt;" as its argument.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public string ClientErrorMessage => LastException == null ? string.Empty : LastException.UserMessage("<br/>");

        [JsonIgnore]
        [XmlIgnore]
        public LormenoRestException LastException { get; set; }
        


        /// <summary>
        /// Total turnover amount for business in tkr
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int TotalTurnover
        {
            get => _totalturnover;
            set
            {
                // Only a changed value runs the cap and raises the event, so assigning the current
                // value again does nothing.
                if (_totalturnover != value)
                {
                    _totalturnover = value;

                    // Temp solution to check if the insured turnover is greater then maxturnover when we only have one business attached 
                    if (policy.businesses.Count() == 1)
                    {
                        var b = policy.businesses.First();
                        // Caps at the business maximum. Example: maxturnover 500 and value 800
                        // give turnovernordic 500, while value 300 stays 300. With zero or several
                        // businesses no cap applies. A null policy throws here.
                        b.turnovernordic = b.maxturnover >= _totalturnover ? _totalturnover : b.maxturnover;

                        // Reading back from the business puts the capped figure in the backing
                        // field, so subscribers get 500 rather than 800.
                        _totalturnover = (int)b.turnovernordic;
                    }

                    // updates _from client_, TotalTurnover (the backing variable is set prior to the invocation)
                    if (TotalTurnoverChanged != null)
                        TotalTurnoverChanged(null, _totalturnover);
                }
            }
        }
        /// <summary>
        /// Each HandlePolicyResponse keeps its own turnover; the static event fires for changes
        /// made through any instance.
        /// </summary>
        int _totalturnover = 0;
        /// <summary>
        /// Static, so one handler list serves every instance, and the sender passed is null, so
        /// handlers cannot tell which instance changed.
        /// </summary>
        public static event EventHandler<int> TotalTurnoverChanged;
        [XmlIgnore]
        [JsonIgnore]
        public int _TotalTurnoverInKronor
        {
            // Converts between thousands and kronor. The setter truncates by integer division:
            // 1,234,999 stores 1234 and reads back as 1,234,000.
            get => TotalTurnover * 1000;
            set => TotalTurnover = value / 1000;
        }

        [XmlIgnore]
        [JsonIgnore]
        public int TotalTurnoverInKronor
        {
            get
            {
                
                if (policy.businesses.Count() == 1)
                {
                    var b = policy.businesses.First();
                    // Reading also writes turnovernordicInKronor on a lone business. maxturnover
                    // is compared with TotalTurnover in thousands, so maxturnover 500 and
                    // TotalTurnover 800 return 500,000.
                    return b.turnovernordicInKronor = b.maxturnover >= TotalTurnover ? _TotalTurnoverInKronor : b.maxturnover * 1000;
                }

                return _TotalTurnoverInKronor;
            }

            set
            {
                // Goes through the thousands conversion, so truncation, the single-business cap
                // and the change event all apply.
                _TotalTurnoverInKronor = value;
            }
        }

        // Returns a readonly count of the combined turnover of businesses in the policy
        [XmlIgnore]
        [JsonIgnore]
        public int BusinessesTurnover => (int) policy.businesses.Sum(b => b.turnovernordic);
        /// <summary>
        /// False while any premise at any location still carries this business's businessno. If
        /// Premisesses is null because policy or locations is null, Any throws.
        /// </summary>
        public bool CanRemoveBusiness(InsuredBusiness insuredBusiness)
        {
            return !Premisesses.Any(i => i.Premise.businessno == insuredBusiness.businessno);
        }


        /// <summary>
        /// Flattens locations into premise–location pairs and builds a new list on each read; null
        /// when policy or locations is null.
        /// </summary>
        [JsonIgnore]
        public List<PremiseWithLocation> Premisesses => policy?.locations?.SelectMany(i => i.premisess.Select(j => new PremiseWithLocation { Location = i, Premise = j }))?.ToList();

        /// <summary>
        /// All product field (first object)
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public IEnumerable<ProductField> ProductFields => PolicyObject?.data?.Select(i => i?.ConnectedField) ?? new List<ProductField>();

        /// <summary>
        /// The covergroup field (first object)
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public ProductField CoverGroupField => ProductFields?.Where(i => string.Equals("covergroup", i.fieldname, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
        /// <summary>
        /// Selected cover group base on single value in covergroup product field  (first object)
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public Covergroup CoverGroup => PolicyObject?.ProductObject?.covergroups.Where(i => i.covergroupno == CoverGroupField.Value?.ValueAsInt)?.FirstOrDefault();

        /// <summary>
        /// Drops groups whose selectiontype is exactly "N", compared case-sensitively; groups with
        /// a null selectiontype are kept.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public List<Covergroup> SelectableCoverGroups => PolicyObject.ProductObject.covergroups.Where(i => !string.Equals(i.selectiontype, "N")).ToList();

        /// <summary>
        /// Matches a price row on dimensionno1id against the raw covergroup field value; returns an
        /// empty Price when matrix is null or nothing matches.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public Price PremiumPriceForSelectedCover => matrix?.prices.Where(i => i.dimensionno1id == CoverGroupField.Value?.value)?.FirstOrDefault() ?? new Price();

        /// <summary>
        /// The top-level object with the lowest objectno, or null when there are none; other
        /// members treat this as the primary object.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public virtual PolicyObject PolicyObject
        {
            get
            {
                return policy.objects.OrderBy(i => i.objectno).FirstOrDefault();
            }
        }
        /// <summary>
        /// Return all covers on policyobject that is present in the selected CoverGroup
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public List<PolicyCover> SelectedExtras => PolicyObject?.covers.Where(i => AvailableExtras.Any(j => j.termno == i.termno && j.subtermno == i.subtermno)).ToList();
        /// <summary>
        /// Covers with grouping "A" in the product cover group numbered like the selected
        /// CoverGroup. SelectedExtras keeps the policy covers matching one of these on both termno
        /// and subtermno.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public List<ProductCover> AvailableExtras => PolicyObject?.ProductObject?.covergroups.FirstOrDefault(i => i.covergroupno == CoverGroup.covergroupno).covers.Where(i => i.grouping == "A").ToList() ?? new List<ProductCover>();

        /// <summary>
        /// Annual gross premium plus fee, divided by installments per year. Example: 1200 + 60 over
        /// 12 gives 105; an installment of 0 gives 0.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public decimal InstallmentPayment => policy.installment == 0 ? 0 : (policy.annualpremiumgross + policy.installmentfee) / policy.installment;

        /// <summary>
        /// First throws InvalidOperationException when installment is not a key of
        /// PeriodicityNames, for example 3.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public string InstallmentPeriodicityName =>
            PeriodicityNames.First(i => i.Key == policy.installment).Value;

        /// <summary>
        /// Collects wordings of type "R" from every cover of every top-level object; premise
        /// objects are not included.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public List<Wording> SpecialRequirements => policy.objects.SelectMany(i => i.covers.SelectMany(j => j.wordings.Where(k => string.Equals("R", k.wordingtype)))).ToList();
        /// <summary>
        /// A null termNo keeps every cover, which gives the same list as SpecialRequirements.
        /// </summary>
        public List<Wording> SpecialRequirementsFiltered(int? termNo) =>
            policy.objects
                .SelectMany(i => i.covers.Where(k => termNo == null || k.termno == termNo)
                .SelectMany(j => j.wordings.Where(k => string.Equals("R", k.wordingtype))))
                .ToList();

        [XmlIgnore, JsonIgnore]
        public DateTime InceptionDate { 
            // A future date comes back unchanged. A null, past or current date reads as today and
            // is written back into policy, so reading can change the policy. Example: a stored
            // date of yesterday becomes today. The setter also raises past dates to today.
            get => (policy.inceptiondate ?? DateTime.Today) > DateTime.Today ? (DateTime)policy.inceptiondate : (DateTime)(policy.inceptiondate = DateTime.Today); set => policy.inceptiondate = value < DateTime.Today ? DateTime.Today : value; }

        /// <summary>
        /// Null when no campaign carries policy.campaignno; a null product throws.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public Campaign SelectedCampaign => product.campaigns.FirstOrDefault(i => i.campaignno == policy.campaignno);

        /// <summary>
        /// The question list of the declaration whose coverno equals the selected cover group
        /// number; null when no such declaration exists.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public List<HealthDeclarationQuestion> HealthDeclaration =>
            healthdeclaration?.FirstOrDefault(i => i.coverno == CoverGroup.covergroupno)?.questions.ToList();

        /// <summary>
        /// True when at least one question has a non-blank correctvalue and an answer that differs
        /// from it; false when no declaration applies.
        /// </summary>
        public bool WillBecomeApplication()
        {
            if (HealthDeclaration == null)
                return false;

            return !HealthDeclaration.All(i => i.value == i.correctvalue || string.IsNullOrWhiteSpace(i.correctvalue));
        }

        /// <summary>
        /// Top-level objects not marked masterobject, plus all objects under premises. Objects with
        /// no linked ProductObject count as non-master and are kept.
        /// </summary>
        public List<PolicyObject> GetAllPolicyObjects()
        {
            List<PolicyObject> premisesObjects = policy.locations.SelectMany(i => i.premisess).SelectMany(j => j.objects).ToList();
            return policy.objects.Where(i => !(i.ProductObject?.masterobject ?? false))
                .Concat(premisesObjects).ToList();
        }

        public void SetupOrRefreshFieldToFieldValueReferences()
        {
            List<PolicyObject> premisesObjects = policy.locations.SelectMany(i => i.premisess).SelectMany(j => j.objects).ToList();

            // Walks top-level and premise objects alike, so both get linked to product
            // definitions.
            policy.objects.Concat(premisesObjects).ToList().ForEach(o =>
            {
                // The product object group must match on all four keys, type, group, termgroup and
                // version; otherwise the object is not linked.
                var productObject = product.objectgroups.FirstOrDefault(i => i.objecttypeno == o.objecttypeno && i.objectgroupno == o.objectgroupno && i.termgroupno == o.termgroupno && i.termgroupversion == o.termgroupversion);

                var objecttype = product.objecttypes.FirstOrDefault(i => i.objecttypeno == o.objecttypeno && i.termgroupno == o.termgroupno && i.termgroupversion == o.termgroupversion);
                o.ProductObjectType = objecttype;
                // The Contains check keeps repeated calls from registering an object twice, and it
                // means dictionary fields are linked only on the first registration.
                if (objecttype != null && !objecttype.PolicyObjects.Contains(o))
                {
                    objecttype.PolicyObjects.Add(o);

                    // Throws NullReferenceException if the object has no data entry named like a
                    // dictionary field; the same holds for the two dictionary lookups below.
                    objecttype.dictionary.ForEach(pfield => o.data.FirstOrDefault(i => i.name == pfield.fieldname).ObjectTypeField = pfield);
                }

                if (productObject != null)
                {
                    // Links in both directions. If several policy objects match one group, the
                    // last one visited stays in productObject.PolicyObject.
                    productObject.PolicyObject = o;
                    o.ProductObject = productObject;

                    productObject.dictionary.ForEach(pfield =>
                    {
                        // Each product dictionary field points at this object's data entry with
                        // the same name, compared case-sensitively.
                        var value = o.data.FirstOrDefault(i => i.name == pfield.fieldname);
                        pfield.Value = value;
                        value.Field = pfield;
                    });
                }
            });

            // Same for the general policy-based fields on product and policy
            product.dictionary.ForEach(pfield =>
            {
                // Policy-level data is matched to the product dictionary by exact name.
                var value = policy.data.FirstOrDefault(i => i.name == pfield.fieldname);
                pfield.Value = value;
                value.Field = pfield;
            });

            // Fields from every premises type are pooled into one list, so the first one with a
            // matching name wins whatever the premises type.
            var premisestypes = product.premisestypes.SelectMany(i => i.dictionary).ToList();
            List<PolicyField> locationTypes = policy.locations.SelectMany(i => i.premisess).SelectMany(j => j.data).ToList();
            locationTypes.ForEach(data => {
                // Matching ignores case, and data with no matching field gets a null Field instead
                // of throwing.
                data.Field = premisestypes.FirstOrDefault(i => i.fieldname.Equals(data.name, StringComparison.InvariantCultureIgnoreCase));
            });

            
            // The fallback runs only while turnover is zero: first the sum of business turnovers,
            // then the client's. Each assignment goes through the setter, so the cap and the event
            // apply. Example: a sum of 0 and a client value of 750 give 750 unless a lone business
            // caps it.
            if (TotalTurnover == 0)
            {
                TotalTurnover = BusinessesTurnover;

                //if we still have no turnover, use the one from client
                if(TotalTurnover == 0 )
                {
                    TotalTurnover = (int) client.turnovernordic;
                }
            }
        }

        /// <summary>
        /// Each match has its braces removed and is trimmed, so "{{ field.x }}" is looked up as
        /// "field.x".
        /// </summary>
        private string Expand(string templateString)
        {
            return replaceRegEx.Replace(templateString, match =>
            {
                var placeholder = match.ToString().Replace("{{", "").Replace("}}", "").Trim();

                return EvaluatePlaceholder(placeholder);
            });
        }

        /// <summary>
        /// Iterates over templateString looking for {{placeholders}} and attempting to replace them with a best effort string
        /// </summary>
        public string ExpandTemplateString(string templateString)
        {
            // Strings without "{{" skip the regex entirely, and null comes back unchanged.
            if (templateString != null && templateString.Contains("{{"))
            {
                // Each pass replaces every complete {{...}} and passes repeat while one remains, so
                // values that themselves contain placeholders are expanded too; a "{{" with no
                // closing "}}" on its line is left as it is.
                while (replaceRegEx.IsMatch(templateString))
                {
                    templateString = Expand(templateString);
                }
            }
            return templateString;
        }

        private string EvaluatePlaceholder(string placeholder)
        {
            // Only the first segment picks the entry, and it is lowercased before an exact
            // comparison. "client", "policy", "product" and "field" read the second segment, so
            // using them without a dot throws IndexOutOfRangeException.
            var placeholderItems = placeholder.Split(new[] { '.' });
            var result = Placeholders.FirstOrDefault(i => i.Name.Equals(placeholderItems[0].ToLower()))?.PlaceholderFunction(this,placeholderItems);

            // Null means either no matching entry or a function that returned null. Both produce a
            // message followed by every name and description, separated by "<br>".
            if (result is null)
            {
                result = "Ingen matchning för mall " + placeholderItems[0] + ", se lista på tillgängliga mallar.";
                Placeholders.ForEach(i =>
                {
                    result += "<br>"; result += "<b>" + i.Name + "</b>" + "<br>" + i.Description;
                });
            }

            return result;
        }
        /// <summary>
        /// Built once per instance. The "today" description holds the date at construction, while
        /// its function reads the date at each evaluation.
        /// </summary>
        protected List<Placeholder> Placeholders { get; } = new List<Placeholder>
        {
            new Placeholder
            {
                Name = "today",
                Description = $"Dagens datum på kortformat {DateTime.Today.ToShortDateString()}.",
                PlaceholderFunction = (pr, placeholderItems) =>
                {
                    return DateTime.Today.ToShortDateString();
                }
            },
            new Placeholder
            {
                Name = "errormessage",
                Description = "Det senaste felmeddelandet formaterat för slutanvändare/kund.",
                PlaceholderFunction = (pr, placeholderItems) =>
                {
                    return pr.ClientErrorMessage;
                }
            },
            new Placeholder
            {
                Name = "client",
                Description = "Ger tillgång till de egenskaper som finns på ett Client objekt.",
                PlaceholderFunction = (pr, placeholderItems) =>
                {
                    return pr.ObjectProperty(pr.client, placeholderItems[1]);
                }
            },
            new Placeholder
            {
                Name = "policy",
                Description = "Ger tillgång till de egenskaper som finns på ett Policy objekt.",
                PlaceholderFunction = (pr, placeholderItems) =>
                {
                    return pr.ObjectProperty(pr.policy, placeholderItems[1]);
                }
            },
            new Placeholder
            {
                Name = "product",
                Description = "Ger tillgång till de egenskaper som finns på ett Product objekt.",
                PlaceholderFunction = (pr, placeholderItems) =>
                {
                    return pr.ObjectProperty(pr.product, placeholderItems[1]);
                }
            },
            new Placeholder
            {
                Name = "field",
                Description = "Ger tillgång till de fält som finns i dictionary.",
                PlaceholderFunction = (pr, placeholderItems) =>
                {
                    return pr.EvaluateField(placeholderItems[1]);
                }
            },
            new Placeholder
            {
                Name = "recommendation",
                Description = "Ger namnet på den omfattning som rekommenderas.",
                PlaceholderFunction = (pr, placeholderItems) =>
                {
                    return pr.RecommendedCover();
                }
            },
            new Placeholder
            {
                Name = "covername",
                Description = "Ger namnet på den första(enda) omfattningen.",
                PlaceholderFunction = (pr, placeholderItems) =>
                {
                    return pr.FirstCoverName(pr.product);
                }
            }
        };

        private string RecommendedCover()
        {
            // Takes the first recommended value for the field "covergroup". When there is none,
            // the tuple holds a null value and an empty text.
            var recommendation = policy.recommendation?.recommendedvalue?.Where(i => string.Equals(i.fieldname, "covergroup", StringComparison.InvariantCultureIgnoreCase)).Select(i => new ValueTuple<string, string>(i.value, i.text)).FirstOrDefault() ?? new ValueTuple<string, string>(null, "");
            // Turns the recommended value into its lookup description in the covergroup field, or
            // returns fallback text when there is no recommendation or no match.
            var value = CoverGroupField?.lookupvalues.FirstOrDefault(i => i.value == recommendation.Item1)?.description ?? "ingen rekommendation";
            return value;
        }
        private string FirstCoverName(Product p)
        {
            // The name of the first cover group of the first object group; empty when either list
            // is empty.
            var value = p.objectgroups.FirstOrDefault()?.covergroups.FirstOrDefault()?.name ?? "";
            return value;
        }
        private string ObjectProperty(object obj, string propertyname)
        {
            try
            { 
                // Looks up a public instance property case-insensitively. A null value gives
                // "N/A". A missing property or a null object throws inside the try, so the
                // exception message ends up in the template text.
                var value = obj.GetType().GetProperty(propertyname, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(obj)?.ToString()??"N/A";
                return value;            
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        private string EvaluateField(string field)
        {
            // Searches only the primary PolicyObject's data and ignores case in the name.
            var value = PolicyObject?.data.FirstOrDefault(i => i.name.Equals(field, StringComparison.InvariantCultureIgnoreCase));

            if (value is null)
                return $"Fältet {field} saknas.";

            // Lookup text is used first, and the raw value only when there is none.
            return value.ValueFromLookup ?? value.value;
        }

        public string action { get; set; }
        public string possibleaction { get; set; }
        /// <summary>
        /// Most members read this without a null check, so it must be set before they are used.
        /// </summary>
        public Policy policy { get; set; }
        public Matrix matrix { get; set; }
        public Product product { get; set; }
        public ClientResponse client { get; set; }
        /// <summary>
        /// Starts as an empty list, so a newly built instance has no null collection here.
        /// </summary>
        public List<QuoteQuestion> policyquestion { get; set; } = new List<QuoteQuestion>();
        public List<HealthDeclaration> healthdeclaration { get; set; } = new List<HealthDeclaration>();

        /// <summary>
        /// Keys are installments per year, the same divisor InstallmentPayment uses; 0 means none
        /// has been chosen.
        /// </summary>
        private static Dictionary<int, string> PeriodicityNames = new Dictionary<int, string>(){
            { 0, "ej valt" },
            { 1, "år" },
            { 2, "halvår" },
            { 4, "kvartal" },
            { 12, "månad" }
        };
        /// <summary>
        /// The lazy match runs from "{{" to the nearest "}}", and because "." does not match a
        /// newline, a placeholder cannot span lines.
        /// </summary>
        private static Regex replaceRegEx = new Regex(@"({{.*?}})", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Multiline);

    }
}
