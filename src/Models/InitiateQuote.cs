/*
 * Pairs a QueryProductResponse with InputValue key/value pairs; Values starts as an empty list.
 */
using System.Collections.Generic;

namespace CyneLix.RestModels.Models
{
    public class InitiateQuote
    {
        public QueryProductResponse Product { get; set; }
        public List<InputValue> Values { get; set; } = new List<InputValue>();
    }
}
