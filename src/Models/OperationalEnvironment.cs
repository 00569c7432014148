/*
 * OperationalEnvironment lists OperationalStatus entries. Each entry has an id, an overallstatus
 * string, a production flag, a timestamp and ServiceStatus entries, each with a name, type,
 * description, ok flag and error text. The lists start empty.
 */
using System.Collections.Generic;

#nullable disable

namespace CyneLix.RestModels.Models
{

    public class OperationalEnvironment
    {
        public List<OperationalStatus> environment { get; set; } = new List<OperationalStatus>();
    }

    public class ServiceStatus
    {
        public string name { get; set; }
        public string type { get; set; }
        public string description { get; set; }
        public bool ok { get; set; }
        public string error { get; set; }
    }

    public class OperationalStatus
    {

        public string id { get; set; }
        public string overallstatus { get; set; }
        public List<ServiceStatus> service { get; set; } = new List<ServiceStatus>();
        public bool isproduction { get; set; }
        public System.DateTime statusdatetime { get; set; }
    }
}
