// Stand-in for the document server's contract assembly (cyravik.Contract): the attributes by which the host
// finds a sign-in module and fills its configuration values.
using System;

namespace cyravik.Contract.Plugins.AuthenticationModulePlugin
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AuthenticationModuleInfoAttribute : Attribute
    {
        public string AuthenticationModuleClass { get; set; }
        public string AuthenticationModuleName { get; set; }
        public string AuthenticationModuleDescription { get; set; }
    }

    /// <summary>Marks a module property the host fills from the configuration entry named FieldName.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AuthenticationModuleConfigurationValueAttribute : Attribute
    {
        public int FieldId { get; set; }
        public string FieldName { get; set; }
        public string FieldDescription { get; set; }
        public string FieldPrompt { get; set; }
        public string Category { get; set; }
        /// <summary>"S" text, "N" number, "B" yes/no.</summary>
        public string FieldType { get; set; }
        public bool Required { get; set; }
        public int Position { get; set; }
        public bool Visible { get; set; }
        /// <summary>Default value, as text.</summary>
        public string FieldValueString { get; set; }
    }
}
