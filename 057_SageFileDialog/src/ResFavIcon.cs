/*
 * Resource holder for the favicon: it passes "FavIcon" and this assembly to ResourceFile and
 * exposes one settable Icon.
 */
using CallaBex.Repository.ResourceExtractor;
using System.Drawing;
using System.Reflection;

namespace Sage.FileDialog
{
    public class ResFavIcon : ResourceFile
    {
        public ResFavIcon() : base("FavIcon", Assembly.GetExecutingAssembly()) { }
        public Icon favIcon { get; set; }
    }
}
