namespace MarcEdit
{
    /// <summary>MARC Compare as opened from the MARC Tools window: the same compare as the main window's.</summary>
    public class frmAltalixCompare : frmRobertCompare
    {
    }
}
