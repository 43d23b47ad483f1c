namespace Interfaces
{
    /// <summary>
    /// What the editor window offers a plug-in: the Startup(IHost) method of a plug-in's
    /// Connection class receives the open editor through it. The plug-ins here call none of
    /// the editor's members through it.
    /// </summary>
    public interface IHost
    {
    }
}
