/*
 * Lays out child fields in up to three column lists. For binding, visibility, validity, the
 * essential flag, value state, clearing and validation-message display, it treats all three lists
 * as one set. That combined set is rebuilt from the lists on each access, so a change to any
 * column list takes effect on the next read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Flerkolumnig kontainer")]
    public class MultiColumnContainerField : BaseField
    {
        public enum ColumnCount
        {
            TwoColumns, ThreeColumns
        }

        /// <summary>
        /// Stored separately from ColCount. Neither value is derived from the other here.
        /// </summary>
        public string ColumnCountString { get; set; } = ColumnCount.TwoColumns.ToString();
        public ColumnCount ColCount { get; set; }

        public List<BaseField> Column1Fields { get; set; } = new List<BaseField>();
        public List<BaseField> Column2Fields { get; set; } = new List<BaseField>();
        public List<BaseField> Column3Fields { get; set; } = new List<BaseField>();

        /// <summary>
        /// All three lists are bound whatever ColCount says, so a field left in Column3Fields of a
        /// two-column layout still receives Panel and the response.
        /// </summary>
        protected override void PolicyResponseUpdated()
        {
            Column1Fields.ForEach(f => {
                f.Panel = Panel;
                f.policyResponse = policyResponse;
            });

            Column2Fields.ForEach(f => {
                f.Panel = Panel;
                f.policyResponse = policyResponse;
            });

            Column3Fields.ForEach(f => {
                f.Panel = Panel;
                f.policyResponse = policyResponse;
            });
        }

        /// <summary>
        /// Union drops entries that are equal under default equality, so a field placed in two
        /// columns is checked and cleared once through this list.
        /// </summary>
        List<BaseField> AllFields { get { return Column1Fields.Union(Column2Fields).Union(Column3Fields).ToList(); } }
        [JsonIgnore]
        public override bool IsVisible
        {
            get
            {
                return AllFields.Any(i => i.IsVisible) || !HideIfEmpty;
            }
        }

        [JsonIgnore]
        public override bool IsEssential
        {
            get
            {
                return AllFields.Any(i => i.IsEssential && i.IsVisible);
            }
        }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                return AllFields.Where(i => i.IsVisible).All(i => i.IsValid);
            }
        }
        [JsonIgnore]
        public override bool HasValue
        {
            get
            {
                return AllFields.Any(i => i.HasValue);
            }
        }
        [JsonIgnore]
        public override bool ShowValidationMessage
        {
            get
            {
                return base.ShowValidationMessage;
            }
            set
            {
                // Setting the flag on the container also sets it on every child, so one assignment
                // shows or hides messages for the whole grid.
                base.ShowValidationMessage = value;
                AllFields.ForEach(i => { i.ShowValidationMessage = value; });
            }
        }

        public override void ClearValue()
        {
            AllFields.ForEach(i => i.ClearValue());
        }
    }
}
