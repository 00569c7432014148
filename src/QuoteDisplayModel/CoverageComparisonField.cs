/*
 * Supplies the wordings and covers for a comparison table, read from policyResponse. When
 * TermNoLimit is set, the filtered wording list replaces the full one. The field is shown when
 * either wordings or covers exist.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("Skademomentjämförelsetabell")]
    public class CoverageComparisonField : BaseField
    {
        public string HeaderText { get; set; }
        public string SpecialHeaderText { get; set; }

        public int? TermNoLimit { get; set; }

        [JsonIgnore]
        public List<Wording> RelevantRequirements => TermNoLimit != null
            ? SpecialRequirementsFiltered
            : SpecialRequirements;

        [JsonIgnore]
        public List<Wording> SpecialRequirements => policyResponse?.SpecialRequirements ?? new List<Wording>();
        [JsonIgnore]
        public List<Wording> SpecialRequirementsFiltered => policyResponse?.SpecialRequirementsFiltered(TermNoLimit) ?? new List<Wording>();

        /// <summary>
        /// Flattens every cover of every cover group of the policy object's product object; the
        /// list is empty when the response or its policy object is null.
        /// </summary>
        [JsonIgnore]
        public List<ProductCover> Covers => policyResponse?.PolicyObject?.ProductObject.covergroups.SelectMany(cg => cg.covers).ToList() ?? new List<ProductCover>();

        [JsonIgnore]
        public override bool IsVisible => RelevantRequirements.Any() || Covers.Any();

        public override bool IsEssential => true;
    }
}
