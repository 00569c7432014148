using System;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// One invoice on a policy. An invoice counts as due only when it is neither paid nor in the
    /// future; see NumberOfInvoicesDue.
    /// </summary>
    public class Invoice
    {
        public int invoiceno { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is a reminder fee.
        /// </summary>
        public bool isreminder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the invoice is paid.
        /// </summary>
        public bool ispaid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the invoice is a future invoice.
        /// </summary>
        public bool isfuture { get; set; }

        /// <summary>
        /// Nullable, unlike invoiceduedate, which always holds a value and defaults to
        /// DateTime.MinValue when absent.
        /// </summary>
        public DateTime? invoicedate { get; set; }

        public DateTime invoiceduedate { get; set; }

        public int paymentmethod { get; set; }

        public string paymentmethodname { get; set; }

        /// <summary>
        /// Gets or sets the invoicedocumentno.
        /// </summary>
        public uint invoicedocumentno { get; set; }

        /// <summary>
        /// Gets or sets the invoicetotalamount.
        /// </summary>
        public float invoicetotalamount { get; set; }

        /// <summary>
        /// Gets or sets the referenceno.
        /// </summary>
        public string referenceno { get; set; }
    }
}
