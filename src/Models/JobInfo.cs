/*
 * Holds a job's string id and its description.
 */
namespace CyneLix.RestModels.Models
{
    public class JobInfo
    {
        public string jobid { get; set; }
        public string jobdescription { get; set; }
    }
}
