namespace IxveNor.Client
{
    /// <summary>
    /// Has no properties; an instance carries no data of its own.
    /// </summary>
    public class StartHistoryModeDto
    {
    }
}
