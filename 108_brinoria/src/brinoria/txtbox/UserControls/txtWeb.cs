/*
 * Shows a web address in a text box with a link button beside it that opens the address. The
 * button click, or a direct call to _Abrir_Web, takes an explicit address or falls back to the
 * box's text. It starts that address with Process.Start and reports an empty or failing address
 * through the hosting FormBase's _MessageBox. At runtime every layout pass runs _Resize, which
 * applies the stored font and fits both children to the control's width. Style and touch settings
 * are pushed down to both children when they are set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using brinoria.formul;
using brinoria.objetos;


namespace brinoria.txtbox.UserControls
{
    public class txtWeb : UserControl
    {
        private Font _oFont = new Font ("Segoe UI", 9.5F);     // Fuente a utilizar en cualquier texto dentro del txtWeb
        /// <summary>
        /// Looked up again on each _Abrir_Web call. It is null when the control is not on a form,
        /// and then no message is shown.
        /// </summary>
        private FormBase _frmMessagebox;
        private bool _lAplicarEstilos = true;                  // Indica si el control debe aplicar su estilo propio.

        private bool _bReadOnly;
        private bool _lTactil;
        private IContainer components;
        private ewbutton ewbtWeb;
        private ewtextbox ewtxtWeb;

        #region PROPIEDADES

        public int _MaxLength
        {
            get { return ewtxtWeb.MaxLength; }
            // Negative values are ignored and the current limit stays.
            set { if (value >= 0) ewtxtWeb.MaxLength = value; }
        }

        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Bloquea/desbloquea todos los controles")]
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            // Only the text box becomes read-only; the button keeps opening whatever address is
            // shown.
            set
            {
                _bReadOnly = value;
                ewtxtWeb.ReadOnly = _bReadOnly;
            }
        }

        public string _Web
        {
            get { return ewtxtWeb.Text; }
            set
            {
                ewtxtWeb.Text = value;
            }
        }

        [Category("Varios")]
        [Description("Fuente a utilizar en cualquier texto dentro del txtWeb")]
        public System.Drawing.Font _Font
        {
            get { return _oFont; }
            set
            {
                // A null value is ignored. The new font is only stored here; the children receive
                // it in _Resize on the next layout pass.
                if (value != null && value != null && _oFont != value)
                {
                    _oFont = value;
                }
            }
        }

        /// <summary>
        /// Aplicar estilos visuales al control
        /// </summary>
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public Boolean _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                _lAplicarEstilos = value;
                // Both children follow the same flag, so the control never mixes styled and
                // unstyled parts.
                ewbtWeb._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                ewtxtWeb._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }

        /// <summary>
        /// Indica si el control debe ser activado de forma tactil.
        /// </summary>
        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Utilizar el control de forma tactil")]
        public bool _Tactil
        {
            get { return _lTactil; }
            set
            {
                _lTactil = value;
                ewtxtWeb._Tactil = value;
                ewbtWeb._Tactil = value;
            }
        }

        #endregion

        public txtWeb()
        {
            InitializeComponent();
            ewbtWeb.Image = images.Properties.Resources.link_16;
            if (!DesignMode)
            {
                // Hooked only outside design mode. From then on each layout pass re-runs _Resize.
                this.Layout += txtWeb_Layout;
            }
        }

        private void txtWeb_Layout(object sender, LayoutEventArgs e)
        {
            // cada vez que se produce un cambio de layout llamamos al método para ajustarlo
            _Resize();
        }

        public void _Abrir_Web(String tcUrl = "")
        {
            _frmMessagebox = (FormBase)this.FindForm();
            // A null, empty or whitespace argument falls back to the text box. For example,
            // _Abrir_Web("  ") opens whatever the box holds.
            string lcUrl = String.IsNullOrWhiteSpace(tcUrl) || String.IsNullOrEmpty(tcUrl) ? ewtxtWeb.Text : tcUrl;
            if (String.IsNullOrWhiteSpace(lcUrl) || String.IsNullOrEmpty(lcUrl))
            {
                if (_frmMessagebox != null)
                {
                    _frmMessagebox._MessageBox("Debe haber una página web informada para poder consultar la página.", "Consultar página web", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                // Any exception from Process.Start is caught and reported as an incorrect page,
                // but only when there is a form to show the message.
                try
                {
                    Process.Start(lcUrl);
                }
                catch
                {
                    if (_frmMessagebox != null)
                        _frmMessagebox._MessageBox("La página introducida es incorrecta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Abre la página en internet
        /// </summary>
        private void ewbtWeb_Click(object sender, EventArgs e)
        {
            // Passes the box's own text, which is the same address the fallback in _Abrir_Web
            // would use.
            _Abrir_Web(ewtxtWeb.Text);
        }

        private void _Resize()
        {
            if (ewtxtWeb.Font != _oFont)
                ewtxtWeb.Font = _oFont;

            if (ewbtWeb.Font != _oFont)
                ewbtWeb.Font = _oFont;

            ewtxtWeb.Top = 0;
            ewtxtWeb.Left = 0;
            // The box fills the width minus the button and a 3-pixel gap and a 2-pixel right
            // margin. At the designer size (Width 144, button 24) that gives 144 - 24 - 5 = 115.
            ewtxtWeb.Width = Width - ewbtWeb.Width - 2 - 3;

            ewbtWeb.Top = -1;
            // In that example the button starts at 0 + 115 + 3 = 118 and ends at 142, leaving the
            // 2-pixel margin.
            ewbtWeb.Left = ewtxtWeb.Left + ewtxtWeb.Width + 3;
            // The button sits one pixel above the box and is two pixels taller. With a 22-pixel
            // box it spans from -1 to 23.
            ewbtWeb.Height = ewtxtWeb.Height + 2;

            // The control is one pixel taller than the box: 23 for a 22-pixel box.
            Height = ewtxtWeb.Height + 1;
        }

        #region Dispose Cleanup
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtxtWeb = new ewtextbox();
            this.ewbtWeb = new ewbutton();
            this.SuspendLayout();
            // 
            // ewtxtWeb
            // 
            this.ewtxtWeb._CanChangeStyle = false;
            this.ewtxtWeb._NoMostrarTecladoTactil = false;
            this.ewtxtWeb._PasswordChar = '\0';
            this.ewtxtWeb._SoloNumeros = false;
            this.ewtxtWeb._Tactil_Teclat_Numeric = false;
            this.ewtxtWeb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtWeb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewtxtWeb.Location = new System.Drawing.Point(0, 0);
            this.ewtxtWeb.Name = "ewtxtWeb";
            this.ewtxtWeb.Size = new System.Drawing.Size(112, 22);
            this.ewtxtWeb.TabIndex = 0;
            // 
            // ewbtWeb
            // 
            this.ewbtWeb._Tooltip = "Ver página Web";
            this.ewbtWeb.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbtWeb.Location = new System.Drawing.Point(114, 0);
            this.ewbtWeb.Name = "ewbtWeb";
            this.ewbtWeb.Size = new System.Drawing.Size(24, 20);
            this.ewbtWeb.TabIndex = 1;
            this.ewbtWeb.TabStop = false;
            this.ewbtWeb.UseVisualStyleBackColor = true;
            this.ewbtWeb.Click += new System.EventHandler(this.ewbtWeb_Click);
            // 
            // txtWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewtxtWeb);
            this.Controls.Add(this.ewbtWeb);
            this.Name = "txtWeb";
            this.Size = new System.Drawing.Size(144, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
