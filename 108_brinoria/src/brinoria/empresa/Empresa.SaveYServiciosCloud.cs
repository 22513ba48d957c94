/*
 * Saves the company record and keeps its data in step with the cloud services. When an existing
 * record is edited, `_Save` first runs the cloud update and blocks until it finishes, so changed
 * fields are still marked as changed when they are compared. It then calls the base save and, for
 * an edit, writes the company's configuration lists and sub-objects in a short-circuited chain.
 * For a new record it creates the related data, the fiscal-year companies and the SEPA templates
 * instead. The cloud path checks `ValidoParaSXP` and then pushes the business and address groups
 * through `SXPEmpresaBU`, recording the outcome in the sync log. Helpers also validate the VAT
 * type used for suplidos and detect changes to the fiscal-year periods.
 */
#pragma warning disable CS0108
namespace brinoria.empresa
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    #region EW Usings
    using brinoria.articulo;
    using brinoria.cliente;
    using brinoria.contabilidad;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.usuario;
    using CallaBex.S50.SageNetwork.Negocio;
    using CallaBex.S50.TalteTix.DataAccess;
    using CallaBex.S50.TalteTix.Negocio;
    using Sage.DorneNo.Connector.OnPremise.BizRules;

    #endregion


    /// <summary>
    /// Empresa module
    /// </summary>
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
        #region Revue

        [ExcludeFromCodeCoverage]
        public bool ValidoParaSXP()
        {
            // Each of the four conditions is worked out in full, even when an earlier one has
            // already failed. The method returns true only when there is internet, the service
            // responds, the company is linked and the user has an account.
            var internet = FUNCTIONS.InternetOk();
            var sageNetworkInstalado = true;
            try
            {

                // Any exception from the service check is taken to mean the service is
                // unavailable, and `sageNetworkInstalado` is set to false.
                SageSXSLogic.CheckSXSService(SageNetworkEnvironment.Instance.ComponentCurrentEnv);
            }
            catch (Exception ex)
            {
                sageNetworkInstalado = false;
            }
            var sxpEmpresa = false;
            using (SXPSincroDA da = new SXPSincroDA())
            {
                // The company counts as linked when `GetAdmin` returns a non-blank value for this
                // company code.
                sxpEmpresa = !string.IsNullOrWhiteSpace(da.GetAdmin(this._Codigo));
            }
            // The user counts as connected when `ObtenerCuentaSage` returns a non-blank account.
            var conectado = !string.IsNullOrWhiteSpace(Usuario._This.ObtenerCuentaSage());
            return internet && sageNetworkInstalado && sxpEmpresa && conectado;
        }
        #region Servicios Cloud

        [ExcludeFromCodeCoverage]
        /// <summary>
        /// Se utilizaba para crear nuevas empresas
        /// </summary>
        /// <returns></returns>
        private bool AltaNuevaEmpresa()
        {
            // Only a record in the `EntrandoNuevo` state goes through the connector. In any other
            // state the method returns true and changes nothing.
            if (this._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                try
                {
                    SXPConnectorWizard sxpConector = new SXPConnectorWizard();
                    Exception detect = null;
                    // When the connection fails, the code is cleared and focus moves to the
                    // `_Codigo` control if the form is a `FormMante`. The method then returns
                    // false and no wizard data is copied.
                    if (!sxpConector.Connect(this._Codigo, true, this._Guid_Id, out detect))
                    {
                        this._Codigo = "";
                        if (this._FormMante != null && this._FormMante is FormMante)
                            ((FormMante)this._FormMante)._SetFocusOnProperty("_Codigo");

                        return false;
                    }

                    // The wizard's company data overwrites the name, tax number, address,
                    // province, phone, mobile and email fields.
                    this._Nombre = sxpConector.DatosEmpresaWizard.Name;
                    this._Cif = sxpConector.DatosEmpresaWizard.TaxNumber;
                    this._Direccion = sxpConector.DatosEmpresaWizard.Line1And2;
                    this._Provincia = sxpConector.DatosEmpresaWizard.County;
                    this._Telefono = sxpConector.DatosEmpresaWizard.Telephone;
                    this._Movil = sxpConector.DatosEmpresaWizard.Mobile;
                    this._Email = sxpConector.DatosEmpresaWizard.Email;

                    this._HTTP = sxpConector.DatosEmpresaWizard.Website;
                    // The country letter is converted to a code, and `_Pais` is set only when the
                    // result is non-blank. A blank result leaves any existing country as it is.
                    string codigoPais = FUNCTIONS._Pais_Letra_To_Codigo(sxpConector.DatosEmpresaWizard.Country);

                    if (!string.IsNullOrWhiteSpace(codigoPais))
                    {
                        // `PAIS` belongs to the CODIGOS field list, so that list is loaded for
                        // this company before `_Pais` is assigned.
                        if (!this._lisCamposCODIGOS.ContainsKey("PAIS"))
                            this._CrearCargarCampos(CodigosEntorno.GESTION.ToString(), GestionTablas.CODIGOS.ToString(), this._Codigo, ref this._lisCamposCODIGOS);
                        this._Pais = codigoPais;
                    }

                    // The postcode is taken only when it exists in `CPostal`. An unknown postcode
                    // triggers a message only when the object is linked to a form and the postcode
                    // is non-blank; a blank postcode is ignored without a message.
                    if (new CPostal(sxpConector.DatosEmpresaWizard.PostCode)._Existe_Registro())
                        this._Codpos = sxpConector.DatosEmpresaWizard.PostCode;
                    else if (this._LinkForm && !string.IsNullOrWhiteSpace(sxpConector.DatosEmpresaWizard.PostCode))
                        FUNCTIONS._MessageBox("El código postal " + sxpConector.DatosEmpresaWizard.PostCode + " no existe. ",
                                              "Alta de empresa con servicios cloud", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // Any exception during the wizard step is logged and the method returns false.
                    DB.Registrar_Error(ex);
                    return false;
                }
            }
            return true;
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns true only when the code is non-blank and the loaded VAT type has a rate of zero
        /// or less. For example, a type at 21 fails and a type at 0 passes. On failure it sets the
        /// error message, marks the control when a form is attached and returns false.
        /// </summary>
        public bool _ValidaTipoIvaSuplidos(string tcCodigoIva)
        {
            bool tlRetorno = true;

            if (string.IsNullOrEmpty(tcCodigoIva.Trim()))
            {
                // The message names IGIC or IVA depending on the `wl_igic` company option.
                this._Error_Message = string.Format(" Si trabaja con suplidos debe informar el tipo de {0}", this._GetOpcEmpMemory("wl_igic") ? "IGIC" : "IVA");
                if (this._FormMante != null)
                    this._FormMante._SetError_OnControl("_TipoIVASuplipos", this._Error_Message);
                tlRetorno = false;
            }
            else
            {
                TipoIVA loTipoIva = new TipoIVA();
                loTipoIva._Codigo = tcCodigoIva;
                // The VAT type is loaded by the given code so that its rate can be checked.
                loTipoIva._Load();

                if (loTipoIva._IVA > 0)
                {
                    this._Error_Message = string.Format("Debe informar un tipo de {0} al 0% para trabajar con suplidos", this._GetOpcEmpMemory("wl_igic") ? "IGIC" : "IVA");
                    if (this._FormMante != null)
                        this._FormMante._SetError_OnControl("_TipoIVASuplipos", this._Error_Message);
                    tlRetorno = false;
                }
            }

            return tlRetorno;
        }

        /// <summary>
        /// Graba
        /// </summary>
        /// <returns></returns>
        public override bool _Save()
        {
            // `tlResult` collects the result of every chained save after the base save. `_Saving`
            // stays true until one of the two exits clears it.
            bool tlResult = true;

            //Software as a service
            _Saving = true;
            if (_Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                try
                {
                    // The update runs on a worker task and `GetResult` blocks until it ends. Any
                    // exception it throws reaches the catch below, is logged, and does not stop
                    // the local save.
                    System.Threading.Tasks.Task.Run(() => TalteTixUpdate()).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }
            // The proration change is captured before the base save runs. It is used only after
            // every chained save succeeds, to write the proration history.
            bool tlCfgProrrataModificado = this._DetectarCambiosConfigProrrata();
            // If the base save fails, nothing else is written, `_Saving` is cleared and false is
            // returned.
            if (base._Save())
            {
                //Si estoy creando empresa nueva
                if (this._Estado == _EstadosMantenimiento.EntrandoNuevo)
                    tlResult = tlResult && this._CreaDatosRelacionadosEmpresa();
                else
                {
                    // The result of `_SaveContadores` is not added to `tlResult`.
                    this._SaveContadores();
                    // Each following step uses `&&`, so after the first failure every later save
                    // in the chain is skipped. For example, if the TPV counters fail, none of the
                    // field lists below are written.
                    tlResult = tlResult && this._ContadoresVentas._Save();
                    tlResult = tlResult && this._ContadoresTPV._Save();
                    tlResult = tlResult && this._SaveLista(CodigosEntorno.GESTION.ToString(), GestionTablas.CONTADOR.ToString(), this._Codigo, ref this._lisCamposCONTADORES, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntorno.GESTION.ToString(), GestionTablas.FACTUCNF.ToString(), this._Codigo, ref this._lisCamposFACTUCNF, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntorno.GESTION.ToString(), GestionTablas.FLAGS.ToString(), this._Codigo, ref this._lisCamposFLAGS, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntorno.GESTION.ToString(), GestionTablas.CODIGOS.ToString(), this._Codigo, ref this._lisCamposCODIGOS, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntorno.GESTION.ToString(), GestionTablas.CFGFACT.ToString(), this._Codigo, ref this._lisCamposCFGFACT, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntorno.GESTION.ToString(), GestionTablas.MODCONFI.ToString(), this._Codigo, ref this._lisCamposMODCONFI, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntorno.GESTION.ToString(), GestionTablas.MODCCAN.ToString(), this._Codigo, ref this._lisCamposMODCANARIAS, true);
                    // SOCIAL365 rows are keyed by company and type. Type "1" holds the Facebook
                    // list and type "2" the Twitter list.
                    tlResult = tlResult && this._SaveLista(CodigosEntornoComunes.COMUNES.ToString(), ComunesTablas.SOCIAL365.ToString(), new string[] { "[EMPRESA]", "[TIPO]" }, new string[] { this._Codigo, "1" }, ref this._lisCamposSOCIALFACEBOOK, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntornoComunes.COMUNES.ToString(), ComunesTablas.SOCIAL365.ToString(), new string[] { "[EMPRESA]", "[TIPO]" }, new string[] { this._Codigo, "2" }, ref this._lisCamposSOCIALTWITTER, true);
                    tlResult = tlResult && this._SaveContaAnalitica();
                    tlResult = tlResult && this._SaveLista(CodigosEntornoComunes.COMUNES.ToString(), ComunesTablas.OTROSCFG.ToString(), this._Codigo, ref this._lisCamposOTROSCFG, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntornoComunes.GESTION.ToString(), ComunesTablas.CONTACNF.ToString(), this._Codigo, ref this._lisCamposCONTACNF, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntornoComunes.COMUNES.ToString(), ComunesTablas.CFGBABEL.ToString(), this._Codigo, ref this._lisCamposCFGBABEL, true);
                    tlResult = tlResult && this._SaveLista(CodigosEntornoComunes.GESTION.ToString(), ComunesTablas.CFGFACT.ToString(), this._Codigo, ref this._lisCamposCFGFACT, true);
                    // COMPRCNF is saved with an empty key rather than the company code.
                    tlResult = tlResult && this._SaveLista(CodigosEntornoComunes.COMUNES.ToString(), "COMPRCNF", "", ref this._lisCamposCOMPRCNF, true);
                    // Option 50020 stores the inverse of `_lImprimirSageReports`.
                    tlResult = tlResult && this._SetOpcEmp("50020", this._lImprimirSageReports ? false : true, "");

                    tlResult = tlResult && this._ConfigTPV._Save();
                    tlResult = tlResult && this._SaveOpcionesGenerales();
                    tlResult = tlResult && _SaveContadoresIvaSoportado();
                    tlResult = tlResult && this._CodigosAutorizacionSII._Save();
                    // The second-territory SII codes are saved only when territory management is
                    // on, and their result does not affect `tlResult`.
                    if (this._SIIGestionTerritorios)
                        this._CodigosAutorizacionSIITerritorio2._Save();
                    tlResult = tlResult && this._TiposModelo417._Save();
                    tlResult = tlResult && this._TiposModelo115._Save();
                    tlResult = tlResult && this._TiposModelo111._Save();
                    tlResult = tlResult && this._TiposModelo303._Save();
                    tlResult = tlResult && this._TiposModelo347._Save();
                    tlResult = tlResult && this._TiposModelo349._Save();
                    // Report templates, IVA retention periods and months are saved whatever
                    // `tlResult` holds, and their results are not checked. Templates are skipped
                    // when `_Torbetro` is set.
                    if (!this._Torbetro)
                        this._ReportTemplates._Save();
                    this._SavePeriodosIvaRetencion();

                    //Hay que grabar en un nuevo campo (CIERRE) la datatable MESES tal y como la muestra el grid. (R -> recalculable, C -> cerrado, A -> abierto)
                    this._SaveMeses();

                    // Debemos actualizar las variables globales
                    if (tlResult)
                    {
                        // Global variables are refreshed only when every chained save succeeded.
                        // The proration history is written only in that case as well.
                        this._Actualizar_Variables_Globales();
                        //Si todo ha ido bien...
                        if (tlCfgProrrataModificado)
                            this._SaveHistoPrcProrrata();
                    }

                    // Si está informada la opción de Empresa particular también actualizamos la EXERCICI.
                    if (tlResult && this._GetOpcEmpMemory("WL_PARTI"))
                        this._UpdateExercici();

                    //Si el valor de la variable "pcostesCNF" es diferente al que tenemos en el campo "pcostes" de la tabla "empresa",
                    //Asignamos el que tenemos en BD a la variable y recargamos el menú correspondiente.
                    //El motivo por el que es diferente puede ser porque algún usuario cambie el checkbox de "Empresa particular" en el mantenimiento
                    //de empresa en gestión.
                    string tcCodigoEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
                    // This compares the global `wl_PCostes` flag with the `pcostes` column of the
                    // company named by the global `wc_empresa`, not by `_Codigo`. On a mismatch
                    // the database value is copied into the global and the menu is reloaded.
                    if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes")).Equals(System.Convert.ToBoolean(DB.SQLValor("empresa", "codigo", tcCodigoEmpresa, "pcostes", CodigosEntorno.GESTION.ToString()))))
                    {
                        EW_GLOBAL._SetVariable("wl_PCostes", (object)(System.Convert.ToBoolean(DB.SQLValor("empresa", "codigo", tcCodigoEmpresa, "pcostes", CodigosEntorno.GESTION.ToString()))));
                        this._ReloadMenu50();
                    }
                }

                //Si es nueva, guardamos en Gestión (empresas y usuarios)
                if (tlResult && this._Estado == _EstadosMantenimiento.EntrandoNuevo)
                {
                    // Se crean las empresas correspondientes al ejercicio actual y al posterior
                    this.CrearEmpresaEjercicios();

                    // Se crea las plantillas de SEPA.
                    this.CrearPlantillasSepa();
                }

                // The 10-digit invoice step runs for both new and edited records, but only when
                // every earlier step succeeded.
                if (tlResult)
                {
                    this._SaveFacturas10();
                }

            }
            else
            {
                _Saving = false;
                return false;
            }

            // The flag is cleared here on the success path, matching the early return on a failed
            // base save.
            _Saving = false;


            return tlResult;

        }

        #region Portality
        /// <summary>
        /// Removes this company's user configuration through the business unit.
        /// </summary>
        private void TalteTixDelete()
        {
            SXPEmpresaBU BusinessUnit = new SXPEmpresaBU(this);
            BusinessUnit.DeleteSnUsrcfg(this._Codigo);
        }

        /// <summary>
        /// Does nothing unless all four `ValidoParaSXP` conditions hold and the company is
        /// connected to the platform. The SXP log is switched on before the business unit is
        /// created.
        /// </summary>
        private async System.Threading.Tasks.Task TalteTixUpdate()
        {
            if (this.ValidoParaSXP())
            {
                FUNCTIONS.ActivarLogSXP();
                SXPEmpresaBU BusinessUnit = new SXPEmpresaBU(this);
                if (BusinessUnit.EmpresaConectadaPlataformaSXS(this._Codigo))
                {
                    // _Save waits for TalteTixUpdate to finish before the local save, so this
                    // check sees the field changes before they are reset, and any exception it
                    // raises is logged by _Save.
                    await ComprobarCambiosSXP();
                }
            }
        }

        /// <summary>
        /// Sends the two field groups independently, so the address group is still sent when the
        /// business group fails. `llOk` is true only if every group that was sent reports success.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async System.Threading.Tasks.Task ComprobarCambiosSXP()
        {
            bool llOk = true;
            bool hayCambios = false;

            // Name, tax number, phone, email and web are pushed together in one call, so a change
            // to any one of them resends all of them. NOMBRE2 and MOBIL are sent as well, and
            // TalteTixUpdateBusiness indexes them without a ContainsKey check.
            if ((this._lisCampos.ContainsKey("NOMBRE") && this._lisCampos["NOMBRE"]._Changed()) ||
                (this._lisCampos.ContainsKey("CIF") && this._lisCampos["CIF"]._Changed()) ||
                (this._lisCampos.ContainsKey("TELEFONO") && this._lisCampos["TELEFONO"]._Changed()) ||
                (this._lisCampos.ContainsKey("EMAIL") && this._lisCampos["EMAIL"]._Changed()) ||
                (this._lisCampos.ContainsKey("HTTP") && this._lisCampos["HTTP"]._Changed()))
            {
                hayCambios = true;
                var cambiosBusiness = await this.TalteTixUpdateBusiness();
                llOk &= cambiosBusiness;
            }


            // The address group is sent separately from the business data. PAIS comes from the
            // CODIGOS field list rather than the main one, and TalteTixUpdateBusinessAddress
            // indexes it without a ContainsKey check.
            if ((this._lisCampos.ContainsKey("DIRECCION") && this._lisCampos["DIRECCION"]._Changed()) ||
                (this._lisCampos.ContainsKey("CODPOS") && this._lisCampos["CODPOS"]._Changed()) ||
                (this._lisCampos.ContainsKey("POBLACION") && this._lisCampos["POBLACION"]._Changed()) ||
                (this._lisCampos.ContainsKey("PROVINCIA") && this._lisCampos["PROVINCIA"]._Changed()) ||
                (this._lisCamposCODIGOS.ContainsKey("PAIS") && this._lisCamposCODIGOS["PAIS"]._Changed()))
            {
                hayCambios = true;
                var cambiosBusiness = await this.TalteTixUpdateBusinessAddress();
                llOk &= cambiosBusiness;
            }

            // Nothing is written to the sync log when neither group changed.
            if (hayCambios)
            {
                SXPSincroBU SincroBU = new SXPSincroBU();
                if (llOk)
                    SincroBU.CrearRegistroSinclog(ResultadoSincronizacion.ProcesadaCorrectamente, this._Codigo, "Modificación de datos de empresa en Servicios Cloud realizada correctamente");
                else
                {
                    // On failure the incident is logged first. The message then shows the email of
                    // the company's cloud administrator so the user can pass the details on.
                    SincroBU.CrearRegistroSinclog(ResultadoSincronizacion.ProcesadaConIncidencias, this._Codigo, "Problema al actualizar datos de empresa en Servicios Cloud");

                    string email = SincroBU.GetAdmin(this._Codigo);

                    FUNCTIONS._MessageBox("No se ha podido actualizar la información que se ha modificado de la empresa en los Servicios Cloud de Nublora. "
                        + Environment.NewLine + "Comunica esta información al usuario propietario de datos de Servicios Cloud " + email,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true,
                        "");
                }
            }
        }

        /// <summary>
        /// Sends the new values of all business fields in the order name, second name, email,
        /// phone, mobile, web and tax number. It returns the boolean result of `SXSUpdateBusiness`.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async System.Threading.Tasks.Task<bool> TalteTixUpdateBusiness()
        {
            SXPEmpresaBU BusinessUnit = new SXPEmpresaBU(this);
            return await BusinessUnit.SXSUpdateBusiness(this._Codigo,
                this._lisCampos["NOMBRE"]._NewVal.ToString(),
                this._lisCampos["NOMBRE2"]._NewVal.ToString(),
                this._lisCampos["EMAIL"]._NewVal.ToString(),
                this._lisCampos["TELEFONO"]._NewVal.ToString(),
                this._lisCampos["MOBIL"]._NewVal.ToString(),
                this._lisCampos["HTTP"]._NewVal.ToString(),
                this._lisCampos["CIF"]._NewVal.ToString()
                );
        }

        /// <summary>
        /// Sends the new address, town, province, postcode and country, with the country taken from
        /// the CODIGOS list. It returns the boolean result of `SXSUpdateBusinessAddress`.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private async System.Threading.Tasks.Task<bool> TalteTixUpdateBusinessAddress()
        {
            SXPEmpresaBU BusinessUnit = new SXPEmpresaBU(this);

            return await BusinessUnit.SXSUpdateBusinessAddress(this._Codigo,
                this._lisCampos["DIRECCION"]._NewVal.ToString(),
                this._lisCampos["POBLACION"]._NewVal.ToString(),
                this._lisCampos["PROVINCIA"]._NewVal.ToString(),
                this._lisCampos["CODPOS"]._NewVal.ToString(),
                this._lisCamposCODIGOS["PAIS"]._NewVal.ToString()
                );
        }


        #endregion

        #region Facturación 10

        /// <summary>
        /// Creates the 10-digit invoice series only when the general options hold a `WL_SERFACT`
        /// row that was modified and is now true. The nine-digit invoice cache is cleared in every
        /// case.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void _SaveFacturas10()
        {

            EmpresaSeriesFacturacion Negocio = new EmpresaSeriesFacturacion();
            // A null options table skips series creation without an error.
            if (this._OpcionesGenerales != null && this._OpcionesGenerales.Select("variable = 'WL_SERFACT' AND modificado = 1 AND estado = True").Length > 0)
                Negocio._CrearSeriesFacturas10Digitos(this._Codigo);
            Negocio.ClearCacheFacturasNueveDigitos();
        }

        #endregion

        #region Funciones Privadas

        /// <summary>
        /// Refreshes the desktop widgets with a new `Menu50`. If no desktop controller is stored in
        /// the global variables, nothing happens.
        /// </summary>
        public void _ReloadMenu50()
        {
            ControladorDesktop lo_controlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (lo_controlador != null)
            {
                lo_controlador._RefreshWidgets(new Menu50());
            }
        }
        /// <summary>
        /// Función que comprueba si alguna de la fechas de ejercicio, el cierre partido o el mes de inicio partido se han modificado
        /// </summary>
        /// <returns>
        /// True si se ha modificado alguno de los datos anteriores
        /// </returns>
        private bool _PeriodosModificados()
        {
            // The company's current split flag is compared with the global `wl_parti` when the
            // periods match.
            bool tlParti = this._GetOpcEmpMemory("WL_PARTI");

            // Debemos comprobar si se han modificado las fechas de ejercicio o el mes de cierre partido.
            DateTime ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            // Only month and year are compared, so moving the start from the 1st to the 15th of
            // the same month counts as unchanged. A null `_PeriodoIni` or `_PeriodoFin` makes the
            // comparison false, so the method returns true.
            DateTime ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            if (ldPeriodoIni.Month == this._PeriodoIni?.Month
                                        && ldPeriodoFin.Month == this._PeriodoFin?.Month
                                        && ldPeriodoIni.Year == this._PeriodoIni?.Year
                                        && ldPeriodoFin.Year == this._PeriodoFin?.Year)
                return !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti")) == tlParti);
            else
                return true;
        }
        /// <summary>
        /// Returns true when the fiscal periods or the split-close flag differ from the global
        /// values.
        /// </summary>
        public bool _DatosEjercicioModificados()
        {
            bool tlParti = this._GetOpcEmpMemory("WL_PARTI");

            return this._PeriodosModificados() ||
                !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti")) == tlParti);
        }
        /// <summary>
        /// Función que guarda los periodos cerrados (MESES) de los ejercicios.
        /// </summary>
        /// <param name="tlNew"></param>
        /// <returns></returns>
        private bool _SaveMeses(bool tlNew = false)
        {
            // With `tlNew`, the month records are created from the global flag and period dates.
            // Otherwise they are rebuilt from this object's periods and option, and only when
            // `_PeriodosModificados` reports a change.
            bool tlRetorno = true;
            if (tlNew)
                tlRetorno = MesesCerrados._Create(_Codigo,  Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti")), Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")), Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));
            else
            {
                //Si hemos modificado periodotini o fecha cierre de partidos grabamos nuevos meses
                if (this._PeriodosModificados())
                    tlRetorno = MesesCerrados._RefreshData( this._GetOpcEmpMemory("WL_PARTI"),Convert.ToDateTime(this._PeriodoIni), Convert.ToDateTime(this._PeriodoFin));
            }
            // When nothing is created or rebuilt, the result stays true. `_Save` calls this method
            // without arguments and ignores the result.
            return tlRetorno;
        }

        #endregion Funciones Privadas
    }
}
