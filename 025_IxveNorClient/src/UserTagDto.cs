/*
 * Tag value for one application; Application is Required, while Value may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class UserTagDto
    {

        [Required()]
        public ApplicationKeyDto Application { get; set; }
        public string Value { get; set; }
    }
}
