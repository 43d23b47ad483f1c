/*
 * Reorders rows in WinForms list controls by one step up or down. For a ListBox, all selected
 * items move together. For a ListView, only the first selected row moves, within its group when it
 * has one, and it wraps around at either end. ListView rows are moved by SwapLvItems, which
 * exchanges their subitem text rather than the row objects.
 */
using System.Windows.Forms;

namespace MarcEdit
{
    internal static class TaskEditHelper
    {
        internal enum MoveDirection
        {
            /// <summary>
            /// Each value is the index offset added to a position, so casting the direction to int
            /// gives the step.
            /// </summary>
            Up = -1, 
            Down = 1
        }

        internal static void MoveListBoxItems(ListBox sender, MoveDirection direction)
        {
            int move = (int)direction;
            // Moves only when something is selected and the whole selected block has room: for
            // Down the last selected index must be below the final item, and for Up the first must
            // be above 0.
            if (sender.SelectedItems.Count > 0 && ((direction == MoveDirection.Down && sender.SelectedIndices[sender.SelectedIndices.Count - 1] < sender.Items.Count - 1) || direction == MoveDirection.Up && sender.SelectedIndices[0] > 0))
            {
                //We move the items nearest the end we are moving toward first
                int minus = sender.SelectedIndices.Count - 1;
                int[] indexes = new int[sender.SelectedIndices.Count];
                sender.SelectedIndices.CopyTo(indexes, 0);
                // SelectedIndices is ascending, and the loop runs from the array's end, so
                // reversing for Up makes each pass handle the item nearest the destination first.
                // Example: A,B,C,D with 1 and 2 selected, moving Down, gives A,B,D,C and then
                // A,D,B,C.
                if (direction == MoveDirection.Up) System.Array.Reverse(indexes);

                for (int i = minus; i > -1; i--)
                {
                    // The item is re-inserted as its ToString text.
                    string cItem = sender.Items[indexes[i]].ToString();
                    int iIdx = indexes[i] + move;
                    sender.Items.RemoveAt(indexes[i]);
                    sender.Items.Insert(iIdx, cItem);
                    sender.SetSelected(iIdx, true);
                }
            }
        }

        //This just moves the items within the collection and updates the display.  It won't save anything to the task
        //manager, so if you want to update the actual tasks, you'll need to run the save methods. 
        internal static void MoveListViewItems(ref ListView lv, MoveDirection move)
        {
            // The list must have a selected item, and only the first selected one moves.
            ListViewItem cItem = lv.SelectedItems[0];
            lv.SelectedItems[0].Selected = false;

            var listGroup = cItem.Group;
            ListView.ListViewItemCollection currentitems = null;
            int Idx = -1;
            int groupCount = -1;
            // Indexes come from the item's group when it has one, so the move stays inside that
            // group.
            if (listGroup != null)
            {
                Idx = listGroup.Items.IndexOf(cItem);
                groupCount = listGroup.Items.Count;
                currentitems = listGroup.Items;
            }
            else
            {
                Idx = lv.Items.IndexOf(cItem);
                groupCount = lv.Items.Count;
                currentitems = lv.Items;
            }

            // Moving Up from the top wraps: the item is removed and appended at the end.
            if (Idx == 0 && move == MoveDirection.Up)
            {
                if (listGroup == null)
                {
                    lv.Items.RemoveAt(0);
                    lv.Items.Add(cItem);
                } 
                else
                {
                    listGroup.Items.RemoveAt(0);
                    listGroup.Items.Add(cItem);
                }
            }
            else if (Idx == groupCount - 1 && move == MoveDirection.Down)
            {
                // Moving Down from the bottom wraps to the top by swapping backward one row at a
                // time until index 0.
                for (int i = Idx; i >= 1; i--)
                {
                    SwapLvItems(i, i-1, currentitems);
                }
            } else
            {
                SwapLvItems(Idx, Idx + (int)move, currentitems);
            }

            lv.Refresh();
            lv.Focus();
        }

        // swap 2 items in the list view
        internal static void SwapLvItems(int selIdx1, int selIdx2, ListView.ListViewItemCollection currentitems)
        {
            // loop for each sub-item
            string strTemp;
            // Only each subitem's Text is exchanged; the row objects stay where they are. The loop
            // bound comes from selIdx1, so selIdx2 must have at least as many subitems.
            for (int i = 0; i < currentitems[selIdx1].SubItems.Count; i++)
            {
                strTemp = currentitems[selIdx2].SubItems[i].Text;
                currentitems[selIdx2].SubItems[i].Text = currentitems[selIdx1].SubItems[i].Text;
                currentitems[selIdx1].SubItems[i].Text = strTemp;
            }

            // mark the target item as selected
            currentitems[selIdx2].Selected = true;
        }
    }
}
