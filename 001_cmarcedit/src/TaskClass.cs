using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace cmarcedit
{
    /// <summary>
    /// Runs a task file (the task editor's steps, one tab-delimited line each) over a MARC or
    /// mnemonic file through me_taskbroker.
    /// </summary>
    internal static class TaskClass
    {
        /// <summary>
        /// A task path that is not an existing file (bTaskIsFile false) names a task in the task
        /// folder. Binary MARC is broken for the broker and made again into the destination,
        /// unless the destination ends in ".mrk".
        /// </summary>
        internal static bool RunTask(string sSource, string sDest, string sTask, bool bSilent, StreamWriter logfilehandle, bool bDoLogging, bool bTaskIsFile)
        {
            if (bTaskIsFile == false)
                sTask = helpers.TaskDataPath(false) + Path.GetFileName(sTask);

            if (File.Exists(sSource) == false || File.Exists(sTask) == false)
            {
                if (!bSilent) Console.WriteLine("Task or source file does not exist: " + sTask + " / " + sSource);
                return false;
            }

            me_taskbroker.TaskManager sTasker = new me_taskbroker.TaskManager();
            sTasker.FileEncoding = helpers.FileEncoding;
            sTasker.EnforceNormalization = helpers.bForceNormalization;
            sTasker.UseNormalization = helpers.UTFNormalization;
            sTasker.MARC21Rules = helpers.IsMARC21Format;
            sTasker.g880SpecialRules = helpers.g880SpecialRules;
            if (bDoLogging) sTasker.LogFileHandle = logfilehandle;

            ArrayList steps = new ArrayList();
            foreach (string line in ParseTaskList(sTask, sTasker, new List<string>()))
                steps.Add(line.Split('\t'));

            mengine60.mengine60 engine = helpers.CreateMARCEngine();
            int iStatus = 0;
            bool bIsMARC = helpers.IsMARC(sSource);
            string sInput = sSource;
            if (bIsMARC)
            {
                sInput = Path.GetTempFileName();
                engine.ReadMarc(ref sSource, ref sInput, ref iStatus);
            }

            string sOut = "";
            string sLog = "";
            int iRecords = 0;
            bool bSuccess = sTasker.RunTaskBroker(sInput, steps, ref sOut, ref sLog, ref iRecords);
            if (bSuccess)
            {
                if (bIsMARC && sDest.ToLower().EndsWith(".mrk") == false)
                    engine.ReadMnemonic(ref sOut, ref sDest, ref iStatus);
                else
                    File.Copy(sOut, sDest, true);
                try { File.Delete(sOut); } catch { }
            }
            if (bIsMARC)
            {
                try { File.Delete(sInput); } catch { }
            }

            if (!bSilent)
            {
                Console.WriteLine(sLog.TrimEnd());
                Console.WriteLine(bSuccess ? iRecords + " records processed.  Results saved to: " + sDest : "The task could not be run.");
            }
            return bSuccess;
        }

        /// <summary>
        /// The steps of a task file: "#OVERRIDE#" sets the broker to run by file, other "#" lines
        /// are comments (loop and block markers stay), a task_list line is preceded by the steps
        /// of the task it names, and the broker gets the config files the linked data, smart
        /// character and ISBD steps name, as the editor sets them.
        /// </summary>
        private static List<string> ParseTaskList(string sTask, me_taskbroker.TaskManager sTasker, List<string> inProcess)
        {
            List<string> lstTask = new List<string>();
            if (inProcess.Contains(sTask) || File.Exists(sTask) == false)
                return lstTask;
            inProcess.Add(sTask);

            foreach (string line in File.ReadAllLines(sTask, System.Text.Encoding.UTF8))
            {
                if (line.Trim().Length == 0)
                    continue;
                if (line.StartsWith("#"))
                {
                    if (line == "#OVERRIDE#")
                        sTasker.OverrideBroker = true;
                    if (!line.StartsWith("#STARTLOOP") && !line.StartsWith("#ENDLOOP") && !line.StartsWith("#START") && !line.StartsWith("#END"))
                        continue;
                }

                string[] parts = line.Split('\t');
                switch (parts[0].Trim().ToLower())
                {
                    case "task_list":
                        if (parts.Length > 2)
                            lstTask.AddRange(ParseTaskList(helpers.TaskDataPath(false) + Path.GetFileName(parts[2]), sTasker, inProcess));
                        break;
                    case "linkeddata":
                        string rules = "";
                        helpers.GetSettings(helpers.XMLPath(), "settings", "xmlrulesfile", helpers.ConfigDataPath() + "linked_data_profile.xml", ref rules);
                        sTasker.LinkedDataRulesFilePath = File.Exists(rules) ? rules : helpers.ConfigDataPath() + "linked_data_profile.xml";
                        break;
                    case "cleansmartcharacters":
                        sTasker.SmartCharactersFile = helpers.ConfigDataPath() + parts[1];
                        break;
                    case "removeisbd":
                        sTasker.RemoveISBDFile = helpers.ConfigDataPath() + parts[1];
                        break;
                }
                lstTask.Add(line);
            }

            inProcess.Remove(sTask);
            return lstTask;
        }
    }
}
