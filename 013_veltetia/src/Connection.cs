/*
 * Sets up the configuration folder and opens the main window. Startup first adds a trailing
 * separator to CONFIG_PATH. It then creates the key and prompt files if they are missing, loads
 * variables, registers code-page encodings and shows frmMain.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
[assembly: System.Reflection.AssemblyTitle("Generate Metadata -- AI Derived Metadata")]

namespace veltetia
{
    public class Connection
    {
        public static string CONFIG_PATH { get; set; }

        public static void Startup() 
        {
            // CONFIG_PATH must be set before Startup runs, because a null value throws here. The
            // separator is added before FirstRun because FirstRun builds file paths by plain
            // concatenation.
            SetStaticVariables();
            FirstRun();
            variables.LoadVariables();
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            frmMain f = new frmMain();
            f.Show();
        }

        public static void SetStaticVariables()
        {
            if (!CONFIG_PATH.EndsWith(Path.DirectorySeparatorChar)) CONFIG_PATH += Path.DirectorySeparatorChar;
        }

        public static void FirstRun()
        {
            // Existing files are never overwritten, so edited contents are kept. A new key file
            // gets five labels, each followed by an empty value on its own line.
            if (!File.Exists(CONFIG_PATH + "autogen_keys.txt"))
            {
                string content = @"openai_key:" + Environment.NewLine +
                                 @"gemini_key:" + Environment.NewLine +
                                 @"aws_key:" + Environment.NewLine +
                                 @"aws_secret:" + Environment.NewLine +
                                 @"aws_region:" + Environment.NewLine;
                File.WriteAllText(CONFIG_PATH + "autogen_keys.txt", content);
            }
            if (!File.Exists(CONFIG_PATH + "autogen_prompt.txt"))
            {
                File.WriteAllText(CONFIG_PATH + "autogen_prompt.txt", clsAI.STRING_GUARDRAILS);
            }
        }
    }
}
