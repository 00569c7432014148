namespace CyneLix.RestModels.QuoteDisplayModel
{
    /// <summary>
    /// Identifies a stored quote form by product, and optionally by term group, version and object type.
    /// </summary>
    public class QuoteFormDefinition
    {
        public int Id { get; set; }
        public int cobno { get; set; }
        public int productno { get; set; }
        public int version { get; set; }
        public int? termgroupno { get; set; }
        public int? termgroupversion { get; set; }
        public int? objecttypeno { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
