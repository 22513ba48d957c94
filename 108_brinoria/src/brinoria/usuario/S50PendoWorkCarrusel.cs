/*
 * Carousel guide work. When the guide is shown, it hooks the window-moved event, and on that event
 * it retitles and resizes the host form to fit the guide.
 */
using Sage.AppMirror.Pendo;
using System;
using System.Windows.Forms;

namespace brinoria.usuario
{
    public class S50PendoWorkCarrusel : S50PendoWorkBase
    {
        #region overrides
        /// <summary>
        /// Built without a key, so the key is derived from the version number; each version gets
        /// its own carousel.
        /// </summary>
        public override String Key => $"v{sage._50.VersionNumber._Sage50VersionNumber}_carrusel";
        #endregion

        #region base methods
        public override void ShowGuide(OPGuideEventArgs args)
        {
            // Removing the handler before adding it keeps repeated ShowGuide calls from stacking
            // handlers.
            args.WindowMoved -= Args_WindowMoved;
            args.WindowMoved += Args_WindowMoved;
        }
        private void Args_WindowMoved(object sender, EventArgs e)
        {
            if (sender is OPGuideEventArgs)
            {
                OPGuideEventArgs oArgs = (OPGuideEventArgs)sender;
                if (oArgs.ClientWindow is Form)
                {
                    Form oForm = (Form)oArgs.ClientWindow;

                    string cTitleForm = $"Novedades {sage._50.VersionNumber._Sage50VersionShort}";
                    // Runs only once per form: after the title is set, later moves leave the form
                    // alone. A 800x600 guide gives an 840x665 form. The form must have at least
                    // one control, because Controls[0] is filled to the client area.
                    if (string.IsNullOrEmpty(oForm.Text) || oForm.Text != cTitleForm)
                    {
                        oForm.Text = cTitleForm;
                        oForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                        oForm.Width = oArgs.Width + 40;
                        oForm.Height = oArgs.Height + 65;
                        oForm.Padding = new Padding(0);
                        oForm.Controls[0].Dock = DockStyle.Fill;
                    }
                }
            }
        }
        #endregion

        #region constructors
        public S50PendoWorkCarrusel(IWin32Window toFormBase) : base(toFormBase)
        {
        }
        #endregion
    }
}
