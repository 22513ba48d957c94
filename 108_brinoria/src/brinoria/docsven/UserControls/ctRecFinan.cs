/*
 * Lets the user edit a decimal value held in the document footer's _RecFinan and shows the
 * footer's _TotalRecFinan in a right-aligned label. The constructor sets the numeric box's
 * decimals and range from a global mask. A caller must set _Documento before calling _Refresh,
 * which rebinds both child controls, formats the label with a mask taken from the document's
 * currency and copies the parent form's read-only state. While the control is editable, a nonzero
 * value on a Ticket document is rejected with a message and reset to zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using brinoria.interficies;
using brinoria.@global;
using brinoria;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven.UserControls
{
    [ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public partial class ctRecFinan : UserControl, IPreferredSize, IObjetoDocumento, IObjetoRefresh
    {
        #region Inicializaciones

        private bool _bReadOnly;

        /// <summary>
        /// _Refresh rewrites this mask in place. When a later document has no currency code, the
        /// mask from the last refresh stays in effect.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara("9,999,999.99");
        private bool _lAplicarEstilos = true;
        private Font _oFont = new Font("Arial", 9.5f);
        private Color _oForeColor = SystemColors.ControlText;
        private Color _oBackColor = SystemColors.Control;
        private object _oDocumento;

        	#endregion

        #region Constructor y métodos

        /// <summary>
        /// Constructor del objeto ctRecFinan
        /// </summary>
        public ctRecFinan()
        {
            InitializeComponent();

            // When the control runs inside the Visual Studio process (the designer), the global
            // mask lookup is skipped and the "999.99" default is used.
            Boolean lmodoDiseño = (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv") ? true : false;
            ewMascara oMascaraRecFinan = new ewMascara("999.99");

            if (!lmodoDiseño)
                oMascaraRecFinan._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

            // These values replace the decimals, maximum and minimum that InitializeComponent set
            // earlier.
            ewNURRec.DecimalPlaces = oMascaraRecFinan._Num_Decimales;
            ewNURRec.Maximum = oMascaraRecFinan._Rango_Max;
            ewNURRec.Minimum = oMascaraRecFinan._Rango_Min;

            ewNURRec.ThousandsSeparator = true;
            ewNURRec.Increment = 1;
        }

        /// <summary>
        /// Método implementado de la interface
        /// </summary>
        public void _Refresh()
        {
            // The document is accessed late-bound. It must expose _Cabecera._oDivisa and _Pie, or
            // the call fails at run time rather than at compile time.
            object divisa = ((dynamic)_oDocumento)._Cabecera._oDivisa;
            if (divisa != null && !string.IsNullOrWhiteSpace(((dynamic)divisa)._Codigo))
            {
                ewMascara maskdivisa = _oMascaraImport;
                maskdivisa._Mascara_VFP = Convert.ToString(((dynamic)divisa)._Campo("TOTAL"));
            }


            // Removing the earlier binding lets repeated refreshes rebind to a new document.
            // WinForms throws if two bindings in the collection target the same property.
            if (ewNURRec.DataBindings.Count > 0)
                ewNURRec.DataBindings.RemoveAt(0);
            // Formatting is enabled so the footer value is converted to the decimal Value when it
            // is read and written.
            ewNURRec.DataBindings.Add("Value", ((dynamic)_oDocumento)._Pie, "_RecFinan", true);

            if (ewLBLImporte.DataBindings.Count > 0)
                ewLBLImporte.DataBindings.RemoveAt(0);
            ewLBLImporte.DataBindings.Add("Text", ((dynamic)_oDocumento)._Pie, "_TotalRecFinan", true);



            // Index 0 is the Text binding just added. Its format string is the .NET form of the
            // import mask, possibly updated from the currency above.
            ewLBLImporte.DataBindings[0].FormatString = _oMascaraImport._Mascara_Net;


            // Propiedad automatica para poner en modo solo lectura el control
            if (this.ParentForm != null)
            {
                // The parent form is also called late-bound. If the control has no parent form
                // yet, its read-only state is left unchanged.
                Boolean readOnly = ((dynamic)this.ParentForm)._Controles_En_Formulario_De_Solo_Lectura();
                if (this._ReadOnly != readOnly)
                    this._ReadOnly = readOnly;
            }
        }

        /// <summary>
        /// This handler is also wired to Click in the designer. The ticket check is skipped when
        /// the control is read-only, when no document is set, or when the global wl_torbetro is true.
        /// </summary>
        private void ewNURRec_ValueChanged(object sender, EventArgs e)
        {
            // Si el documento es nulo, estamos en la carga inicial
            // del formulario, por lo tanto no se hace la validación en estos casos.
            
            if (_ReadOnly == false && _Documento != null &&
                ((dynamic)_Documento)._TipoDocumento == eTipoDocumento.Ticket &&
                !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && ewNURRec.Value != 0)
            {
                // No puede especificarse recargo financiero en un ticket
                ((dynamic)_Documento)._MessageBox("No se puede especificar el recargo financiero en un ticket.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Actualizar el control
                ewNURRec.ValueChanged -= new System.EventHandler(ewNURRec_ValueChanged);
                // The handler is detached while the value is reset, so this assignment does not
                // re-enter the check and show the message again.
                ewNURRec.Value = 0;
                ewNURRec.ValueChanged += new System.EventHandler(ewNURRec_ValueChanged);
            }
        }

        /// <summary>
        /// Implementación de la interface
        /// </summary>
        public void _PreferredSize()
        {
            // Only the numeric box is resized, using this control's size as the proposed size. The
            // label keeps the size given by its anchors.
            ewNURRec.Size = ewNURRec.GetPreferredSize(this.Size);
        }

        /// <summary>
        /// Propiedad para imediatamente setear el control como solo lectura (Implementación de la interface)
        /// </summary>
        public Boolean _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                // The child's ReadOnly is written only when the value actually changes.
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                    ewNURRec.ReadOnly = _bReadOnly;
                }
            }
        }

        /// <summary>
        /// El objeto documento. (Implementación de la interface)
        /// </summary>
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
            }
        }

        #endregion

        #region Propiedades Estilo

        #region Apariencia

        [DisplayName("Aplicar estilos")]
        [Description("Aplicar estilos visuales al control.")]
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        public Boolean _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                _lAplicarEstilos = value;

                // Both children receive the same setting, so they stay styled consistently.
                ewNURRec._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                ewLBLImporte._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }

        [DisplayName("Fuente")]
        [Description("Obtiene o establece el tamaño de la Fuente.")]
        [Category("Varios_Apariencia")]
        [Localizable(false)]
        [Browsable(true)]
        [Bindable(false)]
        public Font _Font
        {
            get { return _oFont; }
            set
            {
                if (value != null)
                {
                    // A null font is ignored, and the previous font stays on both children and in
                    // the field.
                    ewNURRec.Font = ewLBLImporte.Font = value;
                    _oFont = value;
                }
            }
        }

        [DisplayName("Color de la letra")]
        [Description("Obtiene o establece el color de la letra.")]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Localizable(false)]
        [Browsable(true)]
        [Bindable(false)]
        public Color _ForeColor
        {
            get { return _oForeColor; }
            set
            {
                // The colour is pushed to both children before being stored, so the getter matches
                // what is shown.
                ewNURRec.ForeColor = ewLBLImporte.ForeColor = value;
                _oForeColor = value;
            }
        }

        [DisplayName("Color del fondo")]
        [Description("Obtiene o establece el color de fondo del control.")]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Control")]
        [Localizable(false)]
        [Browsable(true)]
        [Bindable(false)]
        public Color _BackColor
        {
            get { return _oBackColor; }
            set
            {
                // Unlike the font and fore colour, this colour is set on the user control itself,
                // not assigned to each child.
                this.BackColor = value;
                _oBackColor = value;
            }
        }

        #endregion

#endregion
    }
}
