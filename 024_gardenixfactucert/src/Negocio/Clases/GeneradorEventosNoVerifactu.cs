/*
 * Builds a signed event record: it fills an EventoCom with a server-side timestamp and the event
 * type, adds the company, the fiscal data and the data specific to that type, and passes it to
 * FunctionsFactuCert._GenerarXmlFirmarEvento. Callers enter through one of two _CrearEvento
 * overloads, one taking a TipoEventoEnum and one taking a two-digit code string, and both funnel
 * into crearEvento and then gestionParametrosPropiosEvento. All state is static and shared: the
 * data-access object, the last error text in _MensajeError, and the FACTUCERT company fields that
 * the enum overload sets only for the length of an anomaly-detection run. After a successful
 * creation, some event types also ask the module to start its timer.
 */
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.db;
using brinoria.empresa;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System.Globalization;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Static, so every caller shares the data-access instance and the error message; concurrent
    /// calls would overwrite each other's _MensajeError.
    /// </summary>
    public static class GeneradorEventosNoVerifactu
    {

        #region Miembros importados

        /// <summary>
        /// Resolved once, when the type is first used, by asking the injector for the concrete
        /// CertificationDA. The Item08 and Item10 branches use it for all their record lookups, and
        /// GeneradorEventosNoVerifactu_Inyection can replace it.
        /// </summary>
        private static ICertificationDA DataAccess = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<CertificationDA>();

        #endregion Miembros importados

        #region Variables

        /// <summary>
        /// Holds the text of the last failure. crearEvento clears it at the start of each attempt.
        /// The string overload writes it on a validation failure without calling crearEvento, so
        /// callers should read it only right after a call that returned false.
        /// </summary>
        public static string _MensajeError = string.Empty;

        #endregion Variables

        #region Inyecciones de dependencias AOP

        /// <summary>
        /// Replaces the data-access object for every later call, for example with a test double. It
        /// affects only the Item08 and Item10 branches, which are the only ones that query
        /// DataAccess.
        /// </summary>
        public static void GeneradorEventosNoVerifactu_Inyection(ICertificationDA _DataAccess)
        {
            DataAccess = _DataAccess;
        }

        #endregion Inyecciones de dependencias AOP

        #region Métodos

        /// <summary>
        /// Enum entry point. It creates the event, then, unless the event is one of the four
        /// anomaly types, runs anomaly detection, and finally starts the timer when the event
        /// requires it. Detection runs whether creation succeeded or not, and the return value is
        /// only the result of creation.
        /// </summary>
        public static bool _CrearEvento(TipoEventoEnum teCodigoEvento, Dictionary<string, object> dicParametrosEvento, string tcEmpresa = "", Dictionary<string, string> dicDatosFiscales = null)
        {
            // Captured before the event is written, so the detection run started below can take
            // this moment as its starting point and include the event just created.
            DateTime fechaInicio = DateTime.Now;
            // Runs first, so the new event already exists when anomaly detection scans the
            // records.
            bool bCrearEvento = crearEvento(teCodigoEvento, dicParametrosEvento, tcEmpresa, dicDatosFiscales);

            // Los eventos de anomalías no vuelven a lanzar el proceso de detección de anomalías:
            if (teCodigoEvento != TipoEventoEnum.Item03
                && teCodigoEvento != TipoEventoEnum.Item04
                && teCodigoEvento != TipoEventoEnum.Item05
                && teCodigoEvento != TipoEventoEnum.Item06)
            {
                // Only these three types hand their company and fiscal data to the detection run,
                // through FACTUCERT static fields, because _LanzarProcesoDeteccionAnomaliasEventos
                // receives only a start time.
                if (teCodigoEvento == TipoEventoEnum.Item01
                    || teCodigoEvento == TipoEventoEnum.Item02
                    || teCodigoEvento == TipoEventoEnum.Item10)
                {
                    // These static fields are global for the process, so they stay valid only
                    // between this assignment and the reset after the detection call.
                    FACTUCERT._Empresa_Eventos_01_02 = tcEmpresa;
                    FACTUCERT._Empresa_Eventos_01_02_DatosFiscales = dicDatosFiscales;
                }

                // Anomaly-detection pass starting from fechaInicio; any anomaly events it produces
                // come back through this class with anomaly types, which the check above excludes,
                // so the recursion stops after one level.
                FunctionsFactuCert._LanzarProcesoDeteccionAnomaliasEventos(fechaInicio);

                // Cleared for every non-anomaly type, even those that did not set them, so a later
                // detection run cannot inherit a stale company or fiscal dictionary. An exception
                // thrown by the detection call would skip this reset.
                FACTUCERT._Empresa_Eventos_01_02 = "";
                FACTUCERT._Empresa_Eventos_01_02_DatosFiscales = null;
            }

            // The timer is requested only after a successful creation; a failed signing never
            // starts it.
            if (bCrearEvento)
            {
                // Si el evento lo requiere, pedimos lanzamiento de temporizador:
                IniciarTimerSoloSiNoActivo(teCodigoEvento);
            }

            // True only if the XML was generated and signed; on false the reason is in
            // _MensajeError.
            return bCrearEvento;
        }





        /// <summary>
        /// String entry point for two-digit codes. It validates the code, maps it to
        /// TipoEventoEnum, creates the event and requests the timer. Unlike the enum overload it
        /// never runs anomaly detection and never touches the FACTUCERT company fields.
        /// </summary>
        public static bool _CrearEvento(string tcCodigoEvento, Dictionary<string, object> dicParametrosEvento, string tcEmpresa = "", Dictionary<string, string> dicDatosFiscales = null)
        {
            #region Declaración variables
            
            // Whitelist of accepted codes. Matching is exact, so "1" or " 01" is rejected even
            // though it would convert to the same number.
            List<string> _loEventosDesdeUno = new List<string>()
            {
                "01"
                ,"02"
                ,"03"
                ,"04"
                ,"05"
                ,"06"
                ,"07"
                ,"08"
                ,"09"
                ,"10"
            };
            #endregion Declaración variables


            // Control recibido código de evento:
            if (String.IsNullOrWhiteSpace(tcCodigoEvento)) {
                // Returned without calling crearEvento, so this message replaces whatever a
                // previous call left in _MensajeError.
                _MensajeError = "No se ha recibido código de evento a generar.";
                return false;
            }

            // Control código de evento tabulado:
            if (!_loEventosDesdeUno.Contains(tcCodigoEvento)) {
                // Rejects any string not in the list before Convert.ToInt32 runs, so only the
                // listed two-digit strings ever reach the conversion.
                _MensajeError = "Código de evento " + tcCodigoEvento + " no contemplado.";
                return false;
            }

            // Realizamos conversión para poder controlar si está tabuldo:
            int xCodigo = Convert.ToInt32(tcCodigoEvento);
            // Restamos en caso de que sea uno para que coja el Enum correcto:
            if (xCodigo > 0)
                xCodigo--;

            TipoEventoEnum TeCodigo;
            // The enum is looked up by underlying value, one less than the code. For example, "03"
            // gives 3, decremented to 2, and if 2 is a defined value the event becomes that
            // member. An undefined value produces the same "not contemplated" message as an
            // unlisted code.
            if (Enum.IsDefined(typeof(TipoEventoEnum), xCodigo))
                TeCodigo = (TipoEventoEnum)Enum.Parse(typeof(TipoEventoEnum), xCodigo.ToString());
            else
            {
                // Reached only if the enum has no member at the computed value, even though the
                // code passed the whitelist.
                _MensajeError = "Código de evento " + tcCodigoEvento + " no contemplado.";
                return false;
            }


            // Same creation path as the enum overload; company and fiscal data travel only inside
            // the parameter object, not through FACTUCERT.
            bool bCrearEvento = crearEvento(TeCodigo, dicParametrosEvento, tcEmpresa, dicDatosFiscales);

            // Same rule as the enum overload: the timer is requested only when creation succeeded.
            if (bCrearEvento)
            {
                // Si el evento lo requiere, pedimos lanzamiento de temporizador:
                IniciarTimerSoloSiNoActivo(TeCodigo);
            }

            return bCrearEvento;
        }




        /// <summary>
        /// Asks the module object to start its timer for only four event types; all others return
        /// without doing anything. The call on the module carries the same name, which suggests it
        /// does nothing if the timer already runs, but that is not shown here.
        /// </summary>
        private static void IniciarTimerSoloSiNoActivo(TipoEventoEnum teCodigoEvento)
        {
            // Item03, Item05, Item08 and Item09 are the only triggers. Item04, Item06 and Item10
            // never start the timer from here.
            if (
                teCodigoEvento == TipoEventoEnum.Item03
                || teCodigoEvento == TipoEventoEnum.Item05
                || teCodigoEvento == TipoEventoEnum.Item08
                || teCodigoEvento == TipoEventoEnum.Item09
                )
            {
                // _Get_Objeto_Modulo is called on every qualifying event, so a module object must
                // be obtainable whenever these four types are created.
                FACTUCERT._Get_Objeto_Modulo().IniciarTimerSoloSiNoActivo();
            }
        }


        #region Utilidades para eventos de los triggers

        /// <summary>
        /// Shared core of both overloads. It resets the error, stamps the event with the database
        /// server's time, fills the common fields, delegates the type-specific part, then generates
        /// and signs. Its boolean result comes straight from _GenerarXmlFirmarEvento; exceptions
        /// from the parameter handling are not caught here.
        /// </summary>
        private static bool crearEvento(TipoEventoEnum teCodigoEvento, Dictionary<string, object> dicParametrosEvento, string tcEmpresa, Dictionary<string, string> dicDatosFiscales)
        {
            // Cleared first so that a success leaves no error text from an earlier failed call.
            _MensajeError = string.Empty;

            // Server time, not the local clock, so events from different workstations share one
            // time reference.
            var now = DB.SQLGetDateTime();
            // Rebuilt from its parts to drop fractions of a second: 10:15:30.734 becomes
            // 10:15:30.000, so the stored timestamp has whole-second precision.
            DateTime sut = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

            // Obtención de datos comunes a todos los eventos:
            ParamGenerarXmlFirmarEvento toParamGenXmlEvento = new ParamGenerarXmlFirmarEvento();
            // An empty company is passed on as-is; only the Item10 branch below checks it and
            // falls back to the current global company.
            toParamGenXmlEvento._Empresa = tcEmpresa;
            toParamGenXmlEvento._EventoCom = new CallaBex.Verifactu.Entities.ComModel.V1_0.EventoCom();
            toParamGenXmlEvento._EventoCom.FechaHoraHusoGenEvento = DateTime.SpecifyKind(sut, DateTimeKind.Local);
            toParamGenXmlEvento._EventoCom.TipoEvento = teCodigoEvento;
            toParamGenXmlEvento._DicDatosFiscales = dicDatosFiscales;

            // gestión de la parte específica de cada evento:
            gestionParametrosPropiosEvento(teCodigoEvento, dicParametrosEvento, toParamGenXmlEvento);

            // Generación y firma del XML del evento:

            bool brGenXmlFirmarEvento = FunctionsFactuCert._GenerarXmlFirmarEvento(toParamGenXmlEvento);

            // The generator reports failure through the parameter object, so its message is copied
            // into the shared field where the public overloads' callers read it.
            if (!brGenXmlFirmarEvento)
                _MensajeError = toParamGenXmlEvento._MensajeError;

            return brGenXmlFirmarEvento;
        }



        /// <summary>
        /// Fills DatosPropiosEvento for each type that carries its own data. Every dictionary key
        /// read in a branch is required, since a missing key throws KeyNotFoundException. Types
        /// without a case here leave DatosPropiosEvento as it was after construction.
        /// </summary>
        private static void gestionParametrosPropiosEvento(TipoEventoEnum teCodigoEvento, Dictionary<string, object> dicParametrosEvento, ParamGenerarXmlFirmarEvento toParamGenXmlEvento)
        {


            switch (teCodigoEvento)
            {
                case TipoEventoEnum.Item03: //A0
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento = new CallaBex.Verifactu.Entities.ComModel.V1_0.DatosPropiosEventoCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion = new CallaBex.Verifactu.Entities.ComModel.V1_0.LanzamientoProcesoDeteccionAnomaliasRegFacturacionCom();
                    // Each of the four checks follows one pattern: a true flag sets S and copies
                    // its count converted to an integer, and a false flag sets N and writes "0"
                    // without reading the count key, so counts may be omitted for checks that were
                    // not run.
                    if (Convert.ToBoolean(dicParametrosEvento["RealizadoProcesoSobreIntegridadHuellasRegFacturacion"]))
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreIntegridadHuellasRegFacturacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S;
                        // Counts pass through Convert.ToInt32 before ToString, so a value such as
                        // the string "125" or a long 125 both end up as the text "125", and
                        // non-numeric text throws FormatException.
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas"]).ToString();
                    }
                    else
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreIntegridadHuellasRegFacturacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas = "0";
                    }
                    // Signature-integrity check, same S/N and count pattern as the fingerprint
                    // check above.
                    if (Convert.ToBoolean(dicParametrosEvento["RealizadoProcesoSobreIntegridadFirmasRegFacturacion"]))
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreIntegridadFirmasRegFacturacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas"]).ToString();
                    }
                    else
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreIntegridadFirmasRegFacturacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas = "0";
                    }
                    // Chain-traceability check, same pattern.
                    if (Convert.ToBoolean(dicParametrosEvento["RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion"]))
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena"]).ToString();
                    }
                    else
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena = "0";
                    }
                    // Date-traceability check, same pattern.
                    if (Convert.ToBoolean(dicParametrosEvento["RealizadoProcesoSobreTrazabilidadFechasRegFacturacion"]))
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreTrazabilidadFechasRegFacturacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas"]).ToString();
                    }
                    else
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.RealizadoProcesoSobreTrazabilidadFechasRegFacturacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegFacturacion.NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas = "0";
                    }
                    break;
                case TipoEventoEnum.Item04:  //A1
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento = new CallaBex.Verifactu.Entities.ComModel.V1_0.DatosPropiosEventoCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion = new CallaBex.Verifactu.Entities.ComModel.V1_0.DeteccionAnomaliasRegFacturacionCom();
                    // This is a direct unboxing cast with no conversion, so the dictionary entry
                    // must already hold that enum (or its underlying integer type); a string value
                    // fails with InvalidCastException.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.TipoAnomalia = (TipoAnomaliaEnum)dicParametrosEvento["TipoAnomalia"];
                    // The optional description is always sent empty; no key is read for it.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.OtrosDatosAnomalia = string.Empty;  // Opcional
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.RegistroFacturacionAnomalo = new CallaBex.Verifactu.Entities.ComModel.V1_0.IDFacturaExpedidaCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.RegistroFacturacionAnomalo.IDEmisorFactura = dicParametrosEvento["IDEmisorFactura"].ToString();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.RegistroFacturacionAnomalo.NumSerieFactura = dicParametrosEvento["NumSerieFactura"].ToString();
                    // The issue date accepts anything Convert.ToDateTime understands and is
                    // written as day-month-year with dashes, two digits for day and month and four
                    // for the year.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegFacturacion.RegistroFacturacionAnomalo.FechaExpedicionFactura = Convert.ToDateTime(dicParametrosEvento["FechaExpedicionFactura"]).ToString("dd-MM-yyyy");
                    // Ties the anomaly event to the certification record it refers to, through the
                    // GUID given under EstVeriCer_Guid_Id.
                    toParamGenXmlEvento._Guid_Reg = dicParametrosEvento["EstVeriCer_Guid_Id"].ToString();
                    break;
                case TipoEventoEnum.Item05:  //B0
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento = new CallaBex.Verifactu.Entities.ComModel.V1_0.DatosPropiosEventoCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento = new CallaBex.Verifactu.Entities.ComModel.V1_0.LanzamientoProcesoDeteccionAnomaliasRegEventoCom();
                    // Same four-check pattern as the Item03 branch, but the keys and fields refer
                    // to event records instead of invoicing records.
                    if (Convert.ToBoolean(dicParametrosEvento["RealizadoProcesoSobreIntegridadHuellasRegEvento"]))
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreIntegridadHuellasRegEvento = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas"]).ToString();
                    }
                    else
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreIntegridadHuellasRegEvento = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas = "0";
                    }
                    // Signature-integrity check on event records, same S/N and count pattern.
                    if (Convert.ToBoolean(dicParametrosEvento["RealizadoProcesoSobreIntegridadFirmasRegEvento"]))
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreIntegridadFirmasRegEvento = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas"]).ToString();
                    }
                    else
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreIntegridadFirmasRegEvento = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas = "0";
                    }
                    // Chain-traceability check on event records, same pattern.
                    if (Convert.ToBoolean(dicParametrosEvento["RealizadoProcesoSobreTrazabilidadCadenaRegEvento"]))
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreTrazabilidadCadenaRegEvento = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena"]).ToString();
                    }
                    else
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreTrazabilidadCadenaRegEvento = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena = "0";
                    }
                    // Date-traceability check on event records, same pattern.
                    if (Convert.ToBoolean(dicParametrosEvento["RealizadoProcesoSobreTrazabilidadFechasRegEvento"]))
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreTrazabilidadFechasRegEvento = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.S;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas"]).ToString();
                    }
                    else
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.RealizadoProcesoSobreTrazabilidadFechasRegEvento = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_LanzamientoProcesoDeteccionAnomaliasRegEvento.NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas = "0";
                    }
                    break;
                case TipoEventoEnum.Item06:    //B1
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento = new CallaBex.Verifactu.Entities.ComModel.V1_0.DatosPropiosEventoCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento = new CallaBex.Verifactu.Entities.ComModel.V1_0.DeteccionAnomaliasRegEventoCom();
                    // Unboxed without conversion, as in the Item04 branch, so the entry must hold
                    // the enum value itself.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.TipoAnomalia = (TipoAnomaliaEnum)dicParametrosEvento["TipoAnomalia"];
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.OtrosDatosAnomalia = string.Empty;  // Opcional
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.RegEventoAnomalo = new CallaBex.Verifactu.Entities.ComModel.V1_0.RegEventoCom();
                    // The anomalous event's type arrives as its XML string form and is mapped back
                    // to the enum by FunctionsFactuCert.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.RegEventoAnomalo.TipoEvento = FunctionsFactuCert.ConvertirXmlEnumCadenaEnTipoEventoEnum(dicParametrosEvento["TipoEvento"].ToString());
                    // Only the Kind is changed to Local; the clock value from the dictionary is
                    // kept unchanged.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.RegEventoAnomalo.FechaHoraHusoEvento = DateTime.SpecifyKind(Convert.ToDateTime(dicParametrosEvento["FechaHoraHusoEvento"]), DateTimeKind.Local);
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_DeteccionAnomaliasRegEvento.RegEventoAnomalo.HuellaEvento = dicParametrosEvento["HuellaEvento"].ToString();
                    break;
                case TipoEventoEnum.Item08:  //A7
                    // The caller must pass the first and last exported rows as DataRow objects.
                    // Each needs the ev_guid_id and letranumero columns.
                    DataRow rowIni = (DataRow)dicParametrosEvento["rowIni"];
                    DataRow rowFin = (DataRow)dicParametrosEvento["rowFin"];
                    // Both lookups run before any field is filled. If either returns null, the
                    // later accesses to Cif_emp throw NullReferenceException.
                    EstvericerDTO estVeriCerDTOIni = DataAccess.ObtenerRegistroEstvericert_Guid_id(rowIni["ev_guid_id"].ToString());
                    EstvericerDTO estVeriCerDTOFin = DataAccess.ObtenerRegistroEstvericert_Guid_id(rowFin["ev_guid_id"].ToString());

                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento = new DatosPropiosEventoCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo = new ExportacionRegFacturacionPeriodoCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionFinalPeriodo = new IDFacturaExpedidaHuellaCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionInicialPeriodo = new IDFacturaExpedidaHuellaCom();
                    // Period bounds come from the caller's fechaIni and fechaFin, not from the
                    // rows, so they must be consistent with rowIni and rowFin.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.FechaHoraHusoInicioPeriodoExport = DateTime.SpecifyKind(Convert.ToDateTime(dicParametrosEvento["fechaIni"]), DateTimeKind.Local);
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.FechaHoraHusoFinPeriodoExport = DateTime.SpecifyKind(Convert.ToDateTime(dicParametrosEvento["fechaFin"]), DateTimeKind.Local);

                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionInicialPeriodo.IDEmisorFactura = estVeriCerDTOIni.Cif_emp;
                    // The series and number come from the exported row's letranumero column, while
                    // the issuer, date and fingerprint come from the certification record.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionInicialPeriodo.NumSerieFactura = rowIni["letranumero"].ToString();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionInicialPeriodo.FechaExpedicionFactura = Convert.ToDateTime(estVeriCerDTOIni.FechaExpedFactura).ToString("dd-MM-yyyy"); ;
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionInicialPeriodo.Huella = estVeriCerDTOIni.Huella;

                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionFinalPeriodo.IDEmisorFactura = estVeriCerDTOFin.Cif_emp;
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionFinalPeriodo.NumSerieFactura = rowFin["letranumero"].ToString();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionFinalPeriodo.FechaExpedicionFactura = Convert.ToDateTime(estVeriCerDTOFin.FechaExpedFactura).ToString("dd-MM-yyyy");
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistroFacturacionFinalPeriodo.Huella = estVeriCerDTOFin.Huella;

                    // Both counts are normalised through Convert.ToInt32, as in the Item03 branch.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.NumeroDeRegistrosFacturacionAltaExportados = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosFacturacionAltaExportados"]).ToString();
                    // Amounts are written with two decimals and the invariant culture, so 1234.5
                    // becomes "1234.50", with a dot and no thousands separator whatever the
                    // machine's locale.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.SumaCuotaTotalAlta = Convert.ToDecimal(dicParametrosEvento["SumaCuotaTotalAlta"]).ToString("0.00", CultureInfo.InvariantCulture);
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.SumaImporteTotalAlta = Convert.ToDecimal(dicParametrosEvento["SumaImporteTotalAlta"]).ToString("0.00", CultureInfo.InvariantCulture);
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.NumeroDeRegistrosFacturacionAnulacionExportados = Convert.ToInt32(dicParametrosEvento["NumeroDeRegistrosFacturacionAnulacionExportados"]).ToString();
                    // Fixed to N; no dictionary key can change it.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegFacturacionPeriodo.RegistrosFacturacionExportadosDejanDeConservarse = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                    break;
                case TipoEventoEnum.Item09:   //B8
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento = new DatosPropiosEventoCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegEventoPeriodo = new ExportacionRegEventoPeriodoCom();
                    // Period bounds come from FechaInicial and FechaFinal, with Kind set to Local
                    // and the value left unchanged.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegEventoPeriodo.FechaHoraHusoInicioPeriodoExport = DateTime.SpecifyKind(Convert.ToDateTime(dicParametrosEvento["FechaInicial"]), DateTimeKind.Local);
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegEventoPeriodo.FechaHoraHusoFinPeriodoExport = DateTime.SpecifyKind(Convert.ToDateTime(dicParametrosEvento["FechaFinal"]), DateTimeKind.Local);

                    // The first and last exported events are identified by the guid_id column of
                    // the DataRow objects passed as RowInicial and RowFinal, and EventosDTO is
                    // built from that value.
                    EventosDTO eventoDTOIni = new EventosDTO(((DataRow)dicParametrosEvento["RowInicial"])["guid_id"].ToString());
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegEventoPeriodo.RegistroEventoInicialPeriodo = new RegEventoCom()
                    {
                        TipoEvento = FunctionsFactuCert.ConvertirXmlEnumCadenaEnTipoEventoEnum(eventoDTOIni.Tipoevento)
                        ,
                        FechaHoraHusoEvento = DateTime.SpecifyKind(eventoDTOIni.Fechareg, DateTimeKind.Local)
                        ,
                        HuellaEvento = eventoDTOIni.Huella
                    };

                    // Built the same way as the initial event, from the RowFinal row.
                    EventosDTO eventoDTOFin = new EventosDTO(((DataRow)dicParametrosEvento["RowFinal"])["guid_id"].ToString());
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegEventoPeriodo.RegistroEventoFinalPeriodo = new RegEventoCom()
                    {
                        TipoEvento = FunctionsFactuCert.ConvertirXmlEnumCadenaEnTipoEventoEnum(eventoDTOFin.Tipoevento)
                        ,
                        FechaHoraHusoEvento = DateTime.SpecifyKind(eventoDTOFin.Fechareg, DateTimeKind.Local)
                        ,
                        HuellaEvento = eventoDTOFin.Huella
                    };

                    // The count is read from the key NumeroDeEventoExportados, whose name differs
                    // from the target field, so callers must use this exact key.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegEventoPeriodo.NumeroDeRegEventoExportados = Convert.ToInt32(dicParametrosEvento["NumeroDeEventoExportados"]).ToString();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ExportacionRegEventoPeriodo.RegEventoExportadosDejanDeConservarse = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SiNoEnum.N;
                    break;
                // Summary event. It counts the events recorded since the last event of this same
                // type and describes the invoicing records of that span, using only data read from
                // the globals and DataAccess, not from the dictionary.
                case TipoEventoEnum.Item10:     //B9

                    // Taken from the global wc_terminal variable and passed as the first GUID to
                    // the two event queries below.
                    string empresaGUID_ID = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));

                    string tcEmpresaCodigo = string.Empty;
                    string tcEmpresaGUID_ID = string.Empty;

                    // The value is not used further in this branch.
                    string entorno = FunctionsFactuCert._GetEntorno();

                    // The current type in its XML string form, used to find the previous event of
                    // this type.
                    string xmlTipoEvento = FunctionsFactuCert.ConvertirTipoEventoEnumEnXmlEnumCadena(teCodigoEvento);

                    // An empty company means the current global company. Otherwise its GUID_ID is
                    // read from the empresa table by code, and the value is trimmed so padded
                    // database text cannot break later comparisons.
                    if (String.IsNullOrWhiteSpace(toParamGenXmlEvento._Empresa))
                    { 
                        tcEmpresaGUID_ID = EW_GLOBAL._Empresa._Guid_Id;
                        tcEmpresaCodigo = EW_GLOBAL._Empresa._Codigo;
                    }
                    else
                    {
                        // If the code is not found, the result depends on what DB.SQLValor
                        // returns, and Convert.ToString turns a null into an empty string.
                        tcEmpresaGUID_ID = Convert.ToString(DB.SQLValor("empresa", "codigo", toParamGenXmlEvento._Empresa, "GUID_ID", "GESTION")).Trim();  
                        tcEmpresaCodigo = toParamGenXmlEvento._Empresa;
                    }


                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento = new DatosPropiosEventoCom();
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos = new ResumenEventosCom();
                    List<ITipoEventoAgrCom> liEventosDelPeriodo = new List<ITipoEventoAgrCom>();
                    // One row per event type with its count since the last event of this type; the
                    // tipoevento and NumeroDeEventos columns are required.
                    DataTable liEventos = DataAccess.todosLosTiposEventosYSumaAPartirUltimoEventoDelTipoPasado(xmlTipoEvento, empresaGUID_ID, tcEmpresaGUID_ID);
                    // An empty result still yields one entry, the current type with count "0", so
                    // the summary's event list is never empty.
                    if (liEventos.Rows.Count > 0)        // si se encontro eventos
                    {
                        foreach (DataRow row in liEventos.Rows)
                        {
                            TipoEventoAgrCom _row = new TipoEventoAgrCom();
                            _row.TipoEvento = FunctionsFactuCert.ConvertirXmlEnumCadenaEnTipoEventoEnum(row["tipoevento"].ToString());
                            _row.NumeroDeEventos = Convert.ToInt32(row["NumeroDeEventos"]).ToString(); ;
                            liEventosDelPeriodo.Add(_row);
                        }
                    }
                    else   // si no hay eventos
                    {
                        TipoEventoAgrCom _row = new TipoEventoAgrCom();
                        _row.TipoEvento = TipoEventoEnum.Item10;
                        _row.NumeroDeEventos = "0";
                        liEventosDelPeriodo.Add(_row);
                    }
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.TipoEvento = liEventosDelPeriodo.ToArray();

                    // The previous event of this type sets the start of the span. When none
                    // exists, both the date and the time-zone value stay null through the
                    // null-conditional, and that null is passed to every query below.
                    EventosDTO ultimoEventoDTO = DataAccess.UltimoEventoDelTipoPasado(xmlTipoEvento, empresaGUID_ID, tcEmpresaGUID_ID);
                    DateTime? fechaInicial = ultimoEventoDTO?.Fechareg;
                    string husohoraInicial = ultimoEventoDTO?.Husohora;
                    // First invoicing record of the span for the company and the year taken from
                    // wc_any. The initial and final blocks are filled only when this returns a
                    // record; otherwise both stay unassigned.
                    EstvericerDTO tempRegistro = DataAccess.ObtenerPrimerRegistroEstvericert(tcEmpresaCodigo, EW_GLOBAL._GetVariable("wc_any").ToString().Trim(), 3, fechaInicial, husohoraInicial);
                    if (tempRegistro != null)
                    {
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionInicialPeriodo = new IDFacturaExpedidaHuellaCom();
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionFinalPeriodo = new IDFacturaExpedidaHuellaCom();

                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionInicialPeriodo.IDEmisorFactura = tempRegistro == null ? string.Empty : tempRegistro.Cif_emp;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionInicialPeriodo.NumSerieFactura = tempRegistro == null ? string.Empty : tempRegistro.Numero;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionInicialPeriodo.FechaExpedicionFactura = tempRegistro == null ? string.Empty : Convert.ToDateTime(tempRegistro.FechaExpedFactura).ToString("dd-MM-yyyy");
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionInicialPeriodo.Huella = tempRegistro == null ? string.Empty : tempRegistro.Huella;

                        // The reassignment can return null even though the first lookup succeeded.
                        // In that case the final record's fields become empty strings thanks to
                        // the null checks.
                        tempRegistro = DataAccess.ObtenerUltimoRegistroEstvericert(tcEmpresaCodigo, EW_GLOBAL._GetVariable("wc_any").ToString().Trim(), 3, fechaInicial, husohoraInicial);
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionFinalPeriodo.IDEmisorFactura = tempRegistro == null ? string.Empty : tempRegistro.Cif_emp;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionFinalPeriodo.NumSerieFactura = tempRegistro == null ? string.Empty : tempRegistro.Numero;
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionFinalPeriodo.FechaExpedicionFactura = tempRegistro == null ? string.Empty : Convert.ToDateTime(tempRegistro.FechaExpedFactura).ToString("dd-MM-yyyy");
                        toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.RegistroFacturacionFinalPeriodo.Huella = tempRegistro == null ? string.Empty : tempRegistro.Huella;
                    }

                    // Two aggregates over the same span, each restricted by its own array of
                    // integer codes. The first feeds the registration totals and the second feeds
                    // the cancellation count.
                    DataRow row1 = DataAccess.NumeroDeRegistrosFacturacionGeneradosYsumaImportes(tcEmpresaCodigo, EW_GLOBAL._GetVariable("wc_any").ToString().Trim(), 3, fechaInicial, husohoraInicial, new int[] { 0, 1, 4, 5 });
                    DataRow row2 = DataAccess.NumeroDeRegistrosFacturacionGeneradosYsumaImportes(tcEmpresaCodigo, EW_GLOBAL._GetVariable("wc_any").ToString().Trim(), 3, fechaInicial, husohoraInicial, new int[] { 2, 3, 6, 7 });
                    // A missing row or a database null, whose ToString is empty, produces "0", so
                    // an empty span still reports zeros instead of throwing.
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.NumeroDeRegistrosFacturacionAltaGenerados = (row1 == null || string.IsNullOrWhiteSpace(row1["TOTALREGISTROS"].ToString()) ? "0" : Convert.ToInt32(row1["TOTALREGISTROS"]).ToString());
                    // Same zero fallback as the count, then formatted like the Item08 sums: a
                    // value of 21.456 becomes "21.46".
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.SumaCuotaTotalAlta = Convert.ToDecimal((row1 == null || string.IsNullOrWhiteSpace(row1["SUMACUOTAS"].ToString()) ? "0" : row1["SUMACUOTAS"])).ToString("0.00", CultureInfo.InvariantCulture);
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.SumaImporteTotalAlta = Convert.ToDecimal(row1 == null || string.IsNullOrWhiteSpace(row1["SUMAIMPORTES"].ToString()) ? "0" : row1["SUMAIMPORTES"].ToString()).ToString("0.00", CultureInfo.InvariantCulture);
                    toParamGenXmlEvento._EventoCom.DatosPropiosEvento.Item_ResumenEventos.NumeroDeRegistrosFacturacionAnulacionGenerados = row2 == null || string.IsNullOrWhiteSpace(row2["TOTALREGISTROS"].ToString()) ? "0" : Convert.ToInt32(row2["TOTALREGISTROS"]).ToString();
                    break;
                // Types with no case, for example Item01, Item02 and Item07, add no data of their
                // own; only the common header from crearEvento is filled.
                default: break;
            }
        }
        #endregion Utilidades para eventos de los triggers
 

        #endregion Métodos
    }
}
