/*
 * A lightweight reference to a quote form that can be copied from a QuoteFormDefinition. The
 * parameterless constructor serves object initializers and deserializers. The other constructor
 * copies only the listed identity, key and text properties.
 */
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.AdminModels
{
    public class QuoteFormReference
    {
        public QuoteFormReference()
        {

        }

        public QuoteFormReference(QuoteFormDefinition qfd)
        {
            Id = qfd.Id;
            cobno = qfd.cobno;
            productno = qfd.productno;
            version = qfd.version;
            termgroupno = qfd.termgroupno;
            termgroupversion = qfd.termgroupversion;
            objecttypeno = qfd.objecttypeno;
            Name = qfd.Name;
            Description = qfd.Description;    
        }

        public int Id { get; set; }
        public int cobno { get; set; }
        public int productno { get; set; }
        public int version { get; set; }
        /// <summary>
        /// These three are nullable. A null value never equals an int in the comparisons made by
        /// Compose or FormReferenceFor, so such a reference is left out of those matches.
        /// </summary>
        public int? termgroupno { get; set; }
        public int? termgroupversion { get; set; }
        public int? objecttypeno { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
