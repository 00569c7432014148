using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Defines the <see cref="Repayment" />.
    /// </summary>
    public class Repayment
    {
        /// <summary>
        /// JSON names are lowercase and map onto PascalCase properties.
        /// </summary>
        [JsonPropertyName("paymentid")]
        public string PaymentId { get; set; }
        [JsonPropertyName("paymenttype")]
        public string PaymentType { get; set; }
        [JsonPropertyName("paymentdate")]
        public DateTime? PaymentDate { get; set; }
        [JsonPropertyName("amount")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Back-reference to the owning policy, excluded from both XML and JSON output so
        /// serialisation does not loop.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public PolicyHolderPolicy Policy { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="AutomaticRepayment" />.
    /// </summary>
    public class AutomaticRepayment
    {
        /// <summary>
        /// Gets or sets the contractno.
        /// </summary>
        public UInt32 contractno { get; set; }

        /// <summary>
        /// Gets or sets the repaymentids.
        /// </summary>
        public List<string> repaymentids { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="Payment" />.
    /// </summary>
    public class Payment
    {
        /// <summary>
        /// Amount is a double here, while Repayment.Amount is a decimal.
        /// </summary>
        [JsonPropertyName("amount")]
        public double amount { get; set; }
        [JsonPropertyName("referenceno")]
        public string paymentreferenceno { get; set; }
        [JsonPropertyName("paymentdate")]
        public DateTime paymentdate { get; set; }
        [JsonPropertyName("recordno")]
        public string paymentrecordno { get; set; }
    }
}
