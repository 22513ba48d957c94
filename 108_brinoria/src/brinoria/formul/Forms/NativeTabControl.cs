using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
	/// <summary>
	/// Implementation of a NativeWindow wrapping a TabControl
	/// </summary>
	internal class NativeTabControl : NativeWindow
	{
		/// <summary>
		/// Field order must match the Win32 RECT layout for marshalling to and from LParam.
		/// </summary>
		private struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
		/// <summary>
		/// TabControlmessage starts from 0x1300 = 4864
		/// </summary>
		private const int TCM_FIRST = 4864;

		/// <summary>
		/// being for the message TCM_ADJUSTRECT
		/// </summary>
		private const int TCM_ADJUSTRECT = TCM_FIRST + 40;

    /// <summary>
    /// Override the default WndProc handler
    /// </summary>
    /// <param name="m">Windows Message</param>
    protected override void WndProc(ref Message m)
		{
			if(m.Msg == TCM_ADJUSTRECT)
			{
				RECT rect = (RECT)m.GetLParam(typeof(RECT));
				// Widens the rectangle by 8 and heightens it by 9, e.g. 0,20,100,80 becomes
				// -4,15,104,84.
				rect.Left -= 4;
				rect.Right += 4;
				rect.Top -= 5;
				rect.Bottom += 4;
				Marshal.StructureToPtr(rect, m.LParam, true);
			}
			// Runs after the edit, so the default handling works on the enlarged rectangle.
			base.WndProc(ref m);
		}
	}
}
