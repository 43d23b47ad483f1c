/*
 * Describes a role copy from a source identifier with a source type and a copy type, all three
 * marked Required for DataAnnotations validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class RoleCopyDto
    {

        [Required()]
        public string SourceIdentifier { get; set; }

        [Required()]
        public SourceTypeDto SourceType { get; set; }

        [Required()]
        public CopyTypeDto CopyType { get; set; }
    }
}
