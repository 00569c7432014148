/*
 * Describes one job parameter: a number, string label, value and type, and a visibility flag.
 */
namespace CyneLix.RestModels.Models
{
    public class JobParameter
    {
        public int parameterno { get; set; }
        public string parameterlabel { get; set; }
        public string parametervalue { get; set; }
        public string parametertype { get; set; }
        public bool parameterisvisible { get; set; }
    }
}
