/*
 * Masked text box that holds a text-box style object, turns Enter into a Tab, and draws coloured
 * borders around itself. After the base handles each WM_NCPAINT message, it paints a 3-pixel
 * rectangle over the whole window: in the focus colour while focused, and in the error colour
 * while _ErrorValidation is true. Each border also needs its own style flag to be on. When both
 * apply, the error border is drawn second and covers the focus border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.@global;
using sage;
using brinoria;
namespace brinoria.objetos {
    public partial class ewmaskedtextbox : System.Windows.Forms.MaskedTextBox, IValidationControl
    {
        private const int WM_NCPAINT = 0x85;
        [DllImport("user32.dll")][DefaultDllImportSearchPaths(DllImportSearchPath.System32)] static extern IntPtr GetWindowDC(IntPtr hwnd);
        /// <summary>
        ///     Releases the device context by calling user32's ReleaseDC method.
        /// </summary>
        [DllImport("user32.dll")][DefaultDllImportSearchPaths(DllImportSearchPath.System32)] static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        /// <summary>
        /// Read only while handling WM_NCPAINT. Setting it does not repaint, so the error border
        /// appears at the next non-client paint.
        /// </summary>
        public bool _ErrorValidation { get; set; }
        private ewtextboxEstilosBase _oPropiedadesDeEstilos;
        private bool _bCanChangeStyle = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Apariencia")]
        [DisplayName("Propiedades del estilo")]
        public ewtextboxEstilosBase _PropiedadesDeEstilos
        {
            get
            {
                return _oPropiedadesDeEstilos;
            }
            set
            {
                _oPropiedadesDeEstilos = value;
            }
        }

        [System.ComponentModel.Bindable(false)]
        [DefaultValue(false)]
        [Description("Permitir cambiar los estilos dentro de un form satelite.")]
        [Category("Varios")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _CanChangeStyle
        {
            get
            {
                return _bCanChangeStyle;
            }
            set
            {
                _bCanChangeStyle = value;
            }
        }
        public ewmaskedtextbox() : base()
        {
            
            // Created here, so the style object exists whenever WndProc reads its flags.
            _oPropiedadesDeEstilos = new ewtextboxEstilosBase(this, "", "brinoria.objetos.ewtextbox");
        }
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter is marked handled and a Tab is queued, so focus moves on instead of the
                // mask processing the key.
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            base.OnKeyPress(e);
        }
        #region "Validation"
        protected override void WndProc(ref Message m)
        {
            // Base painting runs first, so the border is drawn over the normal frame rather than
            // being painted over by it.
            base.WndProc(ref m);

            if (m.Msg == 0x85 && _oPropiedadesDeEstilos._AplicaEstiloBordesFoco == true && this.Focused)
            {
                // GetWindowDC covers the whole window including its non-client frame, so drawing
                // starts at the outer corner. Width-1 and Height-1 keep the rectangle's right and
                // bottom edges inside the window.
                IntPtr hDC = GetWindowDC(this.Handle);

                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(hDC))
                {
                    Pen p = new Pen(_oPropiedadesDeEstilos._ColorBorderFocus);
                    p.Width = 3;
                    g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
                    p.Dispose();
                }
                // Released only after the Graphics built on this DC has been disposed.
                ReleaseDC(this.Handle, hDC);
            }

            // Checked separately from the focus case, so a focused control in error gets both
            // borders, with the error colour drawn last.
            if (m.Msg == 0x85 && _oPropiedadesDeEstilos._AplicaEstiloBordesError == true && this._ErrorValidation)
            {
                IntPtr hDC = GetWindowDC(this.Handle);

                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(hDC))
                {
                    Pen p = new Pen(_oPropiedadesDeEstilos._ColorBorderError);
                    p.Width = 3;
                    g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
                    p.Dispose();
                }
                ReleaseDC(this.Handle, hDC);
            }
        }
        #endregion
    }
}
