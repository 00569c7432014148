/*
 * AlternateLormenoError wraps an Error whose list of _Errors holds message and number pairs.
 * Without renaming attributes, JSON names match the underscore names under default settings.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

#nullable disable
namespace CyneLix.RestModels.Models
{
    public class AlternateLormenoError
    {
        public Error error { get; set; }
    }
    public class Error
    {
        public List<_Errors> _errors { get; set; } = new List<_Errors>();
    }
    public class _Errors
    {
        public string _errorMsg { get; set; }
        public int _errorNum { get; set; }
    }
}
