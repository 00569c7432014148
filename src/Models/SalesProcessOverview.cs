/*
 * SalesProcessOverview bundles flat lists of processes, groups and products, linked only by shared
 * numbers such as salesprocessno. Saleprocess turns its Input fields into InputValue pairs, and
 * InputValue combines its own display flag with the field's hidden setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class SalesProcessOverview
    {
        public List<Saleprocess> saleprocesses { get; set; } = new List<Saleprocess>();
        public List<Saleprocessgroup> saleprocessgroups { get; set; } = new List<Saleprocessgroup>();
        public List<SaleProduct> products { get; set; } = new List<SaleProduct>();
    }

    public class Saleprocessgroup
    {
        public int salesprocessgroupno { get; set; }
        public string name { get; set; }
        public int saleprocessno { get; set; }
        public int sortorder { get; set; }
    }

    public class SaleProduct
    {
        public int cobno { get; set; }
        public int productno { get; set; }
        public int cobproductversion { get; set; }
        public string name { get; set; }
        public int sortorder { get; set; }
        public int salesprocessno { get; set; }
        public int salesprocessgroupno { get; set; }
        public string wording { get; set; }
        public string prebuyinformation { get; set; }
    }

    public class Saleprocess
    {
        public int salesprocessno { get; set; }
        public string name { get; set; }
        public int salesprocessgroupno { get; set; }
        public int sortorder { get; set; }
        public List<Input> input { get; set; } = new List<Input>();
        /// <summary>
        /// Builds a new list on each read, one InputValue per input. The "salesprocessno" field
        /// takes this process's number and is never displayed; with salesprocessno 7 the pair is
        /// "salesprocessno"/"7".
        /// </summary>
        [JsonIgnore]
        public List<InputValue> GetInputValues => input.Select(i => new InputValue(i.fieldname, i.fieldname.Equals("salesprocessno") ? salesprocessno.ToString() : i.value, i, !i.fieldname.Equals("salesprocessno"))).ToList();
    }
    
   
    /// <summary>
    /// Adds nothing of its own; all members come from BaseWSField&lt;Lookupvalue&gt;.
    /// </summary>
    public class Input : BaseWSField<Lookupvalue>    
    {
        
    }
    public class InputValue
    {
        private Input _inputField;
        private bool _display;
        /// <summary>
        /// Sets no input field and leaves the display flag false, so Display is false for any
        /// instance built this way.
        /// </summary>
        public InputValue()
        {
            key = string.Empty;
            value = string.Empty;
        }
        public InputValue(string Key, string Value, Input inputField, bool display = true)
        {
            key = Key;
            value = Value;
            _inputField = inputField;
            _display = display;
        }
        public string key { get; set; }
        public string value { get; set; }

        /// <summary>
        /// Requires both the display flag and a field that is not hidden; a null field counts as
        /// hidden.
        /// </summary>
        [JsonIgnore]
        public bool Display { get => _display && !(_inputField?.hidden ?? true); }
        [JsonIgnore]
        public Input InputField { get => _inputField; }

    }
}
