using System.Collections;

namespace me_tabbed
{
    /// <summary>The theme renderer of the editor, coloured from the delimited text translator's theme.</summary>
    public class CustomProfessionalRenderer : MarcEdit.CustomProfessionalRenderer
    {
        protected override Hashtable Theme => cglobal.Theme_Settings.global;
    }
}
