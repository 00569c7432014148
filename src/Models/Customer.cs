/*
 * Declares distribution methods and payment types; the PaymentType members carry Swedish
 * Description labels, which DisplayName returns in place of the member name.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public enum DistributionMethod
    {
        None,
        Mail,
        Email,
        EInvoice,
        PeppolInvoice
    }

    public enum PaymentType
    {
        [Description("Ej angett")]
        Undefined,
        [Description("Bankkonto")]
        Bankkonto,
        [Description("Postgiro")]
        Postgiro,
        [Description("Bankgiro")]
        BankGiro
    }
}
