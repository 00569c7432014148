/*
 * Models for a client record and a client's insurance overview. ClientResponse and PolicyHolder
 * hold payment and person data as short codes, and the payment-type code is translated through a
 * shared static table. ClientInsuranceOverview takes its first client and flattens that client's
 * policy holders into policies, tips and unpaid invoices, recomputed on each read. Each
 * PolicyHolderPolicy binds several JSON lists under other property names and exposes their first
 * items, linking the first repayment back to its policy.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using FluentValidation;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Code;
using System.Linq;

namespace CyneLix.RestModels.Models
{
    public static class LookUps
    {
        /// <summary>
        /// Public, mutable static field shared by every caller; the reverse lookup in
        /// ClientResponse expects each code to appear once.
        /// </summary>
        public static Dictionary<PaymentType, string> PaymentTypeLookUp = new Dictionary<PaymentType, string>
        {
            {PaymentType.Bankkonto, "BA"},
            {PaymentType.BankGiro, "BG" },
            {PaymentType.Postgiro, "PG"}
        };
    }

    public class ClientResponse
    {
        [XmlIgnore]
        [JsonIgnore]
        public PaymentType PaymentType 
        {
            // Reverse lookup by code; an unknown, empty or null code matches nothing and yields
            // the key of a default pair, which is the enum's zero value.
            get => LookUps.PaymentTypeLookUp.FirstOrDefault(i => i.Value == paymenttype).Key;
            set 
            { 
                if(LookUps.PaymentTypeLookUp.TryGetValue(value, out var code))
                {
                    paymenttype = code;
                }
                else
                {
                    // A payment type with no code in the table stores an empty string instead of
                    // keeping the old code.
                    paymenttype = "";
                }
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsCompany => persontype == "L";
        
        public int clientno { get; set; }
        public string organizationno { get; set; }
        public string clientname { get; set; }
        public string clientfirstname { get; set; }
        public string clientlastname { get; set; }
        public string clientgivenname { get; set; }
        public string country { get; set; }
        [AllowUserUpdate]
        public string homephonenumber { get; set; }
        [AllowUserUpdate]
        public string mobilephonenumber { get; set; }
        [AllowUserUpdate]
        public string email { get; set; }
        [AllowUserUpdate]
        public string contactperson { get; set; }
        public string turnoverperiod { get; set; }
        public float turnovernordic { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public float turnovernordicInKronor {
            // Unlike the integer version on InsuredBusiness, this keeps fractions: 12.3456 reads
            // as about 12345.6.
            get => turnovernordic * 1000;
            set => turnovernordic = value / 1000;
        }
        public int noofemployee { get; set; }
        public bool classifiedinformation { get; set; }
        public bool isdeceased { get; set; }
        [AllowUserUpdate]
        public bool acceptsadvertising { get; set; }
        public string persontype { get; set; }
        [AllowUserUpdate]
        public string paymenttype { get; set; }
        public string accountno { get; set; }
        [AllowUserUpdate]
        public string clearingno { get; set; }
        public List<Address> addresses { get; set; } = new List<Address>();
        public List<Business> businesses { get; set; } = new List<Business>();
    }

    public class PolicyHolder
    {
        public int clientno { get; set; }
        public string policyholderorgno { get; set; }
        public string policyholdername { get; set; }
        public string persontype { get; set; }
        public string paymenttype { get; set; }
        public string clearingno { get; set; }
        public string accountno { get; set; }
        [XmlIgnore][JsonIgnore]
        public bool IsCompany => persontype == "L";
        

        public List<PolicyHolderPolicy> policy { get; set; } = new List<PolicyHolderPolicy>();
    }

    public class ClientInsuranceOverview
    {
        [JsonIgnore]
        [XmlIgnore]
        public IEnumerable<PolicyHolder> PolicyHolders => Client?.policyholder ?? new List<PolicyHolder>();

        [JsonIgnore]
        [XmlIgnore]
        public IEnumerable<PolicyHolderPolicy> Policies =>
            PolicyHolders.SelectMany(i => i.policy);

        [JsonIgnore]
        [XmlIgnore]
        public IEnumerable<PolicyHolderPolicy> Tips =>
            PolicyHolders.Where(i => i.persontype == "N").SelectMany(i => i.policy.Where(j =>
                new[] {"Q", "R"}.Contains(j.contractstatus) &&
                (j.validtodate != null ? j.validtodate >= DateTime.Today : true)
                )) ?? new List<PolicyHolderPolicy>();

        [JsonIgnore]
        [XmlIgnore]
        public IEnumerable<Invoice> Unpaid =>
            PolicyHolders.SelectMany(p => p.policy?.Where(q => q.contractstatus == "A" && q.invoice != null).SelectMany(i => i.invoice?.Where(j => !j.ispaid && j.invoiceno > 0)) ?? null) ?? new List<Invoice>();

        /// <summary>
        /// Null when the client list is empty.
        /// </summary>
        [JsonIgnore]
        public OverviewClient Client => client.FirstOrDefault();
        public List<OverviewClient> client { get; set; } = new List<OverviewClient>();
    }

    public class PolicyHolderPolicy
    {
        public uint contractno { get; set; }
        public int contractversion { get; set; }
        public string contractstatus { get; set; }
        public int cobno {get; set;}
        public int productno { get; set; }
        public string productname { set; get; }
        public int externalproductno { get; set; }
        public int saleschannelproductno { get; set; }
        public int installment { get; set; }
        public string installmentname { get; set; }
        public int paymentmethodno { get; set; }
        public string paymentmethodname { set; get; }
        public int distributionmethod { get; set; }
        public string distributionmethodname { get; set; }
        public List<Wording> wording { get; set; } = new List<Wording>();
        public float annualpremiumgross { get; set; }
        public float installmentfee { get; set; }
        public bool hasjointinvoicing { get; set; }
        public DateTime termdate { get; set; }
        public DateTime nextrenewaldate { get; set; }
        public DateTime? inceptiondate { get; set; }
        public DateTime? validtodate { get; set; }
        /// <summary>
        /// The JSON name "policyinformation" maps to this list, while the single-item view below is
        /// ignored by JSON, so the names do not clash.
        /// </summary>
        [JsonPropertyName("policyinformation")]
        public List<PolicyInformation> policyinformationlist { get; set; } = new List<PolicyInformation>();
        [JsonIgnore]
        public PolicyInformation policyinformation => policyinformationlist.FirstOrDefault();
        public List<PolicyObject> objects { get; set; } = new List<PolicyObject>();
        public object renewalquote { get; set; }
        public List<Invoice> invoice { get; set; } = new List<Invoice>();
        [JsonPropertyName("permission")]
        public List<PolicyPermission> permissionusers { get; set; } = new List<PolicyPermission>();
        [JsonPropertyName("repayment")]
        public List<Repayment> repaymentlist { get; set; } = new List<Repayment>();
        [JsonIgnore]
        public Repayment Repayment
        {
            // Each read sets the first repayment's Policy back-reference to this policy, so that
            // link exists only once this property has been read; null when there are no
            // repayments.
            get
            {
                var returnValue = repaymentlist.FirstOrDefault();
                if (returnValue != null) returnValue.Policy = this;
                return returnValue;
            }
        }
        [XmlIgnore]
        [JsonIgnore]
        public Wording Wording => wording?.FirstOrDefault();
        [XmlIgnore]
        [JsonIgnore]
        public PolicyObject Object => objects.OrderBy(i => i.objectno).FirstOrDefault();
    }
}
