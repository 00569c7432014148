namespace CyneLix.RestModels.QuoteDisplayModel
{
    /// <summary>
    /// One validation message and the field it belongs to.
    /// </summary>
    public class ValidationMessage
    {
        public string FieldName { get; set; }
        public string Message { get; set; }
    }
}
