// Written from its callers: EmpresaPaginaGeneralDatosFiscales shows this control on its
// "Dirección/Presentador" tab (PresentadorUC, taxed with IVA) beside
// EmpresaDatosFiscalesPresentadorCanarias and uses the same members (_oEmpresa, _TipoImpuesto,
// _ReadOnly, _Binding). It is that control bound to the company's own filer fields (_SiglaTC,
// _CifContactoTC ...) instead of the Canary Islands ones; the company has no contact e-mail
// there, so the person block shows none.
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;
using brinoria.cliente;
using System.ComponentModel;
using System.Drawing;

namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Panel for the filer data of a company (its "TC" fields). It has two IdentificacionModelos
    /// blocks, one for the filer identification (DatosPersona) and one for the address
    /// (DatosDireccion). Both are bound to the Empresa record set through _oEmpresa, and each
    /// block's postal code fills in its own town, province and municipality code.
    /// </summary>
    public class EmpresaDatosFiscalesPresentador : System.Windows.Forms.UserControl
    {
        #region "Campos"

        string _cEmpresa = string.Empty;
        private bool _lReadOnly;
        private Empresa _loEmpresa;
        private brinoria.articulo.TipoIVA.TipoImpuesto _oTipoImpuesto;
        private bool _lPersonaFisica;

        #endregion
        #region "Propiedades"

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Empresa _oEmpresa
        {
            get { return _loEmpresa; }
            set
            {
                _loEmpresa = value;
                // The value is dereferenced here, so a null company throws. The CIF box width is
                // taken from the record's maximum length for _Cif.
                int liMaxLenCif = value._GetMaxLength("_Cif");
                DatosPersona._Ancho_Cif = liMaxLenCif;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public articulo.TipoIVA.TipoImpuesto _TipoImpuesto
        {
            get { return _oTipoImpuesto; }
            set { _oTipoImpuesto = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                // Setting _ReadOnly applies the state to both blocks at once.
                BloquearControles();
            }
        }

        #endregion

        #region "Contructor"

        public EmpresaDatosFiscalesPresentador()
        {
            InitializeComponent();

            DatosDireccion._Titulo = "Dirección";
            DatosDireccion._MostrarEmail = true;
            DatosDireccion._MostrarNombre = false;
            DatosDireccion._MostrarMunicipio = true;

            DatosPersona._Titulo = "Identificación presentador";
            DatosPersona._MostrarEmail = false;
            DatosPersona._MostrarSigla = false;
            DatosPersona._MostrarMunicipio = true;
            // Subscribir eventos
            SubscripcionEventos();
        }

        #endregion

        #region "Métodos"

        private void PersonaFisicaOJuridica()
        {
            // Whether the filer is a natural person is decided from _CifTC. The result is stored
            // in _lPersonaFisica.
            bool llPersonaFisica = FUNCTIONS._NIFPersonaFisica(_oEmpresa._CifTC);
            if (_lPersonaFisica != llPersonaFisica)
            {
                _lPersonaFisica = llPersonaFisica;
            }
        }

        /// <summary>
        /// Si es persona física mostrar los datos de identificación del presentador, de lo contrario mostrar la dirección
        /// </summary>
        private void PrepararPantallaPersonaFisicaOJuridica()
        {
            int liDatosPersona = 0;
            int liDatosDireccion = 0;
            bool llVisible = false;

            // Only one row gets a height, so exactly one block is shown: 200 for identification
            // when the filer is a natural person, otherwise 100 for the address.
            if (_lPersonaFisica)
                liDatosPersona = 200;
            else
                liDatosDireccion = 100;

            llVisible = liDatosPersona > 0;
            if (DatosPersona.Visible != llVisible)
                DatosPersona.Visible = llVisible;

            llVisible = liDatosDireccion > 0;
            if (DatosDireccion.Visible != llVisible)
                DatosDireccion.Visible = llVisible;

            // Row 0 and row 1 are addressed by index, so this relies on the layout created in
            // InitializeComponent.
            if (MainTableLayout.RowStyles[0].Height != liDatosPersona)
                MainTableLayout.RowStyles[0].Height = liDatosPersona;

            if (MainTableLayout.RowStyles[1].Height != liDatosDireccion)
                MainTableLayout.RowStyles[1].Height = liDatosDireccion;
        }

        /// <summary>
        /// Subscribir los eventos a los controles del asistente.
        /// </summary>
        private void SubscripcionEventos()
        {
            if (this.DesignMode)
                return;


            // The same field list is used for the columns and for the key, so every column of a
            // picked row reaches _CodigosDiccionario. The titles follow the same order as the
            // fields.
            DatosPersona._CodigoPostal._CodigosDiccionarioBrowser = false;
            DatosPersona._CodigoPostal._Browser_Campos = "codigo,linea,poblacion,provincia,cpostalm";
            DatosPersona._CodigoPostal._Browser_Clave = "codigo,linea,poblacion,provincia,cpostalm";
            DatosPersona._CodigoPostal._Browser_Titulos_Campos = "Código, Línea, Población, Provincia, Municipio";

            DatosPersona._CodigoPostal._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(CodigoPostalPersona__Codigo_Cambiado);
            DatosPersona._CodigoPostal._Browser_Click_After += new txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(DatosPersonaCodigoPostal__Browser_Click_After);
            DatosPersona._CodigoPostal._CodigoDiccionario_Establecido += new txtbox.UserControls.ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(DatosPersonaCodigoPostal__CodigoDiccionario_Establecido);

            // Direccion propia
            DatosDireccion._CodigoPostal._CodigosDiccionarioBrowser = false;
            DatosDireccion._CodigoPostal._Browser_Campos = "codigo,linea,poblacion,provincia,cpostalm";
            DatosDireccion._CodigoPostal._Browser_Clave = "codigo,linea,poblacion,provincia,cpostalm";
            DatosDireccion._CodigoPostal._Browser_Titulos_Campos = "Código, Línea, Población, Provincia, Municipio";

            DatosDireccion._CodigoPostal._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(CodigoPostalDireccion__Codigo_Cambiado);
            DatosDireccion._CodigoPostal._Browser_Click_After += new txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(DatosDireccionCodigoPostal__Browser_Click_After);
            DatosDireccion._CodigoPostal._CodigoDiccionario_Establecido += new txtbox.UserControls.ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(DatosDireccionCodigoPostal__CodigoDiccionario_Establecido);

        }

        private void DatosDireccionCodigoPostal__CodigoDiccionario_Establecido()
        {
            // Outside editing or new-entry state, nothing is written to the record, even when the
            // user picks a code.
            if (!ModoEdicion())
                return;

            if (DatosDireccion._CodigoPostal._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                // The value is written to the record directly, not through the control. ReadValue
                // then pulls it back into the bound control so the screen shows it.
                _oEmpresa._MunicipioTC = DatosDireccion._CodigoPostal._CodigosDiccionario["POBLACION"].ToString();
                if (DatosDireccion._Municipio.DataBindings.Count > 0)
                    DatosDireccion._Municipio.DataBindings[0].ReadValue();
            }
            if (DatosDireccion._CodigoPostal._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                _oEmpresa._ProvinciaTC = DatosDireccion._CodigoPostal._CodigosDiccionario["PROVINCIA"].ToString();
                if (DatosDireccion._Provincia.DataBindings.Count > 0)
                    DatosDireccion._Provincia.DataBindings[0].ReadValue();
            }
            if (DatosDireccion._CodigoPostal._CodigosDiccionario.ContainsKey("CPOSTALM"))
            {
                _oEmpresa._CodigoMunicipioTC = DatosDireccion._CodigoPostal._CodigosDiccionario["CPOSTALM"].ToString();
                if (DatosDireccion._CodigoMunicipio.DataBindings.Count > 0)
                    DatosDireccion._CodigoMunicipio.DataBindings[0].ReadValue();
            }
        }

        private void DatosPersonaCodigoPostal__CodigoDiccionario_Establecido()
        {
            if (!ModoEdicion())
                return;

            if (DatosPersona._CodigoPostal._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                // The value is written to the record, and ReadValue refreshes the bound control.
                // Each key is handled only if present, so a partial dictionary leaves the other
                // fields untouched.
                _oEmpresa._MunicipioContactoTC = DatosPersona._CodigoPostal._CodigosDiccionario["POBLACION"].ToString();
                if (DatosPersona._Municipio.DataBindings.Count > 0)
                    DatosPersona._Municipio.DataBindings[0].ReadValue();
            }
            if (DatosPersona._CodigoPostal._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                _oEmpresa._ProvinciaContactoTC = DatosPersona._CodigoPostal._CodigosDiccionario["PROVINCIA"].ToString();
                if (DatosPersona._Provincia.DataBindings.Count > 0)
                    DatosPersona._Provincia.DataBindings[0].ReadValue();
            }
            if (DatosPersona._CodigoPostal._CodigosDiccionario.ContainsKey("CPOSTALM"))
            {
                _oEmpresa._CodigoMunicipioContactoTC = DatosPersona._CodigoPostal._CodigosDiccionario["CPOSTALM"].ToString();
                if (DatosPersona._CodigoMunicipio.DataBindings.Count > 0)
                    DatosPersona._CodigoMunicipio.DataBindings[0].ReadValue();
            }
        }

        private void DatosPersonaCodigoPostal__Browser_Click_After(bool tlAceptar)
        {
            // Turned off before _Codigo is assigned. The _Codigo_Cambiado raised by that
            // assignment then skips the CPostal lookup and keeps the row picked in the browser.
            // That handler turns the flag back on.
            DatosPersona._CodigoPostal._MostrarMenuContextual = false;

            // The indexer needs the CODIGO, POBLACION, PROVINCIA and CPOSTALM keys to be present.
            // If one is missing it throws instead of skipping, unlike the
            // _CodigoDiccionario_Establecido handlers, which check each key first.
            DatosPersona._CodigoPostal._Codigo = DatosPersona._CodigoPostal._CodigosDiccionario["CODIGO"].ToString();
            _oEmpresa._MunicipioContactoTC = DatosPersona._CodigoPostal._CodigosDiccionario["POBLACION"].ToString();
            _oEmpresa._ProvinciaContactoTC = DatosPersona._CodigoPostal._CodigosDiccionario["PROVINCIA"].ToString();
            _oEmpresa._CodigoMunicipioContactoTC = DatosPersona._CodigoPostal._CodigosDiccionario["CPOSTALM"].ToString();
            if (DatosPersona._Municipio.DataBindings.Count > 0)
                DatosPersona._Municipio.DataBindings[0].ReadValue();

            if (DatosPersona._Provincia.DataBindings.Count > 0)
                DatosPersona._Provincia.DataBindings[0].ReadValue();

            if (DatosPersona._CodigoMunicipio.DataBindings.Count > 0)
                DatosPersona._CodigoMunicipio.DataBindings[0].ReadValue();
        }

        private void DatosDireccionCodigoPostal__Browser_Click_After(bool tlAceptar)
        {
            // Same as for the identification block: the lookup is suppressed so the values of the
            // picked browser row are kept.
            DatosDireccion._CodigoPostal._MostrarMenuContextual = false;

            // The indexer needs the CODIGO, POBLACION, PROVINCIA and CPOSTALM keys to be present
            // in the picked row.
            DatosDireccion._CodigoPostal._Codigo = DatosDireccion._CodigoPostal._CodigosDiccionario["CODIGO"].ToString();

            _oEmpresa._MunicipioTC = DatosDireccion._CodigoPostal._CodigosDiccionario["POBLACION"].ToString();
            _oEmpresa._ProvinciaTC = DatosDireccion._CodigoPostal._CodigosDiccionario["PROVINCIA"].ToString();
            _oEmpresa._CodigoMunicipioTC = DatosDireccion._CodigoPostal._CodigosDiccionario["CPOSTALM"].ToString();

            if (DatosDireccion._Municipio.DataBindings.Count > 0)
                DatosDireccion._Municipio.DataBindings[0].ReadValue();

            if (DatosDireccion._Provincia.DataBindings.Count > 0)
                DatosDireccion._Provincia.DataBindings[0].ReadValue();

            if (DatosDireccion._CodigoMunicipio.DataBindings.Count > 0)
                DatosDireccion._CodigoMunicipio.DataBindings[0].ReadValue();
        }

        /// <summary>
        /// Indica si estamos en edición o en entrando nuevo.
        /// </summary>
        /// <returns></returns>
        private bool ModoEdicion()
        {
            // Only these two states count as editable. Any other state makes the postal code
            // handlers return without touching the record.
            return _oEmpresa._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro
                || _oEmpresa._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
        }

        private void CodigoPostalPersona__Codigo_Cambiado()
        {
            if (!ModoEdicion())
            {
                DatosPersona._CodigoPostal._MostrarMenuContextual = true;
                return;
            }

            string lcCodigoPostal = DatosPersona._CodigoPostal._Codigo;
            if (!String.IsNullOrWhiteSpace(DatosPersona._CodigoPostal._Codigo))
            {
                CPostal loCPostal = new CPostal(lcCodigoPostal, "00000");
                // The lookup result is applied only when the flag is on. While loading or after a
                // browser pick the flag is off, and the existing values stay.
                if (DatosPersona._CodigoPostal._MostrarMenuContextual)
                {
                    _oEmpresa._MunicipioContactoTC = loCPostal._Poblacion;
                    _oEmpresa._ProvinciaContactoTC = loCPostal._Provincia;
                    _oEmpresa._CodigoMunicipioContactoTC = loCPostal._CPostalM;
                }
            }
            else
            {
                // An empty or whitespace-only code clears all three derived fields, so no town or
                // province from a previous code is left behind.
                _oEmpresa._MunicipioContactoTC = "";
                _oEmpresa._ProvinciaContactoTC = "";
                _oEmpresa._CodigoMunicipioContactoTC = "";
            }

            if (DatosPersona._Municipio.DataBindings.Count > 0)
                DatosPersona._Municipio.DataBindings[0].ReadValue();

            if (DatosPersona._Provincia.DataBindings.Count > 0)
                DatosPersona._Provincia.DataBindings[0].ReadValue();

            if (DatosPersona._CodigoMunicipio.DataBindings.Count > 0)
                DatosPersona._CodigoMunicipio.DataBindings[0].ReadValue();

            // Turned back on so that the next code typed by hand runs the lookup again. It is only
            // turned off for a load or a browser pick.
            DatosPersona._CodigoPostal._MostrarMenuContextual = true;
        }

        private void CodigoPostalDireccion__Codigo_Cambiado()
        {
            if (!ModoEdicion())
            {
                DatosDireccion._CodigoPostal._MostrarMenuContextual = true;
                return;
            }

            bool llCambiadoCodigoPostal = false;
            // The municipality code is only replaced when the postal code differs from the stored
            // one, or nothing is stored yet. Typing the same code again keeps a municipality code
            // that was already set, while town and province are still refreshed.
            if (String.IsNullOrEmpty(_oEmpresa._CodigoPostalTC) || _oEmpresa._CodigoPostalTC != DatosDireccion._CodigoPostal._Codigo)
                llCambiadoCodigoPostal = true;

            string lcCodigoPostal = DatosDireccion._CodigoPostal._Codigo;
            if (!String.IsNullOrWhiteSpace(DatosDireccion._CodigoPostal._Codigo))
            {
                CPostal loCPostal = new CPostal(lcCodigoPostal, "00000");
                if (DatosDireccion._CodigoPostal._MostrarMenuContextual)
                {
                    _oEmpresa._MunicipioTC = loCPostal._Poblacion;
                    _oEmpresa._ProvinciaTC = loCPostal._Provincia;
                    if (llCambiadoCodigoPostal)
                        _oEmpresa._CodigoMunicipioTC = loCPostal._CPostalM;
                }
            }
            else
            {
                // An empty code clears town, province and municipality code together.
                _oEmpresa._MunicipioTC = "";
                _oEmpresa._ProvinciaTC = "";
                _oEmpresa._CodigoMunicipioTC = "";
            }

            if (DatosPersona._Municipio.DataBindings.Count > 0)
                DatosDireccion._Municipio.DataBindings[0].ReadValue();

            if (DatosPersona._Provincia.DataBindings.Count > 0)
                DatosDireccion._Provincia.DataBindings[0].ReadValue();

            if (DatosDireccion._CodigoMunicipio.DataBindings.Count > 0)
                DatosDireccion._CodigoMunicipio.DataBindings[0].ReadValue();

            // Turned back on so that the next code typed by hand runs the lookup again.
            DatosDireccion._CodigoPostal._MostrarMenuContextual = true;
        }

        /// <summary>
        /// Ajusta el estado de los controles en base a la propiedad _ReadOnly.
        /// </summary>
        private void BloquearControles()
        {
            DatosPersona._ReadOnly = _lReadOnly;
            DatosDireccion._ReadOnly = _lReadOnly;
        }

        private void BindingsPersona()
        {
            // Recomputes _lPersonaFisica from the current CIF before binding.
            PersonaFisicaOJuridica();

            BindearControlPropiedad(DatosPersona._Cif, "Text", "_CifContactoTC");
            BindearControlPropiedad(DatosPersona._Nombre, "Text", "_NombreContactoTC");
            BindearControlPropiedad(DatosPersona._Apellidos, "Text", "_ApellidosContactoTC");
            BindearControlPropiedad(DatosPersona._NombreVia, "Text", "_NombreViaContactoTC");
            // Turned off before binding so that loading the stored postal code into the control
            // does not run the lookup in CodigoPostalPersona__Codigo_Cambiado. Without this, the
            // stored town and province would be overwritten. The change handler turns it back on
            // afterwards.
            DatosPersona._CodigoPostal._MostrarMenuContextual = false;
            BindearControlPropiedad(DatosPersona._CodigoPostal, "_Codigo", "_CodigoPostalContactoTC");
            BindearControlPropiedad(DatosPersona._CodigoMunicipio, "Text", "_CodigoMunicipioContactoTC");
            BindearControlPropiedad(DatosPersona._Municipio, "Text", "_MunicipioContactoTC");
            BindearControlPropiedad(DatosPersona._Provincia, "Text", "_ProvinciaContactoTC");
            BindearControlPropiedad(DatosPersona._Telefono, "Text", "_TelefonoContactoTC");
            BindearControlPropiedad(DatosPersona._Fax, "Text", "_FaxContactoTC");

        }

        private void BindingsDireccion()
        {
            PersonaFisicaOJuridica();
            BindearControlPropiedad(DatosDireccion._Sigla, "Text", "_SiglaTC");
            BindearControlPropiedad(DatosDireccion._Numero, "Text", "_NumeroTC");
            BindearControlPropiedad(DatosDireccion._Puerta, "Text", "_PuertaTC");
            BindearControlPropiedad(DatosDireccion._Escalera, "Text", "_EscaleraTC");
            BindearControlPropiedad(DatosDireccion._Piso, "Text", "_PisoTC");
            BindearControlPropiedad(DatosDireccion._NombreVia, "Text", "_NombreViaTC");
            // Same as for the identification block: the stored postal code is loaded without
            // triggering the lookup that would overwrite town and province.
            DatosDireccion._CodigoPostal._MostrarMenuContextual = false;
            BindearControlPropiedad(DatosDireccion._CodigoPostal, "_Codigo", "_CodigoPostalTC");
            BindearControlPropiedad(DatosDireccion._CodigoMunicipio, "Text", "_CodigoMunicipioTC");
            BindearControlPropiedad(DatosDireccion._Municipio, "Text", "_MunicipioTC");
            BindearControlPropiedad(DatosDireccion._Provincia, "Text", "_ProvinciaTC");
            BindearControlPropiedad(DatosDireccion._Telefono, "Text", "_TelefonoTC");
            BindearControlPropiedad(DatosDireccion._Fax, "Text", "_FaxTC");
            BindearControlPropiedad(DatosDireccion._Email, "_Web", "_EmailTC");

        }

        /// <summary>
        /// Si ya existe la propiedad la recargamos, si no la creamos 
        /// </summary>
        protected void BindearControlPropiedad(Control toControl, string tcNombrePropiedadControl, string tcNombrePropiedadNegocio)
        {
            // A property that is already bound only gets its value read again. Adding the same
            // control property a second time would make DataBindings.Add throw, so calling
            // _Binding repeatedly stays possible.
            if (toControl.DataBindings[tcNombrePropiedadControl] != null)
            {
                toControl.DataBindings[0].ReadValue();
                return;
            }

            // formattingEnabled is true, so the values pass through the binding's type conversion
            // and formatting in both directions.
            toControl.DataBindings.Add(tcNombrePropiedadControl, _oEmpresa, tcNombrePropiedadNegocio, true);
        }

        /// <summary>
        /// Realiza el bind entre controles y empresa model.
        /// </summary>
        public virtual void _Binding()
        {
            // Without a company there is nothing to bind, and the call does nothing.
            // Identification is bound before the address.
            if (_oEmpresa == null)
                return;

            // Panel izquierdo
            BindingsPersona();
            // Panel derecho
            BindingsDireccion();
        }

        /// <summary>
        /// Refrescamos los datos de los controles
        /// </summary>
        public void _Refresh()
        {
            // Datos cabecera
            PersonaFisicaOJuridica();
        }

        #endregion

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Row 0 holds DatosDireccion and row 1 holds DatosPersona. The third row style has a fixed
        /// height of 20.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainTableLayout = new brinoria.objetos.ewtablelayoutpanel();
            this.DatosDireccion = new brinoria.objetos.UserControls.IdentificacionModelos();
            this.DatosPersona = new brinoria.objetos.UserControls.IdentificacionModelos();
            this.MainTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTableLayout
            // 
            this.MainTableLayout.ColumnCount = 1;
            this.MainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainTableLayout.Controls.Add(this.DatosDireccion, 0, 0);
            this.MainTableLayout.Controls.Add(this.DatosPersona, 0, 1);
            this.MainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTableLayout.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.MainTableLayout.Location = new System.Drawing.Point(0, 0);
            this.MainTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.MainTableLayout.Name = "MainTableLayout";
            this.MainTableLayout.RowCount = 2;
            this.MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.MainTableLayout.Size = new System.Drawing.Size(846, 385);
            this.MainTableLayout.TabIndex = 3;
            // 
            // DatosDireccion
            // 
            this.DatosDireccion.AutoSize = true;
            this.DatosDireccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DatosDireccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatosDireccion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DatosDireccion.Location = new System.Drawing.Point(3, 3);
            this.DatosDireccion.Name = "DatosDireccion";
            this.DatosDireccion.Size = new System.Drawing.Size(840, 186);
            this.DatosDireccion.TabIndex = 1;
            // 
            // DatosPersona
            // 
            this.DatosPersona.AutoSize = true;
            this.DatosPersona.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DatosPersona.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatosPersona.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DatosPersona.Location = new System.Drawing.Point(3, 195);
            this.DatosPersona.Name = "DatosPersona";
            this.DatosPersona.Size = new System.Drawing.Size(840, 187);
            this.DatosPersona.TabIndex = 2;
            // 
            // EmpresaDatosFiscalesPresentador
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainTableLayout);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(846, 385);
            this.Name = "EmpresaDatosFiscalesPresentador";
            this.Size = new System.Drawing.Size(846, 385);
            this.MainTableLayout.ResumeLayout(false);
            this.MainTableLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewtablelayoutpanel MainTableLayout;
        private brinoria.objetos.UserControls.IdentificacionModelos DatosDireccion;
        private brinoria.objetos.UserControls.IdentificacionModelos DatosPersona;
    }
}
