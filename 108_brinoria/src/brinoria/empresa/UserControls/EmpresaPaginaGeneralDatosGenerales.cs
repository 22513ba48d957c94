/*
 * Implements the general-data page of the company maintenance screen. It binds CIF, name, address,
 * contact, type, stock company, fiscal period and password controls to the Empresa object held in
 * _ewMante. _BloquearControles locks or unlocks these controls according to the maintenance state.
 * Postal-code lookups copy town and province into the Empresa object and then re-read the bound
 * textboxes. Company-type changes are pushed to observers registered through Subscribe.
 * Option-page changes arrive through OnNext and enable or disable the period date pickers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.empresa.Forms;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.objetos;
using brinoria.cliente;
using brinoria.txtbox.UserControls;
using brinoria.functions;


namespace brinoria.empresa.UserControls
{

    public partial class EmpresaPaginaGeneralDatosGenerales : PaginaManteBase, interficies.ITabMante, IObservable<CambioTipoEmpresa>, IObserver<CambiosPgOpciones>

    {

        private String _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

        /// <summary>
        /// Receives a CambioTipoEmpresa from both type-change handlers, once before a change and
        /// once after it; entries stay until UnSubscribe removes them.
        /// </summary>
        protected List<IObserver<CambioTipoEmpresa>> _lisObservadoresCambioTipoEmpresa = new List<IObserver<CambioTipoEmpresa>>();

        /// <summary>
        /// This constructor leaves _ewMante unassigned, so it must be set before _Binding,
        /// _BloquearControles or any handler runs, since all of them cast it to Empresa.
        /// </summary>
        public EmpresaPaginaGeneralDatosGenerales()
        {
            this.InitializeComponent();
            // Event wiring and visibility setup are skipped under the designer, so only
            // InitializeComponent runs there.
            if (!this.DesignMode)
            {
                this.eventosControles();
                this.constructorVarios();
            }
        }
        public EmpresaPaginaGeneralDatosGenerales(ewbase.ewMante toEmpresa, formul.FormBase loForm = null)
        {
            this.InitializeComponent();
            if (!this.DesignMode)
            {
                this.eventosControles();
                // _ewMante and _oForm are assigned before constructorVarios so that everything
                // after construction sees the maintenance object.
                _ewMante = toEmpresa;
                _oForm = loForm;
                this.constructorVarios();
            }
        }

        /// <summary>
        /// Applies layout and length limits once per instance, using values from the base page and
        /// the global configuration instead of the bound record.
        /// </summary>
        private void constructorVarios()
        {
            // Tipo empresa and Territorio share a row, so exactly one pair is visible depending on
            // _lTorbetro.
            ewlabelTipoEmpresa.Visible = !_lTorbetro;
            txtTipoEmpresa.Visible = !_lTorbetro;
            txtTerritorio.Visible = _lTorbetro;
            lbTerritorio.Visible = _lTorbetro;
            if (_lSoloFactu)
            {
                ewpanelFormaJuridica.Visible = false;
            }
            else
            {
                ewpanelFormaJuridica.Visible = true;
            }
            this.ewtextboxNombre2.MaxLength = 120;
            this.ewtextboxPoblacion.MaxLength = 30;
            this.ewtextboxProvincia.MaxLength = 30;
            this.ewtextboxDireccion.MaxLength = 50;
            this.ewtextboxTelefono.MaxLength = 15;
            this.ewtextboxFax.MaxLength = 15;
            this.ewtextboxMovil.MaxLength = 15;
            this.txtWeb._MaxLength = 150;
            this.txtEmail._MaxLength = 150;
            // The CIF length comes from the global field-length dictionary, so it follows the
            // configured column size rather than a fixed number.
            this.ewTxtCIF.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_cif));
            this.ewTxtAcronimo.MaxLength = 10;

            Int32 lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // With solution 1 or any asesor value above zero, the stock-company row is hidden and
            // removed from the flow panel. The period panel then flows up into its slot instead of
            // leaving a 34-pixel gap.
            if (EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0)
            {
                txtEmpresaStock.Visible = false;
                ewlabel1.Visible = false;
                ewPanelEmpresaStock.Visible = false;
                ewFlowLayoutPanel1.Controls.Remove(ewPanelEmpresaStock);
            }

            txtCodPos._Esconder_Label = true;

        }

        protected override void eventosControles()

        {
            // Three postal-code events feed town and province: browser accept, a typed code
            // change, and the dictionary being set by the control.
            txtCodPos._Browser_Click_After += txtCodPos__Browser_Click_After;
            txtCodPos._Codigo_Cambiado += txtCodPos__Codigo_Cambiado;
            txtCodPos._CodigoDiccionario_Establecido += txtCodPos__CodigoDiccionario_Establecido;
            ewtxtPassword.Validated += new System.EventHandler(ewtxtPassword_Validated);
            txtTipoEmpresa._Codigo_Cambiado += txtTipoEmpresa__Codigo_Cambiado;
            txtTipoEmpresa._Codigo_Cambiado_Before += txtTipoEmpresa__Codigo_Cambiado_Before;
        }
        /// <summary>
        /// Runs after the postal-code browser closes; only an accepted selection is copied. The
        /// values are written to the Empresa object directly, so ReadValue is needed to pull them
        /// back into the bound textboxes.
        /// </summary>
        private void txtCodPos__Browser_Click_After(Boolean tlAceptar)
        {
            if (tlAceptar)
            {
                txtCodPos._Codigo = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                _oEmpresa._Poblacion = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                _oEmpresa._Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                if (ewtextboxPoblacion.DataBindings.Count > 0)
                    ((BindingsCollection)ewtextboxPoblacion.DataBindings)[0].ReadValue();
                if (ewtextboxProvincia.DataBindings.Count > 0)
                    ((BindingsCollection)ewtextboxProvincia.DataBindings)[0].ReadValue();
            }
        }

        /// <summary>
        /// Only reacts while a record is being edited or entered, so showing a record never
        /// overwrites its stored town and province.
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                // Looks the code up again; the result counts only when the lookup ends in
                // MostrandoRegistro, which means a matching row was found.
                CPostal loPostales = new CPostal(txtCodPos._Codigo, "00000");
                if (loPostales._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    this._oEmpresa._Poblacion = loPostales._Poblacion;
                    this._oEmpresa._Provincia = loPostales._Provincia;
                    if (ewtextboxPoblacion.DataBindings.Count > 0)
                        ((BindingsCollection)ewtextboxPoblacion.DataBindings)[0].ReadValue();
                    if (ewtextboxProvincia.DataBindings.Count > 0)
                        ((BindingsCollection)ewtextboxProvincia.DataBindings)[0].ReadValue();
                }
            }
        }

        /// <summary>
        /// Unlike the other postal-code handlers, this one always refreshes the textboxes, but
        /// writes to the Empresa object only outside the two display states.
        /// </summary>
        public void txtCodPos__CodigoDiccionario_Establecido()
        {
            if (this.txtCodPos._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                if (_ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistroSoloLectura)
                {
                    this._oEmpresa._Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                }
                if (ewtextboxPoblacion.DataBindings.Count > 0)
                    ((BindingsCollection)ewtextboxPoblacion.DataBindings)[0].ReadValue();
            }
            if (this.txtCodPos._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                if (_ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistroSoloLectura)
                {
                    this._oEmpresa._Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                }
                if (ewtextboxProvincia.DataBindings.Count > 0)
                    ((BindingsCollection)ewtextboxProvincia.DataBindings)[0].ReadValue();
            }
        }
        /// <summary>
        /// WriteValue pushes the selected code into _Tipo first; without it, the checks below would
        /// still read the previous type.
        /// </summary>
        private void txtTipoEmpresa__Codigo_Cambiado()
        {
            if (txtTipoEmpresa.DataBindings.Count > 0)
                txtTipoEmpresa.DataBindings[0].WriteValue();
            // A Consolidada company has no stock company, so the row is hidden and _EmpStock is
            // cleared to keep no stale code.
            ewPanelEmpresaStock.Visible = !(((Empresa)_ewMante)._Tipo == Convert.ToString(Empresa.TipoEmpresa.Consolidada));
            if (!ewPanelEmpresaStock.Visible)
            {
                ((Empresa)_ewMante)._EmpStock = "";
            }

            // Observers get the type now stored in the Empresa object, after the binding write
            // above.
            _lisObservadoresCambioTipoEmpresa.ForEach(loEle => loEle.OnNext(new CambioTipoEmpresa(this, _oEmpresa._Tipo)));
        }
        /// <summary>
        /// Vetoes a type change while editing a Normal company that has movements, by setting tlOk
        /// to false.
        /// </summary>
        private void txtTipoEmpresa__Codigo_Cambiado_Before(ref Boolean tlOk)
        {
            Empresa loEmpresa = (Empresa)_ewMante;
            if (loEmpresa._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (loEmpresa._Tipo == "Normal")
                {
                    if (loEmpresa._HayMovimiento())
                    {
                        FUNCTIONS._MessageBox("No es posible cambiar el tipo de empresa, existen documentos introducidos en la empresa actual.");
                        tlOk = false;
                    }
                }

                // Announces the opposite of the current type as the candidate ("Normal" becomes
                // "Consolidada" and vice versa). This runs after the movement check, whatever that
                // check decided.
                _lisObservadoresCambioTipoEmpresa.ForEach(loEle => loEle.OnNext(new CambioTipoEmpresa(this, loEmpresa._Tipo == "Normal" ? "Consolidada" : "Normal")));
            }
        }
        /// <summary>
        /// Tag holds the last accepted password, seeded in _Binding. An empty value, an unchanged
        /// value or the literal "****" skips the check.
        /// </summary>
        private void ewtxtPassword_Validated(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(ewtxtPassword.Text) &&
                ewtxtPassword.Text != Convert.ToString(ewtxtPassword.Tag) &&
                ewtxtPassword.Text != "****")
            {
                // A password already used by another company is rejected: the text reverts to Tag
                // and focus returns to the box.
                if (((Empresa)_ewMante)._ExistPassword(ewtxtPassword.Text))
                {
                    FUNCTIONS._MessageBox("La clave de acceso para esta empresa ya existe. No se puede utilizar esta clave para esta empresa",
                                                                  this.Text);
                    ewtxtPassword.Text = Convert.ToString(ewtxtPassword.Tag);
                    ewtxtPassword.Focus();
                }
                else
                {
                    // Accepting a new password updates Tag, so validating the same text again does
                    // not repeat the check or the message.
                    ewtxtPassword.Tag = ewtxtPassword.Text;
                    FUNCTIONS._MessageBox("Dado que se ha entrado una clave para esta empresa esto significa que esta empresa no aparecerá en la lista de empresas disponibles." + Environment.NewLine + Environment.NewLine + "Para poder entrar en la empresa será necesario entrar en la opción de menú: Usuarios/Acceder a empresa con password.",
                                                                  this.Text);
                }
            }
        }

        /// <summary>
        /// A blank or whitespace-only stock company is refused unless the company is Consolidada,
        /// which has no stock company.
        /// </summary>
        private void txtEmpresaStock__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref Boolean tlOk)
        {
            if (string.IsNullOrEmpty(tcValorCandidato.Trim()) && _oEmpresa._Tipo != Convert.ToString(Empresa.TipoEmpresa.Consolidada))
            {
                FUNCTIONS._MessageBox("Debe informar la empresa de stock",
                                                              this.Text);
                tlOk = false;
            }
        }

        /// <summary>
        /// _lReadOnly records the page state; most controls follow the flag directly, while the
        /// password box follows the maintenance state instead.
        /// </summary>
        public override void _BloquearControles(Boolean llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            ewTxtCIF.ReadOnly = llReadOnlyPaginas;
            ewtextboxNombre2.ReadOnly = llReadOnlyPaginas;
            txtCodPos._ReadOnly = llReadOnlyPaginas;
            ewtextboxPoblacion.ReadOnly = llReadOnlyPaginas;
            ewtextboxProvincia.ReadOnly = llReadOnlyPaginas;
            ewtextboxDireccion.ReadOnly = llReadOnlyPaginas;
            ewtextboxTelefono.ReadOnly = llReadOnlyPaginas;
            ewtextboxFax.ReadOnly = llReadOnlyPaginas;
            ewtextboxMovil.ReadOnly = llReadOnlyPaginas;
            txtWeb._ReadOnly = llReadOnlyPaginas;
            txtEmail._ReadOnly = llReadOnlyPaginas;
            txtPaises._ReadOnly = llReadOnlyPaginas;
            this.ewTxtAcronimo.ReadOnly = llReadOnlyPaginas;
            // The password stays editable in every state except the two display states, regardless
            // of llReadOnlyPaginas.
            ewtxtPassword.ReadOnly = _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistroSoloLectura;
            txtTerritorio._ReadOnly = llReadOnlyPaginas;
            // In edit mode the stock company is still locked once the company has a _Nombre. It is
            // open only while the name is empty or null, unless the wizard override below applies.
            txtEmpresaStock._ReadOnly = llReadOnlyPaginas || (llReadOnlyPaginas == false && !string.IsNullOrEmpty(_oEmpresa._Nombre));
            // In the wizard the stock company is always editable and checked for an empty value,
            // overriding the rule above.
            if (_Asistente)
            {
                txtEmpresaStock._Control_Valor_Vacio = true;
                txtEmpresaStock._ReadOnly = false;
            }
            // TabStop follows ReadOnly so keyboard navigation skips locked lookups; the same is
            // done for txtTipoEmpresa and the date pickers.
            txtEmpresaStock.TabStop = !txtEmpresaStock._ReadOnly;
            // While editing a record whose type is already set, the type is fixed. Otherwise it is
            // locked when fewer than two other Normal companies exist; for example, one other
            // Normal company gives Rows.Count 1 < 2, so it is locked.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && !string.IsNullOrWhiteSpace(((Empresa)_ewMante)._Tipo))
                txtTipoEmpresa._ReadOnly = true;
            else txtTipoEmpresa._ReadOnly = llReadOnlyPaginas || Empresa._GetEmpresas(" TIPO = 'Normal' AND CODIGO <> '" + Convert.ToString(_ewMante._Codigo).Replace("'", "''") + "' ", "*").Rows.Count < 2;
            txtTipoEmpresa.TabStop = !txtTipoEmpresa._ReadOnly;
            // Both period dates share one enabled state: editable page and company option "9008"
            // set. OnNext can later change this state.
            ewdatePeriodoFin.Enabled = ewdatePeriodoIni.Enabled = !llReadOnlyPaginas && ((Empresa)_ewMante)._GetOpcEmp("9008");
            ewdatePeriodoIni.TabStop = ewdatePeriodoIni.Enabled;
            ewdatePeriodoFin.TabStop = ewdatePeriodoFin.Enabled;
        }
        /// <summary>
        /// Clears every binding first, because Windows Forms refuses a second binding to the same
        /// control property, and this method can run again for another record.
        /// </summary>
        public override void _Binding()
        {
            this.ewTxtCIF.DataBindings.Clear();
            this.ewtextboxNombre2.DataBindings.Clear();
            this.txtCodPos.DataBindings.Clear();
            this.ewtextboxPoblacion.DataBindings.Clear();
            this.ewtextboxProvincia.DataBindings.Clear();
            this.ewtextboxDireccion.DataBindings.Clear();
            this.ewtextboxTelefono.DataBindings.Clear();
            this.ewtextboxFax.DataBindings.Clear();
            this.ewtextboxMovil.DataBindings.Clear();
            this.txtWeb.DataBindings.Clear();
            this.txtEmail.DataBindings.Clear();
            this.txtPaises.DataBindings.Clear();
            this.txtTipoEmpresa.DataBindings.Clear();
            this.ewtxtPassword.DataBindings.Clear();
            this.ewdatePeriodoIni.DataBindings.Clear();
            this.ewdatePeriodoFin.DataBindings.Clear();
            this.txtEmpresaStock.DataBindings.Clear();
            this.txtTerritorio.DataBindings.Clear();
            this.ewTxtAcronimo.DataBindings.Clear();


            // A record with a code gets its bindings; a blank or null code means no record, so the
            // fields are emptied and the type defaults to "Normal".
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                this.bindearControlPropiedadMante(ewTxtCIF, _ewMante, "Text", "_Cif");
                this.bindearControlPropiedadMante(ewtextboxNombre2, _ewMante, "Text", "_Nombre2");
                this.bindearControlPropiedadMante(txtCodPos, _ewMante, "_Codigo", "_Codpos");
                this.bindearControlPropiedadMante(ewtextboxPoblacion, _ewMante, "Text", "_Poblacion");
                this.bindearControlPropiedadMante(ewtextboxProvincia, _ewMante, "Text", "_Provincia");
                this.bindearControlPropiedadMante(ewtextboxDireccion, _ewMante, "Text", "_Direccion");
                this.bindearControlPropiedadMante(ewtextboxTelefono, _ewMante, "Text", "_Telefono");
                this.bindearControlPropiedadMante(ewtextboxFax, _ewMante, "Text", "_Fax");
                this.bindearControlPropiedadMante(ewtextboxMovil, _ewMante, "Text", "_Movil");
                this.bindearControlPropiedadMante(txtWeb, _ewMante, "_Web", "_HTTP");
                this.bindearControlPropiedadMante(txtEmail, _ewMante, "_Web", "_Email");
                this.bindearControlPropiedadMante(txtPaises, _ewMante, "_Codigo", "_Pais");
                this.bindearControlPropiedadMante(txtTipoEmpresa, _ewMante, "_Codigo", "_Tipo");
                this.bindearControlPropiedadMante(ewtxtPassword, _ewMante, "Text", "_Password");
                this.bindearControlPropiedadMante(ewTxtAcronimo, _ewMante, "Text", "_Acronimo");
                ewtxtPassword.Tag = _oEmpresa._Password;
                // The date format is set before binding so the bound Text is parsed and shown in
                // date form.
                this.ewdatePeriodoIni.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);
                this.ewdatePeriodoFin.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);
                this.bindearControlPropiedadMante(ewdatePeriodoIni, _ewMante, "Text", "_PeriodoIni");
                this.bindearControlPropiedadMante(ewdatePeriodoFin, _ewMante, "Text", "_PeriodoFin");
                ewPanelEmpresaStock.Visible = !(_oEmpresa._Tipo == Convert.ToString(Empresa.TipoEmpresa.Consolidada));
                // The stock-company browser lists Normal companies plus the current company
                // itself, so a company can point at itself as its stock company.
                System.Data.DataTable ldtDatos = Empresa._GetEmpresas($" TIPO = '{Empresa.TipoEmpresa.Normal}' OR CODIGO = '{_oEmpresa._Codigo.Replace("'", "''")}' ", "codigo, nombre");
                txtEmpresaStock._Browser_Datatable_Personalizado = ldtDatos;
                this.bindearControlPropiedadMante(txtEmpresaStock, _ewMante, "_Codigo", "_EmpStock");
                if (_lTorbetro)
                {
                    this.bindearControlPropiedadMante(txtTerritorio, _ewMante, "_Codigo", "_TerritorioERP");
                }
                // The legal-form combo and text are bound only inside the wizard, matching the
                // visibility set by _EstoyEnAsistente.
                if (_lEstoyEnAsistente)
                {
                    this.bindearControlPropiedadMante(ewcbxFormaJuridica, _ewMante, "SelectedIndex", "_Tipo_FjuridicaEx");
                    this.bindearControlPropiedadMante(ewtextboxOtras, _ewMante, "Text", "_FjuridicaOtros");
                }
            }
            else
            {
                this.ewTxtCIF.Text = "";
                this.ewtextboxNombre2.Text = "";
                this.txtCodPos._Codigo = "";
                this.ewtextboxPoblacion.Text = "";
                this.ewtextboxProvincia.Text = "";
                this.ewtextboxDireccion.Text = "";
                this.ewtextboxTelefono.Text = "";
                this.ewtextboxFax.Text = "";
                this.ewtextboxMovil.Text = "";
                this.txtWeb._Web = "";
                this.txtEmail._Web = "";
                this.txtPaises._Codigo = "";
                this.txtTipoEmpresa._Codigo = "Normal";
                this.ewtxtPassword.Text = "";
                this.ewTxtAcronimo.Text = "";
                // The empty format is applied before the Text is cleared so the pickers can show
                // no date.
                this.ewdatePeriodoIni.SetCustomFormatEmpty();
                this.ewdatePeriodoFin.SetCustomFormatEmpty();
                this.ewdatePeriodoIni.Text = "";
                this.ewdatePeriodoFin.Text = "";
                // With no record, the stock row is shown, because the type default above is
                // "Normal".
                ewPanelEmpresaStock.Visible = true;
                this.txtEmpresaStock._Codigo = "";
                if (_lTorbetro)
                {
                    this.txtTerritorio._Codigo = "";
                }

            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        /// <summary>
        /// Every name, known or not, returns null.
        /// </summary>
        public override Object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Typed view of _ewMante; the cast throws if the maintenance object is not an Empresa.
        /// </summary>
        public Empresa _oEmpresa
        {
            get
            {
                return (Empresa)_ewMante;
            }
        }

        public string _Empresa
        {
            get
            {
                return _ewMante._Codigo;
            }
        }
        private bool _lAsistente;

        /// <summary>
        /// Read by _BloquearControles to force the stock company open and checked for empty values.
        /// </summary>
        public bool _Asistente
        {
            get
            {
                return _lAsistente;
            }
            set
            {
                _lAsistente = value;
            }
        }

        private bool _lEstoyEnAsistente;

        /// <summary>
        /// Setting it shows or hides the legal-form combo and text; _Binding then binds them only
        /// while the flag is true.
        /// </summary>
        public bool _EstoyEnAsistente
        {
            get
            {
                return _lEstoyEnAsistente;
            }
            set
            {
                _lEstoyEnAsistente = value;
                ewcbxFormaJuridica.Visible = _lEstoyEnAsistente;
                ewtextboxOtras.Visible = _lEstoyEnAsistente;
            }

        }

        /// <summary>
        /// Write-only; passes the value straight to the postal-code control's multiple-selection
        /// query option.
        /// </summary>
        public Boolean _SeleccionMultiplesCP
        {
            set
            {
                txtCodPos._Consultar_Usuario_Seleccion_Multiple = value;
            }
        }

        private Boolean _lReadOnly;

        /// <summary>
        /// An observer already in the list is not added a second time. List&lt;T&gt; does not
        /// implement IDisposable, so the as cast returns null, and removal goes through
        /// UnSubscribe.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioTipoEmpresa> toObservador)
        {
            if (!_lisObservadoresCambioTipoEmpresa.Contains(toObservador))
                _lisObservadoresCambioTipoEmpresa.Add(toObservador);
            else
                _lisObservadoresCambioTipoEmpresa[_lisObservadoresCambioTipoEmpresa.IndexOf(toObservador)] = toObservador;

            return _lisObservadoresCambioTipoEmpresa as IDisposable;
        }

        /// <summary>
        /// Removing an observer that is not registered does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioTipoEmpresa> toObservador)
        {
            if (_lisObservadoresCambioTipoEmpresa.Contains(toObservador))
                _lisObservadoresCambioTipoEmpresa.Remove(toObservador);
        }

        /// <summary>
        /// Only "EjercicioPartido" changes are handled. Its values must convert to a Boolean, and
        /// the date pickers stay disabled whenever _lTorbetro is set.
        /// </summary>
        public void OnNext(CambiosPgOpciones toCambiosPgOpciones)
        {
            if (toCambiosPgOpciones._TipoCambio != "EjercicioPartido") return;
            Boolean llEjercicioPartido = Convert.ToBoolean(toCambiosPgOpciones._Valores);
            // With _lTorbetro set, the pickers are disabled even when the split-year option is on;
            // otherwise they follow the option value.
            ewdatePeriodoFin.Enabled = ewdatePeriodoIni.Enabled = (_lTorbetro == true) ? false : llEjercicioPartido;
        }
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }
        /// <summary>
        /// Releases the designer's component container before the base page disposes its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




    }
}
