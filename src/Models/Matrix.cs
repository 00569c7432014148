/*
 * Models a price matrix. Dimensions list the selectable values, extras list optional covers, and
 * each price row is keyed by a first-dimension value and carries premium, tax, fees, its
 * installment schedule and extra cover premiums.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Linq;

namespace CyneLix.RestModels.Models
{
    public class Matrix
    {
        public int numdimensions { get; set; }
        public List<Dimension> dimensions { get; set; } = new List<Dimension>();
        public List<Extra> extras { get; set; } = new List<Extra>();
        public List<Price> prices { get; set; } = new List<Price>();
    }

    public class Dimension
    {
        public int no { get; set; }
        public string fieldname { get; set; }
        public string description { get; set; }
        public List<Value> values { get; set; } = new List<Value>();
    }

    public class Value
    {
        public string id { get; set; }
        public string description { get; set; }
    }

    public class Extra
    {
        public string id { get; set; }
        public string covertype { get; set; }
        public string description { get; set; }
        public string valid { get; set; }
    }

    public class Price
    {
        public string dimensionno1id { get; set; }
        public float annualpremiumgross { get; set; }
        public float tax { get; set; }
        public float installmentfee { get; set; }
        public float invoicefee { get; set; }
        public float cost { get; set; }
        public float totalcost { get; set; }
        /// <summary>
        /// Sums the installments' integer totals on every read and is serialized as a read-only
        /// property; installments of 500, 500 and 520 give 1520, an empty list gives 0, and the
        /// list must not be null.
        /// </summary>
        public int totalannualamount => installments.Sum(i => i.totalamount);
        public List<MatrixInstallment> installments { get; set; } = new List<MatrixInstallment>();
        public List<Extracover> extracover { get; set; } = new List<Extracover>();
    }

    /// <summary>
    /// Lets numeric members such as totalamount be read from JSON strings like "520" as well as
    /// from numbers; the string-typed amount fields keep their text as given.
    /// </summary>
    [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
    public class MatrixInstallment
    {
        public string no { get; set; }
        public System.DateTime duedate { get; set; }
        public string effectivefromdate { get; set; }
        public string effectivetodate { get; set; }
        public string amount { get; set; }
        public string installmentfee { get; set; }
        public string invoicefee { get; set; }
        public int totalamount { get; set; }
    }

    public class Extracover
    {
        public float annualpremiumgross { get; set; }
        public float cost { get; set; }
        public float tax { get; set; }
        public int termno { get; set; }
        public int subtermno { get; set; }
    }
}
