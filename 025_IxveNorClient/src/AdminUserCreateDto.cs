namespace IxveNor.Client
{
    /// <summary>
    /// Plain settable properties. This class neither requires nor checks any value.
    /// </summary>
    public class AdminUserCreateDto
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
