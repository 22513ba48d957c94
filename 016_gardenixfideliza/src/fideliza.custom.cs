/*
 * Implements the loyalty add-on module: it hands the host application extensions and form bindings
 * by name, and runs setup steps on construction, load and year opening. The constructor seeds the
 * points settings through the data-access object. Configuration, the web service client and the
 * business helper are created on first property access and then reused, and the web service client
 * is built from configuration values. _Extension must be called with "empresa" before
 * _Configuracion or the "frmempresa" binding is used, because both read the company maintenance
 * extension that call stores.
 */
using gardenix.fideliza.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.nortatro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.@global.DependencyInjection;
using gardenix.fideliza.DataAccess;

namespace gardenix.fideliza
{
    public class fideliza : Modulo, IModuloPuntos
    {

        #region Propiedades

        /// <summary>
        /// Set only by _Extension("empresa"); until then it is null, and the _Configuracion getter
        /// dereferences it.
        /// </summary>
        private _ExtensionMante _oExtensionManteEmpresa;

        private IFidelizaDA _oFidelizaDA;

        //  Add-On
        private Configfideliza _oConfiguracion;
        public Configfideliza _Configuracion
        {
            get
            {
                // The object is cached even when _Load fails; its error message is then copied to
                // the module.
                if (_oConfiguracion == null)
                {
                    _oConfiguracion = new Configfideliza();
                    _oConfiguracion._ewMante = (ewMante)_oExtensionManteEmpresa._Mante;

                    // Re-entering _Configuracion here does not recurse, because _oConfiguracion is
                    // already assigned and the getter returns it.
                    if (!_Configuracion._Load())
                    {
                        _Error_Message = _oConfiguracion._Error_Message;
                    }
                }
                return _oConfiguracion;
            }
        }

        private FidelizaWS _oFidelizaWS;
        public FidelizaWS _FidelizaWS
        {
            get
            {
                if (_oFidelizaWS == null)
                {
                    _oFidelizaWS = new FidelizaWS();
                    // Reading _Configuracion may trigger its own load first; the client gets the
                    // configured _Url, _MultiplesTiendas and _CodigoTienda, and a failed load
                    // still leaves the client cached.
                    if (!_FidelizaWS._Load(_Configuracion._Url, _Configuracion._MultiplesTiendas, _Configuracion._CodigoTienda))
                    {
                        _Error_Message = _FidelizaWS._Error_Message;
                    }
                }
                return _oFidelizaWS;
            }
        }

        private Negocio.Clases.fideliza _oFidelizaFuncs;
        public Negocio.Clases.fideliza _FidelizaFuncs
        {
            get
            {
                if (_oFidelizaFuncs == null)
                {
                    // Resolved from the dependency injector once, then the same instance serves
                    // _Load and SerieDocumentalUtilizadaEnModuloPuntos.
                    _oFidelizaFuncs = DependencyInjector.Instance.Retrieve<Negocio.Clases.fideliza>();
                }

                return _oFidelizaFuncs;
            }
        }

        public Dictionary<string, object> _dicClipBoard = new Dictionary<string, object>();

        /// <summary>
        /// Filled by _Load from the licence check for FIDELIZA._NombreAddOn.
        /// </summary>
        public bool _BajaSuscripcion;

        #endregion

        #region Constructores

        public fideliza() : base ()
        {
            // Supplies a concrete FidelizaDA; because Internal_fideliza is protected, a subclass
            // can pass any other IFidelizaDA instead.
            Internal_fideliza(new FidelizaDA());

            //Acceso a la documentación del Add-On
            _UrlAyudaAddon = "https://docs.example/help50c/Content/ADDONS/Tu-eFideliza/guia-uso-addon-TueFideliza.htm";
        }

        protected void Internal_fideliza(IFidelizaDA fidelizaDA)
        {
            this._Error_Message = "";

            this._oFidelizaDA = fidelizaDA;

            // Guarded by a global flag: this block runs only while wl_Puntos converts to false (a
            // null value converts to false), and it ends by storing true under "wl_puntos".
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Puntos")))
            {
                int nCodigoPunto = this._oFidelizaDA.GetPointsCode();
                string tcCodigoEmpresa = EW_GLOBAL._GetVariable("wc_Empresa").ToString();

                // A points code of 0 skips the per-company insert or update, but both hide steps
                // below still run with 0.
                if (nCodigoPunto != 0)
                {
                    string lcValorDato = this._oFidelizaDA.GetValue(tcCodigoEmpresa, nCodigoPunto);
                    // Inserts when the stored value is null, empty or whitespace, and updates
                    // otherwise.
                    if (String.IsNullOrWhiteSpace(lcValorDato))
                    {
                        this._oFidelizaDA.Insert(tcCodigoEmpresa, nCodigoPunto);
                    }
                    else
                    {
                        this._oFidelizaDA.Update(tcCodigoEmpresa, nCodigoPunto);
                    }
                }
                
                EW_GLOBAL.ValorEnClave_VarGlob("wl_puntos", true);

                // HideOpcFlagOld runs only when this global converts to false.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                {
                    this._oFidelizaDA.HideOpcFlagOld(nCodigoPunto);
                }

                this._oFidelizaDA.HideOpcOldGestionPuntos(nCodigoPunto);
            }

            // Runs on every construction, outside the guard.
            this._oFidelizaDA.UpdateFactorsNonRevisedPoint();
        }

        #endregion

        #region Métodos

        public override object _Extension(string tcKey)
        {
            object oExtension = null;
            // Keys match case-insensitively after trimming; an unknown key returns null, and each
            // call creates a new extension object.
            tcKey = tcKey.ToLower().Trim();

            switch (tcKey)
            {
                case "albaranventa":
                    oExtension = new ExtDocVenta_Fideliza();
                    break;
                case "pedidoventa":
                    oExtension = new ExtPediven_Fideliza();
                    break;
                case "clientes":
                    oExtension = new ManteExtCliente_Fideliza();
                    break;
                case "empresa":
                    oExtension = new ManteExtEmpresa_Fideliza();
                    // Kept so _Configuracion and the frmempresa binding can reach its _Mante; a
                    // later "empresa" call replaces it.
                    _oExtensionManteEmpresa = (_ExtensionMante)oExtension;
                    break;
            }
            return oExtension;
        }

        public override void _BindForm(string tcNombreForm, IFormBase toForm)
        {
            tcNombreForm = tcNombreForm.ToLower().Trim();
            // Generic maintenance forms are routed by their _Pantalla value, which is used as is
            // without lower-casing, so it only matches a case below if it is already lowercase.
            if (tcNombreForm == "formmante")
            {
                tcNombreForm = toForm._Pantalla;
            }
            
            switch (tcNombreForm)
            {
                // Both cash collection form names get a CobroFideliza and then a CobroRegalo
                // binding.
                case "frmcobroscaja":
                case "frmcobroscajamultiples":
                    new CobroFideliza()._BindForm(toForm);
                    new CobroRegalo()._BindForm(toForm);
                    break;
                case "frmtraspaso":
                    // The cast to FormBase throws if the form is some other IFormBase
                    // implementation.
                    new TraspasoPedidoAlbaran()._BindForm((FormBase)toForm);
                    break;
                case "frmtraspasotickets2facturas":
                    new TraspasoTickets2Facturas()._BindForm((FormBase)toForm);
                    break;
                //Formulario de configuración de empresas
                case "frmempresa":
                    try
                    {
                        // If the tab control is not found the form is left unchanged; any
                        // exception while building the tab is logged and not propagated.
                        ewtabcontrol oTabControlModulos = (ewtabcontrol)toForm._FindControl("ewtabcontrolModulos");
                        if (oTabControlModulos != null)
                        {
                            //"Tu eFideliza"
                            ewTabPage oTabPageTuEFidelizaConfig = new ewTabPage();
                            oTabPageTuEFidelizaConfig.Text = this._Nombre2.Trim();
                            // Refreshes the configuration's mante from the company extension, so
                            // "empresa" must have been requested through _Extension before this
                            // form binds.
                            this._Configuracion._ewMante = (ewMante)_oExtensionManteEmpresa._Mante;     //Obtenemos la configuración de la pestaña de empresa
                            this._Configuracion._Visible = true;
                            oTabPageTuEFidelizaConfig.Font = new System.Drawing.Font("Arial", 8);
                            oTabPageTuEFidelizaConfig.Controls.Add(this._Configuracion._Visual);
                            oTabPageTuEFidelizaConfig.AutoScroll = true;
                            oTabControlModulos.TabPages.Add(oTabPageTuEFidelizaConfig);
                        }
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                    }
                break;
                case "frmclientes":
                    // The constructor call does the binding; the object is not kept here.
                    new FormManteExtCliente_Fideliza((FormMante)toForm, this);
                break;
            }
        }

        public override bool _Load()
        {
            // Read before base._Load runs; the environment check and the web protocol check follow
            // only if the base load succeeded.
            this._BajaSuscripcion = LICENCIAS._BajaSuscripcion(FIDELIZA._NombreAddOn);
            bool lcRetorno = base._Load();

            if (lcRetorno)
            {
                _FidelizaFuncs._ComprobarEntorno();
                _FidelizaFuncs._ComprobarProtocoloWeb();
            }

            return lcRetorno;
        }

        public override bool _Unload()
        {
            return base._Unload();
        }

        public override bool _Update()
        {
            return base._Update();
        }

        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            bool luReturn = true;
            // The base opening must succeed first; only then is Apertura run against the common
            // database with both codes passed in, and its result becomes the return value.
            luReturn = base._Apertura(tcEjerAnt, tcEjerActual);
            if (luReturn)
            {
                Apertura oApertura = new Apertura(DB.DbComunes, tcEjerAnt, tcEjerActual);
                
                luReturn = oApertura.ProcesarDatosApertura();
            }
            
            return luReturn;
        }

        /// <summary>
        /// These overrides only delegate to the base class and add no behaviour.
        /// </summary>
        public override string _VFP_Open_Form(string tcForm, object[] toParams = null)
        {
            return base._VFP_Open_Form(tcForm, toParams);
        }
        public override string _VFP_Open_Maintenance(string tcForm, string tcCode)
        {
            return base._VFP_Open_Maintenance(tcForm, tcCode);
        }
        public override string _VFP_Run_Function(string tcFunction, object[] toParams = null, bool tlArray = false)
        {
            return base._VFP_Run_Function(tcFunction, toParams, tlArray);
        }

        public override void _SQLEXEC_Before(ref string tcSQL, ref bool tlOk)
        {
            base._SQLEXEC_Before(ref tcSQL, ref tlOk);
        }

        public override void _SQLEXEC_After(ref DataTable tdtResult)
        {
            base._SQLEXEC_After(ref tdtResult);
        }

        /// <summary>
        /// Returns fixed message and caption text through out parameters.
        /// </summary>
        public void MensajeInformativoPuntosArticulo(out string tcMessage, out string tcCaption)
        {
            tcMessage = "Los puntos especificados en este campo no corresponden a la gestión de puntos del add-on de Tu eFideliza y no se tendrán en cuenta en la gestión de puntos.";
            tcCaption = "Módulo Tu eFideliza";
        }

        public void MensajeInformativoPuntosOPCFlag(out string tcMessage, out string tcCaption)
        {
            tcMessage = "Trabajando con el add-on de Fidelización no se puede desactivar la gestión de puntos en ventas.";
            tcCaption = "Atención";
        }

        public bool SerieDocumentalUtilizadaEnModuloPuntos(string tcCodigo, string tcDigitos)
        {
            // The prefix is written literally but equals FIDELIZA._NombreAddOn; for example,
            // digits "01" give the series "TUEFID01", which is then checked against tcCodigo.
            string lcSerie = "TUEFID" + tcDigitos;
            return _FidelizaFuncs.ComprobarSerieDocumentalFideliza(tcCodigo, lcSerie);
        }

        #endregion

    }//End fideliza
}
