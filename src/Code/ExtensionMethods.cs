/*
 * Provides helpers for reading a policy response as form fields, for getting display names of
 * types and enum values, and for awaiting an async action on each list item in turn. FormFields
 * pairs each product dictionary entry with the policy data item of the same name. FieldByName
 * rebuilds that list and picks one field from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CyneLix.RestModels.Models;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Code
{
    public static class ExtensionMethods
    {

        /// <summary>
        /// Returns null for a null response and an empty list if anything inside throws; otherwise
        /// it returns one FormField per dictionary entry, in dictionary order.
        /// </summary>
        public static List<FormField> FormFields(this HandlePolicyResponse hpr)
        {

            if (hpr == null)
            {
                return null;
            }

            try
            {

                // If PolicyObject is null, reading data throws here, and the catch below turns
                // that into an empty list.
                var policyDataList = hpr.PolicyObject.data;
                var dictionary = hpr.PolicyObject?.ProductObject?.dictionary;
                // When the product has no dictionary, this falls back to the object-type
                // dictionary, and then to an empty list so Select still runs.
                if (dictionary == null) 
                {
                    dictionary = hpr.PolicyObject?.ProductObjectType?.dictionary ?? new List<ProductField>();
                }

                // Names are matched case-insensitively with ordinal rules, so field Premium pairs
                // with a data item named PREMIUM. With no match PolicyField stays null, and with
                // several matches the first one wins.
                var list = dictionary.Select(i =>
                {
                    return new FormField
                    {
                        Name = i.fieldname,
                        ProductField = i,
                        PolicyField = policyDataList.FirstOrDefault(j => string.Equals(j.name, i.fieldname, StringComparison.OrdinalIgnoreCase))
                    };
                }).ToList();

                return list;
            }
            catch (Exception )
            {
                Console.WriteLine("Exception in FormFields");
            }

            return new List<FormField>();
        }

        public static FormField FieldByName(this HandlePolicyResponse hpr, string fieldName)
        {
            // Builds the whole field list again on every call and compares names with
            // invariant-culture case-insensitivity. A null response yields null.
            return hpr.FormFields()?.FirstOrDefault(i => i.Name.Equals(fieldName, StringComparison.InvariantCultureIgnoreCase));
        }

        public static string GetDisplayName(this Type type)
        {
            // Uses the DisplayName attribute's text if one is found; otherwise it falls back to
            // the type's simple name, without its namespace.
            if (type.GetCustomAttributes().FirstOrDefault(i => i is DisplayNameAttribute) is DisplayNameAttribute attribute)
            {
                return attribute.DisplayName;
            }
            return type.Name;
        }


        public static string DisplayName(this Enum value)
        {
            // Looks for a Description attribute on the enum member's field. For example,
            // PaymentType.Undefined gives Ej angett, while ProductCategory.Bil has no attribute
            // and gives Bil.
            var attribute = (DescriptionAttribute)value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)
               .FirstOrDefault();

            if (attribute == null)
            {
                return value.ToString();
            }

            return attribute.Description;
        }

        /// <summary>
        /// Each call is awaited before the next one starts, so the actions run one at a time in
        /// list order. Changing the list during the loop makes the enumerator throw.
        /// </summary>
        public static async Task ForEachAsync<T>(this List<T> list, Func<T, Task> func)
        {
            foreach (var value in list)
                await func(value);
        }
    }
}
