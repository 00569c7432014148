using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Defines the <see cref="Covergroup" />.
    /// </summary>
    public class Covergroup
    {
        /// <summary>
        /// Gets or sets the covergroupno.
        /// </summary>
        public int covergroupno { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Gets or sets the sortorder.
        /// </summary>
        public int sortorder { get; set; }

        /// <summary>
        /// Gets or sets the selectiontype.
        /// </summary>
        public string selectiontype { get; set; }

        /// <summary>
        /// Gets or sets the covers.
        /// </summary>
        public List<ProductCover> covers { get; set; } = new List<ProductCover>();
    }

    /// <summary>
    /// Defines the <see cref="Paymentinfo" />.
    /// </summary>
    public class Paymentinfo
    {
        /// <summary>
        /// Gets or sets the paymentmethodno.
        /// </summary>
        public int paymentmethodno { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Gets or sets the sortorder.
        /// </summary>
        public int sortorder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether iseinvoice.
        /// </summary>
        public bool iseinvoice { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ispeppolinvoice.
        /// </summary>
        public bool ispeppolinvoice { get; set; }

        /// <summary>
        /// Gets or sets the installments.
        /// </summary>
        public List<ProductInstallment> installments { get; set; } = new List<ProductInstallment>();

        /// <summary>
        /// Gets or sets the banks for paymentmethodno 3 - autogiro.
        /// </summary>
        public List<Bank> banklist { get; set; } = new List<Bank>();
    }

    /// <summary>
    /// Defines the <see cref="ProductInstallment" />.
    /// </summary>
    public class ProductInstallment
    {
        /// <summary>
        /// Gets or sets the installment.
        /// </summary>
        public int installment { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Gets or sets the minimumpremium.
        /// </summary>
        public decimal minimumpremium { get; set; }

        /// <summary>
        /// Gets or sets the invoicefees.
        /// </summary>
        public List<Invoicefee> invoicefees { get; set; } = new List<Invoicefee>();

        /// <summary>
        /// Gets or sets the sortorder.
        /// </summary>
        public int sortorder { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="Invoicefee" />.
    /// </summary>
    public class Invoicefee
    {
        /// <summary>
        /// Gets or sets the distributionmethod.
        /// </summary>
        public int distributionmethod { get; set; }

        /// <summary>
        /// Gets or sets the effectivefromdate.
        /// </summary>
        public string effectivefromdate { get; set; }

        /// <summary>
        /// Gets or sets the fee.
        /// </summary>
        public float fee { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="Distributionmethod" />.
    /// </summary>
    public class Distributionmethod
    {
        /// <summary>
        /// Gets or sets the distributionmethod.
        /// </summary>
        public DistributionMethod distributionmethod { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether email is to use.
        /// </summary>
        public bool isemail { get; set; }

        /// <summary>
        /// Gets or sets the sortorder.
        /// </summary>
        public int sortorder { get; set; }
    }
}
