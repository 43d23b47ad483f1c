using System.Configuration;
using System.Collections;
using System.Xml;
using System.Reflection;

/// <summary>
/// This class reads the configuration file and parses the AppSettings section.
/// It allows to read nested nodes like:
/// <appSettings>
///   <PortalApp>
///     <add key="AppCodeName" value="MyPortalAppCodeName" />
///   </PortalApp>
/// </appSettings>
/// <example>E.g. The code above was access with <code>new AssemblySettings()["AppCodeName"]</code>.</example>
/// </summary>
public class AssemblySettings
{
    // === PUBLIC SECTION =====================================================

    // === CTOR SECTION =======================================================

    /// <summary>
    /// Creates a new instance of AssemblySettings object. The configuration file of the calling assembly is loaded.
    /// </summary>
    public AssemblySettings(): this(Assembly.GetCallingAssembly())
    {
    }

    /// <summary>
    /// Creates a new instance of AssemblySettings object. The configuration file for the given assembly is loaded.
    /// </summary>
    public AssemblySettings(Assembly asm)
    {
        // Null when the config file is missing, unreadable or has no appSettings element; the
        // indexer allows for that.
        settings = GetConfig(asm);
    }

    // === PROPERTIES SECTION ==================================================

    /// <summary>
    /// Gets specified configuration setting from the defined assembly. Returns an empty string
    /// if the specified settings does not exist. This is the default indexer.
    /// </summary>
    public string this[string key]
    {
        get
        {
            string result = null;
            if (settings != null)
                result = settings[key] as string;
            // A missing key and a non-string value both give "", so callers cannot tell an absent
            // setting from an empty one.
            return result == null ? "" : result;
        }
    }

    // === STATIC SECTION ======================================================

    /// <summary>
    /// Returns the configuration file for the assembly which called this function.
    /// </summary>
    /// <returns>Configuration file for the calling assembly.</returns>
    public static IDictionary GetConfig()
    {
        // GetCallingAssembly is read inside this method, so it names whoever called GetConfig(),
        // not this class's assembly.
        return GetConfig(Assembly.GetCallingAssembly());
    }

    /// <summary>
    /// Gets the configuration from the given configuration file.
    /// </summary>
    /// <param name="asm">Calling assembly.</param>
    /// <returns>Configuration file for the given assembly.</returns>
    public static IDictionary GetConfig(Assembly asm)
    {
        try
        {
            // Only the file next to the assembly is read, e.g. C:\bin\Foo.dll gives
            // C:\bin\Foo.dll.config; the application's own config is not merged in.
            string fp = asm.Location + ".config";
            string name = "appSettings";

            XmlDocument doc = new XmlDocument();
            XmlTextReader reader = new XmlTextReader(fp);
            // With no resolver, DTDs and external entities in the file are not fetched.
            reader.XmlResolver = null;
            doc.Load(reader);

            XmlNodeList nodes = doc.GetElementsByTagName(name);

            foreach (XmlNode n in nodes)
            {
                // GetElementsByTagName matches on the qualified name, so this also checks the
                // local name; only the first match is used.
                if (n.LocalName == name)
                {
                    DictionarySectionHandler handler = new DictionarySectionHandler();
                    // The handler reads add, remove and clear children into a dictionary; nested
                    // groups as in the summary are handled by the handler, not here.
                    return (IDictionary)handler.Create(null, null, n);
                }
            }
        }
        catch
        {
        }
        // Every failure, including parse errors, is swallowed and reported as null.
        return null;
    }

    // === PRIVATE SECTION ====================================================

    /// <summary>
    /// Stores the configuration in a dictionary.
    /// </summary>
    private IDictionary settings;
}
