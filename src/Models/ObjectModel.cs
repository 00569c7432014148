/*
 * Holds one object model row and builds a display name by adding a model year range, when one
 * exists, to name.
 */
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class ObjectModel
    {
        public string name { get; set; }
        public int modelno { get; set; }
        public int yearfrom { get; set; }
        public int yearto { get; set; }
        public int hp { get; set; }
        /// <summary>
        /// Appends NameExtra to name: name "A" with yearfrom 0 and yearto 2015 gives "A
        /// Modellår:&amp;nbsp;-&amp;nbsp;2015", and with both years 0 it is just "A".
        /// </summary>
        [JsonIgnore]
        public string DisplayName { get => name + NameExtra; }

        [JsonIgnore]
        private string NameExtra
        {
            get
            {
                // A year of 0 counts as unknown. For example, yearfrom 2010 with yearto 0 gives "
                // Modellår:2010&nbsp;-&nbsp;".
                if(yearfrom!=0 || yearto!=0)
                {
                    return " Modellår:" + (yearfrom != 0 ? yearfrom.ToString() : "") + "&nbsp;-&nbsp;" + (yearto != 0 ? yearto.ToString() : "");
                }
                else
                {
                    return "";
                }
            }
        }
    }
}
