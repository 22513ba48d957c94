// Stand-in for the ActiveX wrapper of the signature pad's capture control (AxInterop.eSign3), which
// the TPV's signature panel (brinoria.epad.UserControls.epadsign) hosts. No signature pad can be
// connected here: the signer's details are not shown, a capture started on it never completes
// (the program's own emulator mode, [EPAD]=EMULADOR in its configuration, is the way to sign), and
// saving writes a blank image of the size asked for.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AxeSign3
{
    public delegate void _ICaptureEvents_SignCompleteStatusEventHandler(object sender, _ICaptureEvents_SignCompleteStatusEvent e);

    public class _ICaptureEvents_SignCompleteStatusEvent
    {
        /// <summary>
        /// 1 when the signature was completed on the pad.
        /// </summary>
        public int bSignStatus;

        public _ICaptureEvents_SignCompleteStatusEvent(int signStatus)
        {
            bSignStatus = signStatus;
        }
    }

    public class AxesCapture : Control, ISupportInitialize
    {
        /// <summary>
        /// The ActiveX state the designer keeps; the stand-in only holds it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        /// <summary>
        /// Raised by the pad when a signature is completed; no pad raises it here.
        /// </summary>
        public event _ICaptureEvents_SignCompleteStatusEventHandler SignCompleteStatus;

        public AxesCapture()
        {
            BackColor = Color.White;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The pad shows the signer's details beside the signature; with no pad they are not shown.
        /// </summary>
        public void SetSignerDetailsEx(string d1, string d2, string d3, string d4, string d5, string d6, string d7, string d8)
        {
        }

        /// <summary>
        /// Starts a capture on the pad; with no pad connected nothing is captured.
        /// </summary>
        public void StartSign()
        {
            Invalidate();
        }

        /// <summary>
        /// Writes the captured signature as an image of the given size: a blank one here.
        /// </summary>
        public void SaveToFile(string fileName, int width, int height, eSign3.FILETYPE fileType)
        {
            using (Bitmap loImagen = new Bitmap(Math.Max(1, width), Math.Max(1, height)))
            {
                using (Graphics g = Graphics.FromImage(loImagen))
                    g.Clear(Color.White);
                loImagen.Save(fileName, fileType == eSign3.FILETYPE.jpeg ? ImageFormat.Jpeg : ImageFormat.Bmp);
            }
        }
    }
}
