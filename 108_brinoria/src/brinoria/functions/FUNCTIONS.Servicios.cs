using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.functions
{
    /// <summary>
    /// Servicios de la aplicación: tareas programadas de Windows, complementos, gestión
    /// documental, actualizaciones, servicios en la nube, correo y cambios de empresa, ejercicio
    /// y grupo.
    /// </summary>
    public static partial class FUNCTIONS
    {
        #region Condiciones y evaluación

        /// <summary>
        /// Evalúa una parte de una condición del menú: "EvaluarCondicion" es la condición propia
        /// de la opción tcId (FunctionsDA.EvaluarCondicion); otro texto es una variable global
        /// lógica (con "!" delante, negada). Si no se puede evaluar se devuelve el resultado anterior.
        /// </summary>
        public static bool _EvaluarCondicionFinal(string tcCondicion, bool tlAnterior, string tcId = "")
        {
            string lcCondicion = (tcCondicion ?? "").Trim();
            bool llNegar = lcCondicion.StartsWith("!");
            if (llNegar)
                lcCondicion = lcCondicion.Substring(1).Trim();
            if (lcCondicion.Length == 0)
                return tlAnterior;

            bool llValor;
            if (lcCondicion.Equals("EvaluarCondicion", StringComparison.OrdinalIgnoreCase))
                llValor = new brinoria.functions.DataAccess.Clases.FunctionsDA().EvaluarCondicion(tcId);
            else
            {
                object loValor = EW_GLOBAL._GetVariable(lcCondicion);
                if (loValor == null)
                    return tlAnterior;
                if (!bool.TryParse(Convert.ToString(loValor), out llValor))
                    llValor = Convert.ToString(loValor).Trim() == ".T." || Convert.ToString(loValor).Trim() == "1";
            }
            return llNegar ? !llValor : llValor;
        }

        #endregion Condiciones y evaluación

        #region Versión de evaluación y licencia

        /// <summary>
        /// True si la licencia es de evaluación y la tabla ya tiene el máximo de registros
        /// permitido (contando las combinaciones distintas de los campos dados, si se indican).
        /// Con tlMostrarMensaje avisa al usuario.
        /// </summary>
        public static bool _Es_Version_Evaluacion(string tcTabla, int tnMaximo = 50, bool tlMostrarMensaje = true, string tcCampos = "")
        {
            if (!LICENCIAS._EsLicenciaParaEvaluacion || string.IsNullOrWhiteSpace(tcTabla))
                return false;
            string lcContar = string.IsNullOrWhiteSpace(tcCampos) ? "COUNT(*)" : "COUNT(DISTINCT " + string.Join(" + ", tcCampos.Split(',').Select(c => "CAST(" + c.Trim() + " AS varchar(50))")) + ")";
            int lnRegistros = Convert.ToInt32(_Valor("SELECT " + lcContar + " FROM " + DB.SQLDatabase("GESTION", tcTabla.Trim())) ?? 0);
            bool llLimite = lnRegistros >= tnMaximo;
            if (llLimite && tlMostrarMensaje)
                _MessageBox(_Mensaje_Evaluacion, "Versión de evaluación", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return llLimite;
        }

        /// <summary>
        /// True si está instalada la característica de Cloud Id (CLOUDID en las características
        /// guardadas de FeaturesController); con ello pone la variable global wl_cloudid, que
        /// también ponen y quitan la instalación y la desinstalación de CloudIdFeature.
        /// </summary>
        public static bool CloudIdActivo()
        {
            bool llActivo = _CaracteristicaInstalada("CLOUDID");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_cloudid", llActivo);
            return llActivo;
        }

        private static bool _CaracteristicaInstalada(string tcId)
        {
            return CallaBex.S50.Features.FeaturesController.Instance.GetFeaturesData().Any(f => f._Id == tcId && f._Enabled);
        }

        /// <summary>Fecha de la última actualización de la aplicación registrada para Cloud Id (fecha mínima si no hay).</summary>
        public static DateTime _GetUpdateSage50DateForCloudId()
        {
            object loFecha = null;
            EW_GLOBAL._GetDbVariable("wd_updatecloudid", ref loFecha);
            return _ObtenerFechaNula(loFecha) ?? DateTime.MinValue;
        }

        #endregion Versión de evaluación y licencia

        #region Tareas programadas de Windows

        private static string _Schtasks(string tcArgumentos, out int tnSalida)
        {
            ProcessStartInfo loInicio = new ProcessStartInfo("schtasks.exe", tcArgumentos)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            try
            {
                using (Process loProceso = Process.Start(loInicio))
                {
                    string lcSalida = loProceso.StandardOutput.ReadToEnd();
                    loProceso.WaitForExit();
                    tnSalida = loProceso.ExitCode;
                    return lcSalida;
                }
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                tnSalida = -1;
                return "";
            }
        }

        /// <summary>True si existe la tarea programada de Windows.</summary>
        public static bool _ExisteTarea(string tcTarea)
        {
            int lnSalida;
            _Schtasks("/Query /TN \"" + tcTarea + "\"", out lnSalida);
            return lnSalida == 0;
        }

        /// <summary>Borra la tarea programada de Windows. True si ya no existe.</summary>
        public static bool _BorrarTarea(string tcTarea)
        {
            int lnSalida;
            if (_ExisteTarea(tcTarea))
                _Schtasks("/Delete /TN \"" + tcTarea + "\" /F", out lnSalida);
            return !_ExisteTarea(tcTarea);
        }

        /// <summary>Borra las tareas programadas cuyo nombre cumple la expresión regular.</summary>
        public static bool _BorrarTareasRegex(string tcPatron)
        {
            int lnSalida;
            string lcLista = _Schtasks("/Query /FO CSV /NH", out lnSalida);
            bool llOk = true;
            foreach (string lcLinea in lcLista.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string lcTarea = lcLinea.Split(',')[0].Trim('"').TrimStart('\\');
                if (Regex.IsMatch(lcTarea, tcPatron ?? ""))
                    llOk &= _BorrarTarea(lcTarea);
            }
            return llOk;
        }

        /// <summary>
        /// Crea (o reemplaza) una tarea programada de Windows, como la pide
        /// Usuario._CrearTareaAutomaticaCustomService: tcComando es el ejecutable seguido de sus
        /// argumentos ("...\\sage50.exe/USUARIO|CLAVE|PANTALLA|..."); mensual en los meses y días del
        /// mes dados, semanal en los días marcados (lunes a domingo) o diaria, a la hora "HH:MM";
        /// como servicio de red, como SYSTEM o como el usuario dado; tnIntervalo (segundos) la
        /// repite. Windows no guarda aquí la descripción. True si se ha creado.
        /// </summary>
        public static bool _CrearTarea(string tcTarea, string tcDescripcion, string tcComando, List<int> toMeses, List<int> toDiasMes, List<bool> toDiasSemana, string tcHorasMinutos, string tcUsuario, bool tlNetworkService, bool tlSystemUser, int tnIntervalo)
        {
            int lnFinExe = (tcComando ?? "").IndexOf(".exe", StringComparison.OrdinalIgnoreCase) + 4;
            string lcPrograma = lnFinExe > 3 ? tcComando.Substring(0, lnFinExe) : tcComando ?? "";
            string lcArgumentos = lnFinExe > 3 ? tcComando.Substring(lnFinExe).Trim() : "";
            string[] laMeses = { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };
            string[] laDias = { "MON", "TUE", "WED", "THU", "FRI", "SAT", "SUN" };
            List<string> loDias = (toDiasSemana ?? new List<bool>()).Select((d, i) => d && i < 7 ? laDias[i] : null).Where(d => d != null).ToList();
            string lcFrecuencia = toMeses != null && toMeses.Count > 0 ? " /SC MONTHLY /M " + string.Join(",", toMeses.Select(m => laMeses[m - 1])) + (toDiasMes != null && toDiasMes.Count > 0 ? " /D " + string.Join(",", toDiasMes) : "")
                                : loDias.Count > 0 ? " /SC WEEKLY /D " + string.Join(",", loDias) : " /SC DAILY";
            string[] laHora = (tcHorasMinutos ?? "").Split(':');
            int lnHora, lnMinuto;
            int.TryParse(laHora[0], out lnHora);
            int.TryParse(laHora.Length > 1 ? laHora[1] : "", out lnMinuto);
            string lcUsuario = tlNetworkService ? "NT AUTHORITY\\NETWORKSERVICE" : tlSystemUser ? "SYSTEM" : tcUsuario;
            string lcArgs = "/Create /TN \"" + tcTarea + "\" /TR \"\\\"" + lcPrograma + "\\\" " + lcArgumentos.Replace("\"", "\\\"") + "\"" + lcFrecuencia +
                            " /ST " + lnHora.ToString("00") + ":" + lnMinuto.ToString("00") +
                            (tnIntervalo > 0 ? " /RI " + Math.Max(1, tnIntervalo / 60) : "") +
                            (string.IsNullOrWhiteSpace(lcUsuario) ? "" : " /RU \"" + lcUsuario + "\"") + " /F";
            int lnSalida;
            _Schtasks(lcArgs, out lnSalida);
            return lnSalida == 0;
        }

        #endregion Tareas programadas de Windows

        #region Complementos (addons)

        /// <summary>True si el complemento (plugin) está activo.</summary>
        public static bool _PluginActivo()
        {
            return EW_GLOBAL._ModuloActivo("PLUGIN");
        }

        /// <summary>True si el complemento virtual está cargado y visible (como lo miran los listados en AddonsManager).</summary>
        public static bool _AddonVirtualVisible(string tcAddon)
        {
            CallaBex.S50.Addons.Virtual.IAddonVirtual loAddon = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(tcAddon) as CallaBex.S50.Addons.Virtual.IAddonVirtual;
            return loAddon != null && loAddon.Visible;
        }

        /// <summary>True si el módulo de integración está activo (con aviso si no y se pide).</summary>
        public static bool _IntegracionModuloActiva(string tcModulo, bool tlMostrarMensaje)
        {
            bool llActivo = EW_GLOBAL._ModuloActivo((tcModulo ?? "").Trim().ToUpper());
            if (!llActivo && tlMostrarMensaje)
                _MessageBox("El módulo " + tcModulo + " no está activo.", "Módulo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return llActivo;
        }

        /// <summary>
        /// Estado de activación de un complemento de varios artículos: LICENCIAS._Modulos guarda el
        /// módulo por el nombre del complemento; vale la vigencia de su complemento relacionado si
        /// el artículo es el de éste, si no la del módulo (como SetupAddons._AddonVigente). Sólo
        /// puede quitar la activación; un complemento sin módulo en la licencia queda como está.
        /// </summary>
        public static void _EstadoActivacionAddonMultiple(string tcAddon, string tcArticulo, ref bool tlActivado)
        {
            brinoria.nortatro.Modulo loModulo;
            if (LICENCIAS._Modulos == null || !LICENCIAS._Modulos.TryGetValue(tcAddon ?? "", out loModulo))
                return;
            bool llRelacionado = loModulo._AddonsRelacionados != null && loModulo._AddonsRelacionados.Count > 0 && !string.IsNullOrWhiteSpace(tcArticulo) && loModulo._AddonsRelacionados[0]._ProductoSagelic == tcArticulo;
            tlActivado = tlActivado && (llRelacionado ? loModulo._AddonsRelacionados[0]._Vigente : loModulo._Vigente);
        }

        /// <summary>
        /// Activa un complemento como SelectorModuloMenu50.ActivarAddon: con su progreso, la
        /// pantalla de complementos en la página de destacados para el complemento y artículo
        /// dados y, tras ella, el aviso de reinicio y el cierre de la aplicación.
        /// </summary>
        public static void _ActivarAddon(string tcNombre, string tcAddon, string tcArticulo)
        {
            using (brinoria.formul.Forms.frmProgreso loProgreso = new brinoria.formul.Forms.frmProgreso { _MenuOpcionesBoton = false, _ValorMaximo = 2, _CaptionProgreso = "Activar Add-on " + tcNombre })
            {
                loProgreso._Show();
                loProgreso._PerformStep();
                using (sage._50.Forms.frmSetupAddons loSetup = new sage._50.Forms.frmSetupAddons(brinoria.enumerations.PaginaSeleccionAddons.Destacados, tcAddon, tcArticulo, false))
                    loSetup._ShowDialog();
                loProgreso._PerformStep();
                _MessageBox("Se han realizado cambios en los Add-ons y es necesario reiniciar la aplicación." + Environment.NewLine
                            + Environment.NewLine + "Para el correcto funcionamiento es necesario reiniciar la aplicación de todos los terminales."
                            , "Activación de Add-ons", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                _CerrarAplicacion();
            }
        }

        /// <summary>Dirección de contratación de un complemento (artículo como parámetro).</summary>
        public static string _URLAddonsContratar(string tcUrl, string tcArticulo)
        {
            string lcUrl = (tcUrl ?? "").Trim();
            if (lcUrl.Length == 0)
                return "";
            return lcUrl + (lcUrl.Contains("?") ? "&" : "?") + "articulo=" + Uri.EscapeDataString((tcArticulo ?? "").Trim());
        }

        /// <summary>Actualiza los listados instalados (lo hace <see cref="sage._50.SetupInstalListados"/>).</summary>
        public static string _ActualizarListados()
        {
            return new sage._50.SetupInstalListados()._ActualizarListados();
        }

        /// <summary>Actualiza los complementos instalados (lo hace <see cref="sage._50.SetupInstalAddons"/>).</summary>
        public static string _ActualizarAddons()
        {
            return new sage._50.SetupInstalAddons()._ActualizarAddons();
        }

        /// <summary>
        /// True si la funcionalidad de la red de empresas está activa (la característica EINVOICE
        /// guardada); con ello pone wl_einvoice, la variable de EInvoiceFeature y SageNetworkAddon.
        /// </summary>
        public static bool FeatureSageNetworkActiva()
        {
            bool llActiva = _CaracteristicaInstalada("EINVOICE");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_einvoice", llActiva);
            return llActiva;
        }

        /// <summary>True si la funcionalidad de gastos está activa (wl_expenses, la de SageExpensesAddon).</summary>
        public static bool FeatureSageExpensesActiva()
        {
            bool llActiva = _VarBool("wl_expenses");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_expenses", llActiva);
            return llActiva;
        }

        /// <summary>
        /// True si la instalación está conectada con los servicios en la nube: la conexión guarda
        /// la organización en gruposemp.sn_orgid del grupo principal (SXPEmpresaDA.UpdateGruposEmp).
        /// </summary>
        public static bool InstalacionConectadaSXP()
        {
            return !string.IsNullOrWhiteSpace(Convert.ToString(_Valor("SELECT sn_orgid FROM [ZALLAVIASYS].[dbo].[gruposemp] WHERE codigo = @grupo",
                                                                      "@grupo", GrupoempTools._Obtener_CodGrupoPripal(_Grupo_Actual()))));
        }

        /// <summary>Activa el registro (log) del conector de los servicios en la nube.</summary>
        public static void ActivarLogSXP()
        {
            Sage.DorneNo.Connector.OnPremise.BizRules.Helpers.LoggerHelper.ForceEnableLogging();
        }

        /// <summary>Cambia el gestor de los servicios en la nube de la empresa (lo hace SXPUsuarioBU).</summary>
        public static void CambiarGestorServiciosCloud(string tcEmpresa)
        {
            new CallaBex.S50.TalteTix.Negocio.SXPUsuarioBU().CambiarGestorServiciosCloud(tcEmpresa);
        }

        #endregion Complementos (addons)

        #region Gestión documental

        private static void _GestionDocumental(object toDocumento, string tcMetodo)
        {
            if (toDocumento == null || !EW_GLOBAL._ModuloActivo("GESTDOC"))
                return;
            Type loTipo = _GetType("gardenix.gestdoc.Negocio.Clases.DocumentosGestDoc", false);
            System.Reflection.MethodInfo loMetodo = loTipo?.GetMethod(tcMetodo);
            if (loMetodo == null)
                return;
            loMetodo.Invoke(loMetodo.IsStatic ? null : Activator.CreateInstance(loTipo), new[] { toDocumento });
        }

        /// <summary>Muestra los documentos de gestión documental del registro (si el módulo está activo).</summary>
        public static void _DocumentosGestionDocumental(object toDocumento)
        {
            _GestionDocumental(toDocumento, "_DocumentosGestionDocumental");
        }

        /// <summary>Borra los documentos de gestión documental del registro borrado.</summary>
        public static void _DeleteGestionDocumental(object toDocumento)
        {
            _GestionDocumental(toDocumento, "_DeleteDocumentos");
        }

        /// <summary>Habilita la gestión documental del registro en su formulario.</summary>
        public static void _EnabledGestionDocumental(object toDocumento)
        {
            _GestionDocumental(toDocumento, "_EnabledGestionDocumental");
        }

        #endregion Gestión documental

        #region Actualizaciones y versiones

        /// <summary>
        /// Estado de la última actualización de la aplicación, por la marca "_Actualizando" de la
        /// variable ACTUA_S50: la pone quien lanza la actualización y el instalador la deja en false
        /// al acabar. Sin marca, sin estado.
        /// </summary>
        public static EW_GLOBAL.EstadoActualizacion _Sage50Actualizado()
        {
            object loActualizando;
            if (!_DatosActualizacion(new brinoria.objetos.BusinessNuevaActualizacion()).TryGetValue("_Actualizando", out loActualizando))
                return EW_GLOBAL.EstadoActualizacion.SinEstado;
            return Convert.ToBoolean(loActualizando) ? EW_GLOBAL.EstadoActualizacion.EnProceso : EW_GLOBAL.EstadoActualizacion.Finalizada;
        }

        /// <summary>Deja el estado de actualización sin estado una vez finalizada: quita la marca de ACTUA_S50.</summary>
        public static void _Reiniciar_Sage50Actualizado()
        {
            brinoria.objetos.BusinessNuevaActualizacion loVariable = new brinoria.objetos.BusinessNuevaActualizacion();
            Dictionary<string, object> loDatos = _DatosActualizacion(loVariable);
            object loActualizando;
            if (loDatos.TryGetValue("_Actualizando", out loActualizando) && !Convert.ToBoolean(loActualizando) && loDatos.Remove("_Actualizando"))
                loVariable._UpdateVariable(new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(loDatos));
        }

        private static Dictionary<string, object> _DatosActualizacion(brinoria.objetos.BusinessNuevaActualizacion toVariable)
        {
            DataTable ldtVariable = new DataTable();
            string lcError;
            Dictionary<string, object> loDatos = toVariable._DatatableVersionVariable(ref ldtVariable) && ldtVariable.Rows.Count > 0
                ? _DeserialiceJSON<Dictionary<string, object>>(Convert.ToString(ldtVariable.Rows[0]["VALOR"]), out lcError) : null;
            return loDatos ?? new Dictionary<string, object>();
        }

        /// <summary>True si hay una actualización en curso del tipo dado.</summary>
        public static bool _Ejecutando_Actualizacion(string tcTipo)
        {
            return Process.GetProcessesByName(string.IsNullOrWhiteSpace(tcTipo) ? "sage.50.update" : tcTipo.Trim()).Length > 0 ||
                   _Sage50Actualizado() == EW_GLOBAL.EstadoActualizacion.EnProceso;
        }

        /// <summary>Versión disponible para actualizar publicada por los servicios web.</summary>
        public static string _VersionActualizarSage50WebService()
        {
            Dictionary<string, object> loInfo = _VersionActualizarSage50WebServiceInfo();
            object loVersion;
            return loInfo.TryGetValue("version", out loVersion) ? Convert.ToString(loVersion) : "";
        }

        /// <summary>Información de la versión disponible para actualizar (versión, fecha...).</summary>
        public static Dictionary<string, object> _VersionActualizarSage50WebServiceInfo()
        {
            string lcRespuesta = _GetConfig("version");
            string lcError;
            Dictionary<string, object> loInfo = string.IsNullOrWhiteSpace(lcRespuesta) ? null : _DeserialiceJSON<Dictionary<string, object>>(lcRespuesta, out lcError);
            return loInfo ?? new Dictionary<string, object>();
        }

        /// <summary>Datos de un servicio web de la aplicación deserializados al tipo dado.</summary>
        public static T _WebServicesS50Load<T>(string tcServicio, out string tcError)
        {
            tcError = "";
            string lcRespuesta = Realizar_Peticion_Web(_UrlServicios() + (tcServicio ?? "").TrimStart('/'), ref tcError, true);
            if (!string.IsNullOrEmpty(tcError))
                return default(T);
            return _DeserialiceJSON<T>(lcRespuesta, out tcError);
        }

        /// <summary>Versión de los modelos fiscales instalados.</summary>
        public static string _VersionModelosFiscalsVFP()
        {
            string lcError;
            return _GetFileVersion(_RutaLibreria("CallaBex.S50.Modelos"), out lcError);
        }

        /// <summary>Sabor (edición) de la aplicación instalada.</summary>
        public static string _ObtenerSabor()
        {
            return Convert.ToString(EW_GLOBAL._SaborCallevan);
        }

        /// <summary>
        /// Comprueba que el motor de base de datos tenga al menos la versión dada; si no, anota en
        /// COMUNES (AVISO_MOTORSQL) el día del primer aviso y avisa de los días que quedan de los
        /// tnDiasAviso; pasados, avisa y cierra la aplicación si se pide.
        /// </summary>
        public static void EvaluarRequisitosMotorBaseDeDatos(string tcVersionMinima, int tnDiasAviso, bool tlCerrar)
        {
            string lcVersion = DB.VersionSQLServer;
            if (string.IsNullOrWhiteSpace(lcVersion) || _ConvertVersionToNumber(lcVersion) >= _ConvertVersionToNumber(tcVersionMinima))
                return;

            string lcPrimerAviso = "";
            DateTime ldPrimerAviso;
            if (!EW_GLOBAL._GetDbVariableString("AVISO_MOTORSQL", ref lcPrimerAviso) ||
                !DateTime.TryParseExact(lcPrimerAviso, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ldPrimerAviso))
            {
                ldPrimerAviso = DateTime.Today;
                EW_GLOBAL._SaveDbVariable("AVISO_MOTORSQL", ldPrimerAviso.ToString("yyyyMMdd"));
            }
            int lnDias = tnDiasAviso - (DateTime.Today - ldPrimerAviso).Days;
            string lcMensaje = "La versión del motor de base de datos (" + lcVersion + ") es inferior a la mínima requerida (" + tcVersionMinima + ").";
            if (lnDias > 0 || !tlCerrar)
            {
                _MessageBox(lcMensaje + (lnDias > 0 ? " Dispone de " + lnDias + " días para actualizarlo." : ""), "Requisitos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _MessageBox(lcMensaje + " Es necesario actualizarlo para seguir trabajando.", "Requisitos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            _CerrarAplicacion();
        }

        /// <summary>Ejecuta el diagnóstico de la normativa antifraude (pantalla del diagnosticador).</summary>
        public static void DiagnosticadorLeyAntifraude()
        {
            _Ejecutar_Formulario("brinoria.ewbase.Forms.frmLeyAntifraude", null, true, true);
        }

        /// <summary>
        /// Abre la ficha de la empresa dada en la página indicada: "página,subpágina" del
        /// formulario de empresa (p.ej. "tpModulos,FACTUCERT" o "tpContabilidad,tabContabilidadSII").
        /// </summary>
        public static void _Ejecutar_Empresa(string tcEmpresa, string tcPagina)
        {
            string[] laPagina = (tcPagina ?? "").Split(',');
            brinoria.empresa.Empresa loEmpresa = new brinoria.empresa.Empresa();
            loEmpresa._Codigo = (tcEmpresa ?? "").Trim();
            loEmpresa._TabSeleccionado = laPagina[0].Trim();
            loEmpresa._SubPaginaSeleccion = laPagina.Length > 1 ? laPagina[1].Trim() : "";
            loEmpresa._Load();
            loEmpresa._Show();
        }

        /// <summary>True si se puede usar el control web moderno; si no y se pide, avisa.</summary>
        public static bool _CanUseWebView(bool tlMostrarMensaje)
        {
            bool llOk = Type.GetType("Microsoft.Web.WebView2.WinForms.WebView2, Microsoft.Web.WebView2.WinForms", false) != null || !string.IsNullOrEmpty(_RutaLibreria("Microsoft.Web.WebView2.WinForms"));
            if (!llOk && tlMostrarMensaje)
                _MessageBox("No está disponible el componente de navegación web (WebView2).", "Navegador", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return llOk;
        }

        /// <summary>
        /// Mensaje publicado para mostrar en el panel de avisos. False si lo hay: el panel lo pone
        /// entonces en lugar de su texto.
        /// </summary>
        public static bool _MensajeWebView(ref string tcMensaje)
        {
            tcMensaje = _GetConfig("mensaje");
            return string.IsNullOrWhiteSpace(tcMensaje);
        }

        #endregion Actualizaciones y versiones

        #region Uso, encuestas y avisos

        /// <summary>
        /// Envía el uso de una pantalla (código, tipo y ejercicio) al servicio de datos de uso
        /// (datosUsoModelos/ de los servicios web), cifrado como lo envía el depósito de cuentas
        /// (DepositoCuentas.EnviarDatosUsoDepositoCuentas); la respuesta no se comprueba.
        /// </summary>
        public static void _EnviarDatosUsoPantalla(string tcPantalla, string tcTipo, string tcDatos)
        {
            DatosUsoModelos loDatos = new DatosUsoModelos { Licencia = LICENCIAS._Licencia, Modelo = tcPantalla, Tipo = tcTipo, Ejercicio = tcDatos };
            string lcDatos = new brinoria.functions.Clases.Criptografia().EncriptaSimetricaAES(new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(loDatos), "<AES_KEY>");
            string lcError;
            _WebServicePost(_Var("wc_ServicesSage50_WS") + "datosUsoModelos/", lcDatos, out lcError);
        }

        /// <summary>Identificador del usuario para las encuestas del proceso de bienvenida.</summary>
        public static string _UsuarioEncuestasOnBoarding()
        {
            return _Md5(_Codigo_Licencia() + "|" + _Var("wc_usuario")).ToUpper();
        }

        /// <summary>Muestra la encuesta de satisfacción si el proceso de bienvenida la tiene pendiente.</summary>
        public static void _ShowNPSOnboarding()
        {
            CallaBex.Onboarding.Interfaces.INPS loNPS = LeerConfigIni("[ENCUESTAS]").Trim().ToUpper() == "SI" ? _OnBoardingController()._NPS : null;
            if (loNPS != null && loNPS._MustSHowNPSPoll())
                _Ejecutar_Formulario("brinoria.formul.Forms.frmNPS", null, true, false);
        }

        /// <summary>
        /// Muestra los equipos de la instalación que no cumplen los requisitos de la aplicación
        /// (ValidaFramework48._GetTerminalesNoCompatibles) en la rejilla de terminales que muestra
        /// la consola de administración, en una pantalla de rejilla con su mensaje.
        /// </summary>
        public static void _ShowOrdenadoresNoCompatibles()
        {
            brinoria.objetos.UserControls.gridTerminalNoCompatible loTerminales = new brinoria.objetos.UserControls.gridTerminalNoCompatible();
            using (brinoria.formul.Forms.frmGridSimpleGenerico loLista = new brinoria.formul.Forms.frmGridSimpleGenerico(loTerminales._Mantegrid))
            {
                loLista._Titulo = "Ordenadores no compatibles";
                loLista._MensajeOrdenadoresNoCompatibles = $"Ordenadores no compatibles que han accedido a la aplicación en los últimos { sage._50.ValidaFramework48._DiasMaximoSinAcceder }  Días.";
                loLista._DataTable = loTerminales._tablaTerminales;
                loLista.ShowDialog();
            }
        }

        /// <summary>
        /// Añade una notificación si no hay copia de seguridad programada del grupo, ni la suya ni
        /// la de todos los grupos de su grupo principal (con los nombres que les da GrupoEmpresa).
        /// </summary>
        public static void _ComprobarNotificacionCopiaProgramada()
        {
            if (!_ExisteTarea("Copia de seguridad programada para el Grupo de Empresas " + _Grupo_Actual()) &&
                !_ExisteTarea("Copia de seguridad programada para Todos los Grupos de Empresas del grupo principal " + GrupoempTools._Obtener_CodGrupoPripal(_Grupo_Actual()).Trim()))
                _NotificacionOnBoarding("Cfg. Copias programadas", "Copias de seguridad no activadas", "No tiene programada ninguna copia de seguridad automática del grupo " + _Grupo_Actual() + ".", "", "brinoria.objetos", "Notificador", "warning", false);
        }

        /// <summary>
        /// Vacía la tabla de registros en uso del puesto (al salir o reiniciar): EnUsoDA guarda en
        /// TERMINAL el puesto (wc_terminal_server) seguido de un espacio y la hora del bloqueo.
        /// </summary>
        public static void _Vaciar_Tabla_En_Uso()
        {
            _Ejecuta("DELETE FROM " + DB.SQLDatabase("COMUNES", "EN_USO") + " WHERE terminal LIKE @terminal", "@terminal", _Var("wc_terminal_server") + " %");
        }

        /// <summary>Vacía la caché de facturas de 9 dígitos por empresa y ejercicio (EmpresaSeriesFacturacion).</summary>
        public static void ClearCacheFacturas9()
        {
            brinoria.empresa.FacturasNueveDigitosCache.Instance.Clear();
        }

        /// <summary>Conecta la instalación a los servicios en la nube tras crear la empresa.</summary>
        public static void PlusToSage50()
        {
            EW_GLOBAL._SaveDbVariable("wl_conectadosxp", true, "L");
        }

        #endregion Uso, encuestas y avisos

        #region Comunicados y correo

        /// <summary>Estilos CSS del editor de comunicados (fichero de la instalación).</summary>
        public static string _GetStylesCKEditor()
        {
            return _ReadFile(Path.Combine(GetSage50Path(), "CKEditor", "contents.css"));
        }

        /// <summary>Plantillas de comunicados (código, nombre, tipo de envío y asunto, los campos de su buscador).</summary>
        public static DataTable _ObtenerDtPlantillasComunicados()
        {
            return _Consulta("SELECT codigo, nombre, tipo_envio, asunto FROM " + DB.SQLDatabase("GESTION", "PLTCOMU") + " ORDER BY codigo");
        }

        /// <summary>Fila de la plantilla de comunicados (null si no existe).</summary>
        public static DataRow _ObtenerRegPlantillaComunicado(string tcCodigo)
        {
            DataTable ldt = _Consulta("SELECT * FROM " + DB.SQLDatabase("GESTION", "PLTCOMU") + " WHERE codigo = @codigo", "@codigo", tcCodigo ?? "");
            return ldt.Rows.Count > 0 ? ldt.Rows[0] : null;
        }

        /// <summary>
        /// Cargos de contacto no estándar (los que no son del enumerado TiposCargos, como los
        /// excluye la lista de cargos del contacto) de clientes (0), proveedores (1) o cuentas
        /// contables (2, clientes y proveedores).
        /// </summary>
        public static List<string> _GetCargosNoStandar(int tnTipo)
        {
            string lcSql = "SELECT DISTINCT cargo FROM " + DB.SQLDatabase("GESTION", tnTipo == 1 ? "CONT_PRO" : "CONT_CLI") + " WHERE ISNULL(cargo, '') <> ''";
            DataTable ldt = _Consulta(tnTipo == 2 ? lcSql + " UNION " + lcSql.Replace("CONT_CLI", "CONT_PRO") : lcSql);
            List<string> loEstandar = Enum.GetValues(typeof(brinoria.cliente.Cliente.ContacTelefs.TiposCargos)).Cast<Enum>().Select(e => e._GetEnumDescription()).ToList();
            return ldt.AsEnumerable().Select(r => Convert.ToString(r[0]).Trim()).Where(c => !loEstandar.Contains(c)).ToList();
        }

        /// <summary>
        /// Destinatarios (TipoDestinatarios: clientes 2, proveedores 3, clientes potenciales 4,
        /// vendedores 6, cuentas contables 7, usuarios 8) con los comunicados bloqueados por email
        /// (0) o por correo (1): codigo, bloqueado y fechabloqueo, de los campos nocomuema/fbloqnoema
        /// o nocomucar/fbloqnocar que lee DestinatariosBase.
        /// </summary>
        public static DataTable _GetCliProBloqComu(int tnTipoDestinatarios, int tnTipoEnvio)
        {
            string lcTipo = tnTipoEnvio == 0 ? "ema" : "car";
            Func<string, string, string> loSelect = (b, t) => "SELECT codigo, nocomu" + lcTipo + " AS bloqueado, fbloqno" + lcTipo + " AS fechabloqueo FROM " + DB.SQLDatabase(b, t) + " WHERE nocomu" + lcTipo + " = 1";
            return _Consulta(tnTipoDestinatarios == 3 ? loSelect("GESTION", "PROVEED") : tnTipoDestinatarios == 4 ? loSelect("GESTION", "PRCLIENT") : tnTipoDestinatarios == 6 ? loSelect("GESTION", "VENDEDOR")
                           : tnTipoDestinatarios == 8 ? loSelect("COMUNES", "USUARIOS") : tnTipoDestinatarios == 7 ? loSelect("GESTION", "CLIENTES") + " UNION ALL " + loSelect("GESTION", "PROVEED") : loSelect("GESTION", "CLIENTES"));
        }

        /// <summary>Guarda el registro de un envío de correo (lo hace FunctionsDA).</summary>
        public static void GuardarLogEnvioEmail(string tcUsuario, string tcEmailOrigen, string tcEmailDestino, string tcMensaje, string tcEmpresa, string tcCliente = "", string tcProveedor = "", string tcResumen = "", List<string> toFicherosAdjuntos = null, string tcTipo = "")
        {
            new brinoria.functions.DataAccess.Clases.FunctionsDA().GuardarLogEnvioEmail(tcUsuario, tcEmailOrigen, tcEmailDestino, tcMensaje, tcEmpresa, tcCliente, tcProveedor, tcResumen, toFicherosAdjuntos, tcTipo);
        }

        /// <summary>
        /// Envía un correo directamente con la cuenta de la configuración dada (las claves de
        /// SendMail: email, nombremail, smtp, puertosmtp, usuariosmtp, passwordsmtp, ssl, firma,
        /// rutafirma, tipoconexion, almacentokens) o, sin ella, con la del usuario tcUsuario (el
        /// activo si no se indica): por SMTP o, según el tipo de conexión de la cuenta, por
        /// Microsoft (1) o Google (2) con SendMailOAuth2, con las credenciales que guardó su
        /// configuración (EmailConfig). Guarda el registro del envío; el error queda en tcError.
        /// </summary>
        public static bool _Send_Direct_Email(List<string> toDestinos, string tcAsunto, string tcCuerpo, ref string tcError, brinoria.usuario.DataAccess.IUsuarioDA toUsuarioDA, brinoria.functions.DataAccess.Interfaces.IFunctionsDA toFunctionsDA,
                                              List<string> toAdjuntos, string tcCliente, string tcProveedor, string tcResumen, List<string> toCopias, Dictionary<string, object> toConfig, string tcUsuario, List<string> toCopiasOcultas)
        {
            try
            {
                Dictionary<string, object> loConfig = toConfig;
                if (loConfig == null)
                {
                    brinoria.usuario.Usuario loUsuario = string.IsNullOrWhiteSpace(tcUsuario) ? brinoria.usuario.Usuario._This : new brinoria.usuario.Usuario(tcUsuario.Trim(), toUsuarioDA ?? new brinoria.usuario.DataAccess.UsuarioDA());
                    loConfig = new Dictionary<string, object>
                    {
                        { "email", loUsuario._Mail }, { "nombremail", loUsuario._NombreMail }, { "smtp", loUsuario._Smtp }, { "usuariosmtp", loUsuario._UserMail },
                        { "passwordsmtp", loUsuario._ClaveMail }, { "puertosmtp", loUsuario._SmtpPort }, { "ssl", loUsuario._CifradoSSL }, { "firma", loUsuario._Firma },
                        { "rutafirma", Path.Combine(_Var("wc_iniservidor"), "email", loUsuario._Codigo.Trim()) }, { "tipoconexion", loUsuario._TipoConexion }, { "almacentokens", "Usuario_" + loUsuario._Codigo.Trim() }
                    };
                }
                Func<string, string> loCfg = k => loConfig.ContainsKey(k) ? Convert.ToString(loConfig[k]).Trim() : "";
                string lcCuerpo = tcCuerpo ?? "";
                if (loCfg("firma").Length > 0 && File.Exists(Path.Combine(loCfg("rutafirma"), loCfg("firma"))))
                    lcCuerpo += "<BR><BR>" + File.ReadAllText(Path.Combine(loCfg("rutafirma"), loCfg("firma")), System.Text.Encoding.GetEncoding("iso-8859-1"));
                int lnTipoConexion;
                int.TryParse(loCfg("tipoconexion"), out lnTipoConexion);
                if (lnTipoConexion == 1 || lnTipoConexion == 2)
                {
                    brinoria.ewbase.Clases.SendMailOAuth2 loOAuth2 = lnTipoConexion == 1 ? new brinoria.ewbase.Clases.SendMailOAuth2Microsoft() : new brinoria.ewbase.Clases.SendMailOAuth2Google();
                    loOAuth2.Opcion = loCfg("almacentokens");
                    loOAuth2._PersistenciaCredenciales = loOAuth2.Opcion == "CopiaSeg" ? brinoria.ewbase.Clases.SendMailOAuth2.PersistanceCredentials.FicheroIni : brinoria.ewbase.Clases.SendMailOAuth2.PersistanceCredentials.BBDD;
                    loOAuth2.From = Tuple.Create(loCfg("email"), loCfg("nombremail"), System.Text.Encoding.UTF8);
                    loOAuth2.To = toDestinos;
                    loOAuth2.Cc = toCopias;
                    loOAuth2.Bcc = toCopiasOcultas;
                    loOAuth2.Attachments = (toAdjuntos ?? new List<string>()).Where(File.Exists).ToList();
                    loOAuth2.Subject = tcAsunto ?? "";
                    loOAuth2.Body = lcCuerpo;
                    loOAuth2.IsBodyHtml = true;
                    if (!loOAuth2.Enviar())
                    {
                        tcError = loOAuth2._ErrorMessage;
                        return false;
                    }
                }
                else
                {
                    using (System.Net.Mail.MailMessage loMensaje = new System.Net.Mail.MailMessage())
                    using (System.Net.Mail.SmtpClient loSmtp = new System.Net.Mail.SmtpClient(loCfg("smtp")))
                    {
                        loMensaje.From = new System.Net.Mail.MailAddress(loCfg("email"), loCfg("nombremail"));
                        foreach (string lcDestino in (toDestinos ?? new List<string>()).Where(d => !string.IsNullOrWhiteSpace(d))) loMensaje.To.Add(lcDestino);
                        foreach (string lcCopia in (toCopias ?? new List<string>()).Where(d => !string.IsNullOrWhiteSpace(d))) loMensaje.CC.Add(lcCopia);
                        foreach (string lcOculta in (toCopiasOcultas ?? new List<string>()).Where(d => !string.IsNullOrWhiteSpace(d))) loMensaje.Bcc.Add(lcOculta);
                        foreach (string lcAdjunto in (toAdjuntos ?? new List<string>()).Where(File.Exists)) loMensaje.Attachments.Add(new System.Net.Mail.Attachment(lcAdjunto));
                        loMensaje.Subject = tcAsunto ?? "";
                        loMensaje.Body = lcCuerpo;
                        loMensaje.IsBodyHtml = true;
                        int lnPuerto;
                        if (int.TryParse(loCfg("puertosmtp"), out lnPuerto)) loSmtp.Port = lnPuerto;
                        loSmtp.EnableSsl = loCfg("ssl").ToLower() == "true";
                        if (loCfg("usuariosmtp").Length > 0)
                            loSmtp.Credentials = new System.Net.NetworkCredential(loCfg("usuariosmtp"), loCfg("passwordsmtp"));
                        loSmtp.Send(loMensaje);
                    }
                }
                (toFunctionsDA ?? new brinoria.functions.DataAccess.Clases.FunctionsDA()).GuardarLogEnvioEmail(tcUsuario, loCfg("email"), string.Join(";", toDestinos ?? new List<string>()), tcAsunto, _Var("wc_empresa"), tcCliente, tcProveedor, tcResumen, toAdjuntos);
                return true;
            }
            catch (System.Net.Mail.SmtpException ex)
            {
                tcError = _CheckSmtpException(null, ex);
                return false;
            }
            catch (Exception ex)
            {
                tcError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Envía por correo el informe exportado, como los documentos (DocPrint._SendEmail): con
        /// tlEnviar lo envía sin mostrar el correo; sin él abre el correo con el fichero adjunto
        /// para completarlo (el formulario de correo o el cliente de correo del equipo).
        /// </summary>
        public static void _SendEmail(brinoria.ewbase.Clases.ReportTPV toReport, string tcFichero, string tcEmail = "", string tcAsunto = "", string tcCuerpo = "", bool tlEnviar = false)
        {
            brinoria.ewbase.Clases.SendMail loSendMail = new brinoria.ewbase.Clases.SendMail
            {
                _Subject = tcAsunto ?? "",
                _Body = tcCuerpo ?? "",
                _Attachments = new List<string> { tcFichero },
                _ShowEmailForm = !tlEnviar
            };
            loSendMail._StringToEmails(tcEmail ?? "");
            if (!loSendMail._Send() && !string.IsNullOrWhiteSpace(loSendMail._Error_Message))
                _MessageBox(loSendMail._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
        }

        #endregion Comunicados y correo

        #region Datos generales

        /// <summary>
        /// Territorios del suministro inmediato de información, numerados como el territorio de la
        /// empresa (_SIITerri) y TipoTerritorio: 0 territorio común a 5 Canarias, con la sigla de su
        /// hacienda (las de ewComboTerritoriosSII) y su estado (1, en uso); ningún fichero lee el
        /// artículo, que queda vacío.
        /// </summary>
        public static DataTable _GetTerritoriosSII()
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("codigo", typeof(int));
            ldt.Columns.Add("nombre", typeof(string));
            ldt.Columns.Add("articulo", typeof(string));
            ldt.Columns.Add("estado", typeof(int));
            ldt.Columns.Add("sigla", typeof(string));
            for (int i = (int)brinoria.contabilidad.TipoTerritorio.TerritorioComun; i <= (int)brinoria.contabilidad.TipoTerritorio.Canarias; i++)
                ldt.Rows.Add(i, _GetEnumDescription((brinoria.contabilidad.TipoTerritorio)i), "", 1, brinoria.objetos.ewComboTerritoriosSII._aSiglas[i]);
            return ldt;
        }

        /// <summary>Nombre de la provincia por su código (dos dígitos).</summary>
        public static string _GetProvinciaFromCodigoProvincia(string tcCodigo)
        {
            return Convert.ToString(_Valor("SELECT nombre FROM " + DB.SQLDatabase("COMUNES", "PROVINCIAS") + " WHERE codigo = @codigo", "@codigo", (tcCodigo ?? "").Trim().PadLeft(2, '0'))).Trim();
        }

        /// <summary>Código del país (tabla de países) por su código ISO de dos letras.</summary>
        public static string _Pais_Letra_To_Codigo(string tcLetras)
        {
            return Convert.ToString(_Valor("SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "PAISES") + " WHERE letra = @letra", "@letra", (tcLetras ?? "").Trim().ToUpper())).Trim();
        }

        /// <summary>Coordenadas, provincia y municipio de una dirección (lo hace OpenStreetMap).</summary>
        public static bool _GetCoordenadas(string tcBusqueda, out string tcLongitud, out string tcLatitud, out string tcProvincia, out string tcMunicipioCP, out string tcError)
        {
            return new OpenStreetMap().GetCoordenadas(tcBusqueda, out tcLongitud, out tcLatitud, out tcProvincia, out tcMunicipioCP, out tcError);
        }

        /// <summary>Abre una factura electrónica con el visor del equipo. True si existe.</summary>
        public static bool VisualizarFacturaElectronica(string tcFichero)
        {
            if (!File.Exists(tcFichero))
                return false;
            _OpenUrl(tcFichero);
            return true;
        }

        /// <summary>
        /// Firma (huella) del certificado instalado en el almacén del usuario cuyo titular y emisor
        /// tienen los nombres dados (los nombres simples con que los guarda la configuración de
        /// certificados, CRTF_NOM y CRTF_FAC); "" si no hay.
        /// </summary>
        public static string _ObtenerFirmaCertificadosAEAT(string tcNombre, string tcEmisor)
        {
            using (System.Security.Cryptography.X509Certificates.X509Store loAlmacen = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser))
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2 loCertificado = _GetCertificatesList(loAlmacen)
                    .FirstOrDefault(c => c.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false).Trim() == (tcNombre ?? "").Trim() &&
                                         c.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, true).Trim() == (tcEmisor ?? "").Trim());
                return loCertificado == null ? "" : loCertificado.Thumbprint;
            }
        }

        #endregion Datos generales

        #region Cambios de empresa, ejercicio y grupo

        /// <summary>Asistente de configuración de la empresa (frmEmpresaAsistente).</summary>
        public static void _AsistenteEmpresa(brinoria.empresa.Empresa toEmpresa)
        {
            new brinoria.ewbase.Forms.frmEmpresaAsistente(toEmpresa)._ShowDialog();
        }

        /// <summary>
        /// Tras un cambio de licencia, cambia la contraseña del usuario de la base de datos por la
        /// de la licencia nueva (PasswordSql._ChangePasswordLicencia); tcLicenciaAnt es la licencia
        /// anterior, con la que se entra como administrador. Ningún llamador muestra qué pide
        /// tlGuardar. True si se ha cambiado.
        /// </summary>
        public static bool _CambiarPasswordSql(string tcLicenciaAnt, bool tlGuardar = true)
        {
            return new brinoria.formul.Clases.PasswordSql()._ChangePasswordLicencia(tcLicenciaAnt);
        }

        /// <summary>
        /// Elige otra empresa de trabajo en la pantalla de selección de empresa (SEL_EMP), que
        /// comprueba el acceso del usuario y cambia con Usuario._Cambiar_Empresa (EW_GLOBAL._Empresa,
        /// diccionarios, config.ini, complementos). Sin otra empresa, la pantalla avisa y se cierra.
        /// </summary>
        public static void CambioEmpresa()
        {
            brinoria.usuario.Forms.frmAccesoEmpresa loForm = new brinoria.usuario.Forms.frmAccesoEmpresa(brinoria.usuario.Usuario._This);
            if (!loForm.IsDisposed)
                loForm._ShowDialog();
        }

        /// <summary>
        /// Elige otro ejercicio de trabajo en la selección de ejercicios del usuario
        /// (Usuario._Show_Ejercicios), que comprueba que la empresa exista en él (si no, pide otra),
        /// y avisa al puente y a los complementos del cambio.
        /// </summary>
        public static void CambioEjercicio()
        {
            if (brinoria.usuario.Usuario._This._Show_Ejercicios())
                PostProcesosCambioGrupoEmpresaEjercicio();
        }

        /// <summary>
        /// Elige otro grupo de empresas en su pantalla de selección (SEL_GRUPOSEMP, la de
        /// GrupoEmpresaSel), que comprueba el usuario y su acceso y cambia con
        /// GrupoEmpresaSel._CambiarGrupo (reconexión, globales, complementos, empresa activa). Desde
        /// la pantalla de inicio de sesión (tlInicio) se llama igual: ésta pone antes el usuario
        /// SUPERVISOR para que se listen todos los grupos.
        /// </summary>
        public static void CambioGrupoEmpresa(bool tlInicio = false)
        {
            new brinoria.usuario.GrupoEmpresaSel()._MostrarFormulario();
        }

        /// <summary>Tras cambiar de grupo, empresa o ejercicio: recarga diccionarios y avisa a los complementos.</summary>
        public static void PostProcesosCambioGrupoEmpresaEjercicio()
        {
            brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.ReCargarDiccionarios();
            EW_GLOBAL._Moneda = _InicializarMoneda();
            ClearCacheFacturas9();
        }

        #endregion Cambios de empresa, ejercicio y grupo
    }
}
