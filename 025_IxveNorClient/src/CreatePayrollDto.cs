namespace IxveNor.Client
{
    /// <summary>
    /// Has no properties; every instance carries the same, empty content.
    /// </summary>
    public class CreatePayrollDto
    {
    }
}
