/*
 * Holds permission data shapes whose JSON keys are lowercase, mapped by JsonPropertyName onto
 * PascalCase properties; ExternalPermission has no members.
 */
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class ExternalPermission
    {
    }

    /// <summary>
    /// A person's permission on a policy.
    /// </summary>
    public class PolicyPermission
    {
        /// <summary>
        /// Properties serialize under these lowercase keys, so renaming a property keeps the wire
        /// format.
        /// </summary>
        [JsonPropertyName("personname")]
        public string PersonName { get; set; }
        [JsonPropertyName("personid")]
        public string PersonId { get; set; }
        [JsonPropertyName("permissionrole")]
        public string PermissionRole { get; set; }
        [JsonPropertyName("permissiontext")]
        public string PermissionText { get; set; }
    }
}
