using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.AppMirror.Pendo
{
    /// <summary>
    /// COM entry point that presents guide dialogs; every instance shares one static set of guides
    /// being shown.
    /// </summary>
    [Guid("6B8A860E-4855-495E-BA25-049365C1CD02")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IUIFactory))]
    [ComVisible(true)]
    [ProgId("SageAppMirrorPendo10.UIFactory")]
    public sealed class UIFactory : IUIFactory
    {
        /// <summary>
        /// Static, so CloseAll and Presenting cover dialogs opened through any factory instance.
        /// </summary>
        internal static OPShowingGuides ShowingGuides { get; } = new OPShowingGuides();

        /// <summary>
        /// Maps to <see cref="IUIFactory.ShowDialog(OPGuideEventArgs, int)" />
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ownerHWnd"></param>
        /// <returns></returns>
        public int ShowDialog(OPGuideEventArgs args, int ownerHWnd)
        {
            // The integer handle from COM is wrapped to serve as the dialog owner.
            return ShowDialog(args, new Win32Window(new IntPtr(ownerHWnd)));
        }

        /// <summary>
        /// Maps to <see cref="IUIFactory.CloseDialogs()" />
        /// </summary>
        public void CloseDialogs()
        {
            CloseAll();
        }

        /// <summary>
        /// Maps to <see cref="IUIFactory.IsPresenting" />
        /// </summary>
        public bool IsPresenting { get { return Presenting; } }

        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <param name="args">Pendo Guide Event</param>
        /// <param name="owner">
        /// <see cref="Application.OpenForms"/>
        /// <see cref="FormCollection.Count"></see>
        /// </param>
        /// <returns><see cref="OPGuideEventArgs.ClientWindowHandle" /></returns>
        public static int ShowDialog(OPGuideEventArgs args, IWin32Window owner)
        {
            try
            {
                // A guide id that is already on screen brings the existing form into focus instead
                // of opening a second one.
                var reusable = ShowingGuides.GetReusable(args.Id, out var reusedArgs);

                if (reusable != null)
                {
                    OPFactory.TraceInformation(args, nameof(EdgeGuideForm), $"{nameof(ShowDialog)}.Reusable.Focus({reusable.Handle})", string.Empty);
                    reusable.Focus();
                }
                else
                {
                    OPFactory.TraceInformation(args, nameof(EdgeGuideForm), $"{nameof(ShowDialog)}.Requested", string.Empty);
                    var dialog = new EdgeGuideForm(args);
                    // Modal: this call blocks until the dialog closes.
                    dialog.ShowDialog(owner);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the COM caller still gets a handle back.
                OPFactory.TraceError(args, nameof(UIFactory), nameof(ShowDialog), $"Owner:{owner?.Handle} » {e}");
            }

            // Read after the dialog closes or after focusing the existing one; it is whatever the
            // arguments hold at that point.
            return args.ClientWindowHandle;
        }

        /// <summary>
        /// Closes all the forms created by this instance
        /// </summary>
        public static void CloseAll()
        {
            ShowingGuides.CloseAll();
        }

        /// <summary>
        /// True, if any guide dialog is currently being presented
        /// </summary>
        public static bool Presenting
        {
            get { return ShowingGuides.Any(); }
        }
    }
}
