/*
 * Lets the user pick optional covers within the selected cover group. The group number comes from
 * the covergroup product field. AvailableExtras are that group's covers in grouping A whose
 * selection type is not N. SelectedExtras are the first policy object's covers that either match
 * an available extra by name or are marked E.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("Valbar omfattning")]
    public class OptionalCoverageField : BaseField
    {
        [JsonIgnore]
        public List<Price> prices => policyResponse?.matrix?.prices ?? new List<Price>();

        [JsonIgnore]
        public ProductField SelectedCoverGroup => policyResponse?.ProductFields?.Where(i => string.Equals("covergroup", i.fieldname, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault() ?? new ProductField();

        [JsonIgnore]
        public List<ProductCover> AvailableExtras => policyResponse?.product.objectgroups.First().covergroups.Where(i => i.covergroupno == SelectedCoverGroup.Value?.ValueAsInt).FirstOrDefault()?.covers.Where(i => i.grouping == "A" && i.selectiontype != "N").ToList() ?? new List<ProductCover>();

        [JsonIgnore]
        public List<PolicyCover> SelectedExtras => policyResponse?.policy.objects.First().covers.Where(i => i.selection == "E" || AvailableExtras.Any(j => i.name.Equals(j.name))).ToList() ?? new List<PolicyCover>();

        [JsonIgnore]
        public override bool IsVisible => AvailableExtras.Any();
        [JsonIgnore]
        public override bool IsEssential => true;

        public bool IsExpanded { get; set; }

        /// <summary>
        /// Only selected extras other than M and S count as a chosen value.
        /// </summary>
        [JsonIgnore]
        public override bool HasValue => SelectedExtras.Any(i => i.selection != "M" && i.selection != "S");

        [JsonIgnore]
        protected List<PolicyCover> Covers => policyResponse.PolicyObject.covers;

        public override void ClearValue()
        {
            // SelectedExtras is built as a new list before any removal, so removing entries from
            // Covers does not disturb the iteration.
            SelectedExtras.ForEach(i => Covers.Remove(i));
        }
    }
}
