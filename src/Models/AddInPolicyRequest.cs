/*
 * Models for a bank choice and an insurance product cover, shaped for JSON and XML serialization.
 * Bank exposes its legal-person flag again under a second name that neither serializer writes.
 * ProductCover keeps the raw name as it arrives in JSON and derives a display name from it. It
 * also flags covers that cannot be chosen, and picks a description for its termno from one of two
 * static tables, with the display name deciding which table.
 */
using System;
using System.Collections.Generic;
using FluentValidation;

namespace CyneLix.RestModels.Models
{
    public class Bank
    {
        public bool legalperson { get; set; }
        public bool naturalperson { get; set; }
        public int bankpartnerno { get; set; }
        public string name { get; set; }

        /// <summary>
        /// Read-only alias of legalperson; both serializers ignore it, so it adds nothing to the
        /// payload.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool AllowCompany => legalperson;
    }

    public class ProductCover
    {
        /// <summary>
        /// Key into the description tables below; subtermno and objectgroupno play no part in
        /// choosing the text.
        /// </summary>
        public int termno { get; set; }
        public int subtermno { get; set; }
        public int objectgroupno { get; set; }
        /// <summary>
        /// The raw name is bound to the JSON property "name", while the computed name below is
        /// ignored by JSON, so the two never collide on read or write.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("name")]
        public string _name { get; set; }
        /// <summary>
        /// Strips every asterisk from the raw name, e.g. "A*B" becomes "AB"; a null raw name throws
        /// here, and Description reads this property too.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public string name => _name.Replace("*", "");
        public string selectiontype { get; set; }
        public string grouping { get; set; }
        /// <summary>
        /// True for every selectiontype except exactly "E" or "S", compared case-sensitively; "e"
        /// or an empty string counts as disabled, and a null selectiontype throws.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsDisabled => !(selectiontype.Equals("E") || selectiontype.Equals("S"));
        public int sortorder { get; set; }
        public bool istax { get; set; }
        public bool usesamedeductionasobject { get; set; }
        public string deduction { get; set; }
        public string preamble { get; set; }
        public string description { get; set; }

        /// <summary>
        /// Default description texts keyed by termno, some holding HTML list markup with CRLF line
        /// breaks, which shows as raw markup unless rendered as HTML. Keys 4 and 12 share the same
        /// text.
        /// </summary>
        private static readonly Dictionary<int, string> Descriptions = new Dictionary<int, string>()
        {
            { 1, "Trafikförsäkring måste du ha enligt lag när din bil är i trafik. Den ersätter personskador på förare, passagerare och utomstående vid en trafikolycka. Försäkringen ersätter även skador på annans egendom som du orsakar med din bil."},
            { 11, "Allriskdelen\u00A0ersätter:\r\n<ul>\r\n<li>skada i kupé och bagageutrymme</li>\r\n<li>skadad, stulen eller förlorad bilnyckel och/eller bilnyckelkort</li>\r\n<li>sanering av bränsletank vid feltankning</li>\r\n</ul>" },
            { 3, "Du kan få ersättning om din bil skadas genom brand, blixtnedslag eller explosion. Branddelen gäller även för skada som uppstår på grund av kortslutning i elektriska kablar."},
            { 4, "Glasdelen gäller vid skador på vindruta, sidoruta eller bakruta. Om vindrutan bara repareras behöver du inte betala någon självrisk."},
            { 12, "Glasdelen gäller vid skador på vindruta, sidoruta eller bakruta. Om vindrutan bara repareras behöver du inte betala någon självrisk."},
            { 5, "Maskin- och elektronikdelen gäller för bil som är högst 8 år gammal och som körts högst 12 000 mil. Den lämnar ersättning för plötsligt och oförutsedd skada som direkt påverkar bilens funktion."},
            { 7, "Du kan få ersättning för advokat- och rättegångskostnader vid tvister som kan uppstå vid till exempel köp och försäljning av bilen."},
            { 8, "Du får ersättning om din bil stjäls, rånas eller skadas vid stöldförsök. Även utrustning och tillbehör till bilen omfattas, exempelvis sommar- och vinterhjul. Om din bil inte återfinns får du ersättning 30 dagar efter att du gjort anmälan till oss och polisen."},
            { 6, "Vägassistansdelen\u00A0ersätter kostnader för transport av personer och bil om du råkar ut för en olycka eller drabbas av driftstopp. Du får även ersättning för\r\n<ul>\r\n<li>reparation på plats om det kostar mindre än att bärga bilen till närmaste verkstad</li>\r\n<li>arbetskostnad vid hjulbyte på grund av punktering</li>\r\n<li>transport av drivmedel vid bränslebrist</li>\r\n<li>bärgningskostnad oavsett fel på bilen</li>\r\n</ul>" },
            { 9, "Du får ersättning för skador på bilen vid trafikolycka, skadegörelse eller annan yttre olyckshändelse."},
            { 16, "Vid skada genom kollision med djur som plötsligt och oförutsett kommit ut på körbanan reduceras vald självrisk med 50 procent."},
            { 13, "Vid skada genom skadegörelse reduceras vald självrisk med 50 procent."}
        };

        /// <summary>
        /// Alternate table with the same keys and the same texts, except for termno 5, 13 and 16,
        /// whose limits and deduction reduction differ.
        /// </summary>
        private static readonly Dictionary<int, string> DescriptionsSaab = new Dictionary<int, string>()
        {
            { 1, "Trafikförsäkring måste du ha enligt lag när din bil är i trafik. Den ersätter personskador på förare, passagerare och utomstående vid en trafikolycka. Försäkringen ersätter även skador på annans egendom som du orsakar med din bil."},
            { 11, "Allriskdelen\u00A0ersätter:\r\n<ul>\r\n<li>skada i kupé och bagageutrymme</li>\r\n<li>skadad, stulen eller förlorad bilnyckel och/eller bilnyckelkort</li>\r\n<li>sanering av bränsletank vid feltankning</li>\r\n</ul>" },
            { 3, "Du kan få ersättning om din bil skadas genom brand, blixtnedslag eller explosion. Branddelen gäller även för skada som uppstår på grund av kortslutning i elektriska kablar."},
            { 4, "Glasdelen gäller vid skador på vindruta, sidoruta eller bakruta. Om vindrutan bara repareras behöver du inte betala någon självrisk."},
            { 12, "Glasdelen gäller vid skador på vindruta, sidoruta eller bakruta. Om vindrutan bara repareras behöver du inte betala någon självrisk."},
            { 5, "Maskin- och elektronikdelen gäller för bil som är högst 10 år gammal och som körts högst 15 000 mil. Den lämnar ersättning för plötsligt och oförutsedd skada som direkt påverkar bilens funktion."},
            { 7, "Du kan få ersättning för advokat- och rättegångskostnader vid tvister som kan uppstå vid till exempel köp och försäljning av bilen."},
            { 8, "Du får ersättning om din bil stjäls, rånas eller skadas vid stöldförsök. Även utrustning och tillbehör till bilen omfattas, exempelvis sommar- och vinterhjul. Om din bil inte återfinns får du ersättning 30 dagar efter att du gjort anmälan till oss och polisen."},
            { 6, "Vägassistansdelen\u00A0ersätter kostnader för transport av personer och bil om du råkar ut för en olycka eller drabbas av driftstopp. Du får även ersättning för\r\n<ul>\r\n<li>reparation på plats om det kostar mindre än att bärga bilen till närmaste verkstad</li>\r\n<li>arbetskostnad vid hjulbyte på grund av punktering</li>\r\n<li>transport av drivmedel vid bränslebrist</li>\r\n<li>bärgningskostnad oavsett fel på bilen</li>\r\n</ul>" },
            { 9, "Du får ersättning för skador på bilen vid trafikolycka, skadegörelse eller annan yttre olyckshändelse."},
            { 16, "Vid skada genom kollision med djur som plötsligt och oförutsett kommit ut på körbanan reduceras vald självrisk med 100 procent."},
            { 13, "Vid skada genom skadegörelse reduceras vald självrisk med 100 procent."}
        };

        /// <summary>
        /// Ignored by both serializers and computed anew on every read.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore]
        public string Description
        {
            get
            {
                // Lowercases the display name and checks for a fixed marker substring to choose
                // the alternate table, else the default one; a termno missing from the chosen
                // table, e.g. 2 or 10, yields a fixed placeholder text instead of throwing.
                return name.ToLower().Contains("saab") ? DescriptionsSaab.GetValueOrDefault(termno, $"Saknar beskrivning") : Descriptions.GetValueOrDefault(termno, $"Saknar beskrivning");
            }
        }
    }
}
