/*
 * Changes the session databases; TenantDatabaseName is Required, while YearDatabaseName may be
 * null.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class SessionUserUpdateDto
    {

        [Required()]
        public string TenantDatabaseName { get; set; }
        public string YearDatabaseName { get; set; }
    }
}
