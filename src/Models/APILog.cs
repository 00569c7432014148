/*
 * Logs one API session: ApiLog holds the session number, user id, partner number and IP address,
 * and a list of FunctionCall entries, each with a function name, start and end times and untyped
 * input, output and return values.
 */
using System;
using System.Collections.Generic;

namespace CyneLix.RestModels.Models
{
    public class ApiLog
    {
        public int SessionNo { get; set; }
        public string IdUser { get; set; }
        public int PartnerNo { get; set; }
        public string IpAddress { get; set; }
        public List<FunctionCall> Call { get; set; } = new List<FunctionCall>();
    }

    public class FunctionCall
    {
        public string Function { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public object InputData { get; set; }
        public object OutputData { get; set; }
        public object ReturnValue { get; set; }
    }
}
