namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// A premises together with the location it stands on.
    /// </summary>
    public class PremiseWithLocation
    {
        public BusinessLocation Location { get; set; }
        public Premises Premise { get; set; }
    }
}
