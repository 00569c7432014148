/*
 * Serializes BasePanel-derived objects polymorphically with System.Text.Json. Reading finds the
 * concrete class by matching the simple name in the JSON "$type" property against the concrete
 * BasePanel subclasses in the loaded assemblies, then deserializes the whole object as that class.
 * Writing serializes by the object's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Code
{
    public class BasePanelConverter : JsonConverter<BasePanel>
    {
        private readonly IEnumerable<Type> _types;

        public BasePanelConverter()
        {
            var panelType = typeof(BasePanel);
            // The query is deferred, so the assemblies are scanned again on each Read rather than
            // once here; types loaded after construction are therefore still found.
            _types = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(s => s.GetTypes())
                .Where(p => panelType.IsAssignableFrom(p) && p.IsClass && !p.IsAbstract);
        }

        public override BasePanel? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                // An array or scalar token where a panel is expected fails here.
                throw new JsonException();
            }
            using (JsonDocument jsonDocument = JsonDocument.ParseValue(ref reader))
            {
                if (!jsonDocument.RootElement.TryGetProperty("$type", out JsonElement typeProperty))
                {
                    throw new JsonException();
                }
                // Only Type.Name is compared, so if two subclasses share a name in different
                // namespaces, whichever is enumerated first wins.
                var type = _types.FirstOrDefault(x => x.Name == typeProperty.GetString());
                if (type == null)
                {
                    throw new JsonException();
                }
                // Deserializing as the concrete subclass means this BasePanel converter does not
                // handle the root again. Passing the same options keeps it active for nested
                // BasePanel properties.
                return (BasePanel?)JsonSerializer.Deserialize(jsonDocument.RootElement.GetRawText(), type, options);
            }
        }

        public override void Write(Utf8JsonWriter writer, BasePanel value, JsonSerializerOptions options)
        {
            // Serializing by the runtime type writes the subclass's own properties; serializing as
            // BasePanel would route back into this converter.
            JsonSerializer.Serialize(writer, value, value.GetType(), options);
        }
    }
}
