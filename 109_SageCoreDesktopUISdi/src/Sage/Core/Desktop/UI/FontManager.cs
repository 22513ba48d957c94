/*
 * Writes the bundled regular and bold Lato font bytes to temporary files and loads each into a
 * private font collection, which GetFont then uses. If building or measuring a font from that
 * collection throws ArgumentException, GetFont returns an installed font of the same family name
 * instead. ApplyFont walks a control tree twice: first it turns off AutoScaleMode on every
 * container, then it gives every control the new family while each control keeps its own size and
 * style.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Sage.Core.Desktop.UI.Sdi;

namespace Sage.Core.Desktop.UI
{
    public class FontManager
    {
        private PrivateFontCollection _collection;
        private string _regularPath;
        private string _boldPath;

        public FontManager()
        {
            _collection = new PrivateFontCollection();
            SaveFont(Sdi.Properties.Resources.Lato_Regular, out _regularPath);
            SaveFont(Sdi.Properties.Resources.Lato_Bold, out _boldPath);
        }

        private void SaveFont(byte[] data, out string path)
        {
            path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);
            _collection.AddFontFile(path);
        }

        public Font GetFont(string family, float height)
        {
            try
            {
                Font font = new Font(new FontFamily(family, _collection), height, GraphicsUnit.Point);
                // Mono's libgdiplus can't measure a font of a private collection: then the
                // installed family of that name is used.
                font.GetHeight();
                return font;
            }
            catch (ArgumentException)
            {
                return new Font(family, height, GraphicsUnit.Point);
            }
        }

        public void ApplyFont(Font font, Control control)
        {
            // Scaling is turned off everywhere before any font changes, so a later font change on
            // a container does not rescale its children's layout.
            ApplyToControls(control, c =>
            {
                if (c is ContainerControl cont)
                {
                    cont.AutoScaleMode = AutoScaleMode.None;
                }
            });
            ApplyToControls(control, c =>
            {
                // Only the family comes from the given font, so a 9pt bold label stays 9pt bold.
                c.Font = new Font(font.FontFamily, c.Font.SizeInPoints, c.Font.Style, GraphicsUnit.Point);
            });
        }

        private void ApplyToControls(Control control, Action<Control> action)
        {
            // Pre-order: the parent is handled first, then each child's whole subtree.
            action(control);
            foreach (Control c in control.Controls)
            {
                ApplyToControls(c, action);
            }
        }
    }
}
