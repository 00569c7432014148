/*
 * Maps the lowercase JSON names sessionno, username and usermustchangepassword onto PascalCase
 * properties.
 */
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class SessionCreateResponse
    {
        [JsonPropertyName("sessionno")]
        public int SessionNo { get; set; }
        [JsonPropertyName("username")]
        public string UserName { get; set; }
        [JsonPropertyName("usermustchangepassword")]
        public bool UserMustChangePassword { get; set; }
    }
}
