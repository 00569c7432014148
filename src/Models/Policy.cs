/*
 * Holds one insurance policy as exchanged in JSON. It carries identity and version numbers, dates
 * that are mostly strings apart from the nullable inception date, status and payment settings,
 * decimal premium amounts, and lists of clients, partners, objects, dynamic fields, businesses and
 * locations.
 */
using FluentValidation;
using FluentValidation.Results;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class Policy
    {
        public int contractno { get; set; }
        public string oldcontractno { get; set; }
        public int contractversion { get; set; }
        public int cobno { get; set; }
        public int campaignno { get; set; }
        public int productno { get; set; }
        public int cobproductversion { get; set; }
        public int groupcontractno { get; set; }
        public string termdate { get; set; }
        /// <summary>
        /// Only the inception date is a real nullable DateTime; the other date fields stay strings
        /// and pass through unparsed.
        /// </summary>
        public DateTime? inceptiondate { get; set; }
        public string effectivefromdate { get; set; }
        public string effectivetodate { get; set; }
        public string effectiveenddate { get; set; }
        public string renewaldate { get; set; }
        public string nextrenewaldate { get; set; }
        public string contracttype { get; set; }
        public string contractstatus { get; set; }
        public int paymentmethod { get; set; }
        public int bankpartnerno { get; set; }
        public int installment { get; set; }
        public DistributionMethod distributionmethod { get; set; }
        public int distributioncode { get; set; }
        public bool sendcompanycancellation { get; set; }
        public int companyunitno { get; set; }
        /// <summary>
        /// Premium, tax and fee amounts use decimal, so unlike the float amounts in price matrices
        /// they hold exact currency values.
        /// </summary>
        public decimal annualpremiumgross { get; set; }
        public decimal annualtax { get; set; }
        public decimal installmentfee { get; set; }
        public int minturnover { get; set; }
        public int maxturnover { get; set; }
        /// <summary>
        /// Every list starts empty, so a newly built policy serializes with [] rather than null,
        /// though a payload holding null still replaces them.
        /// </summary>
        public List<ClientReference> clients { get; set; } = new List<ClientReference>();
        public List<Businesspartner> businesspartners { get; set; } = new List<Businesspartner>();
        public List<PolicyObject> objects { get; set; } = new List<PolicyObject>();
        public List<PolicyField> data { get; set; } = new List<PolicyField>();
        /// <summary>
        /// recommendation has no default and stays null unless set.
        /// </summary>
        public Recommendation recommendation { get; set; }

        //Fastigheter
        public List<InsuredBusiness> businesses { get; set; } = new List<InsuredBusiness>();
        public List<BusinessLocation> locations { get; set; } = new List<BusinessLocation>();
    }
}
