// Stand-in for the document server's contract assembly (cyravik.Contract): what the host and a sign-in module
// exchange on login (the fields asked for, the user signed in) and the exception of a refused login.
using System.Collections.Generic;
using cyravik.Contract.Common;

namespace cyravik.Contract.Plugins.AuthenticationModulePlugin
{
    public class AuthenticationInformation
    {
        public List<AuthenticationInformationValue> Values { get; set; }
    }

    public class AuthenticationInformationValue
    {
        public int FieldId { get; set; }
        public string FieldName { get; set; }
        public string FieldDescription { get; set; }
        public string FieldPrompt { get; set; }
        public string FieldType { get; set; }
        public int Position { get; set; }
        public bool Required { get; set; }
        public bool Masked { get; set; }
        public bool Visible { get; set; }
        public bool IsReactivationToken { get; set; }
        public bool ReadOnly { get; set; }
        public string FieldValueString { get; set; }
        public decimal FieldValueNumeric { get; set; }
    }

    public class AuthenticationUserLogin
    {
        public string Username { get; set; }
        public List<dvObjectProperty> UserProperties { get; set; }
    }

    /// <summary>Field ids of the login fields and user properties.</summary>
    public static class FieldPropertyKeys
    {
        public const int USERNAME = 1;
        public const int PASSWORD = 2;
        public const int DISPLAYNAME = 3;
        public const int AUTHENTICATIONTOKEN = 4;
        public const int SSOTOKEN = 5;
        public const int SSOSERVICEPORT = 6;
    }
}

namespace cyravik.Contract.Common
{
    public class dvObjectProperty
    {
        public int FieldId { get; set; }
        public string FieldType { get; set; }
        public string FieldValueString { get; set; }
    }

    public static class dvConstants
    {
        public const string PropertyTypeString = "S";
    }
}

namespace cyravik.Contract.Exceptions
{
    public class InvalidUserLoginException : System.Exception
    {
        public InvalidUserLoginException(string message) : base(message)
        {
        }
    }
}
