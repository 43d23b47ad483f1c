/*
 * Drives MARC record processing from the console: Main turns switches into local settings, records
 * the chosen operation in param, then runs one branch of a long if/else chain that calls the
 * shared engine or a companion validator, editor, URL checker or task runner. A later operation
 * switch overwrites an earlier one, so the last one given decides the branch. Paths are expanded
 * for environment variables after parsing, and help is handled before any work starts. Messages go
 * through print2console, which -silent mutes via the shared bSilent field. The private helpers
 * sniff file type, convert character sets through temporary files, transform XML and print
 * validator reports.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;

namespace cmarcedit
{
    /// <summary>
    /// Holds everything as static members: Main reads and writes the two static fields, and the
    /// event handlers below read them while the engine or editor raises progress events.
    /// </summary>
    class CommandLine
    {
        /// <summary>
        /// Counts progress events from the link builder; the buildlinks branch sets it back to zero
        /// before subscribing, so the first event prints 'Processing Record #: 1'.
        /// </summary>
        static int icount = 0;
        /// <summary>
        /// Set only by the -silent switch. Every print2console call in this class receives it, so
        /// messages printed during parsing before -silent appears still reach the console, and
        /// direct Console.Write or Console.WriteLine calls print regardless of it.
        /// </summary>
        static bool bSilent = false;

        /// <summary>
        /// Sniffs the start of a file and returns true when its first five characters are all
        /// numeric, which is how a binary MARC record begins, with its five-digit record length;
        /// any other start returns false. A file shorter than five characters leaves '\0' in the
        /// unread slots, which char.IsNumber rejects, so it also returns false. A missing or
        /// unreadable file makes the FileStream constructor throw, and callers inside Main's try
        /// block report that through the outer catch.
        /// </summary>
        static bool IsMARC(string sSource)
        {
            char[] i = new char[1024];
            // FileShare.ReadWrite lets the sniff open a file that another process still holds open
            // for writing.
            System.IO.FileStream fs = new System.IO.FileStream(sSource, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            // Code page 1252 is a single-byte encoding, so each char read stands for exactly one
            // byte of the file and the check below covers the first five bytes.
            System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding(1252));

            // Reads at most 1024 characters although only five are examined; both streams are
            // closed right after the read, before any check runs.
            sr.Read(i, 0, 1024);
            sr.Close();
            fs.Close();

            for (int x = 0; x < 5; x++)
            {
                // char.IsNumber accepts any Unicode numeric character, so besides '0' to '9' a few
                // code page 1252 characters, such as superscript two or the fraction one quarter,
                // also pass.
                if (char.IsNumber(i[x]) == false)
                {
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Main function - HP function that accepts parameters when run from the commandline.  These
        /// parameters are processed to execute tasks that are commanded by the user.
        /// </summary>
        /// <param name="args">Arguments passed by the user on the commandline</param>
        [STAThread]
        static void Main(string[] args)
        {
            // Receives the utfnotation value looked up in the settings document found at
            // helpers.XMLPath(); the result is stored in helpers.UTFNormalization.
            string normal_info = "";


            helpers.GetSettings(helpers.XMLPath(), "settings", "utfnotation", "kd", ref normal_info);


            // Only the exact value 'kd' selects Unicode normalization Form D (decomposed); any
            // other value, a misspelt one included, selects Form C (composed).
            if (normal_info == "kd")
            {
                helpers.UTFNormalization = System.Text.NormalizationForm.FormD;
            }
            else
            {
                helpers.UTFNormalization = System.Text.NormalizationForm.FormC;
            }

           
            // The marc21 buffer is reused for three lookups in turn, so each comparison below must
            // run before the next lookup writes into it.
            string marc21 = "";
            helpers.GetSettings(helpers.XMLPath(), "settings", "marc21_format", "1", ref marc21);

            // When the marc21_format setting reads '1', the 880 special-rules flag follows its own
            // setting; for any other value MARC21 mode is off and helpers.g880SpecialRules is
            // forced to true whatever that setting says.
            if (marc21 == "1")
            {
                helpers.IsMARC21Format = true;
                helpers.GetSettings(helpers.XMLPath(), "settings", "b880NormalizationSpecialRulesEx", "1", ref marc21);
                if (marc21 == "1")
                {
                    helpers.g880SpecialRules = true;
                }
                else
                {
                    helpers.g880SpecialRules = false;
                }
            }
            else
            {
                helpers.IsMARC21Format = false;
                helpers.g880SpecialRules = true;
            }


            // Cleared before the buffer is reused for forceNormalization; only the exact lowercase
            // string 'true' switches helpers.bForceNormalization on, so 'True' or '1' leave it
            // off.
            marc21 = "";

            helpers.GetSettings(helpers.XMLPath(), "settings", "forceNormalization", "false", ref marc21);
            if (marc21 == "true")
            {
                helpers.bForceNormalization = true;
            }
            else
            {
                helpers.bForceNormalization = false;
            }

            // Records per output file for -split. -records replaces it through Convert.ToInt32,
            // which throws on text that is not a whole number in range; argument parsing runs
            // before the try block further down, so that exception is not caught by Main.
            int _bufferSize = 1000;
            //Date logic:

            string cve_date_time = "";
          

            try
            {
                FileInfo _info = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                cve_date_time = _info.LastWriteTime.Year.ToString() + "/" + _info.LastWriteTime.Month.ToString() + "/" + _info.LastWriteTime.Day.ToString();
            }
            catch { }
            // The banner's Modified line shows the value held here, the current local date and
            // time in the culture's default DateTime format.
            cve_date_time = DateTime.Now.ToString();

            // Path of the task file named by -task; it is read only in the task branch.
            string batch_source = "";
            string source = "";
            // Holds the path given to -rules, checked for existence during parsing; the validate,
            // export_delimited, collections and buildlinks branches each read it, and collections
            // falls back to the profile under helpers.ConfigDataPath() when it is blank.
            string source_enc = "";
            string destination = "";
            // sXSLT comes from -xslt and feeds the xml, marctoxml and xmltomarc branches; sMXSLT
            // comes from -mxslt or -verify-url-xslt and feeds xmlmarc, xmltomarc and verify_url,
            // while bibframe overwrites it with its own stylesheet path.
            string sXSLT = "";
            string sMXSLT = "";
            // Delimiter specification for export_delimited, replaced by -D or -delimiter; it is
            // split into its parts only inside that branch.
            string delimiter = "\t";
            //Default buffer value for -view buffered
            string sBufferAmount = "2000";

            // The default 'marc8' means no custom .NET Encoding is set on the engine in the break,
            // marcxml and marctoxml branches. The character branch needs a 'source,dest' pair
            // instead, so with this default it prints its usage and stops.
            string sEncoding = "marc8";
            bool bPretty = false;

            bool bNormalize = false;

            //Set Default parameter
            string param = "";
            // idfield and baseuri are copied unchanged into the options table passed to the
            // bibframe transform.
            string idfield = "001";
            string baseuri = "http://www.example.com";

            // Extension filter shared by -filter and -ext, so whichever appears later wins. join
            // and character split it on ';' for helpers.ProcessDirectory, while batch tasks
            // compare each file name against the whole string with EndsWith.
            string recursivefilter = ".mrc";
            bool recursive = false;

            // Report format for -fieldcount; parsing only ever stores 'tab', 'xml' or 'html' here.
            string report_type = "tab";

            // Report format for -verify-url; any value other than 'html' or 'xml' falls back to
            // the stylesheet (HTML) report.
            string url_report_type = "html";

            // Field shown as the record title in the URL report; a blank value is reset to '245'
            // in the verify_url branch.
            string displayField = "245";

            bool bDisplayHelp = false;
            bool bMinimalHelp = false;
            bool bclean = false;
            IsWindows();
            // Raw -options text, split on commas in the buildlinks branch.
            string options = "";
            // Banner printed before the interactive prompts and before the full help listing.
            string init = "***************************************************************" +
                          "\n* MarcEdit 7.7                        " +
                          "\n* By Sample Author                                                " +
                          "\n* email: author@example.com\t\t\t\t\t\t" +
                          "\n* Modified: " + cve_date_time +
                          "                                " +
                          "\n***************************************************************\n";


            // Character-mode code set by the last of -raw (2), -marc8 (3) or -utf8 (4), with 1
            // when none is given. Each operation branch remaps this code to the mode number its
            // engine call takes, and the mappings differ between branches.
            int buffer = 0;  //part of the view buffer function
            DateTime iTime;
            DateTime iEnd;
            TimeSpan replapsed;

            // Shared engine used by most branches. -pd sets PanicDump on this instance during
            // parsing and IsCOM is set here, so branches that build a fresh engine with
            // helpers.CreateMARCEngine (marccount, fieldcount, view, export_delimited, buildlinks
            // and character conversion) run without either setting.
            mengine60.mengine60 obJ_Marc = helpers.CreateMARCEngine();
            obJ_Marc.IsCOM = true;

            // iStatus is passed by reference into engine calls and read afterward as an error
            // number, most branches treating values above zero as failure; iReturn holds the count
            // an engine call returns, records in single-file modes and files in BatchProcess.
            int iStatus = 0;
            int iReturn = 0;
            bool isBatch = false;

            buffer = 1;


            // Switches are compared exactly and case-sensitively, and words that match none are
            // skipped. Most switches that take a value read args[h + 1] and then step h past it;
            // if such a switch is the last argument, that read throws IndexOutOfRangeException,
            // which escapes Main because this loop runs outside the try block.
            if (args.Length > 0)
            {
                for (int h = 0; h < args.Length; h++)
                {
                    if (args[h] == "-pd")
                    {
                        // Applied straight to the shared engine rather than stored, so its
                        // position among the arguments does not matter.
                        obJ_Marc.PanicDump = true;
                    }
                    else if (args[h] == "-marccount")
                    {
                        // Each operation switch only overwrites param; with '-break -make' the
                        // make branch runs.
                        param = "marccount";
                    }
                    else if (args[h] == "-verify-url")
                    {
                        param = "verify_url";
                    }
                    else if (args[h] == "-verify-url-display-field")
                    {
                        displayField = args[h + 1];
                    }
                    else if (args[h] == "-verify-url-xslt")
                    {
                        sMXSLT = args[h + 1];
                    }
                    else if (args[h] == "-verify-url-report-type")
                    {
                        url_report_type = args[h + 1];
                    }
                                        else if (args[h] == "-fieldcount")
                    {
                        // The report format is an optional following word: 'tab', 'xml' or 'html'
                        // is consumed by advancing h, and any other word not starting with '-' is
                        // left for the next pass, where it matches no switch and is ignored. When
                        // -fieldcount is the last argument, args[h + 1] throws and the empty catch
                        // leaves report_type at 'tab'.
                        param = "fieldcount";
                        try
                        {
                            if (!args[h + 1].StartsWith("-"))
                            {
                                switch (args[h + 1])
                                {
                                    case "tab":
                                        {
                                            report_type = "tab";
                                            h += 1;
                                            break;

                                        }
                                    case "xml":
                                        {
                                            report_type = "xml";
                                            h += 1;
                                            break;
                                        }
                                    case "html":
                                        {
                                            report_type = "html";
                                            h += 1;
                                            break;
                                        }
                                }
                            }
                           
                        }
                        catch { }
                    }

                    else if (args[h] == "-filter")
                    {
                        // Takes a ';'-separated extension list such as '.out;.mrc' and consumes
                        // it.
                        recursivefilter = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-recursive")
                    {
                        // Read by the join and character branches, which then gather files from a
                        // folder through helpers.ProcessDirectory.
                        recursive = true;
                    }
                    else if (args[h] == "-validate")
                    {
                        param = "validate";
                    }
                    else if (args[h] == "-dups?")
                    {
                        param = "dups?";
                    }
                    else if (args[h] == "-batch")
                    {
                        // Sends break, marcxml, xmlmarc and make to BatchProcess, marctoxml and
                        // xmltomarc to their own folder loops, and task to one run per file in a
                        // folder.
                        isBatch = true;
                    }
                    else if (args[h] == "-ext")
                    {
                        recursivefilter = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-clean")
                    {
                        // Passed as the clean argument to the validator's CheckFile or, for
                        // mnemonic input, to ValidateMnemonic.
                        bclean = true;
                    }

                    else if (args[h] == "-rules")
                    {
                        // A path not found as given is retried with Environment.CurrentDirectory
                        // and a separator prepended; if neither exists Main prints a message and
                        // returns before any operation runs.
                        source_enc = args[h + 1];

                        if (System.IO.File.Exists(source_enc) == false)
                        {
                            if (System.IO.File.Exists(Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + source_enc) == true)
                            {
                                source_enc = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + source_enc;

                            }
                        }

                        if (System.IO.File.Exists(source_enc) == false)
                        {
                            print2console("Specified Rules files: " + source_enc + "\ndoes not exist.", bSilent);
                            print2console("Stopping.", bSilent);
                            return;
                        }

                        h += 1;
                    }
                    else if (args[h] == "-s")
                    {
                        // Unlike -rules, a source that is not found as a file is kept exactly as
                        // typed, which lets folder paths and ';'-separated lists through for the
                        // join, batch and task modes.
                        source = args[h + 1];
                        if (System.IO.File.Exists(source) == false)
                        {
                            if (System.IO.File.Exists(Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + source) == true)
                            {
                                source = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + source;
                            }

                        }


                        h += 1;

                    }
                    else if (args[h] == "-mxslt")
                    {
                        //Set XSLT Path;
                        sMXSLT = args[h + 1];
                        // A path found neither as given nor under the current directory ends Main
                        // with a message.
                        if (System.IO.File.Exists(sMXSLT) == false)
                        {
                            if (System.IO.File.Exists(Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + sMXSLT) == true)
                            {
                                sMXSLT = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + sMXSLT;
                            }
                            else
                            {
                                print2console(sMXSLT + " was unable to be located.  Stopping.", bSilent);
                                return;
                            }
                            h += 1;
                        }

                    }
                    else if (args[h] == "-xslt")
                    {
                        // Same lookup as -mxslt: found as given, then under the current directory,
                        // otherwise Main prints a message and returns.
                        sXSLT = args[h + 1];
                        if (System.IO.File.Exists(sXSLT) == false)
                        {
                            if (System.IO.File.Exists(Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + sXSLT) == true)
                            {
                                sXSLT = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar + sXSLT;
                            }
                            else
                            {
                                print2console(sXSLT + " was unable to be located.  Stopping.", bSilent);
                                return;
                            }
                            h += 1;
                        }

                    }
                    else if (args[h] == "-d")
                    {
                        // Unless the value ends with a directory separator, File.Create makes the
                        // destination file at once, emptying it if it already exists, and closes
                        // it. Any failure, such as a missing parent folder or a path naming an
                        // existing folder, is swallowed, and h still advances in the finally
                        // block.
                        destination = args[h + 1];
                        try
                        {
                            if (destination.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false)
                            {
                                System.IO.File.Create(destination).Close();
                            }
                        }
                        catch { }
                        finally
                        {
                            h += 1;
                        }
                    }
                    else if (args[h] == "-export_delimited")
                    {
                        param = "export_delimited";
                    }
                    else if (args[h] == "-D" || args[h] == "-delimiter")
                    {
                        // Replaces the default tab with the raw specification text, such as 'tab',
                        // '|' or '|,;'; the export_delimited branch decides how its parts are
                        // read.
                        delimiter = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-normalize")
                    {
                        // Read when export_delimited builds its option array.
                        bNormalize = true;
                    }
                    else if (args[h] == "-interactive")
                    {
                        // Ends Main at once without running any operation, whatever other switches
                        // were given.
                        return;
                    }
                    else if (args[h] == "-task")
                    {
                        // Takes the task file path as its value; whether that file exists is
                        // looked at only in the task branch.
                        param = "task";
                        batch_source = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-experimental")
                    {
                    }
                    else if (args[h] == "-silent")
                    {
                        // Updates the shared static field, so messages printed from this point of
                        // parsing on, everything in the operation branches and the progress
                        // handler's output are muted.
                        bSilent = true;
                    }
                    else if (args[h] == "-view")
                    {
                        param = "view";
                    }
                    else if (args[h] == "-buffer")
                    {
                        // Number of characters to print for -view; text that helpers.IsNumeric
                        // rejects is replaced with 2000 in the view branch.
                        sBufferAmount = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-pretty")
                    {
                        // Makes -view break binary MARC into a temporary mnemonic file and print
                        // that instead.
                        bPretty = true;
                    }
                    else if (args[h] == "-collections")
                    {
                        param = "collections";
                    }
                    else if (args[h] == "-buildlinks")
                    {
                        param = "buildlinks";
                    }
                    else if (args[h] == "-options")
                    {
                        options = args[h + 1];
                    }
                    else if (args[h] == "-break")
                    {
                        param = "break";
                    }
                    else if (args[h] == "-bibframe")
                    {
                        param = "bibframe";
                    }
                    else if (args[h] == "-baseuri")
                    {
                        baseuri = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-idfield")
                    {
                        idfield = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-output")
                    {
                        string strParam = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-encoding")
                    {
                        // Either a code page name or number for Encoding.GetEncoding or, for
                        // -character, a 'source,dest' pair such as 'marc8,utf8'.
                        sEncoding = args[h + 1];
                        h += 1;
                    }
                    else if (args[h] == "-make")
                    {
                        param = "make";
                    }
                    else if (args[h] == "-marcxml")
                    {
                        param = "marcxml";
                    }
                    else if (args[h] == "-xmlmarc")
                    {
                        param = "xmlmarc";
                    }
                    else if (args[h] == "-marctoxml")
                    {
                        param = "marctoxml";
                    }
                    else if (args[h] == "-xmltomarc")
                    {
                        param = "xmltomarc";
                    }
                    else if (args[h] == "-marc2json")
                    {
                        param = "marc2json";
                    }
                    else if (args[h] == "-json2marc")
                    {
                        param = "json2marc";
                    }
                    else if (args[h] == "-xml2json")
                    {
                        param = "xml2json";
                    }
                    else if (args[h] == "-xml")
                    {
                        param = "xml";
                    }
                    else if (args[h] == "-split")
                    {
                        param = "split";
                    }
                    else if (args[h] == "-join")
                    {
                        param = "join";
                    }
                    else if (args[h] == "-character")
                    {
                        param = "character";
                    }
                    else if (args[h] == "-raw")
                    {
                        // The three character-mode switches share one variable, so only the last
                        // of -raw, -utf8 and -marc8 given counts.
                        buffer = 2;
                    }
                    else if (args[h] == "-utf8")
                    {
                        buffer = 4;
                    }
                    else if (args[h] == "-marc8")
                    {
                        buffer = 3;
                    }
                    else if (args[h] == "-records")
                    {
                        _bufferSize = Convert.ToInt32(args[h + 1]);
                        h += 1;
                    }
                    else if (args[h] == "-help" || args[h] == "-h")
                    {
                        // Marks help; combined with an operation that has its own usage text, it
                        // makes that branch print the usage instead of running.
                        bDisplayHelp = true;
                    }
                    else if (args[h] == "-hmin")
                    {
                        bMinimalHelp = true;
                    }
                }
            }
            else
            {
                // With no arguments at all, Main prompts for source, destination and operation,
                // then continues through the same expansion and dispatch as switch mode; no other
                // setting can be chosen this way.
                Console.Write(init);
                Console.Write("Source File: ");
                source = Console.ReadLine();
                Console.Write("Destination File: ");
                destination = Console.ReadLine();

                // Repeats until exactly 'break' or 'make' is entered, after trimming; anything
                // else prints a reminder and asks again.
                while (param.Length == 0)
                {
                    Console.Write("Type of operation: (break/make): ");
                    param = Console.ReadLine().Trim();
                    if (param != "break" && param != "make")
                    {
                        print2console("You must enter \"make\" or \"break\"...\n", bSilent);
                        param = "";
                    }
                }
            }

            // Environment variables such as %TEMP% are expanded only here, after parsing, so the
            // File.Exists checks made while parsing -rules, -s, -mxslt and -xslt tested the text
            // as typed.
            if (string.IsNullOrEmpty(source) == false)
            {
                source = Environment.ExpandEnvironmentVariables(source);
            }
            if (string.IsNullOrEmpty(destination) == false)
            {
                destination = Environment.ExpandEnvironmentVariables(destination);
            }

            if (string.IsNullOrEmpty(source_enc) == false)
            {
                source_enc = Environment.ExpandEnvironmentVariables(source_enc);
            }
            if (string.IsNullOrEmpty(batch_source) == false)
            {
                batch_source = Environment.ExpandEnvironmentVariables(batch_source);
            }

            if (string.IsNullOrEmpty(sXSLT) == false)
            {
                sXSLT = Environment.ExpandEnvironmentVariables(sXSLT);
            }

            if (string.IsNullOrEmpty(sMXSLT) == false)
            {
                sMXSLT = Environment.ExpandEnvironmentVariables(sMXSLT);
            }



            // The general listing appears only when no operation was chosen. With an operation,
            // bDisplayHelp stays set and branches with usage text print it and return; -hmin
            // combined with an operation has no effect, since the branches test only bDisplayHelp.
            if (bDisplayHelp == true || bMinimalHelp == true)
            {

                if (string.IsNullOrEmpty(param) == true)
                {
                    Console.Write(init);
                    if (bMinimalHelp == true)
                    {
                        Console.WriteLine("Usage: cmarcedit.exe [Options]");
                        Console.WriteLine("\tUse cmarcedit.exe -h for full help listing");
                        return;
                    }
                    else
                    {
                        print2console("Arguments:", bSilent);



                        // Some help lines use Console.WriteLine directly and still print under
                        // -silent; the rest go through print2console and are muted.
                        Console.WriteLine("\t-s:\tPath to file to be processed.\n\t\t\tIf calling the join utility, source must be files \n\t\t\tdelimited by the \";\" character");
                        Console.WriteLine("\t-d:\tPath to destination file.\n\t\t\t  If call the split utility, dest should specify a folder \n\t\t\twhere split files will be saved.\n\t\t\tIf this folder doesn't exist, one will be created.");
                        print2console("\t-export_delimited:\tExport Tab Delimited Records function", bSilent);

                        Console.WriteLine("\t-D or -delimiter:\tSet the delimiter.  \n\t\t[format]delimiter1,[delimiter2],[delimiter3] \n\t\t[options: |t = tab, [character]");
                        print2console("\t-verify-url: \tSpecifies the check url function.", bSilent);
                        print2console("\t-verify-url-display-field: \tSpecifies the display field [optional -- default is 245", bSilent);
                        print2console("\t-verify-url-xslt: \tSpecifies the XSLT path [optional]", bSilent);
                        print2console("\t-verify-url-report-type:\tSpecifies the report type:\n\t\tValid Values [default: html]: \n\t\t\thtml \n\t\t\txml \n", bSilent);
                        print2console("\t-normalize:\tSets the normalization options when exporting tab delimited data.  This is turn off by default", bSilent);
                        print2console("\t-rules:\tRules file for the MARC Validator or Linked Data Tool or export_delimited (depending on context).", bSilent);
                        print2console("\t-view:\tView the specified source file.  Default, 2K will be printed.", bSilent);
                        print2console("\t-buffer:\tAmount of data to be viewed.  This is an optional Parameter.", bSilent);
                        print2console("\t-pretty:\tWhen paired with the -view command, will always output data in mnemonic format if data is MARC", bSilent);
                        print2console("\t-fieldcount:\tGenerate Field Count Report [optional value [(default)tab|xml|html]", bSilent);
                        print2console("\t-mxslt:\tPath to the MARCXML XSLT file.", bSilent);
                        print2console("\t-xslt:\tPath to the XML XSLT file.", bSilent);
                        print2console("\t-batch:\tSpecifies Batch Processing Mode", bSilent);

                        print2console("\t-encoding:\tSpecifies the file encoding when translating to UTF8 or XML.  Must be a windows codepage", bSilent);
                        print2console("\t-character:\tSpecifies character conversion mode.", bSilent);
                        print2console("\t-break:\tSpecifies MarcBreaker algorithm", bSilent);
                        print2console("\t-make:\tSpecifies MarcMaker algorithm", bSilent);
                        print2console("\t-marcxml:\tSpecifies MARCXML algorithm", bSilent);
                        print2console("\t-xmlmarc:\tSpecifies the MARCXML to MARC algorithm", bSilent);
                        print2console("\t-marc2json:\tSpecifies the MARC 2 JSON algorithm", bSilent);
                        print2console("\t-json2marc:\tSpecifies the JSON 2 MARC algorithm", bSilent);
                        print2console("\t-xml2json:\tSpecifies the XML to JSON algorithm", bSilent);
                        print2console("\t-marctoxml:\tSpecifies MARC to XML algorithm", bSilent);
                        print2console("\t-xmltomarc:\tSpecifies XML to MARC algorithm", bSilent);
                        print2console("\t-xml:\tSpecifies the XML to XML algorithm", bSilent);
                        print2console("\t-validate:\tSpecifies the MARCValidator algorithm.  If -rules options is present, validation validates against rules.  Without, it validates structure", bSilent);
                        print2console("\t-dups?: \tWill report if duplicate records are likely.", bSilent);
                        print2console("\t-clean:\tIf present with the -validate option, the program will clean invalid records from the file.  If not set, the program will just return structure errors.", bSilent);
                        print2console("\t-task:\tPath of a task file to run.  Must have a -s and -d values defined.  -silent is optional", bSilent);
                        print2console("\t-silent:\tRemoves all dialogs when running tasks.", bSilent);

                        print2console("\t-join:\tSpecifies join MARC File algorithm", bSilent);
                        print2console("\t\t-filter: sets file extension if using recurisve process", bSilent);
                        print2console("\t\t-recursive: process data in all subdirectors", bSilent);
                        print2console("\t-split:\tSpecifies split MARC File algorithm", bSilent);
                        print2console("\t-records:\tSpecifies number of records per file [used with split command].", bSilent);
                        print2console("\t-raw:\t[Optional] Turns of mnemonic processing (returns raw data)", bSilent);
                        print2console("\t-utf8:\t[Optional] Turns on UTF-8 processing", bSilent);
                        print2console("\t-marc8:\t[Optional] Turns on MARC-8 processing", bSilent);
                        Console.WriteLine("\t-pd:\t[Optional] When a Malformed record is encountered, it will modify the process from a stop process to one where an error is simply noted and a stub note is added to the result file.");
                        Console.WriteLine("\t-bibframe:\tSpecifies the current bibframe transformation.  Currently, bibframe2.\n\t\tExample: >>cmarcedit.exe -s [yourfile] -d [output file] -bibframe -idfield 001 -baseuri http://www.example.com \n-output rdfxml");
                        Console.WriteLine("\t-idfield:\t[Optional] Pairs with the bibframe conversion, sets the id field.  Defaults to 001.  Can be a field and subfield combination: i.e.: 035$a");
                        print2console("\t-baseuri:\t[Optional] Pairs with the bibframe conversion, sets the base uri.  Defaults to example.com", bSilent);
                        print2console("\t-output:\t[Optional] Pairs with the bibframe conversion, sets schema output. Valid values: rdfxml", bSilent);
                        print2console("\t-collections:\tPrint out all Linked Data Collections currently profiled.", bSilent);
                        Console.WriteLine("\t-buildlinks:\tSpecifies the Semantic Linking algorithm\nThis function needs to be paired with the -options parameter");
                        Console.WriteLine("\t-options\tSpecifies linking options to use: example: lcid,viaf:lc,oclcworkid:001,autodetect,3xx\t\tlcid: autodetects main entry\n\t\tautodetect: autodetects subjects and links to know values\n\t\toclcworkid: inserts link to oclc work id if present\n\t\t3xx: autodetects values in 3xx fields and links to known values\n\t\tlimit: limits values to specific defined collections.  Example: limit:mesh (limits to just mesh headings\t\trules: path to the linked data rules file.\t\tviaf: linking 1xx/7xx using viaf.  Specify index after colon. If no index is provided, lc is assumed.\n\t\t\tVIAF Index Values:\n\t\t\tall -- all of viaf\n\t\t\tnla -- Australia's national index\n\t\t\tvlacc -- Belgium's Flemish file\n\t\t\tlac -- Canadian national file\n\t\t\tbnc -- Catalunya\n\t\t\tnsk -- Croatia\n\t\t\tnkc -- Czech.\n\t\t\tdbc -- Denmark (dbc)\n\t\t\tegaxa -- Egypt\n\t\t\tbnf -- France (BNF) \n\t\t\tsudoc -- France (SUDOC)\n\t\t\tdnb -- Germany\n\t\t\tjpg -- Getty (ULAN)\n\t\t\tbnc+bne -- Hispanica\n\t\t\tnszl -- Hungary\n\t\t\tisni -- ISNI\n\t\t\tndl -- Japan (NDL) \n\t\t\tnli -- Israel \n\t\t\ticcu -- Italy \n\t\t\tLNB -- Latvia \n\t\t\tLNL -- Lebannon \n\t\t\tlc -- LC (NACO)\n\t\t\tnta -- Netherlands\n\t\t\tbibsys -- Norway\n\t\t\tperseus -- Perseus\n\t\t\tnlp -- Polish National Library\n\t\t\tnukat -- Poland (Nukat)\n\t\t\tptbnp -- Portugal\n\t\t\tnlb -- Singapore\n\t\t\tbne -- Spain\n\t\t\tselibr -- Sweden\n\t\t\tswnl -- Swiss National Library\n\t\t\tsrp -- Syriac\n\t\t\trero -- Swiss RERO\n\t\t\trsl -- Russian \n\t\t\tbav -- Vatican\n\t\t\twkp -- Wikipedia\n");


                        print2console("\t-help:\tReturns usage information", bSilent);
                        return;
                    }
                }
            }

            // Every operation runs inside this try, so an exception thrown by any branch or engine
            // call is printed as 'Unhandled Exception' with its stack trace and Main then returns
            // normally.
            try
            {
                print2console("Beginning Process...", bSilent);
                // Break: binary MARC to mnemonic text, either one file through ReadMarc or a
                // folder through BatchProcess.
                if (param == "break")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -break\n\t-s: Required: File to break\n\t-d: Destination File\n\t-raw|-utf8|-marc8: [Optional] -- sets character encoding\n\t-batch: [Optional] -- sets batch option\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }

                    iTime = DateTime.Now;
                    // In batch mode the return is the number of files generated; zero or less is
                    // reported as failure with iStatus as the error number, and COMOutput is
                    // printed only on success.
                    if (isBatch == true)
                    {
                        iReturn =
                            obJ_Marc.BatchProcess(ref source, ref destination,
                                                  mengine60.mengine60.BATCH_FUNCTIONS.BREAK, ref iStatus, false, "");

                        iEnd = DateTime.Now;
                        if (iReturn > 0)
                        {
                            replapsed = iEnd.Subtract(iTime);
                            if (obJ_Marc.COMOutput != "")
                            {
                                print2console(obJ_Marc.COMOutput, bSilent);
                            }
                            print2console(iReturn + " files have been generated in " +
                                          replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                        }
                        else
                        {
                            print2console("An error occurred during the batch process.\nError Number: " + iStatus, bSilent);
                            print2console("You can use the -pd switch to force output of malformed data", bSilent);
                        }
                    }
                    else
                    {

                        //either in buffer == 2 to force raw or buffer == 1 to identify mode
                        //      -raw set buffer to 2 - raw 
                        //      -utf8 set buffer to 4 - unicode
                        //      -marc8 set buffer to 3 - marc8
                        switch (buffer)
                        {
                            // ReadMarc mode for single files: -marc8 (3) becomes 5, -utf8 (4)
                            // stays 4, and any other code becomes 1.
                            case 3:
                                {
                                    buffer = 5;
                                    break;
                                }
                            case 4:
                                {
                                    buffer = 4;
                                    break;
                                }
                            default:
                                {
                                    buffer = 1;
                                    break;
                                }
                        }

                        // Only in -utf8 mode is -encoding consulted. With the default 'marc8' no
                        // Encoding is set; any other value goes to Encoding.GetEncoding, and a
                        // name or number it does not know throws, which is caught here and ends
                        // Main with a message.
                        if (buffer == 4)
                        {
                            if (sEncoding != "marc8")
                            {
                                try
                                {

                                    Encoding enc = System.Text.Encoding.GetEncoding(sEncoding);
                                    obJ_Marc.UserDefined_Encoding = enc;
                                }
                                catch
                                {
                                    print2console("Provided encoding: " + sEncoding + " is not valid.  Valid codepages are found in the Windows Knowledge-Base...stopping", bSilent);
                                    return;
                                }
                            }
                        }

                        // Returns the number of records processed, while failures come back
                        // through iStatus.
                        iReturn =
                            obJ_Marc.ReadMarc(ref source, ref destination, ref iStatus, buffer);


                        iEnd = DateTime.Now;
                        // A positive iStatus is reported as failure first; otherwise a record
                        // count of zero or less is also reported as an error, and timing is
                        // printed only for a positive count.
                        if (iStatus > 0)
                        {
                            print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                            print2console("You can use the -pd switch to force output of malformed data", bSilent);
                        }
                        else
                        {
                            replapsed = iEnd.Subtract(iTime);
                            if (obJ_Marc.COMOutput != "")
                            {
                                print2console(obJ_Marc.COMOutput, bSilent);
                            }

                            if (iReturn > 0)
                            {
                                print2console(iReturn + " records have been processed in " +
                                    replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                            }
                            else
                            {
                                print2console("An error has occurred while processing your file.\nYou can use the -pd switch to force output of malformed data", bSilent);
                            }
                        }

                    }

                }
                else if (param == "marcxml")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -marcxml\n\t-s: Required: File to break\n\t-d: Destination File\n\t-raw|-utf8|-marc8: [Optional] -- sets character encoding\n\t-batch: [Optional] -- sets batch option\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }
                    iTime = DateTime.Now;
                    // Both the batch and single-file paths apply -encoding before converting;
                    // batch mode then hands the folder to BatchProcess with the MARCXML function.
                    if (isBatch == true)
                    {
                        if (sEncoding != "marc8")
                        {
                            try
                            {
                                Encoding enc = System.Text.Encoding.GetEncoding(sEncoding);
                                obJ_Marc.UserDefined_Encoding = enc;
                            }
                            catch
                            {
                                print2console("Provided encoding: " + sEncoding + " is not valid.  Valid codepages are found in the Windows Knowledge-Base...stopping", bSilent);
                                return;
                            }
                        }

                        iReturn =
                           obJ_Marc.BatchProcess(ref source, ref destination,
                                                  mengine60.mengine60.BATCH_FUNCTIONS.MARCXML, ref iStatus, false, "");

                        iEnd = DateTime.Now;
                        if (iReturn > 0)
                        {
                            replapsed = iEnd.Subtract(iTime);
                            print2console(iReturn + " files have been generated in " +
                                          replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                        }
                        else
                        {
                            print2console("An error occurred during the batch process.\nError Number: " + iStatus, bSilent);
                        }
                    }
                    else
                    {
                        if (sEncoding != "marc8")
                        {
                            try
                            {
                                Encoding enc = System.Text.Encoding.GetEncoding(sEncoding);
                                obJ_Marc.UserDefined_Encoding = enc;
                            }
                            catch
                            {
                                print2console("Provided encoding: " + sEncoding + " is not valid.  Valid codepages are found in the Windows Knowledge-Base...stopping", bSilent);
                                return;
                            }
                        }

                        string temp_file = "";
                        // A source that fails the five-digit check is treated as mnemonic text and
                        // compiled first into a temporary binary file with ReadMnemonic, which
                        // ReadMARCXML then reads. A mnemonic error deletes the temporary file and
                        // ends Main.
                        if (IsMARC(source) == false)
                        {
                            temp_file = System.IO.Path.GetTempFileName();

                            iReturn = obJ_Marc.ReadMnemonic(ref source, ref temp_file, ref iStatus);

                            if (iStatus != 0)
                            {
                                print2console("An error occurred while processing mnemonic file. Error number: " + iStatus, bSilent);
                                if (string.IsNullOrEmpty(temp_file) == false)
                                {
                                    try
                                    {
                                        System.IO.File.Delete(temp_file);
                                    }
                                    catch { }
                                }
                                return;
                            }
                            // Cleared so the status tested after ReadMARCXML starts from zero
                            // rather than carrying the mnemonic step's value; source now points at
                            // the temporary binary file.
                            iStatus = 0;
                            source = temp_file;
                        }
                        iReturn =
                            obJ_Marc.ReadMARCXML(ref source, ref destination, true, ref iStatus);

                        // The temporary file is removed whether or not the conversion succeeded; a
                        // failed delete is ignored.
                        if (string.IsNullOrEmpty(temp_file) == false)
                        {
                            try
                            {
                                System.IO.File.Delete(temp_file);
                            }
                            catch { }
                        }

                        iEnd = DateTime.Now;
                        // Unlike break, a zero record count is printed as success here; only a
                        // positive iStatus counts as failure.
                        if (iStatus > 0)
                        {
                            print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                        }
                        else
                        {
                            replapsed = iEnd.Subtract(iTime);
                            if (obJ_Marc.COMOutput != "")
                            {
                                print2console(obJ_Marc.COMOutput, bSilent);
                            }
                            print2console(iReturn + " records have been processed in " +
                                replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                        }
                    }
                }
                else if (param == "xmlmarc")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -xmlmarc\n\t-s: Required: File to break\n\t-d: Destination File\n\t-xslt: XSLT path of transformation\n\t-raw|-utf8|-marc8: [Optional] -- sets character encoding\n\t-batch: [Optional] -- sets batch option\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }

                    iTime = DateTime.Now;
                    if (isBatch == true)
                    {
                        // Batch MARCXML to MARC passes sMXSLT by reference to BatchProcess along
                        // with the folder paths.
                        iReturn =
                           obJ_Marc.BatchProcess(ref source, ref destination, ref sMXSLT,
                                                  mengine60.mengine60.BATCH_FUNCTIONS.MARCXML_TO_MARC, ref iStatus, false, "");

                        iEnd = DateTime.Now;
                        if (iReturn > 0)
                        {
                            replapsed = iEnd.Subtract(iTime);
                            print2console(iReturn + " files have been generated in " +
                                          replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                        }
                        else
                        {
                            print2console("An error occurred during the batch process.\nError Number: " + iStatus, bSilent);
                        }
                    }
                    else
                    {
                        // Mode for ReadMARCXMLtoMARC: -marc8 (3) stays 3, -utf8 (4) becomes 2, any
                        // other code becomes 1. The marctoxml, xmltomarc and make branches use the
                        // same mapping, which differs from the break branch.
                        switch (buffer)
                        {
                            case 3:
                                {
                                    buffer = 3;
                                    break;
                                }
                            case 4:
                                {
                                    buffer = 2;
                                    break;
                                }
                            default:
                                {
                                    buffer = 1;
                                    break;
                                }
                        }

                        iReturn =
                            obJ_Marc.ReadMARCXMLtoMARC(ref source, ref destination, ref sMXSLT, false, ref iStatus, buffer);

                        iEnd = DateTime.Now;
                        if (iStatus > 0)
                        {
                            print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                        }
                        else
                        {
                            replapsed = iEnd.Subtract(iTime);
                            print2console(iReturn + " records have been processed in " +
                                replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                        }

                    }
                }
                else if (param == "xml")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -xml\n\t-s: Required: File to break\n\t-d: Destination File\n\t-xslt: Path to xslt translation\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }

                    iTime = DateTime.Now;
                    // Applies the -xslt stylesheet to an arbitrary XML source; sXSLT stays blank
                    // when -xslt was not given.
                    iReturn = obJ_Marc.ReadXMLtoXML(ref source, ref destination, ref sXSLT, ref iStatus);
                    iEnd = DateTime.Now;
                    if (iStatus > 0)
                    {
                        print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                    }
                    else
                    {
                        replapsed = iEnd.Subtract(iTime);
                        print2console(iReturn + " records have been processed in " +
                            replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                    }
                }
                else if (param == "marctoxml")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -marctoxml\n\t-s: Required: File to break\n\t-d: Destination File\n\t-mxslt: [Optional] Path to translation from mnemonic MARCXML to mnemonic\n\t-raw|-utf8|-marc8: [Optional] -- sets character encoding\n\t-batch: [Optional] -- sets batch option\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }

                    iTime = DateTime.Now;
                    switch (buffer)
                    {
                        case 3:
                            {
                                buffer = 3;
                                break;
                            }
                        case 4:
                            {
                                buffer = 2;
                                break;
                            }
                        default:
                            {
                                buffer = 1;
                                break;
                            }
                    }

                    // -encoding is applied before either the batch or the single-file path runs;
                    // an unknown code page ends Main.
                    if (sEncoding != "marc8")
                    {
                        try
                        {
                            Encoding enc = System.Text.Encoding.GetEncoding(sEncoding);
                            obJ_Marc.UserDefined_Encoding = enc;
                        }
                        catch
                        {
                            print2console("Provided encoding: " + sEncoding + " is not valid.  Valid codepages are found in the Windows Knowledge-Base...stopping", bSilent);
                            return;
                        }
                    }

                    // Batch mode reads every file at the top level of the -s folder and reuses -d
                    // as a ';'-separated list of name endings to select, so '.mrc;.dat' picks
                    // 'a.MRC' and 'b.dat' but not 'c.xml', and an empty -d selects every file.
                    // Output goes to processed_files inside the source folder as <name>.xml, and
                    // iReturn adds up the per-file counts.
                    if (isBatch == true)
                    {
                        iReturn = 0;
                        iStatus = 0;
                        if (!System.IO.Directory.Exists(source))
                        {
                            iReturn = -1;
                        }

                        string sdivider = System.IO.Path.DirectorySeparatorChar.ToString();
                        try
                        {
                            // A trailing separator is appended so the processed_files folder and
                            // the output names below can be built by plain concatenation;
                            // CreateDirectory does nothing if the folder already exists.
                            if (!source.EndsWith(sdivider)) source += sdivider;
                            System.IO.Directory.CreateDirectory(source + "processed_files");
                        }
                        catch (Exception ex)
                        {
                            iReturn = -1;
                            print2console(ex.ToString(), bSilent);
                            return;
                        }

                        string[] filters = destination.Split(";".ToCharArray());

                        // GetFiles returns files only, not subfolders, so the processed_files
                        // folder and its earlier output are not picked up.
                        foreach (string f in System.IO.Directory.GetFiles(source))
                        {
                            string temp = "";

                            if (filters.Length == 1 && filters[0] == "")
                            {
                                temp = f;

                            }
                            if (temp.Length == 0)
                            {
                                foreach (string ff in filters)
                                {
                                    // Case-insensitive suffix test; the first matching filter
                                    // selects the file and ends the search.
                                    if (f.ToLower().EndsWith(ff.ToLower()))
                                    {
                                        temp = f;
                                        break;
                                    }
                                }
                            }

                            string destFile = "";
                            if (temp != "")
                            {
                                // Only the name without extension is kept, so inputs such as a.mrc
                                // and a.dat both map to processed_files/a.xml.
                                destFile = source + "processed_files" + sdivider + System.IO.Path.GetFileNameWithoutExtension(f) + ".xml";
                                // The single iStatus variable goes to every call and is tested
                                // once, after the loop.
                                iReturn = iReturn + obJ_Marc.ReadMARCtoXML(ref temp, ref destFile,
                                                                           ref sXSLT, false, ref iStatus);
                            }

                        }
                    }
                    else
                    {
                        // Single-file conversion using the -xslt stylesheet.
                        iReturn = obJ_Marc.ReadMARCtoXML(ref source, ref destination, ref sXSLT,
                                                        false, ref iStatus);

                    }
                    iEnd = DateTime.Now;
                    if (iStatus > 0)
                    {
                        print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                    }
                    else
                    {
                        replapsed = iEnd.Subtract(iTime);
                        print2console(iReturn + " records have been processed in " +
                            replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                    }
                }
                else if (param == "xmltomarc")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -xmltomarc\n\t-s: Required: File to break\n\t-d: Destination File\n\t-mxslt: Path to MARCXML to mnemonic transformation\n\t-xslt: Path from XML to MARCXML\n\t-raw|-utf8|-marc8: [Optional] -- sets character encoding\n\t-batch: [Optional] -- sets batch option\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }
                    string[] filters;
                    string temp = "";
                    string destFile = "";
                    iTime = DateTime.Now;
                    switch (buffer)
                    {
                        case 3:
                            {
                                buffer = 3;
                                break;
                            }
                        case 4:
                            {
                                buffer = 2;
                                break;
                            }
                        default:
                            {
                                buffer = 1;
                                break;
                            }
                    }

                    // Same folder walk as marctoxml, writing <name>.mrc files and passing both
                    // stylesheets and the remapped mode to each ReadXMLtoMARC call.
                    if (isBatch == true)
                    {
                        iReturn = 0;
                        filters = destination.Split(";".ToCharArray());
                        iStatus = 0;

                        // Batch mode stops quietly when the -s value is not an existing folder.
                        if (!System.IO.Directory.Exists(source))
                        {
                            iReturn = -1;
                            return;
                        }


                        string sdivider = System.IO.Path.DirectorySeparatorChar.ToString();
                        try
                        {
                            if (!source.EndsWith(sdivider)) source += sdivider;
                            System.IO.Directory.CreateDirectory(source + "processed_files");
                        }
                        catch (Exception ex)
                        {
                            iReturn = -1;
                            print2console(ex.ToString(), bSilent);
                            return;
                        }

                        foreach (string f in System.IO.Directory.GetFiles(source))
                        {
                            temp = "";
                        if (filters.Length == 1 && filters[0] == "")
                        {
                            temp = f;

                        }

                            if (temp.Length == 0)
                            {
                                foreach (string ff in filters)
                                {
                                    if (f.ToLower().EndsWith(ff.ToLower()))
                                    {
                                        temp = f;
                                        break;
                                    }
                                }
                            }
                            if (temp != "")
                            {
                                destFile = source + "processed_files" + sdivider + System.IO.Path.GetFileNameWithoutExtension(f) + ".mrc";
                                iReturn = iReturn + obJ_Marc.ReadXMLtoMARC(ref temp, ref destFile, ref sXSLT,
                                                        ref sMXSLT, false, ref iStatus, buffer);

                            }

                        }
                    }
                    else
                    {
                        // Single file: sXSLT and sMXSLT are both passed, together with the
                        // remapped character mode.
                        iReturn = obJ_Marc.ReadXMLtoMARC(ref source, ref destination, ref sXSLT, ref sMXSLT, false, ref iStatus, buffer);
                    }

                    iEnd = DateTime.Now;
                    if (iStatus > 0)
                    {
                        print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                    }
                    else
                    {
                        replapsed = iEnd.Subtract(iTime);

                        print2console(iReturn + " records have been processed in " +
                           replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                    }
                }
                else if (param == "make")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -make\n\t-s: Required: Source File\n\t-d: Destination File\n\t-raw|-utf8|-marc8: [Optional] -- sets character encoding\n\t-batch: [Optional] -- sets batch option\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }

                    iTime = DateTime.Now;
                    if (isBatch == true)
                    {
                        // Batch compile: the return is the number of files generated, with zero or
                        // less reported as failure.
                        iReturn =
                           obJ_Marc.BatchProcess(ref source, ref destination, mengine60.mengine60.BATCH_FUNCTIONS.MAKE, ref iStatus, false, "");

                        iEnd = DateTime.Now;
                        if (iReturn > 0)
                        {
                            replapsed = iEnd.Subtract(iTime);
                            print2console(iReturn + " files have been generated in " +
                                          replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                        }
                        else
                        {
                            print2console("An error occurred during the batch process.\nError Number: " + iStatus, bSilent);
                        }
                    }
                    else
                    {
                        switch (buffer)
                        {
                            case 3:
                                {
                                    buffer = 3;
                                    break;
                                }
                            case 4:
                                {
                                    buffer = 2;
                                    break;
                                }
                            default:
                                {
                                    buffer = 1;
                                    break;
                                }
                        }

                        // Compiles mnemonic text to binary MARC using the remapped character mode.
                        iReturn = obJ_Marc.ReadMnemonic(ref source, ref destination, ref iStatus, buffer);

                        iEnd = DateTime.Now;
                        if (iStatus > 0)
                        {
                            print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                        }
                        else
                        {
                            replapsed = iEnd.Subtract(iTime);
                            print2console(iReturn + " records have been processed in " +
                                replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                        }
                    }
                }
                else if (param == "xml2json")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -xml2json\n\t-s: Required: Source file\n\t-d: Required: Destination file", bSilent);
                        return;
                    }
                    iTime = DateTime.Now;
                    // The return value is not used; success is judged by iStatus alone, and any
                    // non-zero value, negative included, is reported as an error, unlike the '> 0'
                    // tests elsewhere. No record count is printed.
                    obJ_Marc.ReadXMLtoJSON(ref source, ref destination, ref iStatus);

                    iEnd = DateTime.Now;

                    if (iStatus != 0)
                    {
                        print2console("An error occurred during the process.\nError Number: " + iStatus, bSilent);
                    }
                    else
                    {
                        replapsed = iEnd.Subtract(iTime);
                        print2console("Records have been processed in " +
                           replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                    }
                }
                else if (param == "json2marc")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -json2marc\n\t-s: Required: Source File\n\t-d: Destination File\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }
                    iTime = DateTime.Now;

                    // JSON to MARC, and MARC to JSON below, follow one pattern: a positive iStatus
                    // is failure, otherwise the returned record count and elapsed time are
                    // printed.
                    iReturn =
                        obJ_Marc.ReadJSONtoMARC(ref source, ref destination, ref iStatus);

                    iEnd = DateTime.Now;
                    if (iStatus > 0)
                    {
                        print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                    }
                    else
                    {
                        replapsed = iEnd.Subtract(iTime);
                        print2console(iReturn + " records have been processed in " +
                            replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                    }
                }
                else if (param == "marc2json")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -marc2json\n\t-s: Required: Source File\n\t-d: Destination File\n\t-pd: [Optional] -- stops process on marc error", bSilent);
                        return;
                    }
                    iTime = DateTime.Now;

                    iReturn =
                        obJ_Marc.ReadMARCtoJSON(ref source, ref destination, ref iStatus);

                    iEnd = DateTime.Now;
                    if (iStatus > 0)
                    {
                        print2console("An error occurred during the breaking process.\nError Number: " + iStatus, bSilent);
                    }
                    else
                    {
                        replapsed = iEnd.Subtract(iTime);
                        print2console(iReturn + " records have been processed in " +
                            replapsed.TotalSeconds.ToString("0.000000") + " seconds.", bSilent);
                    }
                }
                else if (param == "split")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -split\n\t-s: Required: Source File\n\t-d: Destination Directory\n", bSilent);
                        return;
                    }
                    iTime = DateTime.Now;
                    // Printed with Console.WriteLine, so this line appears even under -silent; -d
                    // names the target folder and _bufferSize the records per file.
                    Console.WriteLine("Source: " + source + "\nDest: " + destination + "\nrecords: " + _bufferSize);
                    iReturn = obJ_Marc.Split_MARCFile(ref source, ref destination, _bufferSize);
                    iEnd = DateTime.Now;
                    replapsed = iEnd.Subtract(iTime);
                    // The count shown adds one to Split_MARCFile's return, so a return of 2 is
                    // printed as 3 files; no error status is checked.
                    print2console((iReturn + 1) + " files have been generated in " +
                        replapsed.TotalSeconds.ToString("0.000000") + " seconds", bSilent);
                }
                else if (param == "join")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -join\n\t-s: Required: Source File [Can be a file or directory]\n\t-d: Destination File\n\t-filter: [Optional] Extension to process if used in batch mode\n\t-recursive: [Optional] If a directory is in the source, this will join all subdirectory", bSilent);
                        return;
                    }

                    iTime = DateTime.Now;
                    // Recursive join collects matching files under the source folder with
                    // helpers.ProcessDirectory, passing the -filter extensions split on ';'.
                    if (recursive == true)
                    {
                        source = helpers.ProcessDirectory(source, recursivefilter.Split(";".ToCharArray()));
                    }
                    else
                    {
                        // Each ';'-separated entry that is a folder contributes its top-level
                        // files of any extension and each other entry contributes itself, all
                        // joined with '|' plus a trailing '|'. For example 'a.mrc;dir' with dir
                        // holding x.mrc and y.mrc gives 'a.mrc|dir/x.mrc|dir/y.mrc|' using the
                        // platform separator. File.GetAttributes throws for an entry that does not
                        // exist, and the outer catch reports it.
                        List<string> sources = new List<string>();
                        if (source.IndexOf(";") > -1)
                        {
                            sources.AddRange(source.Split(';'));
                        }
                        else
                        {
                            sources.Add(source);
                        }

                        source = "";
                        foreach (string s in sources)
                        {
                            if ((File.GetAttributes(s) & FileAttributes.Directory) == FileAttributes.Directory)
                            {
                                string[] files = Directory.GetFiles(s);
                                source += String.Join("|", files) + "|";
                            }
                            else
                            {
                                source += s + "|";
                            }
                        }
                        source = source.TrimEnd(';');
                    }

                    // Any ';' left in the list becomes '|', so Join_MARCFile receives one
                    // '|'-separated list; its return is not checked and only the elapsed time is
                    // printed.
                    source = source.Replace(";", "|");
                    obJ_Marc.Join_MARCFile(ref source, ref destination);
                    iEnd = DateTime.Now;
                    replapsed = iEnd.Subtract(iTime);
                    print2console("Files have been joined in " + replapsed.TotalSeconds.ToString("0.000000") + " seconds", bSilent);
                }
                else if (param == "task")
                {
                    iTime = DateTime.Now;

                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe\n\t-task: Required: Path to task to run\n\t-s: Required: Source File [Can be a file or directory]\n\t-d: Destination File [can be a file or directory]\n\t-batch: [Optional] initiate batch mode\n\t-ext: [Optional] Extension to process if used in batch mode\n", bSilent);
                        return;
                    }
                    try
                    {
                        // _status tells RunTask whether the -task path names an existing file; a
                        // missing file is not rejected here but passed on as false.
                        bool _status = false;
                        if (File.Exists(batch_source))
                        {
                            _status = true;
                        }

                        if (isBatch == false)
                        {
                            // Single run: the task file is applied to -s and -d exactly as given.
                            TaskClass.RunTask(source, destination, batch_source, false, null, false, _status);
                        }
                        else
                        {
                            // Batch tasks need an existing source folder and a non-empty -d; the
                            // destination folder is created when absent, and a creation failure
                            // ends Main.
                            if (!Directory.Exists(source) || destination.Length == 0)
                            {
                                print2console("Unable to complete request]n", bSilent);
                                print2console("Usage: cmarcedit.exe\n\t-task: Required: Path to task to run\n\t-s: Required: Source File [Can be a file or directory]\n\t-d: Destination File [can be a file or directory]\n\t-batch: [Optional] initiate batch mode\n\t-ext: [Optional] Extension to process if used in batch mode\n", bSilent);
                                return;
                            }
                            if (!Directory.Exists(destination))
                            {
                                try
                                {
                                    Directory.CreateDirectory(destination);
                                }
                                catch
                                {
                                    print2console("Unable to create destination directory at: " + destination, bSilent);
                                    return;
                                }
                            }

                            // Only the top level of the source folder is read.
                            string[] files = Directory.GetFiles(source);
                            string sfile = "";
                            string dfile = "";
                            foreach (string f in files)
                            {
                                // recursivefilter is used here as one case-sensitive suffix, not
                                // split on ';', and its default '.mrc' applies unless -ext or
                                // -filter replaced it; an explicitly empty -ext value selects
                                // every file.
                                if (recursivefilter.Length == 0 || f.EndsWith(recursivefilter))
                                {
                                    sfile = Path.GetFileName(f);
                                    // Each output keeps its input file name inside the destination
                                    // folder, so in/a.mrc becomes out/a.mrc.
                                    dfile = Path.Combine(destination, sfile);
                                    try
                                    {
                                        // The per-file try reports a failing file and moves on to
                                        // the next one.
                                        TaskClass.RunTask(f, dfile, batch_source, false, null, false, _status);
                                    }
                                    catch (Exception ex)
                                    {
                                        print2console("Error processing Task.  Error Information:\n" + ex.ToString(), bSilent);
                                    }
                                }


                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        print2console("Error processing Task.  Error Information:\n" + ex.ToString(), bSilent);
                    }
                }
                else if (param == "dups?")
                {
                    // The duplicate check needs an existing source file and prints a message only
                    // when the validator reports likely duplicates; otherwise nothing beyond the
                    // start line appears, and there is no usage text for -h.
                    if (!File.Exists(source))
                    {
                        print2console("Source File does not exist...Stopping.", bSilent);
                        return;
                    }

                    bool ismrc = IsMARC(source);
                    marcvalidator.Validator validator = new marcvalidator.Validator();

                    // The validator is told whether the file is binary MARC, using this class's
                    // five-digit check, and its CONTROL_FIELDS value names the match points in the
                    // message.
                    if (validator.Quick_Dup_Test(source, ismrc) == true)
                    {
                        Console.WriteLine("This file likely has duplicate records. Duplicates determined by using the following criteria: " + validator.CONTROL_FIELDS + " as match points.");
                        return;
                    }
                }
                else if (param == "marccount")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -s [source] -marccount", bSilent);
                        return;
                    }
                    if (!File.Exists(source))
                    {
                        print2console("Source File does not exist...Stopping.", bSilent);
                        return;
                    }

                    // Counting works by running a full conversion into a throwaway temporary file
                    // and printing the record count it returns: ReadMarc for binary input,
                    // ReadMnemonic for anything else. A fresh engine is used, so -pd does not
                    // apply.
                    string temFile = Path.GetTempFileName();

                    bool ismrc = IsMARC(source);
                    int record_count = 0;
                    if (ismrc == true)
                    {
                        record_count = helpers.CreateMARCEngine().ReadMarc(ref source, ref temFile, ref iStatus);
                    }
                    else
                    {
                        record_count = helpers.CreateMARCEngine().ReadMnemonic(ref source, ref temFile, ref iStatus);
                    }

                    // Any negative return is printed as -1; under -silent nothing is printed at
                    // all.
                    if (record_count > -1)
                    {
                        print2console(record_count.ToString(), bSilent);
                    }
                    else
                    {
                        print2console("-1", bSilent);
                    }
                    try
                    {
                        File.Delete(temFile);
                    }
                    catch { }
                    return;
                }
                else if (param == "fieldcount")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -s [source] -d [dest] -fieldcount [tab|xml|html]", bSilent);
                        return;
                    }
                    if (!File.Exists(source))
                    {
                        print2console("Source File does not exist...Stopping.", bSilent);
                        return;
                    }

                    string temp = "";

                    // helpers.IsMARC decides the format here. Binary input is first broken into a
                    // temporary mnemonic file, which the report then reads; a return of -1 or
                    // lower stops with the error code, while 0 is accepted.
                    if (helpers.IsMARC(source) == true)
                    {
                        mengine60.mengine60 engine = helpers.CreateMARCEngine();
                        temp = Path.GetTempFileName();
                        if (engine.ReadMarc(ref source, ref temp, ref iStatus) > -1)
                        {
                            source = temp;
                        }
                        else
                        {
                            print2console("Error processing MARC file", bSilent);
                            print2console("ErrorCode: " + iStatus.ToString(), bSilent);
                            return;
                        }
                    }

                    // Maps the parsed report_type onto the report enum; 'tab' keeps the
                    // Tab_Delimited default.
                    meedit60.meedit60.ReportType type = meedit60.meedit60.ReportType.Tab_Delimited;

                    if (report_type == "xml")
                    {
                        type = meedit60.meedit60.ReportType.XML;
                    }
                    else if (report_type == "html")
                    {
                        type = meedit60.meedit60.ReportType.HTML;
                    }

                    meedit60.meedit60 objE = new meedit60.meedit60("");

                    try
                    {
                        print2console(source, bSilent);
                        // Writes the field count report to -d; the temporary mnemonic file, when
                        // one was made, is removed after the report is written.
                        objE.GenerateFieldCountReport(source, destination, type);
                        print2console("Field Report Process has completed.", bSilent);
                        print2console("Report saved to: " + destination, bSilent);

                        if (string.IsNullOrEmpty(temp) == false)
                        {
                            if (File.Exists(temp) == true)
                            {
                                try
                                {
                                    File.Delete(temp);
                                }
                                catch { }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        print2console("Field Report Process encountered an error", bSilent);
                        print2console("Error Information: \n" + ex.ToString(), bSilent);
                    }

                    return;
                }
                else if (param == "validate")
                {
                    if (!File.Exists(source))
                    {
                        print2console("Source File does not exist...Stopping.", bSilent);
                        return;
                    }
                    // When -rules is given the rules file must exist; this checks again on the
                    // path after variable expansion.
                    if (string.IsNullOrEmpty(source_enc) == false)
                    {
                        if (!File.Exists(source_enc))
                        {
                            print2console("Rules file cannot be left blank....Stopping.", bSilent);
                            return;

                        }
                    }

                    if (string.IsNullOrEmpty(source_enc) == false)
                    {
                        //Runs struct and rules based
                        bool bisMARC = IsMARC(source);
                        marcvalidator.Validator validator = new marcvalidator.Validator();
                        validator.UpdateStatus += new marcvalidator.ProcessedRecord(ObjValidator_UpdateStatus);
                        int iRecordTotal = 0;
                        // Rule-based validation returns the path of its report and the record
                        // total through an out parameter; the report is copied over -d, replacing
                        // any existing file. If no report file exists, the branch prints nothing
                        // further.
                        string iResult = validator.Validate_Tags(source_enc, source, bisMARC, out iRecordTotal);
                        if (File.Exists(iResult))
                        {
                            try
                            {
                                // File.Copy with overwrite; a blank or unwritable -d throws, which
                                // is caught and reported as an incomplete validation.
                                System.IO.File.Copy(iResult, destination, true);
                                print2console("Validation has been completed.  Report has been saved to: " + destination, bSilent);
                                return;
                            }
                            catch
                            {
                                print2console("Validation could not be completed...stopping.", bSilent);
                                return;
                            }
                        }

                    }
                    else
                    {
                        //Runs Structural
                        if (IsMARC(source) == true)
                        {
                            // Structural check of binary MARC: CheckFile returns paths, the first
                            // being the report. A three-element result means cleaning produced
                            // files, with the error file at index 1 and the cleaned file at index
                            // 2.
                            marcvalidator.Validator validator = new marcvalidator.Validator();
                            validator.UpdateStatus += new marcvalidator.ProcessedRecord(ObjValidator_UpdateStatus);
                            string[] result = validator.CheckFile(source, bclean);

                            print2console(result.Length.ToString(), bSilent);
                            if (File.Exists(result[0]))
                            {
                                if (result.Length == 3)
                                {
                                    Console.WriteLine("File has been cleaned." + Environment.NewLine + "Cleaned File: " + result[2] + Environment.NewLine + "Error File: " + result[1] + Environment.NewLine + Environment.NewLine);
                                }
                                // The report is read as code page 1252 and printed whole.
                                System.IO.StreamReader _sr = new System.IO.StreamReader(result[0], System.Text.Encoding.GetEncoding(1252), false);
                                print2console(_sr.ReadToEnd(), bSilent);
                                _sr.Close();
                            }
                        }
                        else
                        {
                            // Files that fail the five-digit check are validated as mnemonic text
                            // by ReadMnemonicFile, with -clean passed along.
                            ReadMnemonicFile(source, bclean, bSilent);
                        }
                    }
                }
                else if (param == "character")
                {
                    print2console("in the right function", bSilent);
                    string usage = "Usage: cmarcedit.exe -character\n\t-s: Required: Source File [Can be a file or directory]\n\t-d: Required: Destination File[Can be a file or directory]\n\t-encoding [source encoding, dest encoding] (valid values: utf8,marc8, codepage)\n\t\t: *NOTE* if recursion is used, -s and -d must be directories\n\t-recursive: [Optional] If a directory is in the source, \n\t\t this will process all files in a directory with extension .mrc.\n\t\t Use -filter to process other extensions\n\t-filter: [Optional] semi-colon delimited list of file extensions\n\t\t to process.  [Example: -filter .out;.mrc]";

                    if (bDisplayHelp == true)
                    {
                        print2console(usage, bSilent);
                        return;
                    }
                    // An ordinal comparison of the two strings after variable expansion, so '-s
                    // a.mrc -d a.mrc' stops here.
                    if (source == destination)
                    {
                        print2console("The Source file and Destination file cannot be identical.", bSilent);
                        return;
                    }

                    // Recursive mode needs an existing source folder. A file already sitting at
                    // the -d path, such as the one created during parsing, is deleted so a folder
                    // can be made there, and a separator is appended before CreateDirectory.
                    if (recursive == true)
                    {
                        if (!Directory.Exists(source))
                        {
                            Console.Write("Specified Directory: " + source + " for batch process doesn't appear to exist");
                            return;
                        }

                        if (File.Exists(destination))
                        {
                            try
                            {
                                File.Delete(destination);
                            }
                            catch { }
                        }

                        if (Directory.Exists(destination) == false)
                        {
                            try
                            {
                                if (!destination.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                    destination = destination + Path.DirectorySeparatorChar;
                                print2console(destination, bSilent);
                                Directory.CreateDirectory(destination);
                            }
                            catch (Exception ex)
                            {
                                print2console("Unable to access/create directory: " + destination + "...stopping", bSilent);
                                print2console(ex.ToString(), bSilent);
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (!File.Exists(source))
                        {
                            print2console("Source File does not exist...Stopping.", bSilent);
                            return;
                        }
                    }

                    if (string.IsNullOrEmpty(destination) == true)
                    {
                        print2console("Destintation File/Folder must be defined", bSilent);
                        return;
                    }
                    if (string.IsNullOrEmpty(sEncoding) == true)
                    {
                        print2console(usage, bSilent);
                        return;
                    }

                    // -encoding must contain a comma, as in 'marc8,utf8' or '1252,marc8'; only the
                    // first two parts are read, each trimmed.
                    if (sEncoding.IndexOf(",") == -1)
                    {
                        print2console(usage, bSilent);
                        return;
                    }

                    string[] tempVals = sEncoding.Split(",".ToCharArray());
                    string sSrcCodepage = tempVals[0].Trim();
                    string sDestCodepage = tempVals[1].Trim();

                    int iSrcCodepage = 0;
                    int iDestCodepage = 0;
                    // Names other than marc8 and utf8 must be all digits or of the form 'number
                    // (label)', with a space before '(', since the character just before '(' is
                    // dropped: '1251 (Cyrillic)' yields 1251. Text that is neither all digits nor
                    // contains '(' makes Substring throw, which the outer catch reports.
                    if (sDestCodepage != "" && sDestCodepage.ToLower() != "marc8" && sDestCodepage.ToLower() != "utf8")
                    {
                        if (helpers.IsNumeric(sDestCodepage, "") == true)
                        {
                            iDestCodepage = System.Convert.ToInt32(sDestCodepage);
                        }
                        else
                        {
                            sDestCodepage = sDestCodepage.Substring(0, sDestCodepage.IndexOf("(") - 1).Trim();
                            iDestCodepage = System.Convert.ToInt32(sDestCodepage);
                        }

                    }
                    else
                    {
                        // An empty destination part falls to the default and is treated as marc8.
                        switch (sDestCodepage.ToLower())
                        {
                            case "utf8":
                                {
                                    iDestCodepage = (int)helpers.Custom_Codepage.UTF8;
                                    break;
                                }
                            case "marc8":
                                {
                                    iDestCodepage = (int)helpers.Custom_Codepage.MARC8;
                                    break;
                                }
                            default:
                                {
                                    iDestCodepage = (int)helpers.Custom_Codepage.MARC8;
                                    break;
                                }
                        }
                    }

                    // The source part is parsed the same way as the destination above.
                    if (sSrcCodepage != "" && sSrcCodepage.ToLower() != "marc8" && sSrcCodepage.ToLower() != "utf8")
                    {
                        if (helpers.IsNumeric(sSrcCodepage, "") == true)
                        {
                            iSrcCodepage = System.Convert.ToInt32(sSrcCodepage);
                        }
                        else
                        {
                            sSrcCodepage = sSrcCodepage.Substring(0, sSrcCodepage.IndexOf("(") - 1).Trim();
                            iSrcCodepage = System.Convert.ToInt32(sSrcCodepage);
                        }

                    }
                    else
                    {
                        switch (sSrcCodepage.ToLower())
                        {
                            case "utf8":
                                {
                                    iSrcCodepage = (int)helpers.Custom_Codepage.UTF8;
                                    break;
                                }
                            // marc8 and an empty source part both land here as MARC-8.
                            case "marc8":
                                default:
                                    {
                                        iSrcCodepage = (int)helpers.Custom_Codepage.MARC8;
                                        break;
                                    }
                        }
                    }

                    // helpers.ProcessDirectory turns the folder into a list that is split on '|'
                    // below; in non-recursive mode the source is a single path and the split
                    // yields just that path.
                    if (recursive == true)
                    {
                        source = helpers.ProcessDirectory(source, recursivefilter.Split(";".ToCharArray()));
                    }

                    string[] files = source.Split("|".ToCharArray());
                    string sDest = destination;
                    foreach (string s in files)
                    {
                        // Blank entries, such as one after a trailing '|', are skipped.
                        if (s.Trim().Length == 0)
                        {
                            continue;
                        }

                        // In recursive mode each file is written under the destination folder with
                        // its own name; otherwise every entry is written to -d itself.
                        if (recursive == true)
                        {
                            if (!destination.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            {
                                sDest = destination + Path.DirectorySeparatorChar;
                            }
                            else
                            {
                                sDest = destination;
                            }

                            sDest = sDest + Path.GetFileName(s);
                        }

                        Console.WriteLine("Starting to process " + s + "\nSaving to: " + sDest);
                        ConvertEncoding(s, sDest, iSrcCodepage, iDestCodepage);
                        print2console("Completed processing file: " + s, bSilent);
                    }

                    print2console("\nProcess has been completed.", bSilent);

                }
                else if (param == "export_delimited")
                {
                    // Delimited export needs an existing source file and an existing rules file
                    // named by -rules.
                    bool isMARCFile = false;

                    if (!File.Exists(source))
                    {
                        print2console("Source file not defined.  Usage: cmarcedit.exe -s [file] -d [file] -rules [file]-export_delimited -D [delimiter options]", bSilent);
                        return;
                    }
                    if (!File.Exists(source_enc))
                    {
                        print2console("The rules file for exporting delimiter data must be defined.  Usage: cmarcedit.exe -s [file] -d [file] -rules [file]-export_delimited -D [delimiter options]", bSilent);
                        return;
                    }

                    isMARCFile = IsMARC(source);
                    string temp = Path.GetTempFileName();
                    mengine60.mengine60 engine = helpers.CreateMARCEngine();

                    /* Variable explanation
                     * 
                     * st[0] --> Delimiter to be used - should be string
                     * st[1] --> normalized status
                     * st[2] --> item separator
                     * st[3] --> F880 parse rules.  Default value is false;
                     */
                    string[] st = new string[4];
                    // The -D text is read as up to three comma-separated parts. Any text
                    // containing 'tab' is replaced as a whole by the escape '\\t'; each part equal
                    // to that escape becomes a real tab character, and a blank part becomes ','.
                    // Part 0 goes to st[0], part 1 to st[2], part 2 to st[3], and further parts
                    // are dropped. For example '-D |,;' gives st[0] = '|' and st[2] = ';'.
                    if (delimiter.IndexOf("tab") > -1) delimiter = "\\t";
                    string[] stlist = delimiter.Split(",".ToCharArray());
                    for (int i = 0; i < stlist.Length; i++)
                    {
                        if (stlist[i] == "\\t")
                        {
                            stlist[i] = "\t";
                        }
                        else if (stlist[i].Trim().Length == 0)
                        {
                            stlist[i] = ",";
                        }

                        switch (i)
                        {
                            case 0:
                                st[0] = stlist[i];
                                break;
                            case 1:
                                st[2] = stlist[i];
                                break;
                            case 2:
                                st[3] = stlist[i];
                                break;
                        }
                    }

                    string mrk_fields = "";
                    string mrk_line = "";
                    // st[1] takes bNormalize as the text 'True' or 'False' as it stands at this
                    // point.
                    st[1] = bNormalize.ToString();

                    // The rules file is read as UTF-8 line by line. A line containing '#NORMAL:#'
                    // sets bNormalize from whether the rest is exactly 'true'; every other
                    // non-blank line is a field spec appended with a trailing comma, LDR specs
                    // renamed to 000. For example lines '245$a' and 'LDR' build '245$a,000,'.
                    StreamReader _sr = new StreamReader(source_enc, System.Text.Encoding.UTF8);
                    string sLine = "";
                    while (_sr.Peek() > -1)
                    {
                        sLine = _sr.ReadLine();
                        if (sLine.IndexOf("#NORMAL:#") > -1)
                        {
                            sLine = sLine.Replace("#NORMAL:#", "").Trim();
                            if (sLine == "true")
                            {
                                bNormalize = true;
                            }
                            else
                            {
                                bNormalize = false;
                            }
                        }
                        else if (sLine.Trim().Length > 0)
                        {
                            mrk_line = sLine;
                            //support for the leader
                            if (mrk_line.StartsWith("LDR")) mrk_line = "000" + mrk_line.Substring(3);

                            mrk_fields = mrk_fields + mrk_line + ",";
                        }
                    }
                    _sr.Close();

                    // Drops the final comma, so the example above becomes '245$a,000'; a rules
                    // file with no field lines leaves the list empty.
                    if (mrk_fields.Length > 0)
                    {
                        mrk_fields = mrk_fields.Substring(0, mrk_fields.Length - 1);
                    }


                    // The return value is not checked; the completion message prints regardless.
                    iReturn = engine.Delimited_Output(ref source, ref destination, ref mrk_fields, isMARCFile, ref st, true);

                    print2console("Items have been outputted to: " + destination, bSilent);
                }
                else if (param == "view")
                {
                    // _mrcheck records that source now points at a temporary file made for
                    // -pretty, so that file is deleted at the end.
                    bool _mrcheck = false;
                    if (!File.Exists(source))
                    {
                        print2console("Source file not defined.  Usage: cmarcedit.exe -s [file] -view [optional: -buffer all|#]", bSilent);
                        return;
                    }

                    // -pretty breaks binary MARC into a temporary mnemonic file and shows that
                    // instead; a ReadMarc return of 0 keeps the original file.
                    if (bPretty == true)
                    {
                        if (IsMARC(source) == true)
                        {
                            string tempfile = System.IO.Path.GetTempFileName();
                            mengine60.mengine60 engine = helpers.CreateMARCEngine();
                            int status = 0;
                            int result = engine.ReadMarc(ref source, ref tempfile, ref status);
                            if (result != 0)
                            {
                                _mrcheck = true;
                                source = tempfile;
                            }
                        }
                    }

                    // Any -buffer value that helpers.IsNumeric rejects is replaced by the default
                    // 2000.
                    if (helpers.IsNumeric(sBufferAmount, "") == false)
                    {
                        sBufferAmount = "2000";
                    }

                    if (sBufferAmount.Trim().Length > 0 && helpers.IsNumeric(sBufferAmount, "") == true)
                    {

                        // Prints up to that many characters, fewer when the file is shorter, since
                        // ReadBlock returns the count actually read: -buffer 500 on a
                        // 300-character file prints all 300.
                        int i = System.Convert.ToInt32(sBufferAmount);
                        StreamReader objReader = new StreamReader(source, System.Text.Encoding.GetEncoding(1252), false);
                        char[] cc = new char[i];
                        int iRead = objReader.ReadBlock(cc, 0, cc.Length);
                        print2console(new string(cc, 0, iRead), bSilent);
                        objReader.Close();

                    }
                    else if (sBufferAmount.ToLower() == "all")
                    {
                        StreamReader objReader = new StreamReader(source, System.Text.Encoding.GetEncoding(1252), false);
                        print2console(objReader.ReadToEnd(), bSilent);
                        objReader.Close();
                    }
                    if (bPretty == true)
                    {
                        if (_mrcheck == true)
                        {
                            try
                            {
                                File.Delete(source);
                            }
                            catch { }
                        }
                    }
                }
                else if (param == "collections")
                {
                    // Lists profiled linked-data collections from the -rules file or, when none
                    // was given, from the profile under helpers.ConfigDataPath(); a missing
                    // profile prints nothing.
                    if (source_enc.Trim().Length == 0)
                    {
                        source_enc = helpers.ConfigDataPath() + "linked_data_profile.xml";
                    }

                    if (File.Exists(source_enc))
                    {
                        string xml = System.IO.File.ReadAllText(source_enc, System.Text.Encoding.UTF8);
                        System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                        xDoc.LoadXml(xml);

                        // For each collection the name is printed, then one line per label
                        // element, then a blank line.
                        System.Xml.XmlNodeList nList = xDoc.SelectNodes("/marcedit_linked_data_profile/collections/collection");
                        print2console("Linked Data Resources Profiled:", bSilent);
                        foreach (System.Xml.XmlNode n in nList)
                        {
                            System.Xml.XmlNode nCName = n.SelectSingleNode("name");
                            System.Xml.XmlNodeList nCID = n.SelectNodes("label");
                            System.Xml.XmlNode nURI = n.SelectSingleNode("uri");
                            System.Xml.XmlNode nPath = n.SelectSingleNode("path");
                            System.Xml.XmlNode nPattern = n.SelectSingleNode("pattern");

                            if (nCID != null)
                            {
                                print2console("Collection Name: " + nCName.InnerText, bSilent);
                                foreach (System.Xml.XmlNode n1 in nCID)
                                {
                                    print2console("Collection Identifier: " + n1.InnerText, bSilent);
                                }
                            }
                            print2console("", bSilent);
                        }
                    }



                }
                else if (param == "verify_url")
                {
                    if (bDisplayHelp == true)
                    {
                        print2console("Usage: cmarcedit.exe -verify-url\n\t-s: Required: Source File \n\t-d: Destination File\n\t-verify-url-display-field: [Optional] Sets display field\n\t-verify-url-xslt: [optional] path to xslt for report generation\n\t-verify-url-report-type: [optional - html, xml]", bSilent);
                        return;
                    }

                    iTime = DateTime.Now;
                    // The URL checker's progress events go to objHTTP_UpdateStatus, which ignores
                    // them.
                    check_url.HTTPClass classHttp = new check_url.HTTPClass();
                    classHttp.UpdateStatus += new check_url.ProcessedRecord(objHTTP_UpdateStatus);

                    // Without -verify-url-xslt or -mxslt, the url_verify.xsl stylesheet under
                    // helpers.XSLTPath() is used.
                    if (sMXSLT == "")
                    {
                        sMXSLT = helpers.XSLTPath() + "url_verify.xsl";
                    }
                    if (displayField.Trim().Length == 0)
                    {
                        displayField = "245";
                    }

                    // A single 'all' entry is passed as the field list to check.
                    string[] _fields = new string[1];
                    _fields[0] = "all";
                    classHttp.XSLT_PATH = sMXSLT;
                    classHttp.MARC_Title = displayField;
                    classHttp.IsMARC = helpers.IsMARC(source);

                    // The HTML report is transformed with the XSLT_SHARP engine.
                    mengine60.mengine60.XSLT_ENGINE engine = mengine60.mengine60.XSLT_ENGINE.XSLT_SHARP;
                    switch (url_report_type)
                    {
                        case "html":
                            classHttp.reportType = check_url.HTTPClass.REPORT_TYPE.XML_STYLESHEET;
                            break;
                        case "xml":
                            classHttp.reportType = check_url.HTTPClass.REPORT_TYPE.XML_VALIDATION_REPORT;
                            break;
                        //Defaults to html
                        default:
                            classHttp.reportType = check_url.HTTPClass.REPORT_TYPE.XML_STYLESHEET;
                            break;
                    }

                    int iReturned = 0;
                    try
                    {
                        string tempFile = System.IO.Path.GetTempFileName();
                        // Validate_URLs writes its raw results to a temporary file. On success the
                        // xml report type copies that file to -d and the html type transforms it
                        // with the stylesheet; on failure the intermediate file is copied to -d.
                        if (classHttp.Validate_URLs(source, tempFile, _fields, ref iReturned) == true)
                        {
                            string sErr = "";
                            try
                            {
                                if (classHttp.reportType == check_url.HTTPClass.REPORT_TYPE.XML_VALIDATION_REPORT)
                                    System.IO.File.Copy(tempFile, destination, true);
                                else
                                    TransformDocument(engine, tempFile, destination, sMXSLT, out sErr);
                                // The completion message prints only when the transform returned
                                // an empty error text.
                                if (sErr.Trim().Length == 0)
                                {
                                    iEnd = DateTime.Now;
                                    replapsed = iEnd.Subtract(iTime);
                                    print2console("Process has completed in " + replapsed.TotalSeconds.ToString() + " seconds.\nResults saved to: " + destination, bSilent);
                                }
                            }
                            catch (Exception ex)
                            {
                                print2console(ex.ToString(), bSilent);
                            }
                        }
                        else
                        {
                            try
                            {
                                System.IO.File.Copy(tempFile, destination, true);
                                print2console("An error occurred.  Copying intermediate results to:\n" + destination, bSilent);
                            }
                            catch { }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        print2console(ex.ToString(), bSilent);
                    }
                }
                else if (param == "bibframe")
                {
                    Hashtable htOptions = new Hashtable();

                    // Bibframe uses marc2bibframe2.xsl under helpers.XSLTPath(), replacing any
                    // -mxslt value.
                    sMXSLT = helpers.XSLTPath() + @"bibframe2" + Path.DirectorySeparatorChar + @"marc2bibframe2.xsl";
                    if (source.Trim().Length == 0 || !File.Exists(source))
                    {
                        Console.WriteLine("Source file must be valid and exist.\nUsage Example: >>cmarcedit.exe -s [your source] -d [your output] -bibframe [optional -idfield -baseuri -output]");
                        return;
                    }

                    if (destination.Trim().Length == 0)
                    {
                        Console.WriteLine("Destination file must be valid.\nUsage Example: >>cmarcedit.exe -s [your source] -d [your output] -bibframe [optional -idfield -baseuri -output]");
                        return;
                    }
                    // Binary MARC is first converted to MARCXML in a temporary file; source
                    // switches to it only when a positive record count comes back.
                    if (IsMARC(source) == true)
                    {
                        string tempFile = System.IO.Path.GetTempFileName();
                        int status = 0;

                        iReturn = obJ_Marc.ReadMARCXML(ref source, ref tempFile, true, ref status);
                        if (iReturn > 0)
                        {
                            source = tempFile;
                        }
                    }

                    // The serialization entry is fixed at 'rdfxml' here.
                    htOptions["baseuri"] = baseuri;
                    htOptions["serialization"] = "rdfxml";
                    htOptions["idfield"] = idfield;

                    print2console("Starting Conversion Process....", bSilent);
                    int status1 = 0;
                    // This ReadXMLtoXML overload takes the options table; a return of -1 or lower
                    // prints the engine's XSLTError text.
                    if (obJ_Marc.ReadXMLtoXML(ref source, ref destination, ref sMXSLT, false, ref status1, htOptions) > -1)
                    {
                        print2console("Process has been completed.", bSilent);
                    }
                    else
                    {
                        print2console("Transformation Error: " + obJ_Marc.XSLTError, bSilent);
                    }

                }
                else if (param == "buildlinks")
                {

                    string[] oArray = null;

                    // Without -options the branch prints usage and stops.
                    if (string.IsNullOrEmpty(options) == false)
                    {
                        oArray = options.Split(",".ToCharArray());
                    }
                    else
                    {
                        Console.WriteLine("Usage: cmarcedit.exe -s [source] -d [dest] -buildlinks -options [options]\nYou must define linking options.  Type -help for linking option values.");
                        print2console("\n", bSilent);
                        return;
                    }

                    Hashtable htOption = new Hashtable();

                    foreach (string s in oArray)
                    {
                        // Exact words set a flag and skip straight to the next option. Other
                        // options match by prefix: 'oclcworkid:035' sets the work-id field to 035,
                        // 'viaf' alone takes melinked_data.KnownValues.VIAF_INDEX_LC_NACO,
                        // 'viaf:bnf' stores bnf, 'viaf:all' stores an empty index, and
                        // 'limit:mesh' stores mesh. A prefix form without ':' and a value, such as
                        // 'limit', makes Split(...)[1] throw, which the outer catch reports.
                        switch (s)
                        {
                            case "lcid":
                                {
                                    htOption["LCID"] = true;
                                    continue;
                                }
                            case "autodetect":
                                {
                                    htOption["AUTOSUBJECT"] = true;
                                    continue;
                                }
                            case "oclcworkid":
                                {
                                    htOption["OCLCWORKID"] = true;
                                    htOption["OCLCFIELD"] = "001";
                                    continue;
                                }
                            case "3xx":
                                {
                                    htOption["F3xx"] = true;
                                    continue;
                                }
                        }

                        if (s.StartsWith("oclcworkid") == true)
                        {
                            htOption["OCLCWORKID"] = true;
                            string repl = s.Split(":".ToCharArray())[1];
                            htOption["OCLCFIELD"] = repl;
                        }

                        if (s.StartsWith("viaf") == true)

                        {
                            htOption["VIAF"] = true;
                            if (s.IndexOf(":") > -1)
                            {
                                string repl = s.Split(":".ToCharArray())[1];

                                if (repl == "all")
                                {
                                    htOption["VIAFINDEX"] = "";

                                }
                                else
                                {
                                    htOption["VIAFINDEX"] = repl;
                                }


                            }
                            else
                            {
                                htOption["VIAFINDEX"] = melinked_data.KnownValues.VIAF_INDEX_LC_NACO;

                            }

                        }
                        if (s.StartsWith("limit"))
                        {
                            htOption["LIMITCOLLECTION"] = s.Split(":".ToCharArray())[1];
                        }

                    }

                    // RULESFILE is the -rules path when that file exists, otherwise the profile
                    // under helpers.ConfigDataPath() when that exists; with neither, no rules file
                    // is set.
                    if (source_enc != "")
                    {
                        if (System.IO.File.Exists(source_enc) == true)
                        {
                            htOption["RULESFILE"] = source_enc;
                        }
                        else
                        {
                            if (System.IO.File.Exists(helpers.ConfigDataPath() + "linked_data_profile.xml") == true)
                            {
                                htOption["RULESFILE"] = helpers.ConfigDataPath() + "linked_data_profile.xml";
                            }
                        }
                    }
                    else if (System.IO.File.Exists(helpers.ConfigDataPath() + @"linked_data_profile.xml") == true)
                    {
                        htOption["RULESFILE"] = helpers.ConfigDataPath() + "linked_data_profile.xml";
                    }

                    mengine60.mengine60 engine = helpers.CreateMARCEngine();

                    // The save and source checks run after the options are parsed.
                    if (destination.Trim().Length == 0)
                    {
                        print2console("Save File cannot be left blank.", bSilent);
                        print2console("\n", bSilent);
                        return;
                    }
                    if (source.Trim().Length == 0)
                    {
                        print2console("Source file cannot be left blank.", bSilent);
                        print2console("\n", bSilent);
                        return;
                    }
                    if (!System.IO.File.Exists(source))
                    {
                        print2console("Source file doesn't appear to exist.", bSilent);
                        print2console("\n", bSilent);
                        return;
                    }

                    string sFile = destination;

                    bool isMARC = false;

                    // Binary input is broken into a temporary mnemonic file and linking writes to
                    // another temporary file, so the result can be turned back into binary
                    // afterwards. For other input, linking writes straight to -d.
                    if (IsMARC(source) == true)
                    {
                        isMARC = true;
                        string sTempFile = System.IO.Path.GetTempFileName();
                        sFile = System.IO.Path.GetTempFileName();
                        int status = 0;
                        iReturn = engine.ReadMarc(ref source, ref sTempFile, ref status);
                        if (iReturn > 0)
                        {
                            source = sTempFile;
                        }

                    }

                    // Copies the profile from the configs folder under helpers.ShadowPath() into
                    // the config data path when the copy there is missing or differs in byte
                    // length. Any error, such as a missing source profile, is swallowed and the
                    // existing profile stays.
                    try
                    {
                        if (System.IO.File.Exists(helpers.ConfigDataPath() + "linked_data_profile.xml") == false)
                        {
                            if (File.Exists(helpers.ShadowPath() + @"configs" + Path.DirectorySeparatorChar + @"linked_data_profile.xml") == true)
                            {
                                File.Copy(helpers.ShadowPath() + @"configs" + Path.DirectorySeparatorChar + @"linked_data_profile.xml", helpers.ConfigDataPath() + "linked_data_profile.xml", true);
                            }
                        }
                        else
                        {
                            long _fLength = new FileInfo(helpers.ConfigDataPath() + "linked_data_profile.xml").Length;
                            if (_fLength != new FileInfo(helpers.ShadowPath() + @"configs" + Path.DirectorySeparatorChar + @"linked_data_profile.xml").Length)
                            {
                                File.Copy(helpers.ShadowPath() + @"configs" + Path.DirectorySeparatorChar + @"linked_data_profile.xml", helpers.ConfigDataPath() + "linked_data_profile.xml", true);
                            }
                        }
                    }
                    catch { }

                    // Restarts the progress numbering for this run.
                    icount = 0;
                    meedit60.meedit60 objE = new meedit60.meedit60("");
                    objE.UpdateStatus += new meedit60.ProcessedRecord(objE_UpdateStatus);

                    // BuildLinks returns the path it wrote, or an empty string when linking
                    // failed.
                    sFile = objE.BuildLinks(source, sFile, htOption, true);
                    if (sFile == "")
                    {

                        print2console("Linked data process could not be completed..No changes were made.", bSilent);
                        print2console("\n", bSilent);
                        return;
                    }
                    // Binary input: a -d ending '.mrk' gets the mnemonic result copied over it,
                    // any other name gets it compiled to binary with ReadMnemonic.
                    if (isMARC == true)
                    {
                        if (destination.ToLower().EndsWith(".mrk") == false)
                        {
                            int status = 0;
                            iReturn = engine.ReadMnemonic(ref sFile, ref destination, ref status);
                        }
                        else
                        {
                            try
                            {
                                System.IO.File.Copy(sFile, destination, true);
                                System.IO.File.Delete(sFile);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // Mnemonic input with a '.mrc' destination: the mnemonic result already at
                        // -d is copied to a temporary file and compiled back over -d as binary.
                        if (destination.ToLower().EndsWith(".mrc") == true)
                        {
                            sFile = System.IO.Path.GetTempFileName();
                            System.IO.File.Copy(destination, sFile, true);
                            int status = 0;
                            iReturn = engine.ReadMnemonic(ref sFile, ref destination, ref status);
                            try
                            {

                                System.IO.File.Delete(sFile);
                            }
                            catch { }
                        }
                    }
                    print2console("Linked Data Process has been completed.", bSilent);
                }
                else
                {
                    // Reached when no operation switch was given, for example only -s and -d.
                    print2console("Error: Couldn't discern break type.\n\n", bSilent);
                }
                Console.Write("\n");
            }
            catch (Exception ex)
            {
                print2console("Unhandled Exception:\n\n" + ex.ToString(), bSilent);
                Console.Write("\n");
            }
        }

        /// <summary>
        /// Receives validator progress events and does nothing with them.
        /// </summary>
        private static void ObjValidator_UpdateStatus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This function is used to convert an Xml document using an xslt.
        /// </summary>
        /// <param name="e_type">XsltType - either XsltSharp or LibXSLT</param>
        /// <param name="source">Source File</param>
        /// <param name="sdest">Destination File</param>
        /// <param name="sxslt">XSLT translation file</param>
        /// <param name="sError">Output of any errors generated by XSLT translation</param>
        private static void TransformDocument(mengine60.mengine60.XSLT_ENGINE e_type, string source, string sdest, string sxslt, out string sError)
        {
            DateTime iTime = DateTime.Now;

            // Runs the transform on a fresh engine set to XSLT_SHARP when asked, otherwise to
            // XSLT_LIB. A status above zero returns the engine's last error text through sError;
            // otherwise sError is empty, which the verify_url caller treats as success.
            mengine60.mengine60 _engine = helpers.CreateMARCEngine();

            if (e_type == mengine60.mengine60.XSLT_ENGINE.XSLT_SHARP)
            {
                _engine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.XSLT_SHARP;
            }
            else
            {
                _engine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.XSLT_LIB;
            }

            int i = 0;
            _engine.ReadXMLtoXML(ref source, ref sdest, ref sxslt, ref i);

            if (i > 0)
            {
                sError = _engine.MARCEngine_LastError;
                return;
            }
            sError = "";
        }
        /// <summary>
        /// Receives URL-checker progress events and does nothing with them.
        /// </summary>
        private static void objHTTP_UpdateStatus(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Converts one file between character sets through a chain of temporary files: mnemonic
        /// input is first compiled to binary, binary is broken to mnemonic in a mode chosen by the
        /// source code page, and one of several engine paths then writes d. The result at d ends up
        /// binary, unless the input was mnemonic and d does not end in 'mrc', in which case it is
        /// broken back to mnemonic.
        /// </summary>
        private static void ConvertEncoding(string s, string d, int codepage, int destcodepage)
        {
            string sSource = s;
            string sDest = d;
            string seData = "";

            string tempFile = System.IO.Path.GetTempFileName();
            string sFinal = System.IO.Path.GetTempFileName();
            bool bismarc = false;
            int itest = 0;
            string scopy = s;
            mengine60.mengine60 engine = helpers.CreateMARCEngine();

            // bismarc marks that the final binary output must be broken back into mnemonic text:
            // set for mnemonic input, then cleared when the destination name ends in 'mrc'.
            if (helpers.IsMARC(sSource) == false)
            {
                bismarc = true;
                if (d.ToLower().EndsWith("mrc") == true)
                {
                    bismarc = false;
                }

                // The mnemonic input is compiled into a temporary binary file and source switches
                // to it; tempFile then gets a fresh name for the next step.
                engine.ReadMnemonic(ref sSource, ref tempFile, ref itest);
                sSource = tempFile;
                tempFile = System.IO.Path.GetTempFileName();
            }
            else
            {
                sSource = scopy;
            }


            // Breaks the binary file to mnemonic in a mode set by the source code page: mode 4 for
            // MARC-8, the default for UTF-8, mode 2 for any other page. A non-zero status prints a
            // message and returns before anything is written to d.
            if (helpers.IsMARC(sSource) == true)
            {
                if (codepage == (int)helpers.Custom_Codepage.MARC8)
                {
                    engine.ReadMarc(ref sSource, ref tempFile, ref itest, 4);
                }
                else if (codepage == (int)helpers.Custom_Codepage.UTF8)
                {
                    engine.ReadMarc(ref sSource, ref tempFile, ref itest);
                }
                else
                {
                    engine.ReadMarc(ref sSource, ref tempFile, ref itest, 2);
                }

                sSource = tempFile;
                tempFile = System.IO.Path.GetTempFileName();
                if (itest != 0)
                {
                    Console.WriteLine("An Error occurred while attempting to process the records.  "
                        + "Generally, these kinds of errors are related to data formatting issues.  "
                        + "Please use the MarcValidator to Identify Record Structure Errors to determine if the problem is format related.");
                    return;
                }
            }


            // Reset so the status checked after the conversion path starts from the steps below.
            itest = 0;

            // Pairs are tested in order. MARC-8 to UTF-8 compiles the mnemonic text straight into
            // d; MARC-8 to anything else, MARC-8 included, compiles in mode 2, breaks again into
            // sFinal, runs ConvertCustomEncoding and compiles sFinal into d.
            if (codepage == (int)helpers.Custom_Codepage.MARC8
                && destcodepage == (int)helpers.Custom_Codepage.UTF8)
            //MARC8 to UTF8
            {
                engine.ReadMnemonic(ref sSource, ref sDest, ref itest);
            }
            else if (codepage == (int)helpers.Custom_Codepage.MARC8
                     && destcodepage != (int)helpers.Custom_Codepage.UTF8) //MARC8 to custom
            {
                engine.ReadMnemonic(ref sSource, ref tempFile, ref itest, 2);
                engine.ReadMarc(ref tempFile, ref sFinal, ref itest);
                seData = engine.ConvertCustomEncoding(ref sFinal, destcodepage);
                engine.ReadMnemonic(ref sFinal, ref sDest, ref itest);
            }
            else if (codepage != (int)helpers.Custom_Codepage.MARC8
                     && codepage != (int)helpers.Custom_Codepage.UTF8
                     && destcodepage == (int)helpers.Custom_Codepage.MARC8)
            //Custom to MARC8
            {
                // A custom source page is converted to UTF-8 by ConvertCustomEncodingEx, which
                // returns a file path; the MARC-8 target then compiles it in mode 3, while the
                // UTF-8 target below uses the default mode.
                seData = engine.ConvertCustomEncodingEx(ref sSource, codepage, (int)helpers.Custom_Codepage.UTF8);
                engine.ReadMnemonic(ref seData, ref sDest, ref itest, 3);
            }
            else if (codepage != (int)helpers.Custom_Codepage.MARC8
                     && codepage != (int)helpers.Custom_Codepage.UTF8
                     && destcodepage == (int)helpers.Custom_Codepage.UTF8)
            //Custom to UTF8
            {
                seData = engine.ConvertCustomEncodingEx(ref sSource, codepage, (int)helpers.Custom_Codepage.UTF8);
                engine.ReadMnemonic(ref seData, ref sDest, ref itest);
            }
            else if (codepage == (int)helpers.Custom_Codepage.UTF8
                     && destcodepage == (int)helpers.Custom_Codepage.MARC8)
            {
                // UTF-8 to MARC-8 compiles in mode 3 directly; UTF-8 to any other page, UTF-8
                // included, and every remaining custom-to-custom pair go through
                // ConvertCustomEncodingEx with the two pages.
                engine.ReadMnemonic(ref sSource, ref sDest, ref itest, 3);
            }
            else if (codepage == (int)helpers.Custom_Codepage.UTF8
                     && destcodepage != (int)helpers.Custom_Codepage.MARC8)
            {
                seData = engine.ConvertCustomEncodingEx(ref sSource, codepage, destcodepage);
                engine.ReadMnemonic(ref seData, ref sDest, ref itest);
            }
            else
            {
                seData = engine.ConvertCustomEncodingEx(ref sSource, codepage, destcodepage);
                engine.ReadMnemonic(ref seData, ref sDest, ref itest);
            }

            // Breaks the binary result back to mnemonic in a temporary file and moves it over d;
            // on a non-zero status d stays binary.
            if (bismarc == true)
            {
                string tempFile1 = System.IO.Path.GetTempFileName();
                engine.ReadMarc(ref sDest, ref tempFile1, ref itest);
                if (itest == 0)
                {
                    try
                    {
                        File.Delete(sDest);
                        File.Move(tempFile1, sDest);
                    }
                    catch { }
                }
            }

            // Temporary files are removed only when the last status is zero; seData is deleted
            // when it names an existing file.
            if (itest == 0)
            {
                try
                {
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }
                    if (File.Exists(sFinal))
                    {
                        File.Delete(sFinal);
                    }
                    if (File.Exists(seData))
                    {
                        File.Delete(seData);
                    }
                }
                catch { }
            }
        }
        //used to read a mnemonic file and print out the results.
        private static void ReadMnemonicFile(string sSource, bool bprint = false, bool bSilent = false)
        {
            // Validates a mnemonic file and either prints the report or moves a long report to a
            // log and prints where it went. When cleaning (bprint), the message names the cleaned
            // and error files as the source path with '_clean_rev.mrk' and '_errors_rev.mrk'
            // appended.
            if (File.Exists(sSource) == false)
            {
                print2console("Unable to check file.", bSilent);
                return;
            }

            string _results = "";
            marcvalidator.Validator validator = new marcvalidator.Validator();
            // ValidateMnemonic returns the path of its result file; bprint is passed as its clean
            // flag.
            _results = validator.ValidateMnemonic(sSource, bprint);
            string printdata = "";
            if (bprint == true)
            {
                printdata = "File has been cleaned." + Environment.NewLine + "Cleaned File: " + sSource + "_clean_rev.mrk" + Environment.NewLine + "Error File: " + sSource + "_errors_rev.mrk" + Environment.NewLine + Environment.NewLine;
            }

            //handle > than 10k
            FileInfo _info = new FileInfo(_results);
            // Results larger than 10260 bytes are moved into a log under helpers.UserDataPath()
            // rather than printed; if the move fails, the message points at the original result
            // path. These messages use Console.WriteLine and ignore bSilent.
            if (_info.Length > 10260)
            {
                // The log name ends with DateTime.Now.Millisecond, a value from 0 to 999, as in
                // valiatorlog457.log, so names can repeat; an existing file of that name is
                // deleted before the move.
                string sFile = helpers.UserDataPath() + @"valiatorlog" + DateTime.Now.Millisecond.ToString() + ".log";

                if (File.Exists(sFile) == true)
                {
                    try
                    {
                        File.Delete(sFile);
                        File.Move(_results, sFile);
                        Console.WriteLine(printdata + "Log file generated is " + _info.Length.ToString() + "\nLog file can be found at: " + sFile);
                    }
                    catch
                    {
                        Console.WriteLine(printdata + "Log file generated is " + _info.Length.ToString() + "\nLog file can be found at: " + _results);
                    }
                }
                else
                {
                    try
                    {
                        File.Move(_results, sFile);
                        Console.WriteLine(printdata + "Log file generated is " + _info.Length.ToString() + "\nLog file can be found at: " + sFile);
                    }
                    catch
                    {
                        Console.WriteLine(printdata + "Log file generated is " + _info.Length.ToString() + "\nLog file can be found at: " + _results);
                    }
                }
            }
            else
            {
                string sLine = "";
                // Smaller results are read as code page 1252 and printed after the cleaning note.
                StreamReader objReader = new StreamReader(_results, System.Text.Encoding.GetEncoding(1252), false);
                sLine = objReader.ReadToEnd();
                objReader.Close();
                print2console(printdata + sLine, bSilent);
            }
        }

        /// <summary>
        /// The bSilent parameter hides the static field; callers pass the field, so -silent mutes
        /// every call that goes through here.
        /// </summary>
        private static void print2console(string sMessage, bool bSilent)
        {
            if (bSilent == false)
            {
                Console.WriteLine(sMessage);

            }
        }
        /// <summary>
        /// Returns false when the Mono.Runtime type can be found, which happens only under Mono,
        /// and true when Type.GetType returns null.
        /// </summary>
        private static bool IsWindows()
        {
            Type t = Type.GetType("Mono.Runtime");
            if (t != null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handler for link-builder progress events: bumps the shared counter and prints the
        /// running record number unless -silent was given.
        /// </summary>
        private static void objE_UpdateStatus(object sender, System.EventArgs e)
        {
            icount += 1;
            print2console("Processing Record #: " + icount.ToString() + "...Please Wait.", bSilent);
        }
    }
}
