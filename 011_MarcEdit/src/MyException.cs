using System;
using System.Text;

namespace MarcEdit
{
    internal static class MyException
    {
        /// <summary>The message, type and stack trace of an exception and of each inner one.</summary>
        public static string DisplayMessage(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (e != ex) sb.AppendLine("---- Inner exception ----");
                sb.AppendLine(e.GetType().FullName + ": " + e.Message);
                sb.AppendLine(e.StackTrace);
            }
            return sb.ToString();
        }
    }
}
