/*
 * Resource holder for side-menu icons: it passes "SidemenuIcons" and the executing assembly to
 * ResourceFile and exposes settable computer, documents, network and desktop icons.
 */
using CallaBex.Repository.ResourceExtractor;
using System.Drawing;
using System.Reflection;

namespace Sage.FileDialog
{
    public class ResSidemenuIcons : ResourceFile
    {
        public ResSidemenuIcons() : base("SidemenuIcons", Assembly.GetExecutingAssembly()) { }
        public Icon computerIcon { get; set; }
        public Icon documentsIcon { get; set; }
        public Icon networkIcon { get; set; }
        public Icon desktopIcon { get; set; }
    }
}
