/*
 * Holds one broker search hit: a partner number and a name.
 */
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class BrokerSearchResult
    {
        public int partnerno { get; set; }
        public string name { get; set; }
    }
}
