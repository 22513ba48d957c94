using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos
{
    [ToolboxBitmapAttribute(typeof(TextBox))]
    public class ctDtoPP : UserControl, IPreferredSize, IObjetoDocumento, IObjetoRefresh
    {
        #region "-= Atributos =-"

        private bool _bReadOnly = false;
        private dynamic _oDocumento = null;

        private IContainer components = null;
        private ewlabel ewLBLImporte;
        private ewnumericupdown ewNUDDto;

        #endregion  //-= Atributos =-

        public ctDtoPP()
        {
            InitializeComponent();

            // Checking the process name keeps the designer from reading global masks, which need
            // the database.
            bool lDesignMode = Process.GetCurrentProcess().ProcessName == "devenv";  //si estamos en modo de diseño, que no haya acceso a la base de datos

            ewMascara oMascaraDiscount = new ewMascara("999.99");  //los descuentos nunca tendrán más de 2 decimales
            if (!lDesignMode)
            {
                //la mascara de descuento tiene la mascara actual de TPC
                oMascaraDiscount._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
            }

            // Decimals and range come from the mask, overriding the fixed values set in
            // InitializeComponent.
            ewNUDDto.DecimalPlaces = oMascaraDiscount._Num_Decimales;
            ewNUDDto.Maximum = oMascaraDiscount._Rango_Max;
            ewNUDDto.Minimum = oMascaraDiscount._Rango_Min;

            ewNUDDto.ThousandsSeparator = true;
            ewNUDDto.Increment = 1;
        }


        /// <summary>
        /// No document means no user editing; with a document, special option 0018 being set blocks
        /// editing.
        /// </summary>
        private bool Modificacion_Usuario_Permitida()
        {
            //Sin un documento asociado no se permite la modificación por parte del usuario.
            //Con documento, depende de la opción especial 0018 del usuario.
            if (_Documento == null)
            {
                return false;
            }
            else
            {
                return !Usuario._This._Opcesp("0018");
            }
        }


        /// <summary>
        /// Also wired to Click, so clicking the control re-runs the ticket check on the current
        /// value. Only a nonzero value on an Albaran is rejected, and only when wl_torbetro is false
        /// and the control is not read-only.
        /// </summary>
        private void ewNUDDto_ValueChanged(object sender, EventArgs e)
        {
            //No se permite el descuento de pronto pago en los tickets
            if (!_ReadOnly && _Documento != null && 
                eTipoDocumento.AlbaranVenta == _Documento._TipoDocumento && 
                !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && 
                ewNUDDto.Value != 0) 
            {
                _Documento._MessageBox("No se puede especificar el descuento de pronto pago en un ticket.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Detach the handler while resetting to 0 so the reset does not re-enter this
                // check; reattach afterwards so later edits are still validated.
                ewNUDDto.ValueChanged -= ewNUDDto_ValueChanged;
                ewNUDDto.Value = 0;
                ewNUDDto.ValueChanged += ewNUDDto_ValueChanged;
            }
        }


        /// <summary>
        /// The setter pushes the state to ewNUDDto only when it changes.
        /// </summary>
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                    ewNUDDto.ReadOnly = _bReadOnly;
                }
            }
        }  //_ReadOnly


        public dynamic _Documento
        {
            get { return _oDocumento; }
            set 
            { 
                _oDocumento = value; 
            }
        }  //_Documento


        public void _Refresh()
        {
            //Forzamos una máscara para mostrar la cantidad de pronto pago igual que la de totales.
            if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Divisa)) 
            {
                _oMascaraImport._Mascara_VFP = Convert.ToString(_Documento._Cabecera._oDivisa._Campo("TOTAL"));
            }

            bool lMostrarDto = _Mostrar_Importes();

            if (lMostrarDto)
            {
                //enlazamos el control al campo que toca, al pie
                if (ewNUDDto.DataBindings.Count > 0) ewNUDDto.DataBindings.RemoveAt(0);  //quitamos el anterior
                ewNUDDto.DataBindings.Add("Value", this._Documento._Pie, "_DtoPP", true);  //lo añadimos

                if (ewLBLImporte.DataBindings.Count > 0) ewLBLImporte.DataBindings.RemoveAt(0);  //quitamos el anterior
                ewLBLImporte.DataBindings.Add("Text", this._Documento._Pie, "_TotalPP", true);  //lo añadimos

                //asignamos la máscara al campo en formato .Net
                ewLBLImporte.DataBindings[0].FormatString = _oMascaraImport._Mascara_Net;
            }
            else
            {
                //limpiamos los valores
                ewNUDDto.DataBindings.Clear();  //quitamos el anterior
                ewLBLImporte.DataBindings.Clear();  //quitamos el anterior
                ewNUDDto.Value = 0.0m;
                // Any binding from an earlier refresh is removed before the values are cleared.
                ewLBLImporte.Text = "";
            }

            RefreshReadOnly(lMostrarDto);
        }  //_Refresh


        private void RefreshReadOnly(bool tlMostrarImportes)
        {
            bool lReadOnly = false;

            if (this.ParentForm != null)
            {
                // The parent form is reached through dynamic, so it must expose
                // _Controles_En_Formulario_De_Solo_Lectura or this throws at run time.
                if (((dynamic)this.ParentForm)._Controles_En_Formulario_De_Solo_Lectura() || !Modificacion_Usuario_Permitida())
                {
                    lReadOnly = true;
                }
            }
            else
            {
                lReadOnly = !Modificacion_Usuario_Permitida();
            }

            // When amounts are hidden the control is always read-only, whatever the form or user
            // permissions allow.
            if (!lReadOnly && !tlMostrarImportes) lReadOnly = true;

            // Assign only on change; the _ReadOnly setter also skips unchanged values before
            // touching ewNUDDto.
            if (_ReadOnly != lReadOnly) _ReadOnly = lReadOnly;
        }  //RefreshReadOnly


        /// <summary>
        /// Amounts are shown unless this is a purchase document and special option 0041 is set.
        /// </summary>
        private bool _Mostrar_Importes()
        {
            bool lResultado = true;

            //en los documentos de compra depende de la opción especial 0041 del usuario
            if (FUNCTIONS._Es_Documento_Compra(_Documento) == true)
            {
                lResultado = !Convert.ToBoolean(Usuario._This._Opcesp("0041"));
            }

            return lResultado;
        }  //_Mostrar_Importes

        /// <summary>
        /// Default amount mask, replaced by the currency's TOTAL mask on refresh when the header
        /// has a currency.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara("9,999,999.99");
        private bool _lAplicarEstilos = true;
        private Font _oFont = new Font("Arial", 9.5f);
        private Color _oForeColor = SystemColors.ControlText;
        private Color _oBackColor = SystemColors.Control;

        [Category("Varios_Apariencia"), DefaultValue(true), Description("Aplicar estilos visuales al control."), DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                _lAplicarEstilos = value;
                this.ewNUDDto._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewLBLImporte._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
            }
        }

        [Category("Varios_Apariencia"), Description("Obtiene o establece el tamaño de la Fuente."), DisplayName("Fuente"), Localizable(false), Browsable(true), Bindable(false)]  //sólo queremos mostrar un widget que nos permite elegir la fuente
        public Font _Font
        {
            get { return _oFont; }
            set
            {
                // A null font is ignored, keeping the current one.
                if (value != null)
                {
                    ewNUDDto.Font = ewLBLImporte.Font = value;
                    _oFont = value;
                }
            }
        }

        [Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlText"), Description("Obtiene o establece el color de la letra."), DisplayName("Color de la letra"), Localizable(false), Browsable(true), Bindable(false)]  //sólo queremos mostrar un widget que nos permite elegir el color
        public Color _ForeColor
        {
            get { return _oForeColor; }
            set
            {
                ewNUDDto.ForeColor = ewLBLImporte.ForeColor = value;
                _oForeColor = value;
            }
        }

        [Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Control"), Description("Obtiene o establece el color de fondo del control."), DisplayName("Color del fondo"), Localizable(false), Browsable(true), Bindable(false)]  //sólo queremos mostrar un widget que nos permite elegir el color
        public Color _BackColor
        {
            get { return _oBackColor; }
            set
            {
                // Only the UserControl background changes; the child controls keep their own
                // colours.
                base.BackColor = value;
                _oBackColor = value;
            }
        }

        #region " IPreferedSize "

        /// <summary>
        /// Ajusta el tamaño del control numérico al tamaño "preferido", dependiendo del tipo de fuente que contiene. Ideal cuando vamos a ajustar dinámicamente el tamaño de fuente en caliente.
        /// </summary>
        public void _PreferredSize()
        {
            // Sizes the numeric box to its preferred size within this control's current size.
            this.ewNUDDto.Size = ewNUDDto.GetPreferredSize(this.Size);
        }

        #endregion

        #region " Diseñador "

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
            this.ewNUDDto = new ewnumericupdown();
            this.ewLBLImporte = new ewlabel();
            ((ISupportInitialize)(this.ewNUDDto)).BeginInit();
            this.SuspendLayout();
            // 
            // ewNUDDto
            // 
            this.ewNUDDto._ReadOnly = false;
            this.ewNUDDto._SelectOnEntry = false;
            this.ewNUDDto.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.ewNUDDto.DecimalPlaces = 2;
            this.ewNUDDto.Font = new Font("Segoe UI", 9.75f);
            this.ewNUDDto.Location = new Point(0, 0);
            this.ewNUDDto.Maximum = new decimal(new int[] { 99999, 0, 0, 131072 });
            this.ewNUDDto.Minimum = new decimal(new int[] { 99999, 0, 0, -2147352576 });
            this.ewNUDDto.Name = "ewNUDDto";
            this.ewNUDDto.Size = new Size(59, 25);
            this.ewNUDDto.TabIndex = 0;
            this.ewNUDDto.TextAlign = HorizontalAlignment.Right;
            this.ewNUDDto.ThousandsSeparator = true;
            this.ewNUDDto.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.ewNUDDto.Click += new EventHandler(this.ewNUDDto_ValueChanged);
            this.ewNUDDto.ValueChanged += new EventHandler(this.ewNUDDto_ValueChanged);
            // 
            // ewLBLImporte
            // 
            this.ewLBLImporte.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ewLBLImporte.Font = new Font("Segoe UI", 9.75f);
            this.ewLBLImporte.Location = new Point(0, 0);
            this.ewLBLImporte.Name = "ewLBLImporte";
            this.ewLBLImporte.Size = new Size(160, 22);
            this.ewLBLImporte.TabIndex = 2;
            this.ewLBLImporte.Text = "ewLBLImporte";
            this.ewLBLImporte.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ctDtoPP
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewNUDDto);
            this.Controls.Add(this.ewLBLImporte);
            this.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctDtoPP";
            this.Size = new Size(160, 25);
            ((ISupportInitialize)(this.ewNUDDto)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }  //ctDtoPP
}  //brinoria.objetos
