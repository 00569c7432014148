/*
 * LormenoRestException is an ApplicationException that carries a list of LormenoError entries.
 * MessageType, ToString and UserMessage read that list on each call, so they also show entries
 * added after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class LormenoRestException : ApplicationException
    {
        public List<LormenoError> ErrorList { get; set; } = new List<LormenoError>();

        public LormenoRestException(string message) : base(message)
        {

        }

        /// <summary>
        /// Reads only the first error. An empty list, or a null MessageType on the first entry,
        /// gives "Information".
        /// </summary>
        public string MessageType => ErrorList.FirstOrDefault()?.MessageType ?? "Information";

        /// <summary>
        /// Writes one line per error and joins the lines with "&lt;br/&gt;". With no errors the
        /// result is an empty string, and the constructor message is not included.
        /// </summary>
        public override string ToString()
        {
            return string.Join("<br/>", ErrorList.Select(i => string.Format("WS Error: {0} -{1} - {2} - {3}- {4}", i.MessageNo, i.MessageType, i.ProgramName, i.MessageText, i.TechnicalMessageText)));
        }

        /// <summary>
        /// Joins only the MessageText values; for example, texts "A" and "B" give "A&lt;br/&gt;B"
        /// by default.
        /// </summary>
        public string UserMessage(string separator = "<br/>")
        {
            return string.Join(separator, ErrorList.Select(i => i.MessageText));
        }
    }

    public class LormenoError
    {
        [JsonPropertyName("messageno")]
        public int MessageNo { get; set; }
        [JsonPropertyName("messagetype")]
        public string MessageType { get; set; }
        [JsonPropertyName("messagetext")]
        public string MessageText { get; set; }
        [JsonPropertyName("technicalmessagetext")]
        public string TechnicalMessageText { get; set; }
        [JsonPropertyName("fieldname")]
        public string FieldName { get; set; }
        [JsonPropertyName("programname")]
        public string ProgramName { get; set; }
        /// <summary>
        /// System.Text.Json never reads or writes this value, so only code can set it.
        /// </summary>
        [JsonIgnore]
        public bool CausedRollback { get; set; }
    }
}
