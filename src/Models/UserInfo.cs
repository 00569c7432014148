/*
 * Carries a user's authentication state and claims as plain data, with each claim stored as a
 * type-value pair.
 */
using FluentValidation.Validators;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class ClaimValue
    {
        public ClaimValue()
        {
        }

        public ClaimValue(string type, string value)
        {
            Type = type;
            Value = value;
        }

        public string Type { get; set; }
        public string Value { get; set; }
    }

    public class UserInfo
    {
        /// <summary>
        /// One shared instance with IsAuthenticated false and Claims null; its setters are public,
        /// so a write to it changes it for every reader of Anonymous.
        /// </summary>
        public static readonly UserInfo Anonymous = new UserInfo();

        public bool IsAuthenticated { get; set; }
        public string NameClaimType { get; set; }
        public string RoleClaimType { get; set; }
        public ICollection<ClaimValue> Claims { get; set; }
    }
}
