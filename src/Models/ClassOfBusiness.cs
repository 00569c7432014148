/*
 * Describes a class of business in two shapes: a minimal number-and-name form, and a full form
 * that inherits it and adds selectability, user identifiers and a registration date.
 */
using System;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Defines the <see cref="ClassOfBusinessMin" />.
    /// </summary>
    public class ClassOfBusinessMin
    {
        public int cobno { get; set; }
        public string cobname { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="ClassOfBusiness" />.
    /// </summary>
    public class ClassOfBusiness : ClassOfBusinessMin
    {
        public bool isselectable { get; set; }
        public string iduserpaymentapprover { get; set; }
        public string externalcobname { get; set; }
        public string iduser { get; set; }
        public DateTime registrationdate { get; set; }
    }


}
