/*
 * Plain data holder for one employee record: text fields, an enabled flag, a status value and a
 * nested permissions object.
 */
namespace IxveNor.Client
{
    public class CloudServiceEmployeeDto
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public string Comment { get; set; }

        public string EmployeeNumber { get; set; }

        public string Email { get; set; }

        public bool Enabled { get; set; }

        public CloudServiceEmployeeStatusDto Status { get; set; }

        /// <summary>
        /// Nothing here initializes it, so it stays null unless assigned.
        /// </summary>
        public CloudServiceEmployeePermissionsDto EmployeePermissions { get; set; }
    }
}
