/*
 * Connects the order-management add-on to the host application. It returns extension objects by
 * key, adds controls and extensions to named forms, and supplies a stock extension and a
 * document-generation process customization. It also runs extra install and year-opening steps.
 * Keys and form names are lowercased and trimmed before matching, and anything unmatched gets the
 * base module's result or null. The company configuration object is created on first use and
 * shared through GAPED._GAPedConfig. The company form tab depends on call order: _Extension with
 * key "empresa" must run before _BindForm with "frmempresa", because that call stores the
 * maintenance extension the tab reads.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Visual.UserControls;
using LineaSeparacion = gardenix.services.Visual.UserControls.LineaSeparacion;
using brinoria.db;
using brinoria.nortatro;

namespace gardenix.gaped
{
    public class gaped : Modulo
    {

        #region VARIABLES

        /// <summary>
        /// Created on first read of _Configuracion; the same instance is also returned as the
        /// company maintenance extension.
        /// </summary>
        gardenix.gaped.Negocio.Clases.GAPedConfig _oConfiguracion;
        /// <summary>
        /// Set only when the host asks for the "empresa" extension; _BindForm reads its _Mante for
        /// the company tab, so it is null until that request has happened.
        /// </summary>
        _ExtensionMante _oExtensionManteEmpresa;

        #endregion

        #region PROPIEDADED GENERICAS 

        public override string Firma { get; set; }

        /// <summary>
        /// Añladir esta propiedad para tener el acceso a los datos del módulo de la empresa.
        /// </summary>
        public gardenix.gaped.Negocio.Clases.GAPedConfig _Configuracion
        {
            get
            {
                // The first read builds the configuration and publishes the same instance to the
                // static GAPED._GAPedConfig, so later reads and GAPED code share one object. There
                // is no locking around this check.
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new gardenix.gaped.Negocio.Clases.GAPedConfig();
                    GAPED._GAPedConfig = _oConfiguracion;
                }
                return _oConfiguracion;
            }
        }

        #endregion

        public gaped ( ) : base()
        {
            // Registers the configuration user control type, the configuration class type and the
            // add-on's help page with the base module.
            this.UserControlConfigType = typeof(gardenix.gaped.Visual.UserControls.GAPedConfig);
            this.ModuloConfigType = typeof(gardenix.gaped.Negocio.Clases.GAPedConfig);
            this._UrlAyudaAddon = "https://ayuda.example/help50c/Content/ADDONS/gestion-avanzada-pedidos/gestion-avanzada-pedidos.htm";
        }

        /// <summary>
        /// Tomar las extensiones del 1000
        /// </summary>
        /// <param name="tcKey"></param>
        /// <returns></returns>
        public override object _Extension(string tcKey)
        {
            // Starting from the base result means any key not listed below still gets whatever the
            // base module returns; listed keys replace it.
            object loExtension = base._Extension(tcKey);
            // Normalizing lets "PedidoVenta " and "pedidoventa" reach the same case.
            tcKey = tcKey.ToLower().Trim();

            switch (tcKey)
            {
                #region 1000
                
                #region VENTAS

                // Each matching key returns a new extension instance on every call; nothing is
                // cached between calls.
                case "pedidoventa":
                    loExtension = new ExtPediven_GAPed();
                    break;
                    
                case "pedidocompra":
                    loExtension = new ExtPedicom_GAPed();
                    break;

                case "albaranventa":
                    loExtension = new ExtAlbaven_GAPed();
                    break;

                case "albarancompra":
                    loExtension = new ExtAlbacom_GAPed();
                    break;

                case "asientosfacturasventa":
                    loExtension = new ExtAsientosFactuven_GAPed();
                    break;

                case "facturaventa":
                    loExtension = new ExtFactuven_GAPed();
                    break;

                case "presupuestoventa":
                    loExtension = new ExtPresuven_GAPed();
                    break;

                #endregion

                #region COMPRAS

                case "facturacompra":
                    loExtension = new ExtFactuComGAPed();
                    break;

                #endregion

                #endregion
            }

            return loExtension;

        }

        public override IStockExtension _ExtensionStock()
        {
            // A new stock extension is created on every call.
            return new ExtStock_GAPed();
        }

        public override object _Extension(string _key, IMante _mantePrincipal)
        {
            // Same pattern as the single-key overload: the base result is kept for every key
            // except the ones matched below.
            object loExtension = base._Extension(_key, _mantePrincipal);
            _key = _key.ToLower().Trim();
            switch (_key)
            {
                #region Mantenimiento de EMPRESA

                case "empresa":

                    // The company maintenance extension is the shared configuration object itself.
                    // The cast throws if GAPedConfig is not an _ExtensionMante. The stored
                    // reference is what the company form tab later binds to.
                    loExtension = this._Configuracion;
                    _oExtensionManteEmpresa = (_ExtensionMante)loExtension;
                    break;

                #endregion
            }

            return loExtension;
        }

        public override object _ExtensionManteTRel(string _key,
                                                   IManteTRel _manteTRelPrincipal,
                                                   int _ordenAddon)
        {
            _key = _key.ToLower().Trim();

            // Returns null for every key, so this add-on supplies no related-table maintenance
            // extension.
            return null;
        }

        public override void _BindForm(string tcNombreForm, IFormBase toForm)
        {
            tcNombreForm = tcNombreForm.ToLower().Trim();
            switch (tcNombreForm)
            {
                #region Mantenimiento de EMPRESA

                case "frmempresa":

                    try
                    {
                        // The tab is added only if the form has a tab control with this name;
                        // otherwise the form is left as it is.
                        ewtabcontrol Padre = (ewtabcontrol)toForm._FindControl("ewtabcontrolModulos");
                        if (Padre != null)
                        {
                            var TabpageAddon = new ewTabPage();
                            TabpageAddon.Text = _Nombre2.Trim();
                            // Needs _oExtensionManteEmpresa from the earlier "empresa" request. If
                            // that is null, the exception is caught below and logged, and no tab
                            // appears because the page is attached to Padre only at the last step.
                            this._Configuracion._ewMante = (brinoria.ewbase.ewMante)this._oExtensionManteEmpresa._Mante;
                            // _ewMante is set before _Load runs, and both happen before _Visual is
                            // read and docked into the page.
                            this._Configuracion._Load();
                            TabpageAddon.Font = new Font("Segoe UI", 9);
                            UserControl loAddonConfig = _Configuracion._Visual;
                            loAddonConfig.Dock = System.Windows.Forms.DockStyle.Fill;
                            TabpageAddon.Controls.Add(loAddonConfig);
                            TabpageAddon.AutoScroll = true;
                            Padre.TabPages.Add(TabpageAddon);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failure while building the tab is only logged; the form opens without
                        // the add-on tab.
                        DB.Registrar_Error(ex);
                    }
                    break;

                #endregion

                case "frmdocventaped":

                    #region Lineas separacion
                    // The sales order document form gets a separator line, the right-click options
                    // button and a form extension, in that order.
                    LineaSeparacion oLineaSeparacion = new LineaSeparacion();
                    toForm._InsertarObjetoAddon(oLineaSeparacion);
                    #endregion

                    #region Opciones de botón derecho.

                    btOpcionesPedidoVenta oOpcionesButton = new btOpcionesPedidoVenta();
                    toForm._InsertarObjetoAddon(oOpcionesButton);

                    #endregion

                    #region Extensiones del formulario
                    // The extension object is not kept here; its constructor receives the form as
                    // FormBase.
                    new ExtFrmDocVentaPed_GAPed((FormBase)toForm);
                    #endregion

                    break;

                case "frmdoccomprapedido":

                    #region Opciones de botón derecho.

                    // The purchase order form only gets its right-click options button.
                    btOpcionesPedidoCompra oOpcionesButtonCompra = new btOpcionesPedidoCompra();
                    toForm._InsertarObjetoAddon(oOpcionesButtonCompra);

                    #endregion

                    break;
                
                #region TRASPASOS
               
                case "frmtraspaso":

                    // The cast throws if a form named frmtraspaso is not a frmTraspaso; unlike the
                    // company case, nothing here is inside a try block.
                    brinoria.formul.Forms.frmTraspaso oTraspaso = (brinoria.formul.Forms.frmTraspaso)toForm;
                    // The three type checks are independent; a transfer whose document matches
                    // none of them gets no extension.
                    if (oTraspaso._Documento is brinoria.docsven.obveVanPED)
                    {
                        new ExtFrmTraspasoPVenta_GAPed((FormBase)toForm);
                    }

                    if (oTraspaso._Documento is brinoria.docscompra.ewDocCompraPEDIDO)
                    {
                        new ExtFrmTraspasoPCompra_GAPed((FormBase)toForm);
                    }

                    if (oTraspaso._Documento is brinoria.docscompra.ewDocCompraALBARAN)
                    {
                        new ExtFrmTraspasoACompra_GAPed((FormBase)toForm);
                    }
                  



                    break;

                #endregion
                case "frmunidadestallascolores":

                    // The form is cast to the concrete type because this extension's constructor
                    // takes frmUnidadesTallasColores rather than FormBase.
                    brinoria.formul.Forms.frmUnidadesTallasColores Frm = (brinoria.formul.Forms.frmUnidadesTallasColores)toForm;
                    new ExtFrmUnidadesTallasColores_GAPed(Frm);
                    break;
          
            }

        }

        public override IFiltrosOpcionesProcesos _BindFormProceso(string tcNombreProceso)
        {
            IFiltrosOpcionesProcesos loreturn = null;

            // Matching ignores case and surrounding spaces. Any other process name returns null,
            // and the process is left uncustomized.
            if (tcNombreProceso.ToUpper().Trim() == "GENDOCPLA")
            {
                loreturn = new gardenix.gaped.Negocio.Procesos.PersonalizacionGenerarDocumentosVentaGAPED();
            }

            return loreturn;
        }



        public override bool _Load()
        {
            // Load, unload, update and uninstall only pass through to the base module.
            return base._Load();
        }

        public override bool _Unload()
        {
            return base._Unload();
        }

        public override bool _Update()
        {
            return base._Update();
        }

        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            return base._Desinstalar(tcExecute);
        }

        public override bool _Instalar(TipoExecute tcExecute)
        {
            // The base install runs first, and its result decides whether the extra steps run and
            // what is returned.
            bool llRespuesta = base._Instalar(tcExecute);

            try
            {
                // Extra steps run only in the After phase and only when the base install
                // succeeded.
                if (llRespuesta && tcExecute == TipoExecute.After)
                {
                    // An empty company code makes ActivarOpcflag set WL_MODUNICAJA to false for
                    // every company; its boolean result is not checked.
                    this.ActivarOpcflag("WL_MODUNICAJA", "", false);

                    // Tells the user to run the order-state calculation process once after
                    // installing.
                    brinoria.functions.FUNCTIONS._MessageBox("Para el correcto funcionamiento del addon, deberá ejecutar el proceso de cálculo de estados de pedidos.", "Gestión avanzada de pedidos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch { }

            // Exceptions from the extra steps are swallowed, so the result is always the base
            // install result.
            return llRespuesta;
        }

        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            bool llresp = false;

            // Order state rows are copied only after the base opening succeeds.
            llresp = base._Apertura(tcEjerAnt, tcEjerActual);

            // The two insert results below are not checked, so llresp reflects only the base
            // opening.
            if (llresp)
            {
                #region PEDIVEES
                // Copies sales order state rows (D_PEDIVEES) into the new year for each order that
                // APERTURA lists for table C_PEDIVE with destination tcEjerActual. A row matches
                // when EJERCICI + EMPRESA + '|' + NUMERO + '|' + LETRA equals ORIGEN + CLAVE. For
                // example, ORIGEN "E1" with CLAVE "01|15|A" picks rows with EJERCICI "E1", EMPRESA
                // "01", NUMERO "15" and LETRA "A". These are inserted with EJERCICI set to
                // tcEjerActual and every other column, EJER_REL included, copied unchanged. The
                // Not Exists guard is not tied to the outer row: if any listed order already has
                // rows under the new year, nothing is inserted.
                DB.SQLExec("Insert Into " +
                                DB.SQLDatabase(GAPED._NombreAddOn, "D_PEDIVEES") +
                                " ([EJERCICI]" +
                                ",[EMPRESA]" +
                                ",[NUMERO]" +
                                ",[LETRA]" +
                                ",[LINIA]" +
                                ",[ARTICULO]" +
                                ",[ESTADO]" +
                                ",[REL_NUM]" +
                                ",[EJER_REL]" +
                                ",[PDC_PRO]" +
                                ",[RELACION]" +
                                ",[ALMACEN])" +
                                " Select " + DB.SQLString(tcEjerActual) +
                                ",[EMPRESA]" +
                                ",[NUMERO]" +
                                ",[LETRA]" +
                                ",[LINIA]" +
                                ",[ARTICULO]" +
                                ",[ESTADO]" +
                                ",[REL_NUM]" +
                                ",[EJER_REL]" +
                                ",[PDC_PRO]" +
                                ",[RELACION]" +
                                ",[ALMACEN]" +
                                " From " + DB.SQLDatabase(GAPED._NombreAddOn, "D_PEDIVEES") +
                                " Where EJERCICI + EMPRESA + '|' + NUMERO + '|' + LETRA In (Select ORIGEN + CLAVE From " +
                                                                                                DB.SQLDatabase("ZALLAVIASYS", "APERTURA") +
                                                                                                " Where COMUNES = " + DB.SQLString(DB.DbComunes) +
                                                                                                " And TABLA = 'C_PEDIVE' And DESTINO = " + DB.SQLString(tcEjerActual) + ")" +
                                                                                                " And Not Exists (Select EJERCICI, EMPRESA, NUMERO, LETRA From " +
                                                                                                                DB.SQLDatabase(GAPED._NombreAddOn, "D_PEDIVEES") +
                                                                                                                " Where EJERCICI + EMPRESA + '|' + NUMERO + '|' + LETRA In (Select " + DB.SQLString(tcEjerActual) + " + CLAVE From " +
                                                                                                                                                                                DB.SQLDatabase("ZALLAVIASYS", "APERTURA") +
                                                                                                                                                                                " Where COMUNES = " + DB.SQLString(DB.DbComunes) +
                                                                                                                                                                                " And TABLA = 'C_PEDIVE' And DESTINO = " + DB.SQLString(tcEjerActual) + "))");
                #endregion

                #region PEDICOES
                // Same copy for purchase order state rows (D_PEDICOES), using APERTURA entries for
                // C_PEDICO. The key has no LETRA, so ORIGEN + CLAVE must equal EJERCICI + EMPRESA
                // + '|' + NUMERO. The linked sales order columns PDV_NUM, PDV_LET and PDV_CLI are
                // copied unchanged, and the same all-or-nothing guard applies.
                DB.SQLExec("Insert Into " +
                                DB.SQLDatabase(GAPED._NombreAddOn, "D_PEDICOES") +
                                " ([EJERCICI]" +
                                ",[EMPRESA]" +
                                ",[NUMERO]" +
                                ",[LINIA]" +
                                ",[ARTICULO]" +
                                ",[PDV_NUM]" +
                                ",[PDV_LET]" +
                                ",[PDV_CLI]" +
                                ",[EJER_REL]" +
                                ",[RELACION]" +
                                ",[ALMACEN])" +
                                " Select " + DB.SQLString(tcEjerActual) +
                                ",[EMPRESA]" +
                                ",[NUMERO]" +
                                ",[LINIA]" +
                                ",[ARTICULO]" +
                                ",[PDV_NUM]" +
                                ",[PDV_LET]" +
                                ",[PDV_CLI]" +
                                ",[EJER_REL]" +
                                ",[RELACION]" +
                                ",[ALMACEN]" +
                                " From " + DB.SQLDatabase(GAPED._NombreAddOn, "D_PEDICOES") +
                                " Where EJERCICI + EMPRESA + '|' + NUMERO In (Select ORIGEN + CLAVE From " +
                                                                                    DB.SQLDatabase("ZALLAVIASYS", "APERTURA") +
                                                                                    " Where COMUNES = " + DB.SQLString(DB.DbComunes) +
                                                                                    " And TABLA = 'C_PEDICO' And DESTINO = " + DB.SQLString(tcEjerActual) + ")" +
                                                                                    " And Not Exists (Select EJERCICI, EMPRESA, NUMERO From " +
                                                                                                    DB.SQLDatabase(GAPED._NombreAddOn, "D_PEDICOES") +
                                                                                                    " Where EJERCICI + EMPRESA + '|' + NUMERO In (Select " + DB.SQLString(tcEjerActual) + " + CLAVE From " +
                                                                                                                                                    DB.SQLDatabase("ZALLAVIASYS", "APERTURA") +
                                                                                                                                                    " Where COMUNES = " + DB.SQLString(DB.DbComunes) +
                                                                                                                                                    " And TABLA = 'C_PEDICO' And DESTINO = " + DB.SQLString(tcEjerActual) + "))");
                #endregion
            }

            // Reports only whether the base opening succeeded.
            return llresp;
        }

        #region FUNCIONES PRIVADAS

        /// <summary>
        /// Cambiar el valor del opción múltiple. 
        /// Cuando el valor de la empresa es vacío se actualiza en todas las empresas.
        /// </summary>
        /// <param name="tcVariable"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tlValor"></param>
        private bool ActivarOpcflag(string tcVariable, string tcEmpresa, bool tlValor)
        {

            // Sets one option flag per company by looking up the option's numeric code in OPCFLAG
            // and rewriting the OPCEMP rows for the chosen companies.
            System.Data.DataTable oDatosOpcFlag = new System.Data.DataTable();
            bool llRespuesta = false;

            // The lookup compares VARIABLE in upper case, so option names match regardless of
            // case.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " WHERE upper(VARIABLE) = " + DB.SQLString(tcVariable.ToUpper()) + " ", ref oDatosOpcFlag, 0);

            // For an unknown option nothing is changed and false is returned.
            if (oDatosOpcFlag == null || oDatosOpcFlag.Rows.Count == 0)
            {
                return false;
            }

            // Only the first matching OPCFLAG row is used if several share the variable name.
            int iCodigo = Convert.ToInt16(oDatosOpcFlag.Rows[0]["codigo"]);

            System.Collections.Generic.List<string> empresas = new System.Collections.Generic.List<string>();
            // A non-empty code limits the change to that company; an empty or null code means
            // every company in GESTION.EMPRESA.
            if (!string.IsNullOrEmpty(tcEmpresa))
            {
                empresas.Add(tcEmpresa);
            }
            else
            {
                System.Data.DataTable dtAllEmpresas = new System.Data.DataTable();
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " ", ref dtAllEmpresas, 0);
                // If the company table returns no rows, the list stays empty, the loop does
                // nothing and false is returned.
                if (dtAllEmpresas != null && dtAllEmpresas.Rows.Count > 0)
                {
                    // Codes are trimmed so padded values from the table give the same company code
                    // that is written to OPCEMP.
                    empresas = dtAllEmpresas.AsEnumerable().Select(dr => dr.Field<string>("codigo").Trim()).ToList();
                }
            }

            // Deleting before inserting keeps one OPCEMP row per company and option, whether or
            // not a row existed before.
            foreach (string empresa in empresas)
            {
                // Borrar el valor anterior del campo según exista o no la empresa
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "OPCEMP") + " WHERE empresa = " + DB.SQLString(empresa) + " AND tipo_opc = " + DB.SQLString(iCodigo) + " ");
                // Actualizar el valor del flag.
                llRespuesta = DB.SQLExec("Insert into " + DB.SQLDatabase("COMUNES", "OPCEMP") + " (empresa, tipo_opc, estado) Values(" + DB.SQLString(empresa) + ", " + DB.SQLString(iCodigo) + ", " + (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + ")");
            }
            // The result reflects only the last company's insert, so an earlier failure goes
            // unreported if the last insert succeeds.
            return llRespuesta;
        }

        #endregion 

    }
}
