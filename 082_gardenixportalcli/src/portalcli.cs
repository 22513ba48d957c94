using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using gardenix.portalcli.Negocio.Enums;
using gardenix.portalcli.Visual.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.nortatro;

namespace gardenix.portalcli
{

    /// <summary>
    /// Add-on entry point. It routes the host's extension and form-binding keys to the classes of
    /// this add-on, loads the menu, and handles install and unload.
    /// </summary>
    public class portalcli : Modulo, IAddonConfig
    {

        #region Campos de Clase
        /// <summary>
        /// Caches the group+user keys that already have their desktop entry. This avoids running
        /// the SQL again on every _Menu call during the session.
        /// </summary>
        private Dictionary<string, string> _dictUsuariosDesktop = new Dictionary<string, string>();
        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene el código del grupo de la empresa de trabajo
        /// </summary>
        private string _cGrupoEmpresaActual { get { return DB.DbComunes.Substring(4, 4); } }

        /// <summary>
        /// Usuario que se tiene logado en sage 50
        /// </summary>
        private string _cUsuarioActual { get { return Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")); } }

        /// <summary>
        /// Devuelve la url del portal
        /// </summary>
        public string _Url { get { return GetUrlPortal(); } }

        public override string Firma { get; set; }
        #endregion

        #region Constructor
        public portalcli()
        {
            UserControlConfigType = typeof(portalcliConfig);
            ModuloConfigType = typeof(gardenix.portalcli.Negocio.Clases.portalcliConfig);
            _UrlAyudaAddon = "https://callevan.callabex/help50c/Content/ADDONS/Mi-Asesoria/guia-uso-addon-mi-asesoria.htm";
        }
        #endregion

        #region Métodos Públicos
        public override object _GetListaPrevia(string tcClass, Type toTipoObjeto, string tcPantalla)
        {
            return null;
        }
        public override object _Extension(string tcKey)
        {
            object lOReturn = base._Extension(tcKey);
            // Keys ignore case and surrounding spaces. Unknown keys keep whatever the base class
            // returned.
            switch (tcKey.ToLower().Trim())
            {
                case "asientos":
                    lOReturn = new gardenix.portalcli.Negocio.Mantes.ExtensionAsientos();
                    break;

                case "facturaventa":
                    lOReturn = new gardenix.portalcli.Negocio.Documentos.ExtensionFacturaVenta();
                    break;

                case "facturacompra":
                    lOReturn = new gardenix.portalcli.Negocio.Documentos.ExtensionFacturaCompra();
                    break;
               
                case "asientosfacturasventa":
                    lOReturn = new gardenix.portalcli.Negocio.Documentos.ExtensionAsientosFacturasVenta();
                    break;
            }
            return lOReturn;

        }
    
        /// <summary>
        /// Same as the overload above, but for maintenance screens that receive the parent IMante.
        /// </summary>
        public override object _Extension(string _key, IMante _mantePrincipal)
        {
            object lOReturn = base._Extension(_key, _mantePrincipal);
            _key = _key.ToLower().Trim();

            switch (_key)
            {                
                case "gruposemp":
                    lOReturn = new gardenix.portalcli.Negocio.Mantes.ManteExpGruposEmp(_mantePrincipal);
                    break;
                case "empresa":
                    lOReturn = new gardenix.portalcli.Negocio.Mantes.ExtensionEmpresa(_mantePrincipal);
                    break;
                case "usuarios":
                    lOReturn = new gardenix.portalcli.Negocio.Mantes.ExtensionUsuario(_mantePrincipal);
                    break;
               
            }
            return lOReturn;
        }
        public override object _ExtensionManteTRel(string _key, IManteTRel _manteTRelPrincipal, int _ordenAddon)
        {
            _key = _key.ToLower().Trim();
            return null;
        }
        /// <summary>
        /// The generic "formmante" form is resolved to its actual screen name before the switch.
        /// The forms created here are not kept; they attach to the given form.
        /// </summary>
        public override void _BindForm(string _nombreForm, IFormBase _formBase)
        {
            _nombreForm = _nombreForm.ToLower().Trim();
            if (_nombreForm == "formmante")
            {
                _nombreForm = _formBase._Pantalla.ToLower().Trim();
            }
            switch (_nombreForm)
            {
                case "frmgruposemp":
                    // This form needs a FormMante, so the cast throws if frmgruposemp is hosted by
                    // another form type.
                    new gardenix.portalcli.Visual.Forms.FormGruposEmpPortalCli((brinoria.formul.Forms.FormMante)_formBase, this);
                    break;
                case "frmdocventatpv":                 
                        new gardenix.portalcli.Visual.Forms.FormDocVentaTpvPortalCli(_formBase);
                    break;

                case "frmdoccomprafactura":
                        new gardenix.portalcli.Visual.Forms.FormDocCompraFacturaPortalCli(_formBase);
                    break;
                case "frmasientos":
                        new gardenix.portalcli.Visual.Forms.FormAsientosPortalCli(_formBase);
                    break;
                case "frmimpalb":
                        new gardenix.portalcli.Visual.Forms.frmImpAlbPortalCli(_formBase);
                    break;
            }
        }
        public override bool _Load()
        {
            var lRetorno = base._Load();
            if (lRetorno)
            {
                // Se cargan las funcionalidades necesarias para el control de estado
                ConnectedControllerEventos();
            }
            return lRetorno;
        }
        public override bool _Unload()
        {
            // Called with no argument, so this only removes the handler. That keeps the controller
            // from calling back into an unloaded add-on.
            SuscripcionConnectedController();
            return base._Unload();
        }
        public override bool _Update()
        {
            return base._Update();
        }

        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            var lRetorno = base._Desinstalar(tcExecute);
            return lRetorno;
        }
        public override bool _Instalar(TipoExecute tcExecute)
        {
            bool lRetorno = false;
            IFeature cloudAddonFeature = null;
            // Install requires the CLOUDID feature. If it is present but disabled, the code tries
            // to enable it, and installs only if that succeeds.
            cloudAddonFeature = CallaBex.S50.Features.FeaturesController.Instance.GetFeatures()
              .Where(f => f._Id == @"CLOUDID")
              .FirstOrDefault();
            if (cloudAddonFeature != null) 
            {
                if (cloudAddonFeature._Enabled ||
                             (!cloudAddonFeature._Enabled && CallaBex.S50.Features.FeaturesController.Instance.SetEnabledFeatured(@"CLOUDID", true, true)))
                {
                    lRetorno = base._Instalar(tcExecute);
                }
                else
                {
                    // If enabling fails, the controller's error message is shown to the user.
                    base._Error_Message = CallaBex.S50.Features.FeaturesController.Instance._ErrorMessage;                   
                }
            }
            else
            {
                base._Error_Message = "Es necesario tener el addon de unificación de cuentas para poder instalar éste addon.";
            }
            return lRetorno;
        }
        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            var lRetorno = base._Apertura(tcEjerAnt, tcEjerActual);
            return lRetorno;
        }

        /// <summary>
        /// Método que carga el menú del addon y predetermina el addon en el escritorio del usuario
        /// </summary>
        public override void _Menu(ToolStripMenuItem toMenu)
        {

            // Si se trata de una línea de menú de una pantalla abierta predeterminamos para que esté siempre visible en el escritorio.
            if (!toMenu.Text.Contains(@"&") && toMenu.Text != "Ejercicios")
            {
                // Key is group + user. The desktop entry is written at most once per pair in each
                // add-on instance, and only stored in the cache after the SQL succeeds.
                var cPredetEscritorio = _cGrupoEmpresaActual + _cUsuarioActual;
                if (!_dictUsuariosDesktop.ContainsKey(cPredetEscritorio))
                {
                    if (PredeterminarDesktopAddonPortal()) _dictUsuariosDesktop[cPredetEscritorio] = cPredetEscritorio;
                }
            }
            // Cargamos menú de Tu Asesoria
            if (toMenu.Name == @"&Herramientas" && toMenu.GetCurrentParent() != null &&
             toMenu.GetCurrentParent().Items.Count > 0 && toMenu.GetCurrentParent().Items[0].Text.Trim() == @"Contabilidad" 
              && toMenu.DropDownItems.ContainsKey("Enlace Asesorías"))
            {
                var TAMenu = toMenu.DropDownItems["Enlace Asesorías"];
                if (TAMenu is ToolStripMenuItem)
                {
                   var lMenuPortalCli = new gardenix.portalcli.Negocio.Clases.MenuPortalCli((ToolStripMenuItem)TAMenu);
                   lMenuPortalCli._CargarMenuPortalCli();  
                }
            }
            base._Menu(toMenu);
        }
        public override List<IOpcFlag> _OpcFlags()
        {
            var llstOpcionesFlags = new List<IOpcFlag>();
            // Publishes the pending and sent export counts as flags. Each flag runs its own query
            // every time this is called.
            IOpcFlag lOpFlag = new OpcFlag() { Codigo = @"PortalCli.GenExcel", Valor =NumGeneracionExcel() };
            llstOpcionesFlags.Add(lOpFlag);
            lOpFlag = new OpcFlag() { Codigo = @"PortalCli.GenExcelUpload", Valor = NumGeneracionExcelUpload() };
            llstOpcionesFlags.Add(lOpFlag);
            return llstOpcionesFlags;
        }
        /// <summary>
        /// Metodo que abre un formulario para recoger/validar las credenciales de Sage50
        /// </summary>
        /// <param name="toAlvilia">Clase comunicación addon portal.</param>
        /// <param name="tlRefrescarEstado">Para refrescar el estado en la config con la clase toAlvilia.</param>
        /// <returns></returns>
        public bool _ShowCredencialesS50(Negocio.Clases.Alvilia toAlvilia, bool tlRefrescarEstado)
        {
            var lRetorno = true;
            using (var frm = new Visual.Forms.FormCredencialesS50(toAlvilia, tlRefrescarEstado))
            {
                frm._ShowDialog();
                // The form is still in scope here, so the ?. never takes effect. Cancel or close
                // returns false.
                lRetorno = frm?.DialogResult == DialogResult.OK;
            }
            return lRetorno;
        }

        /// <summary>
        /// Metodo que abre un formulario para recoger/validar las credenciales de la cuenta de alvilia
        /// </summary>
        /// <param name="tcEmailUsuario">Se pasa por parámetro el email del usuario sage50</param>
        /// <returns></returns>
        public bool _ShowCredencialesAlvilia(string tcEmailUsuario = "")
        {
            // This always returns true. The dialog result is not read, and true is also returned
            // when the main form is not open.
            var lRetorno = true;
            var lForm = Application.OpenForms["frmPrincipal"];
            if (lForm == null)
            {
                return lRetorno;
            }

            // Invoke marshals the dialog onto the UI thread of the main form, so this can be
            // called from a background thread. It blocks until the dialog closes.
            lForm.Invoke((MethodInvoker)(() =>
            {
           
                using (var frm = new Visual.Forms.FormCredencialesAlvilia(tcEmailUsuario))
                {
                    
                    frm.BringToFront();
                    frm.TopMost = true;
                    frm.ShowDialog();
                }
           
            }));



            return lRetorno;
        }
        /// <summary>
        /// Método que abre el formulario de configuración del asistente del addon.
        /// </summary>
        public void _Config()
        {
            using (var frmAsistente = new gardenix.portalcli.Visual.Forms.FormAsistentePortal())
            {
                frmAsistente._ShowDialog();
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Metodo que predetermina el addon en el escritorio del usuario.
        /// </summary>
        /// <returns>True si predetermina correctamente</returns>
        private bool PredeterminarDesktopAddonPortal()
        {
            // Desktop id 3 is the value written for this add-on in usrdeskadd. The IF NOT EXISTS
            // check keeps one row per desktop, user and add-on.
            int lnModulo = 3;
            return DB.SQLExec($@"
                          IF NOT EXISTS(SELECT * FROM {DB.SQLDatabase("COMUNES", "usrdeskadd")} WHERE iddesktop = {DB.SQLString(lnModulo)} 
                                        AND usuario = {DB.SQLString(_cUsuarioActual)} AND addon =  {DB.SQLString(_Nombre)}) 
                             INSERT INTO {DB.SQLDatabase("COMUNES", "usrdeskadd")}
                                          (iddesktop, usuario, addon) 
                             VALUES({DB.SQLString(lnModulo)}, {DB.SQLString(_cUsuarioActual)}, {DB.SQLString(_Nombre)}); ");
        }

        /// <summary>
        /// Metodo que devuelve la url del portal dependiendo del estado de la configuracion del portal
        /// </summary>
        /// <returns>La direccion de la url segun el estado</returns>
        private string GetUrlPortal()
        {
            string lcUrl = string.Empty;

            var lEstado = GetEstadoPortal();
            switch (lEstado)
            {
                case EstadoAddonConfig.AddonNoInstalado:
                    lcUrl = @"https://www.sageconecta.com/inproduct-conector-sage-50";
                    break;
                case EstadoAddonConfig.InstaladoNoConfigurado:
                    lcUrl = @"https://www.sageconecta.com/conector-sage-50";
                    break;
                // Only this state builds a company-specific portal address. If there is no
                // relation or the address is empty, the generic connector page is used.
                case EstadoAddonConfig.UsuarioActivoConCredenciales:
                    var relacionEmp = PORTALCLI._CfgPortalCli._EmpConnect._GetRelacion();
                    if (relacionEmp != null)
                    {
                        lcUrl = PORTALCLI._CfgPortalCli._Alvilia._GetUrlPortalWeb(Convert.ToString(relacionEmp._IdEmpresa), relacionEmp._CIF_Desp, relacionEmp._Emp_Desp);
                    }
                    if (string.IsNullOrWhiteSpace(lcUrl))
                    {
                        lcUrl = @"https://www.sageconecta.com/conector-sage-50";
                    }
                    break;
                case EstadoAddonConfig.UsuarioActivoConCredencialesEmpresaNoConfigurada:
                    lcUrl = @"https://www.sageconecta.com/conector-sage-50";
                    break;
                default:
                    lcUrl = @"https://www.sageconecta.com/conector-sage-50";
                    break;
            }

            return lcUrl;
        }

        /// <summary>
        /// Metodo que obtiene el estado del portal de Sage Connect
        /// </summary>
        /// <returns></returns>
        private EstadoAddonConfig GetEstadoPortal()
        {
            var relacionEmp = PORTALCLI._CfgPortalCli._EmpConnect;
            // With no company relations the result is InstaladoNoConfigurado. AddonNoInstalado and
            // UsuarioActivoConCredencialesEmpresaNoConfigurada are never returned here.
            if (relacionEmp._EmpresasRelacion.Count > 0)
            {
                var tieneCredenciales = string.IsNullOrWhiteSpace(PORTALCLI._CfgPortalCli._CfgUser._UsuarioPortal) == false;
                
                var lRelacion = relacionEmp._GetRelacion();
                // Si el usuario es distinto al guardado o no tiene credenciales, se redirige a login credenciales
                if (lRelacion == null || tieneCredenciales == false)
                {
                    return EstadoAddonConfig.UsuarioActivonSinCredenciales;
                }
                // Credentials without a firm company on the relation count as the same state as
                // having no credentials.
                if (tieneCredenciales && string.IsNullOrWhiteSpace(lRelacion._Emp_Desp))
                {
                    return EstadoAddonConfig.UsuarioActivonSinCredenciales;
                }

                if (tieneCredenciales)
                {
                    return EstadoAddonConfig.UsuarioActivoConCredenciales;
                }
            }                 
            return EstadoAddonConfig.InstaladoNoConfigurado;
        }

        /// <summary>
        /// Metodo que suscribe el evento de comprobar estado del connected controller.
        /// </summary>
        private void ConnectedControllerEventos()
        {
            // The controller is stored in a global variable so only the first add-on load
            // subscribes. Later loads see the variable set and skip this.
            if (EW_GLOBAL._GetVariable("wo_ConnectedControllerPortalCli") == null)
            {
                EW_GLOBAL.ValorEnClave_VarGlob("wo_ConnectedControllerPortalCli", _ConnectedController);
                SuscripcionConnectedController(true);
            }
        }
        /// <summary>
        /// Evento que refresca los datos de estado del control estado.
        /// </summary>
        /// <param name="tlOk">Variable que es devuelta</param>
        private void ConnectedController___ConnectedEvent(ref bool tlOk)
        {
            // The status refresh result is passed back through the ref parameter to the
            // controller.
            tlOk = PORTALCLI._CfgPortalCli._Alvilia._RefreshStatusFichero();
        }

        /// <summary>
        /// Metodo que sucribe o no el control del estado
        /// </summary>
        /// <param name="tlSuscribir">False restean los evento y true los suscribe.</param>
        private void SuscripcionConnectedController(bool tlSuscribir = false)
        {

            object lConnectedController = EW_GLOBAL._GetVariable("wo_ConnectedControllerPortalCli");
            if (lConnectedController != null)
            {
                ConnectedController lController = (ConnectedController)lConnectedController;
                // The handler is always removed before it is added again, so subscribing twice
                // never adds it twice.
                lController._ConnectedEvent -= ConnectedController___ConnectedEvent;
                if (tlSuscribir)
                {
                    lController._ConnectedEvent += ConnectedController___ConnectedEvent;
                }
            }
        }

        /// <summary>
        /// Metodo que devuelve el número de generaciones de  reportes
        /// </summary>
        /// <param name="tnEstado">Estado de envio</param>
        /// <param name="tlEnviado">Si se va a comprobar si la exportación se ha enviado o no</param>
        /// <param name="tlIgual">Si se va a comparar el estado por igual o por mayor o igual</param>
        /// <returns></returns>
        private int NumGeneracion(int tnEstado,bool tlEnviado,bool tlIgual = true)
        {
            int lnExportaciones = 0;
            // With tlIgual false, the comparison becomes >=. NumGeneracionExcelUpload uses that to
            // count FicheroImportadoDespacho and every state with a higher number.
            string lcSql = tlIgual ? "=" : ">="; // cambio Sql estado igual a mayor o igual al estado:
            System.Data.DataTable lDtEjercicios = new System.Data.DataTable();
            // The count covers every company and fiscal year in reg_proceso, not just the current
            // session. If the query fails the result is 0.
            if (DB.SQLExec($@"
                                    Select empresa,ejercicio,estado,enviado
                                    From {DB.SQLDatabase(PORTALCLI._NombreAddOn, "reg_proceso")}
                                    Where estado {lcSql} {DB.SQLString(tnEstado)} and enviado = {DB.SQLString(tlEnviado)} "
              , ref lDtEjercicios) && lDtEjercicios != null)
            {
                lnExportaciones = lDtEjercicios.Rows.Count;
            }

            brinoria.functions.FUNCTIONS._DisposeDatatable(ref lDtEjercicios);
            return lnExportaciones;
        }

        /// <summary>
        /// Metodo que devuelve el número de generaciones de reportes que no se han enviado al portal pero que se han generado
        /// </summary>
        /// <returns>Número de registros pendientes de informes.</returns>
        private int NumGeneracionExcel()
        {
            return NumGeneracion((int)EstadoEnvio.ExportacionSinEnvio, false);
            
        }

        /// <summary>
        /// Metodo que devuelve el número de generaciones de informes que se han generado y enviado correctamente.
        /// </summary>
        /// <returns>Numero de registros enviado informes</returns>
        private int NumGeneracionExcelUpload()
        {           
            // Counts sent records whose state number is at or above FicheroImportadoDespacho. This
            // depends on the numeric order of EstadoEnvio.
            return NumGeneracion((int)EstadoEnvio.FicheroImportadoDespacho, true,false);
        }

        #endregion
    }
}
