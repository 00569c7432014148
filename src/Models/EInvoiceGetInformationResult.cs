/*
 * Groups e-invoice entries with one email string. Each nested Einvoice row has a contract number,
 * product name, bank name, object description, client number, paymenttaskno and einvoiceexist,
 * which is a string rather than a bool.
 */
using System.Collections.Generic;

#nullable disable

namespace CyneLix.RestModels.Models
{
    public class EInvoiceGetInformationResult
    {

        public List<Einvoice> einvoice { get; set; } = new List<Einvoice>();
        public string email { get; set; }

        public class Einvoice
        {
            public int contractno { get; set; }
            public string productname { get; set; }
            public string einvoiceexist { get; set; }
            public string bankname { get; set; }
            public string objectdescription { get; set; }
            public int clientno { get; set; }
            public int paymenttaskno { get; set; }
        }
    }
}
