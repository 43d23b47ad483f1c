using System;
using System.IO;

namespace veltetia
{
    internal class variables
    {
        public static string openai_key = "";
        public static string gemini_key = "";
        public static string aws_key = "";
        public static string aws_secret = "";
        public static string aws_region = "";

        /// <summary>
        /// Reads the keys file (one "name:value" a line, written by Connection.FirstRun) and the prompt
        /// file, whose text becomes the prompt template.
        /// </summary>
        public static void LoadVariables()
        {
            foreach (string line in File.ReadAllLines(Connection.CONFIG_PATH + "autogen_keys.txt"))
            {
                int i = line.IndexOf(':');
                if (i < 0) continue;
                string value = line.Substring(i + 1).Trim();
                switch (line.Substring(0, i).Trim().ToLower())
                {
                    case "openai_key": openai_key = value; break;
                    case "gemini_key": gemini_key = value; break;
                    case "aws_key": aws_key = value; break;
                    case "aws_secret": aws_secret = value; break;
                    case "aws_region": aws_region = value; break;
                }
            }
            string prompt = File.ReadAllText(Connection.CONFIG_PATH + "autogen_prompt.txt");
            if (prompt.Trim().Length > 0) clsAI.STRING_GUARDRAILS = prompt;
        }
    }
}
