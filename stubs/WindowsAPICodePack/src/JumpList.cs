// Stand-in for the Windows API Code Pack taskbar jump list (Microsoft.WindowsAPICodePack.Taskbar
// and .Shell), which no registry serves: only the members the editor's main window calls.
// There is no Windows taskbar here, so the list of tasks is only kept in memory.
using System.Collections.Generic;

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>An icon inside a file (an .ico, .exe or .dll) by path and index.</summary>
    public class IconReference
    {
        public IconReference(string modulePath, int resourceId)
        {
            ModuleName = modulePath;
            ResourceId = resourceId;
        }

        public string ModuleName { get; set; }
        public int ResourceId { get; set; }
    }
}

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    using Microsoft.WindowsAPICodePack.Shell;

    public abstract class JumpListTask
    {
    }

    /// <summary>A task that starts a program with arguments.</summary>
    public class JumpListLink : JumpListTask
    {
        public JumpListLink(string pathValue, string titleValue)
        {
            Path = pathValue;
            Title = titleValue;
        }

        public string Path { get; set; }
        public string Title { get; set; }
        public string Arguments { get; set; }
        public IconReference IconReference { get; set; }
    }

    /// <summary>The program's list of user tasks.</summary>
    public class JumpList
    {
        private readonly List<JumpListTask> userTasks = new List<JumpListTask>();

        public static JumpList CreateJumpList()
        {
            return new JumpList();
        }

        public void AddUserTasks(params JumpListTask[] tasks)
        {
            userTasks.AddRange(tasks);
        }

        public void ClearAllUserTasks()
        {
            userTasks.Clear();
        }

        /// <summary>Shows the tasks added so far; with no taskbar here there is nothing to show them on.</summary>
        public void Refresh()
        {
        }
    }
}
