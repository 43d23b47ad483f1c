namespace marc_sql_explorer
{
    /// <summary>Entry of the MARC SQL explorer: sets up its shared objects and opens its window.</summary>
    public class submain
    {
        public void Main()
        {
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new MarcEdit.cxmlini();
            cglobal.objDoc = MarcEdit.cglobal.objDoc;
            cglobal.gfrmMain = new frmMain();
            cglobal.gfrmMain.Show();
        }
    }
}
