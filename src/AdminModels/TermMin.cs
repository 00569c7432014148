/*
 * Carries the short form of a term: it sits under an object type within a term group version, is
 * numbered by term and sub-term, and has a sort order.
 */
namespace CyneLix.RestModels.AdminModels
{
    public class TermMin
    {
        public int termgroupno { get; set; }
        public int termgroupversion { get; set; }
        public int objecttypeno { get; set; }
        public int termno { get; set; }
        public int subtermno { get; set; }
        public string selectiontype { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int sortorder { get; set; }
    }

}
