using System.Collections.Generic;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// The health declaration questions for one cover group.
    /// </summary>
    public class HealthDeclaration
    {
        public int coverno { get; set; }
        public List<HealthDeclarationQuestion> questions { get; set; } = new List<HealthDeclarationQuestion>();
    }
}
