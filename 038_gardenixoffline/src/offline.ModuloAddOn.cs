/*
 * Connects the offline communications add-on to the host module system by overriding its lifecycle
 * and extension hooks. The install, update, load and year-opening hooks call the base
 * implementation and run data adjustments through an IOfflineDA, which is either created directly
 * or injected. Extension lookups lower-case and trim the key and pass it to factories. _BindForm
 * maps a normalised form name to a form extension built on that form. Configuration objects come
 * from the dependency injector on demand, and the static OFFLINE class supplies the add-on name
 * used for licence checks.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Documentos;
using gardenix.offline.Negocio.Interficies;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Visual.Forms;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global.DependencyInjection;
using brinoria.interficies;
using brinoria.usuario.Clases;
using CallaBex.S50.NuevoEjercicio;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Unity;
using IFormBase = brinoria.interficies.IFormBase;
using brinoria.nortatro;

namespace gardenix.offline
{
    using brinoria.functions;

    public class offline : Modulo, IModuloOffline
    {
        /// <summary>
        /// Holds the extension produced for the gruposemp key by the IMante overload of _Extension;
        /// it is replaced each time that key is requested.
        /// </summary>
        private _ExtensionMante _oExtensionManteGruposEmp;
        private IOfflineDA _offlineDA;
        private OfflineConfig _offlineConfig;

        public override string Firma { get; set; }
        /// <summary>
        /// Evaluated on every access, so a licence change shows up without rebuilding the module.
        /// </summary>
        public bool _BajaSuscripcion => LICENCIAS._BajaSuscripcion(OFFLINE._NombreAddOn);
        public bool _VisibleCargaOffLine = true;

        /// <summary>
        /// Parameterless path: builds its own OfflineDA instead of taking one from the container.
        /// </summary>
        public offline()
        {
            _offlineDA = new OfflineDA();
            Initialize();
        }

        /// <summary>
        /// Unity uses this constructor and supplies the IOfflineDA registered in
        /// RegisterTypesAddon.
        /// </summary>
        [InjectionConstructor]
        public offline(IOfflineDA offlineDA)
        {
            _offlineDA = offlineDA;
            Initialize();
        }

        /// <summary>
        /// Both constructors call this, so ModuloConfigType is always OfflineConfig whichever path
        /// creates the module.
        /// </summary>
        private void Initialize()
        {
            ModuloConfigType = typeof(OfflineConfig);
            _UrlAyudaAddon = "https://docs.example/help50c/Content/ADDONS/Comunicaciones-offline/guia-uso-addon-comunicaciones-offline.htm";
        }

        public override List<IOpcFlag> _OpcFlags()
        {
            var opcFlags = new List<IOpcFlag>();
            // This variable lookup sits outside the try, so the catch below covers only building
            // the flag.
            var valor = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>()
            .VariablesRepository.GetValorVariable(EnumVariables.OFFLINEMIGRADO);

            try
            {
                IOpcFlag opcFlag = new OpcFlag();
                opcFlag.Codigo = "OFFLINE_NET_ACTIVO";

                // The flag is 1 only when the stored value, converted to text, equals this literal
                // exactly; any other value, including null, which Convert.ToString turns into an
                // empty string, gives 0.
                if (Convert.ToString(valor) == ".T.")
                {
                    opcFlag.Valor = 1;
                }
                else
                {
                    opcFlag.Valor = 0;
                }

                // If building the flag throws, the exception is swallowed and an empty list is
                // returned.
                opcFlags.Add(opcFlag);
            }
            catch (Exception)
            {
            }

            return opcFlags;
        }

        public override Object _ExtensionManteTRel(string tcKey, IManteTRel _manteTRelPrincipal)
        {
            return base._ExtensionManteTRel(tcKey, _manteTRelPrincipal);
        }

        public override object _ExtensionManteTRel(string tcKey)
        {
            return base._ExtensionManteTRel(tcKey);
        }

        public override Object _Extension(string _key, IMante _mantePrincipal)
        {
            Object oExtension = null;
            // Enum.TryParse is case-sensitive here, so the key is lower-cased to match the
            // lower-case member names, e.g. " GruposEmp" becomes "gruposemp". A key that matches
            // no member returns null.
            _key = _key.ToLower().Trim();
            ExtensionManteFactory factory = new ExtensionManteFactory();
            ExtensionManteFactory.ExtensionsMantes opcion;

            if (Enum.TryParse(_key, out opcion))
            {
                oExtension = factory.GetExtensionMante(opcion, _mantePrincipal);
                if (opcion == ExtensionManteFactory.ExtensionsMantes.gruposemp)
                {
                    // Assumes the factory's result for gruposemp is an _ExtensionMante; the
                    // reference is kept in the field.
                    _oExtensionManteGruposEmp = (_ExtensionMante)oExtension;
                }
            }

            return oExtension;
        }

        public override Object _Extension(string tcKey)
        {
            Object oExtension = null;
            tcKey = tcKey.ToLower().Trim();
            var factory = new ExtensionDocFactory();
            ExtensionDocFactory.ExtensionsDoc opcion;

            if (Enum.TryParse(tcKey, out opcion))
            {
                // The document extension is built for the module's current _TipoProceso.
                oExtension = factory.GetExtensionDoc(opcion, _TipoProceso);
            }

            return oExtension;
        }

        public override Object _ExtensionManteTRel(string _key, IManteTRel _manteTRelPrincipal, Int32 _ordenAddon)
        {
            Object o_Extension = null;

            _key = _key.ToLower().Trim();
            // Only the "grupoemp" key yields an extension in this overload; any other key returns
            // null.
            switch (_key)
            {
                case "grupoemp":
                    {
                        o_Extension = new ManteExtGruposEmpoffline();
                        break;
                    }
            }

            return o_Extension;
        }

        public override void _BindForm(string _nombreForm, IFormBase _formBase)
        {
            // The base binding runs first, and it receives the name before lower-casing.
            base._BindForm(_nombreForm, _formBase);
            _nombreForm = _nombreForm.ToLower().Trim();

            // When _VisibleCargaOffLine is false, no offline extension is attached to any form.
            if (_VisibleCargaOffLine)
            {
                if (_nombreForm == "formmante")
                {
                    // The generic maintenance form is identified by its _Pantalla value, so one
                    // "formmante" can reach cases such as "articulo" below.
                    _nombreForm = _formBase._Pantalla.ToLower().Trim();
                }

                switch (_nombreForm)
                {
                    case "frmpartescostes":
                        // The extension instances created in this switch are not stored here.
                        new ExtensionFrmDocPartesCostes(_formBase);
                        break;
                    case "frmalbaranproduccion":
                        new ExtensionFrmDocAlbaranProduccion(_formBase);
                        break;
                    case "frmalbarantransformacion":
                        new ExtensionFrmDocAlbaranTransformacion(_formBase);
                        break;
                    case "frmfactorpuntos":
                        new ExtensionFrmFactorPuntos(_formBase);
                        break;
                    case "frmasistente":
                        // The check is case-insensitive through ToUpper, so only the assistant
                        // opened for the year-opening screen gets an extension.
                        if (((FormBase)_formBase)._Pantalla.ToUpper() == "APERTURA")
                        {
                            new ExtensionFrmAsistenteEjercicio(_formBase);
                        }
                        break;
                    case "frmlistasprevias":
                        // Every list-preview form shares one form name, so the hosted list's class
                        // name decides which document extension applies. Names not listed below
                        // get none.
                        var name = GetNombreFrmListaPrevia(_formBase);
                        switch (name)
                        {
                            case "ListasPreviasDocsPresupuestoVenta":
                                new ExtensionListaPreviaDocVentaPresupuesto(_formBase);
                                break;
                            case "ListasPreviasDocsPedidoVenta":
                                new ExtensionListaPreviaDocVentaPedido(_formBase);
                                break;
                            case "ListasPreviasDocsPedidoCompra":
                                new ExtensionListaPreviaDocCompraPedido(_formBase);
                                break;
                            case "ListasPreviasDocsDepositoVenta":
                                new ExtensionListaPreviaDocVentaDeposito(_formBase);
                                break;
                            case "ListasPreviasDocsDepositoCompra":
                                new ExtensionListaPreviaDocCompraDeposito(_formBase);
                                break;
                        }
                        break;
                    case "frmstockini":
                        new ExtensionListaPreviaDocStockInicial(_formBase);
                        break;
                    case "frmrenumeracionasientos":
                        new ExtensionFrmRenumeracionAsientos(_formBase);
                        break;
                    case "frmofertas":
                        new ExtensionFrmOfertas(_formBase);
                        break;
                    case "frmdocventaalbaran":
                        new ExtensionFrmDocVentaAlbaran(_formBase);
                        break;
                    case "frmdocventadeposito":
                        new ExtensionFrmDocVentaDeposito(_formBase);
                        break;
                    case "frmdoccompradeposito":
                        new ExtensionFrmDocCompraDeposito(_formBase);
                        break;
                    case "frmdoccomprapedido":
                        new ExtensionFrmDocCompraPedido(_formBase);
                        break;
                    case "frmdocventaped":
                        new ExtensionFrmDocVentaPed(_formBase);
                        break;
                    case "frmdocventapresupuesto":
                        new ExtensionFrmDocVentaPresupuesto(_formBase);
                        break;
                    case "frmdocventatpv":
                        // These _Pantalla comparisons are case-sensitive: "albaven" gets the
                        // delivery-note extension, "albatpv" the point-of-sale one, and every
                        // other value the invoice extension.
                        if (_formBase._Pantalla == "albaven")
                        {
                            new ExtensionFrmDocVentaAlbaran(_formBase);
                        }
                        else if (_formBase._Pantalla == "albatpv")
                        {
                            new ExtensionFrmDocVentaTpv(_formBase);
                        }
                        else
                        {
                            new ExtensionFrmDocVentaFra(_formBase);
                        }
                        break;
                    case "frmdoccomprafactura":
                        new ExtensionFrmDocCompraFactura(_formBase);
                        break;
                    case "frmdoccompraalbaran":
                        new ExtensionFrmDocCompraAlbaran(_formBase);
                        break;
                    case "frmarqueo":
                        new ExtensionFrmArqueo(_formBase);
                        break;
                    case "frmreposidesglose":
                        new ExtensionFrmReposiDesglose(_formBase);
                        break;
                    case "frmretirosdesglose":
                        new ExtensionFrmRetirosDesglose(_formBase);
                        break;
                    case "frmgruposemp":
                        new FormManteExtGruposEmpoffline((FormMante)_formBase, this);
                        break;
                    case "frmarticulo":
                    case "articulo":
                        // Attaches the article extension only when the subscription is not
                        // cancelled and article sending is active in the data layer.
                        if (OFFLINE._Get_Objeto_Offline()._BajaSuscripcion == false)
                        {
                            if (EnviarArticulos())
                            {
                                new FormManteExtArticulooffline((FormMante)_formBase, this);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Walks the tab pages in order. The first page whose Tag is an IBrowser gives the type
        /// name of its _ListasPrevias and stops the loop. Before that, each non-browser page
        /// overwrites the name with its Tag's ToString, and with no pages the result is an empty
        /// string.
        /// </summary>
        private string GetNombreFrmListaPrevia(IFormBase _formBase)
        {
            string nombreclase = string.Empty;
            foreach (TabPage item in ((frmListasPrevias)_formBase).listasPreviasTab1.tabForms.TabPages)
            {
                if (item.Tag is IBrowser)
                {
                    nombreclase = (item.Tag as IBrowser)._ListasPrevias.GetType().Name;
                    break;
                }
                else
                {
                    nombreclase = item.Tag.ToString();
                }
            }
            return nombreclase;
        }

        public override void _BindListasPreviasDocumentos(IListasPreviasDocumento listasPreviasDocumento)
        {
        }

        public override bool _Load()
        {
            // Normalises the multi-configuration codes before the COMUNICAOFFLINE variable
            // (IDCONF=0) is read.
            _offlineDA.UpdateMultConfCodigoTo00();
            var solicitado = _offlineDA.SQLValor("VARIABLES", "IDCONF=0 AND VARIABLE", "COMUNICAOFFLINE", "VALOR", "OFFLINE").ToString().Trim();
            var _S50InfoCollector = new S50OfflineCollector();
            _S50InfoCollector._Grupo = DB.DbComunes;
            // After trimming, the value "NET" reports a NET installation; anything else, including
            // empty, reports CORE.
            if (solicitado == "NET")
            {
                _S50InfoCollector._Tipo = (int)S50OfflineCollector.TipoInstalacion.NET;
            }
            else
            {
                _S50InfoCollector._Tipo = (int)S50OfflineCollector.TipoInstalacion.CORE;
            }
            // The collector is sent before the base load runs, so it runs whatever base._Load
            // returns.
            _S50InfoCollector.EnviarDatos();

            return base._Load();
        }

        public override bool _Unload()
        {
            return base._Unload();
        }

        public override bool _Update()
        {
            // Three data adjustments run in this order before the base update.
            _offlineDA.UpdateMultConfCodigoTo00();
            _offlineDA.UpdateOrdenCargaTo100();
            _offlineDA.UpdateEjercicios();

            return base._Update();
        }

        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            return base._Desinstalar(tcExecute);
        }

        public override bool _Instalar(TipoExecute tcExecute)
        {
            bool ok = base._Instalar(tcExecute);

            // Non-short-circuit &, so both sides are evaluated. Adjustments run only when the base
            // install succeeded, in the After pass the add-on manager runs the install with.
            if (ok & tcExecute == TipoExecute.After)
            {
                _offlineDA.AjustesProcesoInstalacionNet();
                _offlineDA.UpdateOrdenCargaTo100();
            }

            return ok;
        }

        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            bool lRespuesta = true;

            // Offline processing runs only when the base year opening succeeds; otherwise the base
            // result is returned unchanged.
            lRespuesta = base._Apertura(tcEjerAnt, tcEjerActual);

            if (lRespuesta)
            {
                // Works on the common database for the pair of years, processing the opening data
                // first.
                Apertura _apertura = new Apertura(_offlineDA.GetComunes(), tcEjerAnt, tcEjerActual);
                lRespuesta = _apertura.ProcesarDatosApertura();

                // Config._Tipo chooses the second step: Nuevo creates the new year, and any other
                // mode transfers the previous one. The method returns the result of that step.
                if (Config._Tipo == Config.eModo.Nuevo)
                {
                    lRespuesta = _apertura.CrearEjercicio(tcEjerAnt, tcEjerActual);
                }
                else
                {
                    lRespuesta = _apertura.TraspasoEjercicio(tcEjerAnt, tcEjerActual);
                }
            }

            return lRespuesta;
        }

        public override bool _AperturaValidar(eModoApertura toModoApertura, string tcEjerAnt, string tcEjerActual)
        {
            var isValido = base._AperturaValidar(toModoApertura, tcEjerAnt, tcEjerActual);

            // The extra check runs only for automatic openings that the base validation already
            // accepted.
            if (Config._Automatico)
            {
                if (isValido)
                {
                    // The configuration is disposed when this block ends.
                    using (var _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>())
                    {
                        // Checks against the Central only when the group is set up as Central or
                        // branch.
                        if (_offlineConfig._ComprobarConfigCentralSucursal())
                        {
                            var application = new Apertura(DB.DbComunes, tcEjerAnt, tcEjerActual);
                            // A year that ValidaEjercicio rejects fails validation, and the user
                            // gets a notification naming that year.
                            if (application.ValidaEjercicio(tcEjerActual) == false)
                            {
                                string strMensaje = "No se puede crear el ejercicio "+ tcEjerActual +" porque en la Central no existe dicho ejercicio. Para poder crear el ejercicio en la sucursal, primero se debe crear en la Central. Consulta con el administrador del sistema.";

                                isValido = false;

                                FUNCTIONS._Notificacion("Creación nuevo ejercicio",
                                                        "Offline – No creado nuevo ejercicio",
                                                        strMensaje,
                                                        "",
                                                        "brinoria.objetos",
                                                        "Notificador",
                                                        "info",
                                                        true);
                            }
                        }
                    }
                }
            }

            return isValido;
        }

        public override void _Menu(ToolStripMenuItem tcMenuItem)
        {
        }

        private bool EnviarArticulos()
        {
            return _offlineDA.GetActivoEnvioArticulos();
        }


        public override Tuple<bool, string> _ValidateOpenForm(string tcNombreFormulario, TiposNavegacionPantalla tipoNavegacion)
        {

            if (tipoNavegacion == TiposNavegacionPantalla.mantenimiento)
            {
                // The common-configuration maintenance form opens only when the TIPOOFFLINE
                // variable is exactly "CENTRAL" or "SUCURSAL". Otherwise this returns false with
                // the explanation shown to the user, and the base check does not run.
                if (tcNombreFormulario == "CONFCOMU")
                {
                    // The retrieved configuration is kept in the _offlineConfig field rather than
                    // disposed.
                    _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
                    if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) != "CENTRAL" && _offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) != "SUCURSAL")
                    {
                        return new Tuple<bool, string>(false, "El grupo de empresa no está configurado como Central" + Environment.NewLine + "o Sucursal, ejecute el asistente de configuración para " + Environment.NewLine + "configurar el grupo y poder crear configuraciones.");
                    }
                }
                else
                {
                    return base._ValidateOpenForm(tcNombreFormulario, tipoNavegacion);
                }
            }
            else
            { return base._ValidateOpenForm(tcNombreFormulario, tipoNavegacion); }

            // Reached by CONFCOMU when the group type is valid, so the base check still decides.
            return base._ValidateOpenForm(tcNombreFormulario, tipoNavegacion);
        }

        /// <summary>
        /// Copies every field of the incoming record into a delete entry through a configuration
        /// retrieved for this call and disposed afterwards.
        /// </summary>
        public void CrearDeletenetDesdeCore(IDeletenetDesdeCore desdeCore)
        {
            using (var cfg = DependencyInjector.Instance.Retrieve<OfflineConfig>())
            {
                cfg.InsertDeleteNet(desdeCore._Id, desdeCore._ClaveTab, desdeCore._Db,
                 desdeCore._Tabla, desdeCore._Tipo, desdeCore._Ejercicio, desdeCore._Sql);
            }
        }
    }
}
