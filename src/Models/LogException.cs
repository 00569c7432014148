/*
 * Copies a live Exception into plain strings and numbers, converting the inner exception chain
 * recursively. For a LormenoRestException, the message also includes its error list as indented
 * JSON.
 */
using System;
using System.Text.Json;

namespace CyneLix.RestModels.Models
{
    public class LogException
    {
        public int Id { get; set; }

        public LogException()
        {
        }

        public LogException(Exception exception)
        {
            // Writes the errors under LormenoError's lowercase JSON names, leaves out
            // CausedRollback, and puts "\r\n" after the plain message.
            if(exception is LormenoRestException lormenoRestException)
            {
                Message = exception.Message + "\r\n" + JsonSerializer.Serialize(lormenoRestException.ErrorList, new JsonSerializerOptions() {  WriteIndented = true});
            }
            else
            {
                Message = exception.Message;
            }
            ClassName = exception.GetType().Name;
            StackTrace = exception.StackTrace;
            Source = exception.Source;
            // Each level builds a new LogException, so a chain of three exceptions becomes three
            // nested objects ending in null.
            InnerException = exception.InnerException != null ? new LogException(exception.InnerException) : null;
            HResult = exception.HResult;
            HelpLink = exception.HelpLink;
        }

        public string ClassName { get; set; }
        public string StackTrace { get; set; }
        public string Source { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Recursive structure
        /// </summary>
        public LogException InnerException { get; set; }
        public int HResult { get; set; }
        public string HelpLink { get; set; }
    }
}
