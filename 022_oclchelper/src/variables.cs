namespace oclc_helper
{
    internal class variables
    {
        // The editor window that started the plug-in; Startup sets it before the query window opens.
        public static Interfaces.IHost objEditor = null;
    }
}
