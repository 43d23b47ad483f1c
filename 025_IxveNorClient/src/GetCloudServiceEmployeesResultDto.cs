/*
 * Wraps an array of employee records; the array stays null unless set.
 */
namespace IxveNor.Client
{
    public class GetCloudServiceEmployeesResultDto
    {
        public CloudServiceEmployeeDto[] Employees { get; set; }
    }
}
