/*
 * Same shape as RoleCopyDto: Required source identifier, source type and copy type, used for
 * copying a user.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class UserCopyDto
    {

        [Required()]
        public string SourceIdentifier { get; set; }

        [Required()]
        public SourceTypeDto SourceType { get; set; }

        [Required()]
        public CopyTypeDto CopyType { get; set; }
    }
}
