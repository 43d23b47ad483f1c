/*
 * Names a database and a table, both Required; under DataAnnotations a null or empty string fails
 * validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class LoggingTriggerIdentifierDto
    {

        [Required()]
        public string DatabaseName { get; set; }

        [Required()]
        public string TableName { get; set; }
    }
}
