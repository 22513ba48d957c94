/*
 * Gives a TreeView the fore and back colours of an ewtextbox, the same way as ewListViewbase. The
 * constructor copies the textbox colours, or its own colours when that textbox's styles are off,
 * and records its defaults. AplicarEstilos then picks one pair based on _AplicarEstilos. The
 * control also turns on the native double-buffer extended style each time its window handle is
 * created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace brinoria.objetos
{
    public class ewTreeViewbase : System.Windows.Forms.TreeView
    {
        private Color _oForeColor;
        private Color _oBackColor;
        private Color _oewtxtboxForeColor;
        private Color _oewtxtboxBackColor;
        private bool _bAplicarEstilos = true;
        /// <summary>
        /// TV_FIRST (0x1100) plus 44, the Win32 tree-view message that sets extended styles.
        /// </summary>
        private const int TVM_SETEXTENDEDSTYLE = 0x1100 + 44;
        private const int TVM_GETEXTENDEDSTYLE = 0x1100 + 45;
        /// <summary>
        /// Indica si se aplican los estilos visuales al control.
        /// </summary>
        
        [
DefaultValue(true),
Category("Varios_Apariencia"),
Bindable(false),
Localizable(true),
Description("Indica si se aplicarán estilos visulaes al control."),
DisplayName("Aplicar estilos")
        ]



        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set { _bAplicarEstilos = value; AplicarEstilos(); }
        }

        public ewTreeViewbase()
        {
            // The ewtextbox exists only to read its style properties and is disposed at the end of
            // the block.
            using (ewtextbox _otx = new ewtextbox())
            {
                
                if (_otx._PropiedadesDeEstilos._AplicarEstilos == true)
                {
                    _oewtxtboxForeColor = _otx._PropiedadesDeEstilos._ColorFuente;
                    _oewtxtboxBackColor = _otx._PropiedadesDeEstilos._ColorFondo;
                }
                else
                {
                    _oewtxtboxForeColor = this.ForeColor;
                    _oewtxtboxBackColor = this.BackColor;
                }
            }
            

            // Captured before AplicarEstilos runs, so these are the TreeView's default colours.
            _oForeColor = this.ForeColor;
            _oBackColor = this.BackColor;

            AplicarEstilos();
            
        }   

        private void AplicarEstilos()
        {
            if (_AplicarEstilos)
            {
               this.ForeColor = _oewtxtboxForeColor;
               this.BackColor = _oewtxtboxBackColor;
            }
            else
            {
               this.ForeColor = _oForeColor;
               this.BackColor = _oBackColor;
            }
        }

        // uses double-buffering on WM_PAINT
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, IntPtr lp);
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;
        protected override void OnHandleCreated(EventArgs e) {
            // wParam is the mask and lParam the value, so only the double-buffer bit changes and
            // any other extended styles stay as they are. Because this runs on every handle
            // creation, the style is restored after a handle is recreated.
            SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE,
                        (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }
    }
}
