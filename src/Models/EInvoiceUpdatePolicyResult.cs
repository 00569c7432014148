/*
 * Carries one message with the fields of LormenoError plus an untyped CallStack, but has no
 * JsonPropertyName attributes, so its JSON names follow the serializer's naming policy.
 */
#nullable disable

namespace CyneLix.RestModels.Models
{
    public class EInvoiceUpdatePolicyResult
    {

        public int MessageNo { get; set; }
        public string MessageType { get; set; }
        public string MessageText { get; set; }
        public string TechnicalMessageText { get; set; }
        public string FieldName { get; set; }
        public string ProgramName { get; set; }
        public object CallStack { get; set; }

    }
}
