/*
 * Lists the product's extra object groups and the policy objects attached to them; the field is
 * shown only when at least one extra group exists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("Valbara försäkringsobjekt")]
    public class AdditionalObjectsField : BaseField
    {
        [JsonIgnore]
        public List<PolicyObject> PolicyObjects => ProductObjects
            .Select(i => i.PolicyObject)
            .Where(i => i != null)
            .ToList();

        /// <summary>
        /// Skip(1) drops the first object group, so a product with a single group yields nothing.
        /// </summary>
        private IEnumerable<Objectgroup> productObjects => policyResponse.product.objectgroups.Skip(1);

        [JsonIgnore]
        public List<Objectgroup> ProductObjects => productObjects.ToList();

        [JsonIgnore]
        public override bool IsVisible => ProductObjects.Any();

        [JsonIgnore]
        public override bool IsEssential => true;
    }
}
