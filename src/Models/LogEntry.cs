/*
 * One log record with id, session id, level, timestamp, category, description, content and stack
 * trace. Exception holds a LogException snapshot rather than a live Exception.
 */
using System;

namespace CyneLix.RestModels.Models
{
    public class LogEntry
    {
        public int Id { get; set; }
        public string LogSessionId { get; set; }
        public string Level { get; set; }
        public DateTime TimeStamp { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        public string Content { get; set; }
        public string StackTrace { get; set; }
        public LogException Exception { get; set; }
    }
}
