using FluentValidation;
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Code
{
    /// <summary>
    /// Can be put as an attribute to a property like: [AllowUserUpdate].
    /// </summary>
    public class AllowUserUpdateAttribute : Attribute
    {
        public AllowUserUpdateAttribute() { }
    }

    /// <summary>
    /// Copies property values between two objects of the same type.
    /// </summary>
    public static class PropertyUpdater
    {
        /// <summary>
        /// Usage example (but use your service to do this instead): policyholder.Update(model, customerService.User.IsAuthenticated ? false : true);
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="updateAll"></param>
        public static void Update<T>(this T source, T target, bool updateAll = false) where T : class
        {
            //Loop over properties in the source class, and update the target only if the property has been marked with [AllowUserUpdateAttribute].
            foreach (PropertyInfo info in source.GetType().GetProperties().Where(i => i.CanWrite && i.CanRead).Where(i => updateAll || Attribute.IsDefined(i, typeof(AllowUserUpdateAttribute))))
            {
                info.SetValue(target, info.GetValue(source), null);
            }
        }
    }
}
