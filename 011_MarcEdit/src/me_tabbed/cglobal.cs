/*
 * Holds program-wide state for the me_tabbed namespace as static members: the main form, language
 * and language path, settings objects, an XML document, a theme and a private font collection.
 * LoadTheme reads a theme XML file from the theme data folder into a THEME_PROPERTIES of
 * hashtables and assigns it through Theme_Settings, whose getter builds its value from
 * MarcEdit.cglobal's theme. LoadPrivateFonts fills the shared font collection from the private
 * fonts folder. The NpoiExtensions class here gives code in this namespace its own cell-to-text
 * conversion, sharing MonthsToUpper with the global class.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MarcEdit;
using System.Drawing.Text;

namespace me_tabbed
{
    /// <summary>
    /// Inside me_tabbed, extension calls to GetFormattedCellValue bind to this class, since the
    /// nearer namespace is searched before the global one. Its cases match the global class, and it
    /// reaches MonthsToUpper through the global:: prefix because the name NpoiExtensions here means
    /// this class.
    /// </summary>
    public static class NpoiExtensions
    {
        public static string GetFormattedCellValue(this NPOI.SS.UserModel.ICell cell, NPOI.SS.UserModel.IFormulaEvaluator eval = null)
        {
            if (cell == null)
                return string.Empty;

            switch (cell.CellType)
            {
                case NPOI.SS.UserModel.CellType.String:
                    try
                    {
                        return cell.RichStringCellValue.ToString();
                    }
                    catch
                    {
                        return cell.StringCellValue;
                    }

                case NPOI.SS.UserModel.CellType.Numeric:
                    if (NPOI.SS.UserModel.DateUtil.IsCellDateFormatted(cell))
                    {
                        if (cell.DateCellValue.HasValue)
                        {
                            var date = cell.DateCellValue.Value;

                            // Swaps 'm' to 'M' so the Excel month code reads as a month in .NET;
                            // 'm' after an hour or before a second code stays as minutes.
                            string formatString = global::NpoiExtensions.MonthsToUpper(cell.CellStyle.GetDataFormatString());

                            return date.ToString(formatString);
                        }

                        return "";
                    }
                    else
                    {
                        // Numbers that are not date-formatted use default ToString and ignore the
                        // cell's number format: a cell shown as 50% returns 0.5 in the current
                        // culture's format.
                        return cell.NumericCellValue.ToString();
                    }

                case NPOI.SS.UserModel.CellType.Boolean:
                    return cell.BooleanCellValue ? "TRUE" : "FALSE";

                // With an evaluator, the formula is replaced in the cell by its result and that
                // result is formatted; without one, the formula text itself is returned.
                case NPOI.SS.UserModel.CellType.Formula:
                    if (eval != null)
                        return GetFormattedCellValue(eval.EvaluateInCell(cell));
                    else
                        return cell.CellFormula;

                case NPOI.SS.UserModel.CellType.Error:
                    return NPOI.SS.UserModel.FormulaError.ForInt(cell.ErrorCellValue).String;

                default:
                    return string.Empty;
            }
        }
    }
    public class cglobal
    {
        public const string US_ENGLISH = "us-english";
        static frmMain pfrmMain;
        static string planguage;
        static string plang_path;
        static mglobal pmglobal;
        static MarcEdit.cxmlini pcxmlini;
        static System.Xml.XmlDocument pobjDoc;
        static private THEME_PROPERTIES pTheme = new THEME_PROPERTIES();
        static private string pclickstream = null;
        /// <summary>
        /// Shared by the whole process and filled by LoadPrivateFonts.
        /// </summary>
        public static System.Drawing.Text.PrivateFontCollection pfc = new System.Drawing.Text.PrivateFontCollection();


        /// <summary>
        /// Each field stays null unless the theme file supplied it. global may hold font_color,
        /// background_color and group_color; marceditor may hold font_color and background_color;
        /// overrides maps "menus" and "links" to nested hashtables of their own.
        /// </summary>
        public struct THEME_PROPERTIES
        {
            public string theme_name;
            public Hashtable global;
            public Hashtable marceditor;
            public Hashtable overrides;
            internal THEME_PROPERTIES(string ptheme_name, Hashtable pglobal, Hashtable pmarceditor, Hashtable poverrides)
            {
                theme_name = ptheme_name;
                global = pglobal;
                marceditor = pmarceditor;
                overrides = poverrides;
            }
        }

        public static THEME_PROPERTIES Theme_Settings
        {
            get
            {
                // The theme the program loaded (MarcEdit.cglobal.LoadTheme at start), as this namespace's type.
                var t = MarcEdit.cglobal.Theme_Settings;
                // Fields are copied one by one, but the hashtables are references, so both structs
                // share the same tables.
                return new THEME_PROPERTIES(t.theme_name, t.global, t.marceditor, t.overrides);
            }
            set
            {
                pTheme = value;
            }
        }

        /// <summary>
        /// The name is joined to the theme data folder, and Path.Combine leaves an absolute name as
        /// given. A blank or missing file resets the theme to an empty struct.
        /// </summary>
        public static void LoadTheme(string sfile)
        {
            sfile = Path.Combine(mglobal.ThemeDataPath(), sfile);
            if (sfile == null || sfile.Trim().Length == 0 || !File.Exists(sfile))
            {
                Theme_Settings = new THEME_PROPERTIES();
                return;
            }

            try
            {
                THEME_PROPERTIES objProps = new THEME_PROPERTIES();
                XmlDocument objXmlDoc = new XmlDocument();
                // A malformed file throws here and goes to the catch below, which reports it and
                // resets the theme.
                objXmlDoc.Load(sfile);
                XmlNode objNode;

                objNode = objXmlDoc.SelectSingleNode("/theme/name");
                if (objNode != null)
                {
                    objProps.theme_name = objNode.InnerText;
                }

                //Global Properties
                Hashtable htProps = new Hashtable();
                objNode = objXmlDoc.SelectSingleNode("/theme/global/font_color");
                if (objNode != null)
                {
                    htProps.Add("font_color", objNode.InnerText);
                }

                objNode = objXmlDoc.SelectSingleNode("/theme/global/background_color");
                if (objNode != null)
                {
                    htProps.Add("background_color", objNode.InnerText);
                }

                objNode = objXmlDoc.SelectSingleNode("/theme/global/group_color");
                if (objNode != null)
                {
                    htProps.Add("group_color", objNode.InnerText);
                }

                // A section with no keys leaves its field null rather than an empty table; the
                // same holds for marceditor and overrides below.
                if (htProps.Count > 0)
                {
                    objProps.global = htProps;
                }

                Hashtable htMarcEditorProps = new Hashtable();

                objNode = objXmlDoc.SelectSingleNode("/theme/marceditor/font_color");

                if (objNode != null)
                {
                    htMarcEditorProps.Add("font_color", objNode.InnerText);
                }

                objNode = objXmlDoc.SelectSingleNode("/theme/marceditor/background_color");
                if (objNode != null)
                {
                    htMarcEditorProps.Add("background_color", objNode.InnerText);
                }

                if (htMarcEditorProps.Count > 0)
                {
                    objProps.marceditor = htMarcEditorProps;
                }

                // Overrides nest one level deeper: a menus font_color ends up at
                // overrides["menus"]["font_color"].
                Hashtable htPropertyOverrides = new Hashtable();
                Hashtable menuMapping = new Hashtable();

                objNode = objXmlDoc.SelectSingleNode("/theme/overrides/menus/font_color");

                if (objNode != null)
                {
                    menuMapping.Add("font_color", objNode.InnerText);
                }

                objNode = objXmlDoc.SelectSingleNode("/theme/overrides/menus/background_color");
                if (objNode != null)
                {
                    menuMapping.Add("background_color", objNode.InnerText);
                }

                if (menuMapping.Count > 0)
                {
                    htPropertyOverrides.Add("menus", menuMapping);
                }

                Hashtable linkMapping = new Hashtable();

                objNode = objXmlDoc.SelectSingleNode("/theme/overrides/links/font_color");

                if (objNode != null)
                {
                    linkMapping.Add("font_color", objNode.InnerText);
                }

                objNode = objXmlDoc.SelectSingleNode("/theme/overrides/links/visited_font_color");
                if (objNode != null)
                {
                    linkMapping.Add("visited_font_color", objNode.InnerText);
                }

                objNode = objXmlDoc.SelectSingleNode("/theme/overrides/links/behavior");
                if (objNode != null)
                {
                    // Behavior is matched case-insensitively: "Hover" becomes
                    // LinkBehavior.HoverUnderline, while an unknown word such as "blink" is stored
                    // as its raw string, so the stored value's type depends on the file.
                    switch (objNode.InnerText.ToLower())
                    {
                        case "always":
                            linkMapping.Add("behavior", LinkBehavior.AlwaysUnderline);
                            break;
                        case "hover":
                            linkMapping.Add("behavior", LinkBehavior.HoverUnderline);
                            break;
                        case "none":
                            linkMapping.Add("behavior", LinkBehavior.NeverUnderline);
                            break;
                    }
                    if (!linkMapping.ContainsKey("behavior"))
                    {
                        linkMapping.Add("behavior", objNode.InnerText);
                    }
                }

                if (linkMapping.Count > 0)
                {
                    htPropertyOverrides.Add("links", linkMapping);
                }

                if (htPropertyOverrides.Count > 0)
                {
                    objProps.overrides = htPropertyOverrides;
                }

                // Assigned only after the whole file has parsed, so a failure partway leaves no
                // half-filled theme.
                Theme_Settings = objProps;

            }
            catch (Exception e)
            {
                // The full exception text, stack included, is shown to the user before falling
                // back to an empty theme.
                MessageBox.Show(e.ToString());
                Theme_Settings = new THEME_PROPERTIES();
            }
        }

        /// <summary>
        /// Adds each file at the top level of the private fonts folder. Subfolders are not
        /// searched, and a file that fails to load is skipped silently.
        /// </summary>
        internal static void LoadPrivateFonts()
        {
            if (Directory.Exists(mglobal.PrivateFontsPath()) == true)
            {
                string[] files = Directory.GetFiles(mglobal.PrivateFontsPath());
                int fCount = files.Length;
                for (int i = 0; i < fCount; i++)
                {
                    try
                    {
                        pfc.AddFontFile(files[i]);
                    }
                    catch
                    { }
                }
            }
        }

        // PUBLIC PROPERTIES
        public static frmMain gfrmMain
        {
            get
            {
                return pfrmMain;
            }
            // Assigning null creates a new frmMain(false) instead of clearing the field, so after
            // any assignment the getter returns a form.
            set
            {
                if (value == null)
                {
                    pfrmMain = new frmMain(false);
                }
                else
                {
                    pfrmMain = value;
                }
            }
        }
        public static string gLanguage
        {
            get
            {
                return planguage;
            }

            set
            {
                planguage = value;
            }

        }
        public static string Lang_Path
        {
            get
            {
                return plang_path;
            }
            set
            {
                plang_path = value;
            }
        }
        public static mglobal mglobal
        {
            get
            {
                return pmglobal;
            }
            set
            {
                pmglobal = value;
            }
        }
        public static MarcEdit.cxmlini cxmlini
        {
            get
            {
                return pcxmlini;
            }
            set
            {
                pcxmlini = value;
            }
        }
        public static System.Xml.XmlDocument objDoc
        {
            get
            {
                return pobjDoc;
            }
            set
            {
                pobjDoc = value;
            }
        }
    }
}
