namespace MarcEdit
{
    /// <summary>An editing step the editor keeps on its redo stack.</summary>
    public interface IUndoCommand
    {
    }
}
