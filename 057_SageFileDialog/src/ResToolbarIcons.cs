/*
 * Resource holder for toolbar icons: it passes "ToolbarIcons" and the executing assembly to
 * ResourceFile and exposes seven settable Icon properties for folder actions, file actions and
 * refresh.
 */
using CallaBex.Repository.ResourceExtractor;
using System.Drawing;
using System.Reflection;

namespace Sage.FileDialog
{
    public class ResToolbarIcons : ResourceFile
    {
        public ResToolbarIcons() : base("ToolbarIcons", Assembly.GetExecutingAssembly()) { }
        public Icon newFolderIcon { get; set; }
        public Icon delFolderIcon { get; set; }
        public Icon editFolderIcon { get; set; }
        public Icon searchFolderIcon { get; set; }
        public Icon delFileIcon { get; set; }
        public Icon editFileIcon { get; set; }
        public Icon refreshFolderIcon { get; set; }
    }
}
