/*
 * Sorts tree nodes alphabetically by their text, lowercasing both sides first so that "Docs" and
 * "docs" compare as equal.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.FileDialog
{
    [ComVisible(false)]
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            int compareInt;

            TreeNode nodeX = (TreeNode)x;
            TreeNode nodeY = (TreeNode)y;
            compareInt = nodeX.Text.ToLower().CompareTo(nodeY.Text.ToLower());
            return compareInt;
        }
    }
}
