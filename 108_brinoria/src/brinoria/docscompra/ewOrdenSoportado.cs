/*
 * Shows the "_Orden" value from the header of an assigned document object in a single right-docked
 * label. The caller stores the document through _Documento and then calls _Refresh, which rebinds
 * the label's Text to _Cabecera._Orden on that object, found at run time through dynamic. The
 * appearance properties pass font and colours to the label or the control and keep copies for
 * their getters.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.docscompra
{
    public class ewOrdenSoportado : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        #region Miembros de IObjetoDocumento

        object _oDocumento = null;
        /// <summary>
        /// Assigning a document does not bind anything by itself; the label only follows the new
        /// document after _Refresh is called.
        /// </summary>
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        #endregion

        #region Miembros de IObjetoRefresh

        public void _Refresh()
        {
            // With no document assigned, the label keeps whatever binding and text it already had.
            if (_oDocumento != null)
            {
                // Clearing first is needed because adding a second Text binding to the same label
                // on a repeated refresh would throw.
                ewlabelSoportado.DataBindings.Clear();
                // Because of dynamic, _Cabecera is looked up at run time, and a document without
                // it fails here rather than at compile time; formatting is enabled so the bound
                // value is converted to display text.
                ewlabelSoportado.DataBindings.Add("Text", ((dynamic)_oDocumento)._Cabecera, "_Orden", true);
            }
        }

        #endregion

        #region Apariencia

        private Font _oFont;
        public Font _Font
        {
            get { return _oFont; }
            set
            {
                // A null font is ignored, so the label keeps its previous font.
                if (value == null)
                    return;

                if (value != null)
                {
                    this.ewlabelSoportado.Font = value;
                    this._oFont = value;
                    return;
                }
            }
        }

        private Color _oForeColor = SystemColors.ControlText;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("Obtiene o establece el color de la letra.")]
        [DisplayName("Color de la letra")]
        [Localizable(false)]
        [Browsable(true)]
        public Color _ForeColor
        {
            get { return _oForeColor; }
            set
            {
                this.ewlabelSoportado.ForeColor = value;
                this._oForeColor = value;
            }
        }

        private Color _oBackColor = SystemColors.Control;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Control")]
        [Description("Obtiene o establece el color de fondo del control.")]
        [DisplayName("Color del fondo")]
        [Localizable(false)]
        [Browsable(true)]
        public Color _BackColor
        {
            get { return _oBackColor; }
            set
            {
                // Unlike _ForeColor, which only changes the label, this colours the UserControl
                // itself.
                this.BackColor = value;
                this._oBackColor = value;
            }
        }

        #endregion

        #region Constructor

        public ewOrdenSoportado()
        {
            InitializeComponent();
        }

        #endregion

        #region Diseñador

        private IContainer components = null;
        private ewlabel ewlabelSoportado;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewlabelSoportado = new ewlabel();
            this.SuspendLayout();
            // 
            // ewlabelSoportado
            // 
            this.ewlabelSoportado.AutoSize = true;
            this.ewlabelSoportado.Dock = DockStyle.Right;
            this.ewlabelSoportado.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelSoportado.Location = new Point(7, 0);
            this.ewlabelSoportado.Name = "ewlabelSoportado";
            this.ewlabelSoportado.Size = new Size(124, 17);
            this.ewlabelSoportado.TabIndex = 0;
            this.ewlabelSoportado.Text = "ewOrdenSoportado";
            this.ewlabelSoportado.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ewOrdenSoportado
            // 
            this.Controls.Add(this.ewlabelSoportado);
            this.Font = new Font("Segoe UI", 9.5F);
            this.Name = "ewOrdenSoportado";
            this.Size = new Size(131, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
