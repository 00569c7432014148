using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Defines the <see cref="PolicyInformation" />.
    /// </summary>
    public class PolicyInformation
    {
        /// <summary>
        /// Gets or sets the informationkey.
        /// The key that identifies the information (menu, column, row).
        /// </summary>
        public string informationkey { get; set; }

        /// <summary>
        /// Gets or sets the informationlabel.
        /// The information description.
        /// </summary>
        public string informationlabel { get; set; }

        /// <summary>
        /// Gets or sets the informationtext.
        /// The information description.
        /// </summary>
        public string informationtext { get; set; }
    }
}
