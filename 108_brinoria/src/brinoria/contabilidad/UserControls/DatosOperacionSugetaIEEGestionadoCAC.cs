/*
 * Windows Forms control for editing four values of a data object: the special-tax key, the quota,
 * the exempt flag and the suspensive-regime flag. The constructor builds an import mask, sets the
 * quota field's range from it and fills the key combo from a fixed table. Assigning either
 * `_DatosDatosSII` or `_DatosAdicionalesFactura` stores the object in the shared `_oDatos` field
 * and binds the controls to it through `__BindearControl`. `_Valid` then checks the bound values
 * for consistency, and `_DescargarDatos` resets them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using System.Data;


namespace brinoria.contabilidad.UserControls
{
    public partial class DatosOperacionSugetaIEEGestionadoCAC : UserControl
    {

        #region Atributos privados

        /// <summary>
        /// Mask used to size the quota field; it is created in the constructor before
        /// `ConfigureForm` reads it.
        /// </summary>
        ewMascara _oMascaraImport;
        bool _lBindings;
        bool _lCargando;
        bool _lReadOnly;
        Object _oDocumento;
        /// <summary>
        /// Holds whichever data object was last assigned through either public data property; being
        /// dynamic, its `_SII*` members are resolved at run time.
        /// </summary>
        private dynamic _oDatos;
        private bool _SeriesFac = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Serfact"));
        /// <summary>
        /// Starts equal to the designer title of `ewPanelTitulo`, so the `_Titulo` setter only
        /// touches the panel when a different title is set.
        /// </summary>
        private String _cTitulo = "Datos II.EE por CAC";
        private Boolean _lVisible = true;
        #endregion //atributos privados

        #region Constructores
        /// <summary>
        /// Constructor del controlador
        /// </summary>
        public DatosOperacionSugetaIEEGestionadoCAC()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Must run before `ConfigureForm`, because `ConfigurarNumericUpdown` reads the
                // decimals and range from this mask.
                _oMascaraImport = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);
                SubscripcionEventos();
                ConfigureForm();

            }
        }
        #endregion //constructores

        #region Metodos de config y inicializacion
        /// <summary>
        /// Configura el control de la cuota y el combo de claves de impuesto especial. 
        /// </summary>
        private void ConfigureForm()
        {
            ConfigurarNumericUpdown(ewnumericupdownCuotaIIEE);
            // The combo is filled only while it has no data source, so an earlier assignment of
            // `DataSource` is kept.
            if (ewComboClaveIE.DataSource == null) { DefinirComboClaveIE(); } 
        }

        /// <summary>
        /// Builds the fixed list of key codes, with a first row whose code is two spaces and whose
        /// text is empty as the "no key" choice. `_Valid` treats that row as missing, because
        /// `IsNullOrWhiteSpace` is true for two spaces.
        /// </summary>
        private void DefinirComboClaveIE()
        {
            DataTable oTabla = new DataTable();
            oTabla.Columns.Add("codigo",typeof(string));
            oTabla.Columns.Add("nombre", typeof(string));
            // Crear una nueva fila
            DataRow nuevaFila = oTabla.NewRow(); nuevaFila["codigo"] = "  "; nuevaFila["nombre"] = ""; oTabla.Rows.Add(nuevaFila);
            nuevaFila = oTabla.NewRow(); nuevaFila["codigo"] = "01"; nuevaFila["nombre"] = "01: Impuesto sobre las labores de tabaco."; oTabla.Rows.Add(nuevaFila);
            nuevaFila = oTabla.NewRow(); nuevaFila["codigo"] = "02"; nuevaFila["nombre"] = "02: Impuesto especial sobre combustibles derivados del petróleo."; oTabla.Rows.Add(nuevaFila);
            nuevaFila = oTabla.NewRow(); nuevaFila["codigo"] = "03"; nuevaFila["nombre"] = "03:  Impuesto sobre el depósito de residuos en vertederos, la incineración y la coincineración de residuos."; oTabla.Rows.Add(nuevaFila);
           
            // Codes must stay unique, because setting this key over duplicate codes throws.
            oTabla.PrimaryKey = new DataColumn[] { oTabla.Columns["codigo"] };
           
            ewComboClaveIE.ValueMember = "codigo";
            ewComboClaveIE.DisplayMember = "nombre";
            ewComboClaveIE.DataSource = oTabla;
            // `DropDownList` limits the user to the listed codes, so `SelectedValue` is always one
            // of the table's codes.
            ewComboClaveIE.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Takes decimals and range from the mask, so a value the user enters outside the mask's
        /// minimum and maximum is clamped by the `NumericUpDown`.
        /// </summary>
        private void ConfigurarNumericUpdown(NumericUpDown toNumericUpDown)
        {
            toNumericUpDown.DecimalPlaces = _oMascaraImport._Num_Decimales;
            toNumericUpDown.Maximum = _oMascaraImport._Rango_Max;
            toNumericUpDown.Minimum = _oMascaraImport._Rango_Min;
            toNumericUpDown.Increment = 1;
            toNumericUpDown.ThousandsSeparator = false;
            toNumericUpDown.TextAlign = HorizontalAlignment.Right;
        }

        private void ConfigureUsercontrol()
        {

        }
        # region events
        /// <summary>
        /// subscripción de eventos
        /// </summary>
        void SubscripcionEventos()
        {
            
        }


        #endregion //events

        private void EstadoControles()
        {
        }

        #endregion //metodos de config y inicializacion

        #region Propiedades y métodos públicos
        public virtual Boolean _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                EstadoControles();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object _Documento
        {
            // Holds an arbitrary document reference; nothing else in this control reads it.
            get { return _oDocumento; }
            set { _oDocumento = value;  }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String _Titulo
        {
            get
            {
                return _cTitulo;
            }

            set
            {
                _cTitulo = value;
                // Writes to the panel only on change, avoiding a needless update of the title
                // panel.
                if (_cTitulo != ewPanelTitulo._Titulo)
                {
                    ewPanelTitulo._Titulo = _cTitulo;
                }
            }

        }

        /// <summary>
        /// This property and `_DatosAdicionalesFactura` share `_oDatos`, so setting one replaces
        /// the other. Reading through an interface the stored object does not implement fails at
        /// run time in the dynamic conversion.
        /// </summary>
        public brinoria.interficies.IAsientosSII _DatosDatosSII
        {
            get
            {
                return (dynamic)_oDatos;
            }
            set
            {
                _oDatos = value;
                // Assigning null clears the stored object but leaves any existing control bindings
                // in place.
                if (_oDatos != null) _Binding();
            }
        }

        public IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get
            {
                return (dynamic)_oDatos;
            }
            set
            {
                _oDatos = value;
                if (_oDatos != null) _Binding();
            }
        }

        /// <summary>
        /// Binds the combo's `SelectedValue`, the quota's `Value` and both checkboxes' `Checked` to
        /// the same four properties, whichever interface the object has. `IDatosAdicionalesFactura`
        /// is tested first, so an object implementing both interfaces goes through that branch.
        /// </summary>
        public void _Binding()
        {
            if (_oDatos == null)
                return;

            if (_oDatos is IDatosAdicionalesFactura)
            {
                brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(ewComboClaveIE,"SelectedValue",(IDatosAdicionalesFactura)_oDatos, "_SIICAC");
                brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(ewnumericupdownCuotaIIEE, "Value", (IDatosAdicionalesFactura)_oDatos, "_SIICUOTACAC");
                brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(chkIEExenta,"Checked",(IDatosAdicionalesFactura)_oDatos, "_SIIEXENCAC");
                brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(chkRegimenSuspensivo, "Checked", (IDatosAdicionalesFactura)_oDatos, "_SIIREGSUSCAC");
            }
            else if (_oDatos is IAsientosSII)
            {
                brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(ewComboClaveIE, "SelectedValue", (IAsientosSII)_oDatos, "_SIICAC");
                brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(ewnumericupdownCuotaIIEE, "Value", (IAsientosSII)_oDatos, "_SIICUOTACAC");
                brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(chkIEExenta, "Checked", (IAsientosSII)_oDatos, "_SIIEXENCAC");
                brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(chkRegimenSuspensivo, "Checked", (IAsientosSII)_oDatos, "_SIIREGSUSCAC");
            }
        }

        public void _ClearBindings()
        {
            // Only resets the flag that `_DescargarDatos` checks before rebinding.
            _lBindings = false;
        }

        /// <summary>
        /// Resets the key to empty, the quota to 0 and both flags to false on the stored object; it
        /// does nothing when no object is stored.
        /// </summary>
        public void _DescargarDatos(IDatosAdicionalesFacturaDevengo _DatosDevengo)
        {
            if(_oDatos != null)
            {
                _oDatos._SIICAC = "";
                _oDatos._SIICuotaCAC = 0;
                _oDatos._SIIExenCAC = false;
                _oDatos._SIIRegSusCAC = false;
            }
            
            if (_lBindings)
            {
                _Binding();
            }
        }

        /// <summary>
        /// Runs every check rather than stopping at the first failure, so one call can show several
        /// message boxes. Example: key "01", quota 0 and neither box checked fails the second
        /// check. Quota 12.50 with Exenta checked fails the third check. Returns true when no
        /// object is stored.
        /// </summary>
        public Boolean _Valid()
        {
            Boolean bValid = true;
            if(_oDatos != null)
            {
                if (string.IsNullOrWhiteSpace(_oDatos._SIICAC))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Es obligatorio seleccionar una clave de Impuesto Especial.", "Datos adicionales de facturas/SII ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    bValid = false;
                }
                // A zero quota is accepted only when at least one of the exempt or suspensive
                // flags is set.
                if (_oDatos._SIICuotaCAC == 0 && (!_oDatos._SIIExenCAC && !_oDatos._SIIRegSusCAC))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Si el importe de la cuota es 0, la opción de Exenta o Regimen suspensivo deberia estar marcada", "Datos adicionales de facturas/SII", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    bValid = false;
                }
                // Any non-zero quota, including a negative one if the mask allows it, must have
                // both flags clear.
                if (_oDatos._SIICuotaCAC != 0 && (_oDatos._SIIExenCAC || _oDatos._SIIRegSusCAC))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Si el importe de la cuota es mayor que 0, la opción de Exenta o Regimen suspensivo no deberia estar marcada.", "Datos adicionales de facturas/SII", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    bValid = false;
                }
            }
            return bValid;
        }
        #endregion //propiedadesmetodos Publicos
        /// <summary>
        /// Hides or shows only the two labels, the combo, the quota field and the two checkboxes;
        /// the title panel and the row panels stay visible.
        /// </summary>
        public bool _Visible
        {
            set
            {
                _lVisible = value;
                ewlabelCuotaIIEE.Visible = _lVisible;
                ewnumericupdownCuotaIIEE.Visible = _lVisible;
                ewlabelClaveIE.Visible = _lVisible;
                ewComboClaveIE.Visible = _lVisible;
                chkIEExenta.Visible = _lVisible;
                chkRegimenSuspensivo.Visible = _lVisible;
            }
            get
            {
                return _lVisible;
            }
        }
    }




}
