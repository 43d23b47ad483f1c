/*
 * Wraps one boolean permission flag in its own object; it defaults to false.
 */
namespace IxveNor.Client
{
    public class CloudServiceEmployeePermissionsDto
    {
        public bool UseAppSalaryEmployee { get; set; }
    }
}
