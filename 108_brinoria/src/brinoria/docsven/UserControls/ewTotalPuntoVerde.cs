/*
 * Shows a document footer's green-point total in a right-aligned label, and stays hidden unless
 * global settings or profile-editing mode enable it. The host sets the document through _Documento
 * and then calls _Refresh. _Refresh picks the number mask for the document's currency and binds
 * the label's Text to the footer's _TotalPuntoVerde with that format. Font, colours and the style
 * flag are passed on to the label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.interficies;
using brinoria.@global;
using brinoria.ewbase;


namespace brinoria.docsven.UserControls
{
    public class ewTotalPuntoVerde: UserControl, IObjetoDocumento, IObjetoRefresh
    {
        #region Variables globales
        
        /// <summary>
        /// Starts with a default mask and is replaced in _Refresh whenever the document's currency
        /// header has a code.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara("9,999,999.99");
        /// <summary>
        /// Set once in the constructor, so later changes to the global settings do not show or hide
        /// an existing control.
        /// </summary>
        private Boolean _lPverde;

        #region Propiedades

        private dynamic _oDocumento;

        private Font _oFont;
        private Color _oForeColor;
        private Color _oBackColor;
                        
        #endregion
        #endregion

        #region Controles

        private System.ComponentModel.IContainer components = null;
        private ewlabel ewLBLImporte;

        #endregion
        
        #region Constructor
        public ewTotalPuntoVerde()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                
                // Any one of the three conditions being true enables the control.
                _lPverde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pVerde")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_VerInf")) || EW_GLOBAL._EdicionPerfiles;

                if (!_lPverde) {
                    Visible = false;
                }              
            }
        }
        #endregion

        #region Funciones
      
        public void _Refresh()
        {
            // A hidden control skips all binding, so it never touches the document and needs none
            // assigned.
            if (!_lPverde)
            {
                return;
            }

            // _oDocumento is dynamic, so these members resolve at run time and _Documento must be
            // set before the first enabled refresh.
            if (_oDocumento._oDivisa._Cabecera != null && !string.IsNullOrWhiteSpace(_oDocumento._oDivisa._Cabecera._Codigo))
            {
                //'los importes se mostrarán con la máscara de la moneda elegida
                _oMascaraImport._Mascara_VFP = Convert.ToString(_oDocumento._oDivisa._Cabecera._Campo("TOTAL"));
            }
            // Removing the earlier binding lets _Refresh run repeatedly, because WinForms rejects
            // a second binding on the same Text property.
            if (ewLBLImporte.DataBindings.Count > 0)
            {
                ewLBLImporte.DataBindings.RemoveAt(0);
            }
            // Formatting is enabled so that the FormatString set next is applied to the bound
            // value.
            ewLBLImporte.DataBindings.Add("Text", _oDocumento._Pie, "_TotalPuntoVerde", true);
            
                
            ewLBLImporte.DataBindings[0].FormatString = _oMascaraImport._Mascara_Net;
        }

        #endregion
        #region Propiedades
        
        public Object _Documento
        {
            get { return _oDocumento;}
            set { _oDocumento = value;}
        }

        public Font _Font
        {
            get { return _oFont; }
            set
            {
                // A null font is ignored, so both the label and the getter keep the previous font.
                if (value != null)
                {
                    ewLBLImporte.Font = value;
                    _oFont = value;
                }
            }
        }

        public Color _ForeColor
        {
            get { return _oForeColor; }
            set
            {
                ewLBLImporte.ForeColor = value;
                _oForeColor = value;
            }
        }

        public Color _BackColor
        {
            get { return _oBackColor; }
            set
            {
                // Colour goes on the control itself, which shows behind the docked label.
                BackColor = value;
                _oBackColor = value;
            }
        }

        #endregion

        #region Propietats estil
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public Boolean _AplicarEstilos
        {
            get
            {
                return this._lAplicarEstilos;
            }
            set
            {
                this._lAplicarEstilos = value;
                ewLBLImporte._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
            }
        }
        private Boolean _lAplicarEstilos = true;
        #endregion

        #region Diseño

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewLBLImporte = new ewlabel();
            this.SuspendLayout();
            // 
            // ewLBLImporte
            // 
            this.ewLBLImporte.Dock = DockStyle.Fill;
            this.ewLBLImporte.Font = new Font("Arial", 9.5F);
            this.ewLBLImporte.Location = new Point(0, 0);
            this.ewLBLImporte.Name = "ewLBLImporte";
            this.ewLBLImporte.Size = new Size(131, 22);
            this.ewLBLImporte.TabIndex = 1;
            this.ewLBLImporte.Text = "ewPuntoVerde";
            this.ewLBLImporte.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ewTotalPuntoVerde
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewLBLImporte);
            this.Name = "ewTotalPuntoVerde";
            this.Size = new Size(131, 22);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
