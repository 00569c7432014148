/*
 * Carries an interest type's number and description, keyed within a term group by group number and
 * version.
 */
namespace CyneLix.RestModels.AdminModels
{
    public class InsuredInterestTypeMin
    {
        public int termgroupno { get; set; }
        public int termgroupversion { get; set; }
        public int interesttypeno { get; set; }
        public string description { get; set; }
      
    }

}
