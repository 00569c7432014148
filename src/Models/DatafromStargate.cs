using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Defines the <see cref="ResidenceAddress" />.
    /// </summary>
    public class ResidenceAddress
    {
        /// <summary>
        /// Gets or sets the residenceno.
        /// </summary>
        [JsonPropertyName("residenceno")]
        public int ResidenceNo { get; set; }

        /// <summary>
        /// Gets or sets the streetaddress.
        /// </summary>
        [JsonPropertyName("streetaddress")]
        public string StreetAddress { get; set; }

        /// <summary>
        /// Gets or sets the apartmentno.
        /// </summary>
        [JsonPropertyName("apartmentno")]
        public int ApartmentNo { get; set; }

        /// <summary>
        /// Gets or sets the areacode.
        /// </summary>
        [JsonPropertyName("areacode")]
        public string Areacode { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        [JsonPropertyName("city")]
        public string City { get; set; }
    }

    /// <summary>
    /// Search input for residence lookup; country defaults to "SE" when not set.
    /// </summary>
    public class ResidenceSearchObject
    {
        /// <summary>
        /// Gets or sets the salesprocessno used to identify user.
        /// </summary>
        public int salesprocessno { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// SE default in webservice.
        /// </summary>
        public string country { get; set; } = "SE";

        /// <summary>
        /// Gets or sets the streetaddress.
        /// </summary>
        public string streetaddress { get; set; }

        /// <summary>
        /// Gets or sets the cityname.
        /// </summary>
        public string cityname { get; set; }
    }
}
