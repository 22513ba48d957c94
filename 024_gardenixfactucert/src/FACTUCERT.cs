/*
 * Shared static helpers for the certification add-on: they read the current company's
 * configuration, classify invoice series and count certified documents. Most methods build SQL
 * text, run it through DB and reduce the result to a count, a flag or a DataTable. Lazily filled
 * static caches hold the series lists, the installed-systems value, the warnings table and the
 * EnviosBaja helper, and every caller in the process sees the same copies.
 * SeConsideraActivadaFacturacionCertificada first runs GarantizarBajaBienComunicada, which can
 * roll back a pending VeriFactu deregistration and save the configuration, and only then tests the
 * document date. Licence and trial checks read LICENCIAS._Modulos. Certification log rows are
 * written to fcregcert with a per-series line counter.
 */
using sage._50;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Mantes;
using brinoria.botones;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.@global;
using CallaBex.S50.Addons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.nortatro;

namespace gardenix.factucert
{
    /// <summary>
    /// Every member is static, so cached values set here persist across forms and companies for the
    /// life of the process. Only the installed-systems cache compares a group code before reuse;
    /// the other caches are refreshed only when they are null or a caller assigns them.
    /// </summary>
    public static class FACTUCERT
    {
        /// <summary>
        /// Public and writable. It is the database alias key in DB.SQLDatabase, the lookup key in
        /// AddonsManager and LICENCIAS._Modulos, and a segment of _RutaGrupoEmpresa, so assigning
        /// it redirects all of those at once.
        /// </summary>
        public static string _NombreAddOn = "FACTUCERT";

        // Written from their callers (ConfigFactuCert, DatosAdicionalesBase): the add-on's tables of
        // certified invoices and tickets and its certification log, as the rest of the module names them.
        public static string _NombreRegistrosVeriFactu = "FCFACTUVEN";
        /// <summary>
        /// The queries in this class spell FCTICKETS and FCFACTUVEN as literals instead of reading
        /// these fields, so changing a field does not change those queries.
        /// </summary>
        public static string _NombreRegistrosTickets = "FCTICKETS";
        public static string _Registro_Certificacion = "FCREGCERT";

        /// <summary>
        /// Written from its callers (ConfigFactuCert): the change kinds written to HISCAMBIO, under the
        /// codes the history screen (frmHistoricoCambios) labels.
        /// </summary>
        public enum _eTipoCambioAddon
        {
            Alta_Sistema_Veri_Factu = 1,
            Baja_Voluntaria_Veri_Factu = 2,
            Cambio_Baja_Permanencia_Veri_Factu = 3,
            /// <summary>
            /// Code 4 is not defined. These numbers are stored in the history table, so existing
            /// values must not be renumbered.
            /// </summary>
            Cambio_Sistema_Veri_Factu_A_TBAI_VeriFactu = 5,
            Cambio_Sistema_TicketBai_VeriFactu = 6,
            Cambio_Sistema_TicketBai_A_Veri_Factu = 7
        }

        /// <summary>
        /// Written from its callers (ConfigFactuCert): TIPO_DOC of the add-on's document rows; sales
        /// documents are 1, as the certification log's invoice rows are (ExtensionAsientosFacturasVenta).
        /// </summary>
        public enum _eTipoDocumento
        {
            Venta = 1
        }

        /// <summary>
        /// Name of the row in the add-on's variable table whose JSON value records which systems
        /// are installed. Only the presence of the ARTICULOTBAI and ARTICULOVERIFACTU keys is
        /// tested, never their values.
        /// </summary>
        public const string ADDONSINSTALADOS = "CERTIFICACION";
        public const string ADDONSBAJA = "BAJAFECHA";
        /// <summary>
        /// These product codes are used in two ways: as keys in the installed-systems JSON, and as
        /// values compared with Modulo._ProductoSagelic when the licence module or its first
        /// related add-on is chosen.
        /// </summary>
        public const string ARTICULOTBAI = "ASF50TBAI";
        public const string ARTICULOVERIFACTU = "ASF50VERIFACTU";
        public const string _VarEmpresaDemo = "EMPRESATEST_LAF";

        /// <summary>
        /// Backing field for _AvisosFacturas. It is created on first read and then reused, so rows
        /// added by one caller stay visible to the others.
        /// </summary>
        private static DataTable _oAvisosFacturas = null;

        public static bool _EjecutandoProceso = false;

        /// <summary>
        /// Comprobar si existe un cambio de serie automático en facturas venta
        /// </summary>
        public static bool _ComprobarCambioAutomatico = true;

        //--------------------------------------------------------------------------------------------
        // Registros de eventos
        //--------------------------------------------------------------------------------------------

        /// <summary>
        /// Facturación Masiva
        /// </summary>
        public static bool _Facturacion_Masiva = false;

        /// <summary>
        /// Mostrar Anomalías
        /// </summary>
        public static bool _Mostrar_Anomalias = false;

        /// <summary>
        /// Empresa para eventos 01 - 02
        /// </summary>
        public static string _Empresa_Eventos_01_02 = "";

        /// <summary>
        /// Datos Fiscales de la Empresa para Eventos 01 - 02
        /// </summary>
        public static Dictionary<string, string> _Empresa_Eventos_01_02_DatosFiscales =
            new Dictionary<string, string>();

        /// <summary>
        /// Envios Baja
        /// </summary>
        private static EnviosBaja oEnviosBaja = null;

        /// <summary>
        /// Null means not read yet. It is refilled from the variable table when null or when
        /// _cGrupo differs from the current group code.
        /// </summary>
        private static SistemasCertificacionInstalados? _eSistemasCertiticacionInstalados = null;

        /// <summary>
        /// Read through _NuevoSistema_Baja, which takes .Value. It must therefore hold a value
        /// before that property is read, or the nullable access throws InvalidOperationException.
        /// </summary>
        private static NuevoSistema_Baja? _eNuevoSistema_Baja = null;

        /// <summary>
        /// Compared with _cGrupoEmpresaActual in the _SistemasCertificacionInstalados getter to
        /// decide whether the cached value can be reused.
        /// </summary>
        private static string _cGrupo = string.Empty;

        /// <summary>
        /// Descripcion de Eventos
        /// </summary>
        public static Dictionary<string, string> _DicDescripEventosNoVerifactu = new Dictionary<string, string>
        {
            { "01", "Inicio del funcionamiento del sistema informático como NO VERI*FACTU" },
            { "02", "Fin del funcionamiento del sistema informático como NO VERI*FACTU" },
            { "03", "Lanzamiento del proceso de detección de anomalías en los registros de facturación" },
            { "04", "Detección de anomalías en la integridad, inalterabilidad y trazabilidad de registros de facturación" },
            { "05", "Lanzamiento del proceso de detección de anomalías en los registros de evento" },
            { "06", "Detección de anomalías en la integridad, inalterabilidad y trazabilidad de registros de evento" },
            { "07", "Restauración de copia de seguridad, cuando ésta se gestione desde el propio sistema informático de facturación" },
            { "08", "Exportación de registros de facturación generados en un periodo" },
            { "09", "Exportación de registros de evento generados en un periodo" },
            { "10", "Registro resumen de eventos" },
            { "90", "Otros tipos de eventos a registrar voluntariamente por la persona o entidad productora del sistema informático." }
        };
        /// <summary>
        /// Descripcion de Anomalias para los Eventos
        /// </summary>
        public static Dictionary<string, string> _DicDescripAnomaliasEventosNoVerifactu = new Dictionary<string, string>
        {
            { "01", "Integridad-huella" },
            { "02", "Integridad-firma" },
            { "03", "Integridad - Otros" },
            { "04", "Trazabilidad-cadena-registro - Reg. no primero pero con reg. anterior no anotado o inexistente" },
            { "05", "Trazabilidad-cadena-registro - Reg. no último pero con reg. posterior no anotado o inexistente" },
            { "06", "Trazabilidad-cadena-registro - Otros" },
            { "07", "Trazabilidad-cadena-huella - Huella del reg. no se corresponde con la 'huella del reg. anterior' almacenada en el registro posterior" },
            { "08", "Trazabilidad-cadena-huella - Campo 'huella del reg. anterior' no se corresponde con la huella del reg. anterior" },
            { "09", "Trazabilidad-cadena-huella - Otros" },
            { "10", "Trazabilidad-cadena - Otros" },
            { "11", "Trazabilidad-fechas - Fecha-hora anterior a la fecha del reg. anterior" },
            { "12", "Trazabilidad-fechas - Fecha-hora posterior a la fecha del reg. posterior" },
            { "13", "Trazabilidad-fechas - Reg. con fecha-hora de generación posterior a la fecha-hora actual del sistema" },
            { "14", "Trazabilidad-fechas - Otros" },
            { "15", "Trazabilidad - Otros" },
            { "90", "Otros" }
        };

        #region Cache. Creo que no merece la pena                             
        /// <summary>
        /// Factura a version web ya generada que se utilizara en el momento de tramitar el guardar para la factura de venta
        /// </summary>
        public static object _Factura = null;

        /// <summary>
        /// The three lists are loaded together by LoadSeriesCertificadasTerceros. A null in any one
        /// of them causes all three to be reloaded on the next read.
        /// </summary>
        private static List<string> _lstSeriesNoCertificadas = null;
        private static List<string> _lstSeriesCertificadasTercerosEnviada = null;
        private static List<string> _lstSeriesCertificadasTercerosNoEnviada = null;

        /// <summary>
        /// Each getter first ensures the lists are loaded. Assigning null through any setter forces
        /// a full reload of all three on the next read, while assigning a list replaces that list
        /// without a query.
        /// </summary>
        public static List<string> _SeriesNoCertificadas
        {
            get
            {
                LoadSeriesCertificadasTerceros();
                return _lstSeriesNoCertificadas;
            }
            set { _lstSeriesNoCertificadas = value; }
        }
        /// <summary>
        /// Holds the codes of series whose fcletras.terceros flag is set, loaded together with the
        /// other two lists.
        /// </summary>
        public static List<string> _SeriesCertificadasTercerosEnviada
        {
            get
            {
                LoadSeriesCertificadasTerceros();
                return _lstSeriesCertificadasTercerosEnviada;
            }
            set { _lstSeriesCertificadasTercerosEnviada = value; }
        }
        /// <summary>
        /// Holds the codes of series whose fcletras.ter_no_env flag is set, loaded together with
        /// the other two lists.
        /// </summary>
        public static List<string> _SeriesCertificadasTercerosNoEnviada
        {
            get
            {
                LoadSeriesCertificadasTerceros();
                return _lstSeriesCertificadasTercerosNoEnviada;
            }
            set { _lstSeriesCertificadasTercerosNoEnviada = value; }
        }

        [ExcludeFromCodeCoverage]
        private static void LoadSeriesCertificadasTerceros()
        {
            // The lists are recreated empty before the query runs. If the query fails or returns
            // no rows, they stay empty but non-null and count as loaded, so the load is not
            // retried until a setter resets one of them.
            if (_lstSeriesCertificadasTercerosEnviada == null ||
                _lstSeriesCertificadasTercerosNoEnviada == null ||
                _lstSeriesNoCertificadas == null)
            {
                _lstSeriesCertificadasTercerosEnviada = new List<string>();
                _lstSeriesCertificadasTercerosNoEnviada = new List<string>();
                _lstSeriesNoCertificadas = new List<string>();

                DataTable dtb = new DataTable();
                string consulta =
                    $@"Select letras.codigo, letras.nombre, terceros, ter_no_env, no_cert 
                        From {DB.SQLDatabase("comunes", "letras")} 
                    Left Join {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras")} on letras.codigo = fcletras.letra 
                    Where fcletras.terceros = 1 or fcletras.ter_no_env = 1 or fcletras.no_cert = 1 ";
                // Field<bool> reads the flag columns directly. Each returned row has an fcletras
                // match because of the WHERE clause, so each row has at least one of the flags
                // set.
                if (DB.SQLExec(consulta, ref dtb))
                {
                    if (dtb.Rows.Count > 0)
                    {
                        _lstSeriesCertificadasTercerosEnviada = dtb.AsEnumerable()
                            .Where(r => r.Field<bool>("terceros"))
                            .Select(r => r.Field<string>("codigo").Trim()).ToList();
                        _lstSeriesCertificadasTercerosNoEnviada = dtb.AsEnumerable()
                            .Where(r => r.Field<bool>("ter_no_env"))
                            .Select(r => r.Field<string>("codigo").Trim()).ToList();
                        _lstSeriesNoCertificadas = dtb.AsEnumerable()
                            .Where(r => r.Field<bool>("no_cert"))
                            .Select(r => r.Field<string>("codigo").Trim()).ToList();
                    }
                }
                // The query's DataTable is released here; only the lists built from it are kept.
                FUNCTIONS._DisposeDatatable(ref dtb);
            }
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// The three titles are the description attributes of the SistemasCertificacionInstalados
        /// values, read through FUNCTIONS._GetEnumDescription.
        /// </summary>
        public static string _TituloTicketBai
        {
            get
            {
                return FUNCTIONS._GetEnumDescription(SistemasCertificacionInstalados.TicketBai);
            }
        }

        public static string _TituloVeriFactu
        {
            get
            {
                return FUNCTIONS._GetEnumDescription(SistemasCertificacionInstalados.VeriFactu);
            }
        }

        public static string _TituloTBaIVeriFactu
        {
            get
            {
                return FUNCTIONS._GetEnumDescription(SistemasCertificacionInstalados.TicketBaiYVerifactu);
            }
        }

        /// <summary>
        /// Tabla de avisos de facturas (factura, mensaje)
        /// </summary>
        public static DataTable _AvisosFacturas
        {
            // Creates the table with the untyped columns "factura" and "mensaje" on first access.
            // Nothing in this class clears it, so callers must remove rows they no longer need.
            get
            {
                if (_oAvisosFacturas == null)
                {
                    _oAvisosFacturas = new DataTable();
                    _oAvisosFacturas.Columns.Add("factura");
                    _oAvisosFacturas.Columns.Add("mensaje");
                }
                return _oAvisosFacturas;
            }
        }

        /// <summary>
        /// Lazy single instance of EnviosBaja. GarantizarBajaBienComunicada uses it to check and
        /// delete failed deregistration submissions.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static EnviosBaja _enviosBaja
        {
            get
            {
                if (oEnviosBaja == null)
                {
                    oEnviosBaja = new EnviosBaja();
                }
                return oEnviosBaja;
            }
        }

        /// <summary>
        /// Returns a SELECT-list fragment that begins with a comma, so it must be placed directly
        /// after an existing column. The CASE is tested in order: no fcletras row gives '', then
        /// TERCEROS, then TER_NO_ENV, then NO_CERT, else 'Certificable'. A series with both
        /// TERCEROS and NO_CERT set is therefore labelled as sent by third parties. tcAlias must
        /// match the alias given to fcletras in the query.
        /// </summary>
        public static string _AddColumnaTipo(string tcAlias = "fcletras", string tcNombre = "tipo")
        {
            string consulta = $@", 
                    case 
                        when {tcAlias}.letra is null then ''
                        when {tcAlias}.TERCEROS = 1 then 'Certificable enviada por terceros'
                        when {tcAlias}.TER_NO_ENV = 1 then 'Certificable por terceros no enviada'
                        when {tcAlias}.NO_CERT = 1 then 'No certificable'
	                    else 'Certificable'
                    end
                    as {tcNombre}";

            return consulta;
        }
        /// <summary>
        /// Propiedad de solo lectura que devuelve una descripcion de la pantalla de Configuración Facturación Certificada dependiendo de los valores 
        /// de tbaigipuzkoa y verifactu. Se ha definido para su uso en los mensajes del sistema.
        /// </summary>
        public static string _Descripcion
        {
            // Returns "VeriFactu" only when a configuration exists and its VeriFactu flag is set.
            // With no configuration at all it falls back to the TicketBai label, like the two
            // properties below.
            get
            {
                if (_FactuCertConfig != null && _FactuCertConfig._SistemaCertificacionVeriFactu)
                {
                    return "VeriFactu";
                }

                return "TBAI";
            }
        }

        /// <summary>
        /// Propiedad de solo lectura que devuelve una descripcion de la pantalla de Configuración Facturación Certificada dependiendo de los valores 
        /// de tbaigipuzkoa y verifactu. Se ha definido para su uso en los mensajes del sistema.
        /// </summary>
        public static string _DescripcionExtendida
        {
            get
            {
                if (_FactuCertConfig != null && _FactuCertConfig._SistemaCertificacionVeriFactu)
                {
                    return "Facturación certificada";
                }

                return "TicketBAI";
            }
        }
        /// <summary>
        /// Propiedad de solo lectura que devuelve una descripcion de la pantalla de Configuración Facturación Certificada dependiendo de los valores 
        /// de tbaigipuzkoa y verifactu. Se ha definido para su uso en los mensajes del sistema.
        /// </summary>
        public static string _DescripcionCertificacion
        {
            get
            {
                if (_FactuCertConfig != null && _FactuCertConfig._SistemaCertificacionVeriFactu)
                {
                    return "Verifactu";
                }

                return "TicketBAI";
            }
        }

        /// <summary>
        /// Devuelve los sistemads de certificación instalados.
        /// </summary>
        public static SistemasCertificacionInstalados _SistemasCertificacionInstalados
        {
            // The first read, or a change of the group code, triggers
            // _ConsultarCertificacionInstalada. Otherwise the cached enum is returned without a
            // query.
            get
            {
                if (_eSistemasCertiticacionInstalados == null || _cGrupo != _cGrupoEmpresaActual)
                {
                    _eSistemasCertiticacionInstalados = _ConsultarCertificacionInstalada();
                }

                return _eSistemasCertiticacionInstalados.Value;
            }
        }
        /// <summary>
        /// Propiedad que indica el estado del nuevo sistema de baja
        /// </summary>
        public static NuevoSistema_Baja _NuevoSistema_Baja
        {
            // No code here assigns _eNuevoSistema_Baja, so this property depends on it having been
            // set before it is read.
            get
            {
                return _eNuevoSistema_Baja.Value;
            }
        }

        private static string _cGrupoEmpresaActual
        {
            get
            {
                // Takes four characters starting at index 4 of DB.DbComunes. The string must be at
                // least eight characters long, or Substring throws ArgumentOutOfRangeException.
                return DB.DbComunes.Substring(4, 4);
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Reads the first row of the add-on's variable table for tcVariable and deserializes its
        /// "valor" column as a JSON object. The result is an empty dictionary when there is no row,
        /// when the value is blank, or when deserialization fails (the failure is logged), so
        /// callers can call ContainsKey without a null check.
        /// </summary>
        public static Dictionary<string, object> _ConsultaVariableAddons(string tcVariable)
        {
            DataTable dtVariable = new DataTable();
            string consulta =
            $@"Select id, variable, valor " + Environment.NewLine +
            $@" From {DB.SQLDatabase(_NombreAddOn, "variable")}" + Environment.NewLine +
            $@" WHERE variable = {DB.SQLString(tcVariable)}";
            Dictionary<string, object> loVariable = new Dictionary<string, object>();
            if (DB.SQLExec(consulta, ref dtVariable) && dtVariable.Rows.Count > 0)
            {
                try
                {
                    // Only row 0 is read, so if several rows share the same variable name, the
                    // others are ignored.
                    var tcValor = Convert.ToString(dtVariable.Rows[0]["valor"]);
                    if (!string.IsNullOrWhiteSpace(tcValor))
                    {
                        // JavaScriptSerializer gives nested JSON objects as Dictionary<string,
                        // object> and arrays as object[], so callers that look below the top level
                        // must cast accordingly.
                        loVariable = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(tcValor);
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }
            return loVariable;
        }

        /// <summary>
        /// Maps the installed keys to an enum value. With both keys it returns TicketBaiYVerifactu,
        /// with only the VeriFactu key it returns VeriFactu, and in every other case, including an
        /// empty or missing variable, it returns TicketBai. So "nothing installed" cannot be told
        /// apart from "TicketBai installed" through this method; use
        /// _ConsultarCertificacionInstaladaSistemas for that.
        /// </summary>
        public static SistemasCertificacionInstalados _ConsultarCertificacionInstalada()
        {
            SistemasCertificacionInstalados sistemaCerticicacionInstalada = SistemasCertificacionInstalados.TicketBai;

            sistemaCerticicacionInstalada = SistemasCertificacionInstalados.TicketBai;
            Dictionary<string, object> loVariable = _ConsultaVariableAddons(ADDONSINSTALADOS);


            if (loVariable.ContainsKey(ARTICULOTBAI) && loVariable.ContainsKey(ARTICULOVERIFACTU))
            {
                sistemaCerticicacionInstalada = SistemasCertificacionInstalados.TicketBaiYVerifactu;
            }
            else if (loVariable.ContainsKey(ARTICULOVERIFACTU))
            {
                sistemaCerticicacionInstalada = SistemasCertificacionInstalados.VeriFactu;
            }

            return sistemaCerticicacionInstalada;
        }

        /// <summary>
        /// True only when the TicketBai product key is present, whether or not VeriFactu is also
        /// installed.
        /// </summary>
        public static bool _ConsultarCertificacionInstaladaTicketBai()
        {
            Dictionary<string, object> loVariable = _ConsultaVariableAddons(ADDONSINSTALADOS);
            if (loVariable != null && loVariable.ContainsKey(ARTICULOTBAI))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when at least one of the two product keys is present. Unlike
        /// _ConsultarCertificacionInstalada, this can report that no system is installed.
        /// </summary>
        public static bool _ConsultarCertificacionInstaladaSistemas()
        {
            Dictionary<string, object> loVariable = _ConsultaVariableAddons(ADDONSINSTALADOS);
            if (loVariable != null)
            {
                if (loVariable.ContainsKey(ARTICULOTBAI) || loVariable.ContainsKey(ARTICULOVERIFACTU))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delegates to FactucertDA, which creates its own data-access object on each call.
        /// </summary>
        public static bool _ConsultarTerminalFactucertInicializado()
        {
            FactucertDA loFactucert = new FactucertDA();
            return loFactucert.ConsultarTerminalFactucertInicializado();
        }

        /// <summary>
        /// Consulta los registros que esten duplicados por lo que indica el índice, ya que el indice de la tabla ignora duplicados por lo que 
        /// no nos va a dar ningun error.
        /// </summary>
        /// <returns>Si existe o no algún registro duplicado</returns>
        private static bool _ConsultarTerminalFactucertDuplicado()
        {
            FactucertDA loFactucert = new FactucertDA();
            return loFactucert.ConsultarTerminalFactucertDuplicado();
        }

        /// <summary>
        /// Deletes the duplicates unconditionally; _EliminarRegistrosDuplicadosTablaFCTERM checks
        /// first whether any exist.
        /// </summary>
        private static void _EliminarTerminalFactucertDuplicado()
        {
            FactucertDA loFactucert = new FactucertDA();
            loFactucert.EliminarTerminalFactucertDuplicado();
        }

        /// <summary>
        /// Check first, then delete, so the delete only runs when the data-access layer reports at
        /// least one duplicate.
        /// </summary>
        public static void _EliminarRegistrosDuplicadosTablaFCTERM()
        {
            if (_ConsultarTerminalFactucertDuplicado())
            {
                _EliminarTerminalFactucertDuplicado();
            }
        }

        /// <summary>
        /// The message text is a non-empty literal, so the IsNullOrWhiteSpace test below passes and
        /// the box is shown on every call.
        /// </summary>
        public static void mensajeInstalacionModoPrueba()
        {
            string mensaje = string.Empty;
            string titulo = "Activación Add-ons modo prueba";

            mensaje = "Tendrá un periodo de prueba de 30 días, para poder certificar sus documentos, pero no podrán ser enviados a la administración." +
            Environment.NewLine + Environment.NewLine +
            "Recuerde activar la facturación certificada en su empresa." + Environment.NewLine +
            "Esta activación se realiza desde el mantenimiento de la empresa Add-ons/Facturación certificada.";

            if (!string.IsNullOrWhiteSpace(mensaje))
            {
                FUNCTIONS._MessageBox(mensaje,
                    titulo,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the registered add-on instance, or null when nothing is registered under
        /// _NombreAddOn or the object is not a factucert. Callers such as _BajaCaducada use the
        /// result without checking for null.
        /// </summary>
        public static factucert _Get_Objeto_Modulo()
        {
            object loAddon = AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);
            if (!(loAddon is factucert))
            {
                return null;
            }

            return (factucert)loAddon;
        }

        /// <summary>
        /// Picks the product code from the configured system: VeriFactu or Requerido select the
        /// VeriFactu code, and anything else, including no configuration, selects the TicketBai
        /// code. It returns the main licence module if its product matches, else the first related
        /// add-on if that one matches, else null. For example, with system VeriFactu and a main
        /// module licensed for TicketBai whose first related add-on is VeriFactu, the related
        /// add-on is returned.
        /// </summary>
        public static Modulo _Get_Objeto_Modulo_LICENCIAS()
        {
            string tcArticuloSagelic = ARTICULOTBAI;
            if (_FactuCertConfig != null)
            {
                if (_FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ||
                    _FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
                {
                    tcArticuloSagelic = ARTICULOVERIFACTU;
                }
            }

            Modulo loModulo = null;
            if (LICENCIAS._Modulos.ContainsKey(_NombreAddOn))
            {
                loModulo = LICENCIAS._Modulos[_NombreAddOn];
            }

            if (loModulo != null && loModulo._ProductoSagelic == tcArticuloSagelic)
            {
                return loModulo;
            }
            else if (loModulo != null && loModulo._AddonsRelacionados != null && loModulo._AddonsRelacionados.Count > 0 &&
                     loModulo._AddonsRelacionados[0]._ProductoSagelic == tcArticuloSagelic)
            {
                return loModulo._AddonsRelacionados[0];
            }

            return null;
        }

        [ExcludeFromCodeCoverage]
        internal static void MarcarEmpresaObligada()
        {
            Empresa loEmpresa = EW_GLOBAL._Empresa;
            loEmpresa._NoObligada = true;
            loEmpresa._MotivoNoObligada = FACTUCERT._FactuCertConfig._MotivoNoFu;
            loEmpresa._Save();
            _FactuCertConfig._MotivoNoFu = string.Empty;
            _FactuCertConfig._Save();
        }

        [ExcludeFromCodeCoverage]
        internal static void MarcarEmpresaNoObligada()
        {
            Empresa loEmpresa = EW_GLOBAL._Empresa;
            loEmpresa._NoObligada = false;
            loEmpresa._MotivoNoObligada = string.Empty;
            loEmpresa._Save();
        }

        /// <summary>
        /// Comprueba que la baja en VERI*FACTU se ha comunicado correctamente. Si no es así, anula la baja y se sigue certificando.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static void GarantizarBajaBienComunicada()
        {
            string Mensaje = string.Empty;

            //Comprobamos por si no hubiese ido todo correctamente a la seleccion de serie del documento, se bloquee.
            bool ltVefiFactuActiva = _FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu;
            bool ltBaja = _FactuCertConfig._Baja;
            // Only the date part is compared, and the comparison is strict. A deregistration dated
            // yesterday qualifies; one dated today does not, so it is left alone until tomorrow.
            bool ltFecBajaVeri = _FactuCertConfig._Fec_Baja_Verifactu != null
                       && Convert.ToDateTime(_FactuCertConfig._Fec_Baja_Verifactu).Date < DateTime.Today;

            bool ltEnviosBaja = _FactuCertConfig._Fec_Envio_Baja_Verifactu != null;
            // _EnviosBajaIncorrecto runs whether or not the other conditions hold, and it may fill
            // Mensaje. That text is what gets shown when the submission exists but is incorrect.
            bool ltEnviosBajaIncorrecto = _enviosBaja._EnviosBajaIncorrecto(_FactuCertConfig, ref Mensaje);

            //si la empresa es verifactu activa, con la baja a true, fecha de baja menor a la de hoy, y sin envío de baja o no se ha enviado correctamente
            if (ltVefiFactuActiva && ltBaja && ltFecBajaVeri && (ltEnviosBaja == false || ltEnviosBajaIncorrecto))
            {
                // If the submission is not reported as incorrect, the rollback was triggered by a
                // missing submission date, so the fixed text replaces anything the check wrote
                // into Mensaje.
                if (ltEnviosBajaIncorrecto == false)
                {
                    Mensaje = "No se ha podido dar de baja en el sistema certificación: VERI*FACTU, ya que no se ha enviado la baja a la AEAT. " + Environment.NewLine +
                    Environment.NewLine +
                    "Se continuará certificando en sistema: VERI*FACTU" + Environment.NewLine + Environment.NewLine +
                    "Si se quiere dar de nuevo de baja ha de marcar la baja en: Empresa/Add-ons/Facturación certificada/General";
                }

                FUNCTIONS._MessageBox(
                    Mensaje
                    , "Facturación certificada"
                    , MessageBoxButtons.OK, MessageBoxIcon.Information, null);

                // These fields are cleared together so that none of the deregistration conditions
                // hold on the next call. _Save persists the rollback before the submissions are
                // deleted.
                _FactuCertConfig._Baja = false;
                _FactuCertConfig._Fec_Baja_Verifactu = null;
                _FactuCertConfig._Fec_Envio_Baja_Verifactu = null;
                _FactuCertConfig._MotivoNoFu = string.Empty;
                _FactuCertConfig._NSistema = 0;
                _FactuCertConfig._Save();
                // Stored submission records are deleted only when they exist and were judged
                // incorrect; if no submission date exists, there is nothing to delete.
                if (ltEnviosBajaIncorrecto)
                {
                    _enviosBaja._EnviosBajaEliminar(_FactuCertConfig);
                }

                MarcarEmpresaNoObligada();
            }

        }

        /// <summary>
        /// Calcula si un documento se tiene que certificar por fecha anterior a la de alta, o se tiene que bloquear por fecha posterior a la de baja.
        /// </summary>
        /// <param name="tdFecha"></param>
        /// <param name="loConfigFactuCert"></param>
        /// <param name="tdFechaFinPeriodo"></param>
        /// <returns></returns>
        public static bool SeConsideraActivadaFacturacionCertificada(DateTime? tdFecha = null, ConfigFactuCert loConfigFactuCert = null, DateTime? tdFechaFinPeriodo = null, bool tlActivarAFuturo = false)
        {
            bool lbCertificarDocumentoActualmente = true;

            loConfigFactuCert = loConfigFactuCert == null ? _FactuCertConfig : loConfigFactuCert;
            if (loConfigFactuCert == null)
            {
                return false;
            }

            // Runs before any test. The rollback it may perform changes the global configuration's
            // _Baja and dates, which the checks below then read if loConfigFactuCert is that same
            // global object.
            GarantizarBajaBienComunicada();

            if (loConfigFactuCert._Activar && loConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.TicketBai)
            {
                return true;
            }

            if (tdFecha == null)
            {
                tdFecha = DateTime.Today;
            }

            if (tdFechaFinPeriodo == null)
            {
                // When no period end is given, it is read from the global variable wd_periodofin.
                // Convert.ToDateTime throws if that value cannot be parsed.
                tdFechaFinPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            }

            //Si la empresa tiene activado. Y la fecha del documento está dentro del periodo de vigencia de la facturación,
            //tendríamos que certificar el documento
            lbCertificarDocumentoActualmente = loConfigFactuCert._Activar | tlActivarAFuturo;

            lbCertificarDocumentoActualmente = lbCertificarDocumentoActualmente && (loConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.Requerido ||
                                               (loConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.VeriFactu));

            // Requires registration no later than the end of the period as well as no later than
            // the document date, so a registration after the period end rejects even documents
            // dated after the registration.
            lbCertificarDocumentoActualmente = lbCertificarDocumentoActualmente && loConfigFactuCert._Fec_Alta <= tdFechaFinPeriodo &&
                                               loConfigFactuCert._Fec_Alta <= tdFecha;


            //Hay que chequear otra cosa más, si la fecha de alta de la facturación es menor a la fecha del documento
            //Y la fecha de baja es mayor sigue la certificación de los documentos.

            if (loConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.VeriFactu && loConfigFactuCert._Baja)
            {
                //Si la empresa tiene activado. Y la fecha del documento está dentro del periodo de vigencia de la facturación,
                //tendríamos que certificar el documento
                lbCertificarDocumentoActualmente = lbCertificarDocumentoActualmente &&
                                                    loConfigFactuCert._Fec_Baja_Verifactu >= tdFecha;
            }

            // Same rule for the Requerido system, driven by _BajaNV and _Fec_Baja_NV instead of
            // the VeriFactu fields.
            if (loConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.Requerido && loConfigFactuCert._BajaNV)
            {
                //Si la empresa tiene activado. Y la fecha del documento está dentro del periodo de vigencia de la facturación,
                //tendríamos que certificar el documento
                lbCertificarDocumentoActualmente = lbCertificarDocumentoActualmente &&
                                                    loConfigFactuCert._Fec_Baja_NV >= tdFecha;
            }

            return lbCertificarDocumentoActualmente;
        }


        /// <summary>
        /// Incluye el grupo y la empresa actuales en la ruta
        /// <para>Ejemplo: "\MODULOS\FACTUCERT\0003\ECO"</para>
        /// </summary>
        /// <returns></returns>
        public static string _RutaGrupoEmpresa()
        {
            // Shorthand for the overload that includes the company code.
            return _RutaGrupoEmpresa(true);
        }

        /// <summary>
        /// Incluye el grupo y opcionalmente la empresa actuales en la ruta
        /// <para>Ejemplo: "\MODULOS\FACTUCERT\0003\ECO"</para>
        /// </summary>
        /// <param name="incluirEmpresa">Si es <c>true</c> incluye la empresa actual, si es <c>false</c> sólo incluye el grupo</param>
        /// <returns></returns>
        public static string _RutaGrupoEmpresa(bool incluirEmpresa)
        {
            string tcRuta;
            string tcGrupo;
            string tcEmpresa;

            tcGrupo = FUNCTIONS._Grupo_Actual();
            tcEmpresa = incluirEmpresa ? Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim() : "";

            tcRuta = @"\MODULOS\" + _NombreAddOn + @"\" + tcGrupo;

            if (!string.IsNullOrWhiteSpace(tcEmpresa))
                tcRuta += @"\" + tcEmpresa;

            return tcRuta;
        }

        public static string _GetSerieDefectoFactura(dynamic toDocumento, TipoDocCrearFactura toTipoCrearFactura)
        {
            string letra = "";
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            bool esRectificativa = false;
            bool noCert = false;

            if (toDocumento == null)
            {
                return "";
            }
            string toLetra = toDocumento._Letra;
            // With a blank series, esRectificativa and noCert stay false, so a Borrador or
            // Certificada request returns that blank series unchanged.
            if (!string.IsNullOrWhiteSpace(toLetra))
            {
                Letras loLetra = new Letras(toLetra);
                // The cast assumes the series has an entry under _NombreAddOn in its _Addons
                // dictionary; if the key is missing, the indexer throws.
                ManteExtLetrasFactuCert loFcLetra = (ManteExtLetrasFactuCert) loLetra._Addons[_NombreAddOn];
                esRectificativa = loLetra._EsRectificativa(empresa);
                noCert = loFcLetra._No_Cert;
                FUNCTIONS._DisposeControl(loLetra);
                loFcLetra = null;
            }
            Cliente toClaveCliente = toDocumento._Cabecera._oCliente;
            // The client's add-on extension is read the same way and supplies the client's
            // non-certified default series for the NoCertificada branches.
            ManteExtClientes loCliente =
                (ManteExtClientes)((Dictionary<string, object>)toClaveCliente._Addons)[_NombreAddOn];
            if (!esRectificativa)
            {
                switch (toTipoCrearFactura)
                {
                    case TipoDocCrearFactura.Borrador:
                    case TipoDocCrearFactura.Certificada:
                        if (!noCert)
                        {
                            letra = toLetra;
                        }
                        else
                        {
                            // Here the document's series is not certifiable but a certified or
                            // draft invoice was requested, so the client's non-rectifying default
                            // series is tried, then the company's default letter. The client's
                            // series is not checked for certifiability here.
                            letra = FUNCTIONS._GetSerieCliente(toClaveCliente._Codigo, false);
                            if (string.IsNullOrWhiteSpace(letra))
                            {
                                letra = EW_GLOBAL._Empresa._LetraPorDefecto;
                            }
                        }
                        break;
                    case TipoDocCrearFactura.NoCertificada:
                        if (noCert)
                        {
                            letra = toLetra;
                        }
                        else
                        {
                            // Here a non-certified invoice was requested from a certifiable
                            // series, so the client's SerieDefVenc is used, falling back to the
                            // configured non-certified letter _Letra_Nc.
                            letra = loCliente._SerieDefVenc;
                            if (string.IsNullOrWhiteSpace(letra))
                            {
                                letra = _FactuCertConfig._Letra_Nc;
                            }
                        }
                        break;
                }
            }
            else
            {
                switch (toTipoCrearFactura)
                {
                    case TipoDocCrearFactura.Borrador:
                    case TipoDocCrearFactura.Certificada:
                        if (!noCert)
                        {
                            letra = toLetra;
                        }
                        else
                        {
                            // Rectifying branch: the client's rectifying series is tried first,
                            // then the company's _LetraRect, and, if both are blank, the first row
                            // of _GetSeriesRectifCertificadas (ordered by code).
                            letra = FUNCTIONS._GetSerieCliente(toClaveCliente._Codigo, true);
                            if (string.IsNullOrWhiteSpace(letra))
                            {
                                letra = EW_GLOBAL._Empresa._LetraRect;
                            }

                            if (string.IsNullOrWhiteSpace(letra))
                            {
                                DataRow dr = _GetSeriesRectifCertificadas().AsEnumerable().FirstOrDefault();
                                if (dr != null)
                                {
                                    letra = Convert.ToString(dr[0]);
                                }
                            }

                        }
                        break;
                    case TipoDocCrearFactura.NoCertificada:
                        if (noCert)
                        {
                            letra = toLetra;
                        }
                        else
                        {
                            // For a non-certified rectifying invoice, the client's SerieDefRenc is
                            // used, then the first not-certifiable rectifying series by code. This
                            // branch has no company-level fallback, so the result can be "".
                            letra = loCliente._SerieDefRenc;
                            if (string.IsNullOrWhiteSpace(letra))
                            {
                                DataRow dr = _GetSeriesRectifNoCertificadas().AsEnumerable().FirstOrDefault();
                                if (dr != null)
                                {
                                    letra = Convert.ToString(dr[0]);
                                }
                            }
                        }
                        break;
                }
            }

            FUNCTIONS._DisposeControl(toClaveCliente);
            toClaveCliente = null;
            loCliente = null;
            return letra;
        }

        #region Obtención de series certificadas
        /// <summary>
        /// The WHERE on fcletras.no_cert = 1 discards rows without an fcletras match, so the LEFT
        /// JOIN acts as an inner join. Series with autofaccom set are excluded.
        /// </summary>
        public static string _GetSeriesNoCertificadasSQL()
        {
            string consulta = $@"

                          Select letras.codigo, letras.nombre {_AddColumnaTipo("fcletras", "tipo")}  
                From {DB.SQLDatabase("comunes", "letras")}
                     Left Join {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras")} on letras.codigo = fcletras.letra 
                Where fcletras.no_cert = 1 And letras.autofaccom = 0
                Order by letras.codigo";

            return consulta;
        }

        public static DataTable _GetSeriesNoCertificadas()
        {
            string consulta = _GetSeriesNoCertificadasSQL();
            DataTable dtSeries = new DataTable();
            DB.SQLExec(consulta, ref dtSeries);
            return dtSeries;
        }

        public static string _GetSeriesCertificadasSQL()
        {
            return _GetSeriesCertificadasSQL(false);
        }

        /// <summary>
        /// SQLNvl turns a missing fcletras row into no_cert = false, so series never configured in
        /// the add-on count as certifiable. With tlTercerosNoEnviada, only series whose ter_no_env
        /// is 1 remain, which again requires an fcletras row.
        /// </summary>
        public static string _GetSeriesCertificadasSQL(bool tlTercerosNoEnviada)
        {
            string consulta =
            $@"
                        Select letras.codigo, letras.nombre {_AddColumnaTipo("fcletras", "tipo")} 
                        From {DB.SQLDatabase("comunes", "letras")}
                            Left Join {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras")} on letras.codigo = fcletras.letra
                        Where {DB.SQLNvl("fcletras.no_cert", false)} = 0 And letras.autofaccom = 0
                              {(tlTercerosNoEnviada ? " and fcletras.ter_no_env = 1 " : "")}  
                        Order by letras.codigo";

            return consulta;
        }

        public static DataTable _GetSeriesCertificadas()
        {
            return _GetSeriesCertificadas(false);
        }

        /// <summary>
        /// Runs the SQL above and returns the table; if the query fails, the caller gets whatever
        /// the table holds after SQLExec, with no error signal.
        /// </summary>
        public static DataTable _GetSeriesCertificadas(bool tlTercerosNoEnviada)
        {
            string consulta = _GetSeriesCertificadasSQL(tlTercerosNoEnviada);
            DataTable dtSeries = new DataTable();
            DB.SQLExec(consulta, ref dtSeries);
            return dtSeries;
        }

        public static DataTable _GetSeriesRectifCertificadas()
        {
            return _GetSeriesRectifCertificadas(false);
        }

        public static DataTable _GetSeriesRectifCertificadas(bool tlTercerosNoEnviada)
        {
            string consulta = _GetSeriesRectifCertificadasSQL(tlTercerosNoEnviada);
            DataTable dtSeries = new DataTable();
            DB.SQLExec(consulta, ref dtSeries);
            return dtSeries;
        }

        public static string _GetSeriesRectifCertificadasSQL()
        {
            return _GetSeriesRectifCertificadasSQL(false);
        }

        /// <summary>
        /// A series counts as rectifying when fact_rect is true or when it is listed in MODRECTI
        /// for the current company under the model given by Letras._Modelo340. Unlike the
        /// non-rectifying queries, this one does not filter on autofaccom. The optional filter
        /// keeps only series whose ter_no_env is 1.
        /// </summary>
        public static string _GetSeriesRectifCertificadasSQL(bool tlTercerosNoEnviada)
        {
            Letras loLetras = new Letras();
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string sqlAdicionales = $@"SELECT letra from {DB.SQLDatabase("MODRECTI")} 
                                       where modelo = {DB.SQLString(loLetras._Modelo340)} and empresa = {DB.SQLString(empresa)}";
            string sqlExcepcionales = $@"letras.codigo in ({sqlAdicionales})";

            string consulta = $@"
                    Select letras.codigo, letras.nombre 
                        {FACTUCERT._AddColumnaTipo("fcletras", "tipo")}  
                    From {DB.SQLDatabase("comunes", "letras")}
                        Left Join {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras")} on letras.codigo = fcletras.letra 
                    Where (letras.fact_rect={DB.SQLTrue()} or {sqlExcepcionales}) and {DB.SQLNvl("fcletras.no_cert", false)} = 0 
                          {(tlTercerosNoEnviada ? " and fcletras.ter_no_env = 1 " : "")}  
                    Order by letras.codigo";

            return consulta;
        }

        [ExcludeFromCodeCoverage]
        public static DataTable _GetSeriesRectifCertificadasEnviadas(bool tlTercerosEnviada)
        {
            string consulta = _GetSeriesRectifCertificadasEnviadasSQL(tlTercerosEnviada);
            DataTable dtSeries = new DataTable();
            DB.SQLExec(consulta, ref dtSeries);
            return dtSeries;
        }

        [ExcludeFromCodeCoverage]
        public static string _GetSeriesRectifCertificadasEnviadasSQL(bool tlTercerosEnviada)
        {
            Letras loLetras = new Letras();
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string sqlAdicionales = $@"SELECT letra from {DB.SQLDatabase("MODRECTI")} 
                                       where modelo = {DB.SQLString(loLetras._Modelo340)} and empresa = {DB.SQLString(empresa)}";
            string sqlExcepcionales = $@"letras.codigo in ({sqlAdicionales})";

            string consulta = $@"
                    Select letras.codigo, letras.nombre 
                        {FACTUCERT._AddColumnaTipo("fcletras", "tipo")}  
                    From {DB.SQLDatabase("comunes", "letras")}
                        Left Join {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras")} on letras.codigo = fcletras.letra 
                    Where (letras.fact_rect={DB.SQLTrue()} or {sqlExcepcionales}) and {DB.SQLNvl("fcletras.no_cert", false)} = 0 
                          {(tlTercerosEnviada ? " and fcletras.terceros = 1 " : "")}  
                    Order by letras.codigo";

            return consulta;
        }


        public static DataTable _GetSeriesRectifNoCertificadas()
        {
            string consulta = _GetSeriesRectifNoCertificadasSQL();

            DataTable dtSeries = new DataTable();
            DB.SQLExec(consulta, ref dtSeries);
            return dtSeries;
        }

        /// <summary>
        /// Rectifying series explicitly marked not certifiable. With SQLNvl, a series without an
        /// fcletras row is not returned.
        /// </summary>
        public static string _GetSeriesRectifNoCertificadasSQL()
        {
            Letras loLetras = new Letras();
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string sqlAdicionales = $@"SELECT letra from {DB.SQLDatabase("MODRECTI")} 
                                       where modelo = {DB.SQLString(loLetras._Modelo340)} and empresa = {DB.SQLString(empresa)}";
            string sqlExcepcionales = $@"letras.codigo in ({sqlAdicionales})";
            string consulta = $@"
                    Select letras.codigo, letras.nombre 
                        {FACTUCERT._AddColumnaTipo("fcletras", "tipo")}  
                    From {DB.SQLDatabase("comunes", "letras")}
                        Left Join {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras")} on letras.codigo = fcletras.letra 
                    Where (letras.fact_rect= {DB.SQLTrue()} or {sqlExcepcionales}) and {DB.SQLNvl("fcletras.no_cert", false)} = 1 
                    Order by letras.codigo";

            return consulta;
        }

        public static DataTable _GetSeriesNoRectifCertificadas()
        {
            return _GetSeriesNoRectifCertificadas(false);
        }

        public static DataTable _GetSeriesNoRectifCertificadas(bool tlTercerosNoEnviada)
        {
            string consulta = _GetSeriesNoRectifCertificadasSQL(tlTercerosNoEnviada);

            DataTable dtSeries = new DataTable();
            DB.SQLExec(consulta, ref dtSeries);
            return dtSeries;
        }

        /// <summary>
        /// Non-rectifying certifiable series: fact_rect false, no_cert false or absent, and not
        /// listed in MODRECTI for the current company. Together with the rectifying query, this
        /// splits the certifiable series into two sets with no overlap. This query has no ORDER BY.
        /// </summary>
        public static string _GetSeriesNoRectifCertificadasSQL(bool tlTercerosNoEnviada)
        {
            Letras loLetras = new Letras();

            string consulta =
                $@"
                    SELECT l.CODIGO, l.NOMBRE {FACTUCERT._AddColumnaTipo("fc", "tipo")}  
                    FROM {DB.SQLDatabase("comunes", "letras")} l 
                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras")} fc ON l.CODIGO = fc.LETRA 
                    WHERE l.FACT_RECT = {DB.SQLFalse()} AND {DB.SQLNvl("fc.NO_CERT", false)}  = 0 
                        {(tlTercerosNoEnviada ? " and fc.ter_no_env = 1 " : "")}  
                    AND l.CODIGO not in 
                    (SELECT letra from {DB.SQLDatabase("MODRECTI")} 
                        where modelo = {DB.SQLString(loLetras._Modelo340)} and empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))})";
            return consulta;
        }

        [ExcludeFromCodeCoverage]
        public static DataTable _GetSeriesNoRectifCertificadasEnviadas(bool tlTercerosEnviada)
        {
            string consulta = _GetSeriesNoRectifCertificadasEnviadasSQL(tlTercerosEnviada);

            DataTable dtSeries = new DataTable();
            DB.SQLExec(consulta, ref dtSeries);
            return dtSeries;
        }

        [ExcludeFromCodeCoverage]
        public static string _GetSeriesNoRectifCertificadasEnviadasSQL(bool tlTercerosEnviada)
        {
            Letras loLetras = new Letras();

            string consulta =
                $@"
                    SELECT l.CODIGO, l.NOMBRE {FACTUCERT._AddColumnaTipo("fc", "tipo")}  
                    FROM {DB.SQLDatabase("comunes", "letras")} l 
                    LEFT JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcletras")} fc ON l.CODIGO = fc.LETRA 
                    WHERE l.FACT_RECT = {DB.SQLFalse()} AND {DB.SQLNvl("fc.NO_CERT", false)}  = 0 
                        {(tlTercerosEnviada ? " and fc.terceros = 1 " : "")}  
                    AND l.CODIGO not in 
                    (SELECT letra from {DB.SQLDatabase("MODRECTI")} 
                        where modelo = {DB.SQLString(loLetras._Modelo340)} and empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))})";
            return consulta;
        }

        #endregion
        /// <summary>
        /// Cuenta el número de registros de facturas validados en la factucert, en la empresa indicada. Si no se indica empresa, se tomará la actual.
        /// </summary>
        /// <param name="serienocert"></param>
        /// <param name="empresa"></param>
        /// <returns></returns>
        public static int _GetFacturasCertificadasPorSerie(string serienocert, string empresa = "")
        {
            DataTable dtDocsNoCert;
            int total = _GetFacturasCertificadasPorSerie(serienocert, out dtDocsNoCert, empresa);
            FUNCTIONS._DisposeDatatable(dtDocsNoCert);
            return total;
        }

        /// <summary>
        /// Cuenta el número de registros de facturas validados en la factucert, en la empresa indicada. Si no se indica empresa, 
        /// se tomará la actual.
        /// </summary>
        /// <param name="serienocert"></param>
        /// <param name="ejercicioactual"></param>
        /// <param name="empresa"></param>
        /// <returns></returns>
        public static int _GetFacturasCertificadasPorSerie(string serienocert, bool ejercicioactual, string empresa = "", bool certificadas = false)
        {
            DataTable dtDocsNoCert;
            int total = _GetFacturasCertificadasPorSerie(serienocert, out dtDocsNoCert, empresa, ejercicioactual, certificadas);
            FUNCTIONS._DisposeDatatable(dtDocsNoCert);
            return total;
        }

        /// <summary>
        /// Cuenta el número de registros de facturas validados en la factucert, en la empresa indicada. Si no se indica empresa, se tomará la actual.
        /// </summary>
        /// <param name="serienocert"></param>
        /// <param name="docsnocert"></param>
        /// <param name="empresa"></param>
        /// <returns></returns>
        public static int _GetFacturasCertificadasPorSerie(string serienocert, out DataTable docsnocert, string empresa = "")
        {
            int retorno = _GetFacturasCertificadasPorSerie(serienocert, out docsnocert, empresa, false, false);

            FUNCTIONS._DisposeDatatable(docsnocert);
            return retorno;
        }

        /// <summary>
        /// Counts TPV documents of type 1 with this series; _GetDocsTPVPorSerie reduces the count
        /// to 0 unless certified tickets exist for the series.
        /// </summary>
        public static int _GetTicketsCertificadosPorSerie(string tcSerie, bool tlEjercicioactual, string tcEmpresa = "")
        {
            DataTable dtDocsNoCert;
            int total = _GetDocsTPVPorSerie(tcSerie, 1, out dtDocsNoCert, tlEjercicioactual, tcEmpresa);

            FUNCTIONS._DisposeDatatable(dtDocsNoCert);
            return total;
        }

        /// <summary>
        /// Cuenta el número de registros de facturas validados en la factucert, en la empresa indicada. Si no se indica empresa, 
        /// se tomará la actual.
        /// </summary>
        /// <param name="serienocert"></param>
        /// <param name="docsnocert"></param>
        /// <param name="empresa"></param>
        /// <param name="ejercicioactual"></param>
        /// <param name="certificadas"></param>
        /// <returns></returns>
        public static int _GetFacturasCertificadasPorSerie(string serienocert, out DataTable docsnocert, string empresa = "", bool ejercicioactual = false, bool certificadas = false)
        {
            int retorno = 0;
            string tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            if (string.IsNullOrWhiteSpace(empresa))
            {
                empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            }


            // The single-argument SQLDatabase call resolves c_factuven through DB's own lookup,
            // not through the add-on alias.
            string consulta = $@"Select c.empresa, c.numero, {DB.SQLString(tcEjercicio)} as ejercicio From {DB.SQLDatabase("c_factuven")} AS c ";

            if (certificadas)
            {
                consulta += $@"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN")} AS fc ON fc.empresa = c.empresa AND fc.numero = c.numero AND fc.ejercicio = {DB.SQLString(tcEjercicio)} ";
            }

            consulta += $@"Where left(c.numero, 2) = {DB.SQLString(serienocert)} and c.empresa = {DB.SQLString(empresa)}";

            docsnocert = new DataTable();
            if (DB.SQLExec(consulta, ref docsnocert))
            {
                retorno = docsnocert.Rows.Count;
            }

            //Comprobamos si tenemos el tpv instalado para ver si hay documentos bajo esa serie, y asi poder presentar un aviso en caso de que existan documentos
            //certificados con la serie no certificada que se ha seleccionado.
            if (!certificadas && retorno == 0 && EW_GLOBAL._ModuloActivo("TPV"))
            {
                docsnocert = new DataTable();
                retorno = _GetDocsTPVPorSerie(serienocert, 3, out docsnocert, ejercicioactual, empresa);
            }

            return retorno;
        }

        /// <summary>
        /// Cuenta el número de documentos de venta de la empresa indicada. Si no se indica empresa, se tomará la actual.
        /// </summary>
        /// <param name="tlFiltrarEmpresa"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcSerie"></param>
        /// <param name="tcCondicion"></param>
        /// <returns></returns>
        public static int _GetDocumentos(bool tlFiltrarEmpresa = true, string tcEmpresa = "", string tcSerie = "", string tcCondicion = "")
        {
            int docs = 0;
            string condemp = "";
            DataTable dtDocumentos = new DataTable();
            if (tlFiltrarEmpresa && string.IsNullOrWhiteSpace(tcEmpresa))
            {
                tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            }

            if (tlFiltrarEmpresa && !string.IsNullOrWhiteSpace(tcEmpresa))
            {
                condemp = $"empresa = {DB.SQLString(tcEmpresa)}";
            }

            if (!string.IsNullOrWhiteSpace(tcCondicion))
            {
                condemp += ((!string.IsNullOrWhiteSpace(condemp)) ? " and " : "") + tcCondicion;
            }

            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                condemp += ((!string.IsNullOrWhiteSpace(condemp)) ? " and " : "") + $"LEFT(numero, 2) = {DB.SQLString(tcSerie)}";
            }

            if (!string.IsNullOrWhiteSpace(condemp))
            {
                condemp = "WHERE " + condemp;
            }

            if (DB.SQLExec($"SELECT empresa FROM {DB.SQLDatabase("GESTION", "C_ALBVEN")} {condemp}", ref dtDocumentos))
            {
                docs = dtDocumentos.Rows.Count;
            }

            FUNCTIONS._DisposeDatatable(dtDocumentos);
            return docs;
        }

        /// <summary>
        /// Cuenta los documentos del TPV del tipo indicado con la serie indicada.
        /// </summary>
        /// <param name="tcSerie"></param>
        /// <param name="tnTipoDoc"></param>
        /// <param name="tdtDocs"></param>
        /// <param name="tlEjercicioactual"></param>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        public static int _GetDocsTPVPorSerie(string tcSerie, int tnTipoDoc, out DataTable tdtDocs, bool tlEjercicioactual, string tcEmpresa = "")
        {
            int retorno = 0;
            string tcEjercicio = "";

            if (tlEjercicioactual)
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            }

            string consulta = $@"Select empresa, numero, letra, ejercicio From {DB.SQLDatabase("TPV", "c_albven")} Where tipo_doc = {DB.SQLString(tnTipoDoc)} and letra = {DB.SQLString(tcSerie)} and empresa = {DB.SQLString(tcEmpresa)} " +
                              (tlEjercicioactual ? $" and ejercicio = {DB.SQLString(tcEjercicio)}" : "");

            tdtDocs = new DataTable();
            if (DB.SQLExec(consulta, ref tdtDocs))
            {
                retorno = tdtDocs.Rows.Count;
            }

            if (tnTipoDoc == 1 && retorno > 0 && EW_GLOBAL._ModuloActivo("TPV") &&
                _GetTicketsCertificadasPorSerie(tcSerie, out tdtDocs, tcEmpresa, tlEjercicioactual, true) == 0)
            {
                retorno = 0;
            }

            return retorno;
        }

        /// <summary>
        /// Cuenta el número de tickets con la serie indicada, en la empresa indicada. Si no se indica empresa, se tomará la actual.
        /// </summary>
        /// <param name="serienocert"></param>
        /// <param name="docsnocert"></param>
        /// <param name="empresa"></param>
        /// <param name="ejercicioactual"></param>
        /// <param name="certificadas"></param>
        /// <returns></returns>
        public static int _GetTicketsCertificadasPorSerie(string serienocert, out DataTable docsnocert, string empresa = "", bool ejercicioactual = false, bool certificadas = false)
        {
            int retorno = 0;
            string tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            if (string.IsNullOrWhiteSpace(empresa))
            {
                empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            }

            string consulta = $@"Select c.empresa, c.numero, {DB.SQLString(tcEjercicio)} as ejercicio From {DB.SQLDatabase("c_albven")} AS c ";

            if (certificadas)
            {
                consulta += $@"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS")} AS fc ON fc.empresa = c.empresa AND fc.numero = c.numero AND fc.ejercicio = {DB.SQLString(tcEjercicio)} ";
            }

            consulta += $@"Where c.letra = {DB.SQLString(serienocert)} and c.empresa = {DB.SQLString(empresa)}";

            docsnocert = new DataTable();
            if (DB.SQLExec(consulta, ref docsnocert))
            {
                retorno = docsnocert.Rows.Count;
            }

            return retorno;
        }

        /// <summary>
        /// Indica si la serie se utiliza como serie por defecto en clientes, en la empresa o en las cajas del TPV.
        /// </summary>
        /// <param name="tcLetra"></param>
        /// <returns></returns>
        public static bool _ExistenMantesConSerie(string tcLetra)
        {
            bool lbExistenciaMantes = _Existen_Registros("GESTION", new List<string> { "CLIENTES" }, "letdefven", tcLetra); //Clientes

            // Documentos que usan la misma letra para generar docs.
            if (!lbExistenciaMantes)
            {
                lbExistenciaMantes = _Existen_Registros("GESTION", new List<string> { "CLIENTES" }, "letdefrect", tcLetra);
            }

            if (!lbExistenciaMantes)
            {
                lbExistenciaMantes = _Existen_Registros("GESTION", new List<string> { "EMPRESA" }, "letra", tcLetra);
            }

            if (!lbExistenciaMantes)
            {
                lbExistenciaMantes = _Existen_Registros("GESTION", new List<string> { "EMPRESA" }, "albfadi", tcLetra);
            }

            if (!lbExistenciaMantes)
            {
                lbExistenciaMantes = _Existen_Registros("GESTION", new List<string> { "EMPRESA" }, "letrarect", tcLetra);
            }

            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                if (!lbExistenciaMantes)
                {
                    lbExistenciaMantes = _Existen_Registros("TPV", new List<string> { "CAJAS" }, "letra", tcLetra);
                }
                if (!lbExistenciaMantes)
                {
                    lbExistenciaMantes = _Existen_Registros("TPV", new List<string> { "CAJAS" }, "letrarect", tcLetra);
                }
            }

            return lbExistenciaMantes;
        }

        /// <summary>
        /// True when any accounting entry, output VAT record or exempt record of type 0 has an
        /// invoice number starting with the series, counting only companies with activar = 1 in
        /// CFG_ADDON. An empty letter returns false without running a query. The letter is quoted
        /// once and then reused in all three parts of the UNION.
        /// </summary>
        public static bool _ExisteSerieContabilizada(string tcLetra)
        {
            DataTable loTable = new DataTable();
            if (!string.IsNullOrEmpty(tcLetra))
            {
                tcLetra = DB.SQLString(tcLetra);
                string consulta = $@"
                            SELECT a.FACTURA 
                            FROM {DB.SQLDatabase("GESTION", "ASIENTOS")} a INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON a.empresa = c.empresa AND c.activar = 1 
                            WHERE LEFT(a.FACTURA, 2) = {tcLetra} 
                            UNION 
                            SELECT i.NUMFRA as FACTURA 
                            FROM {DB.SQLDatabase("GESTION", "IVAREPER")} i INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON i.empresa = c.empresa AND c.activar = 1 
                            WHERE LEFT(i.NUMFRA, 2) = {tcLetra} 
                            UNION
                            SELECT ie.FACTURA
                            FROM {DB.SQLDatabase("GESTION", "IVA_EXEN")} ie INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON ie.empresa = c.empresa AND c.activar = 1 
                            WHERE LEFT(ie.FACTURA, 2) = {tcLetra} AND ie.TIPO = 0
                        ";
                DB.SQLExec(consulta, ref loTable);
            }
            return loTable.Rows.Count > 0;
        }

        /// <summary>
        /// Checks the TPV tables first (TPV module active), then the GESTION sales tables, then
        /// sales invoices by the first two characters of the number, stopping at the first match.
        /// With tlSoloEmpTBai, each check only counts companies that have activated the add-on.
        /// </summary>
        public static bool _ExistenDocumentosVentaConSerie(string tcLetra, bool tlSoloEmpTBai = false)
        {
            List<string> lstTablasTPV = new List<string>
            {
                "D_ALBVEN", "C_ALBVEN", "TIKETS", "VALES", "TAUL_ALB", "COB_REST", "OP_TARJETA", "D_NOTA", "OP_EMV"
            };

            List<string> lstTablasAllVentas = new List<string>
            {
                "C_PEDIVE", "D_PEDIVE", "C_ALBVEN", "ALB_FPAG", "C_ALBDEP", "D_ALBDEP", "D_ALBVEN", "ENVIOETI", "C_PRESUV",
                "D_PRESUV", "C_PACKLI", "D_PACKLI", "PORTES", "ENTREGAS", "STOCK_ES", "VENSER", "ALBV_ADI", "PEDV_ADI", "DEPV_ADI", 
                "PRES_ADI", "MULTICA2", "CONTADO", "DEPSER", "ALB_FPA2", "ENTRE_CL", "LOTES", "CUO_ALB", "CONTROL", "ENTRE_PV", 
                "C_CERTIF", "D_CERTIF", "ENTRE_PR" , "MODRECTI"
            };

            bool lbExistenciaDocs = EW_GLOBAL._ModuloActivo("TPV") && _Existen_Registros("TPV", lstTablasTPV, "letra", tcLetra, tlSoloEmpTBai);

            if (!lbExistenciaDocs)
            {
                lbExistenciaDocs = _Existen_Registros("GESTION", lstTablasAllVentas, "letra", tcLetra, tlSoloEmpTBai);
            }

            if (!lbExistenciaDocs && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"))) //Si hay seriación por tipo doc, porque si no, no tiene el campo letra en factcli.
            {
                DataTable dtbFacturas = new DataTable();
                string cExentaBai = string.Empty;

                // The same activated-company join as in _Existen_Registros, applied here to the
                // invoice header query.
                if (tlSoloEmpTBai)
                {
                    cExentaBai =
                        $@"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON g.empresa = c.empresa AND c.activar = 1 ";
                }

                string consulta =
                    $@"Select g.EMPRESA, g.NUMERO From {DB.SQLDatabase("C_FACTUVEN")} g {cExentaBai}Where Left(g.NUMERO, 2) = {DB.SQLString(tcLetra)}";
                if (DB.SQLExec(consulta, ref dtbFacturas))
                {
                    lbExistenciaDocs = dtbFacturas.Rows.Count > 0;
                }
                FUNCTIONS._DisposeDatatable(dtbFacturas);
            }

            return lbExistenciaDocs;
        }

        /// <summary>
        /// Indica si existen registros en las tablas indicadas con el valor indicado en el campo.
        /// </summary>
        /// <param name="tcDB"></param>
        /// <param name="toList"></param>
        /// <param name="tcCampo"></param>
        /// <param name="tcValor"></param>
        /// <param name="tlSoloEmpTBai"></param>
        /// <returns></returns>
        public static bool _Existen_Registros(string tcDB, List<string> toList, string tcCampo, string tcValor, bool tlSoloEmpTBai = false)
        {
            Dictionary<string, string> dicValores = new Dictionary<string, string>();
            dicValores.Add(tcCampo, tcValor);

            return _Existen_Registros(tcDB, toList, dicValores, tlSoloEmpTBai);
        }

        /// <summary>
        /// Indica si existen registros en las tablas indicadas que cumplan los valores de los campos indicados.
        /// </summary>
        /// <param name="tcDB"></param>
        /// <param name="toList"></param>
        /// <param name="toDic"></param>
        /// <param name="tlSoloEmpTBai"></param>
        /// <returns></returns>
        public static bool _Existen_Registros(string tcDB, List<string> toList, Dictionary<string, string> toDic, bool tlSoloEmpTBai = false)
        {
            DataTable dtb = new DataTable();
            string relations = "";
            string tt = "";
            string exentaBai = string.Empty;

            string s = relations = tt = "";

            foreach (var dic in toDic)
            {
                // Tests relations, not s, to decide whether a separator is needed, so the first
                // pair gets neither a comma nor AND.
                if (!string.IsNullOrEmpty(relations))
                {
                    s += ",";
                    relations += " AND ";
                }
                s += "d." + dic.Key;
                relations += $" d.{dic.Key} = {DB.SQLString(dic.Value)}";
            }

            foreach (string tabla in toList)
            {
                if (!string.IsNullOrEmpty(tt))
                {
                    tt += " UNION ";
                }
                if (tlSoloEmpTBai)
                {
                    // The same join text is rebuilt for every table; it joins on d.empresa, so any
                    // table without that column fails the whole UNION.
                    exentaBai = $"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON d.empresa = c.empresa AND c.activar = 1 ";
                }
                tt += $"SELECT {s} FROM {DB.SQLDatabase(tcDB, tabla) + " d"} {exentaBai} WHERE {relations}";

            }

            DB.SQLExec(tt, ref dtb);



            // UNION removes duplicates, but the test only needs to know whether any row came back.
            bool lbExisteRegistro = dtb.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(dtb);
            return lbExisteRegistro;
        }

        /// <summary>
        /// Cuenta cuantos documentos hay que estén certificados y tengan el filtro de estado = 1 (pendiente)
        /// </summary>
        /// <param name="empresa"></param>
        /// <param name="usuario"></param>
        /// <returns></returns>
        public static int _NumDocumentosCertificadosPendientesEnvio(string empresa = "", string usuario = "")
        {
            int docs = 0;
            string filtroemp = "";

            if (_FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Guipuzcoa &&
                _FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Vizcaya)
            {
                return docs;
            }

            if (!string.IsNullOrWhiteSpace(empresa))
            {
                filtroemp = $" and empresa = {DB.SQLString(empresa)}";
            }

            if (string.IsNullOrWhiteSpace(usuario))
            {
                usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
            }

            string consulta = $@"Select * From {DB.SQLDatabase(_NombreAddOn, "FCFACTUVEN")} 
                                Where tipo_cert = {DB.SQLString(2)} and estado = 1{filtroemp}" +
                        $" and usuario = {DB.SQLString(usuario)}" +
                        $" and territorio = {DB.SQLString(_FactuCertConfig._Territorio)}";

            DataTable dt = new DataTable();
            if (DB.SQLExec(consulta, ref dt))
            {
                docs = dt.Rows.Count;
            }

            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                consulta = $@"Select * From {DB.SQLDatabase(_NombreAddOn, "FCTICKETS")} 
                             Where TIPO_CERT = {DB.SQLString(2)} and estado = 1{filtroemp}" +
                    $" and usuario = {DB.SQLString(usuario)}" +
                            $" and territorio = {DB.SQLString(_FactuCertConfig._Territorio)}";

                dt = new DataTable();
                if (DB.SQLExec(consulta, ref dt))
                {
                    docs = docs + dt.Rows.Count;
                }
            }

            return docs;
        }

        /// <summary>
        /// Consulta las facturas y tickets certificados pendientes de envío.
        /// </summary>
        /// <param name="empresa"></param>
        /// <param name="usuario"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public static DataTable _NumDocumentosCertificadosPendientesEnvioDataTable(string empresa = "", string usuario = "")
        {
            string consulta = "";
            string filtroemp = "";
            DataTable dt = new DataTable();

            if (_FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Guipuzcoa &&
                _FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Vizcaya)
            {
                return dt;
            }

            if (!string.IsNullOrWhiteSpace(empresa))
            {
                filtroemp = $" and empresa = {DB.SQLString(empresa)}";
            }

            if (string.IsNullOrWhiteSpace(usuario))
            {
                usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
            }

            consulta = $@"Select usuario, empresa, ejercicio, numero, borrador, sistema, territorio, tipo_cert, estado
                        From {DB.SQLDatabase(_NombreAddOn, "FCFACTUVEN")} 
                         Where tipo_cert = {DB.SQLString(2)} and estado = 1{filtroemp}" +
                    $" and usuario = {DB.SQLString(usuario)}" +
                    $" and territorio = {DB.SQLString(_FactuCertConfig._Territorio)}";

            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                consulta += $@" Union All Select usuario, empresa, ejercicio, numero, borrador, sistema, territorio, tipo_cert, estado
                                From {DB.SQLDatabase(_NombreAddOn, "FCTICKETS")} 
                             Where TIPO_CERT = {DB.SQLString(2)} and estado = 1{filtroemp}" +
                    $" and usuario = {DB.SQLString(usuario)}" +
                            $" and territorio = {DB.SQLString(_FactuCertConfig._Territorio)}";
            }

            DB.SQLExec(consulta, ref dt);
            return dt;
        }

        /// <summary>
        /// Cuenta el número de registros de facturas validados en la factucert, en la empresa indicada. Si no se indica empresa, se tomará la actual.
        /// </summary>
        /// <param name="tlFiltrarTipoCert"></param>
        /// <param name="empresa"></param>
        /// <param name="tcSerie"></param>
        /// <param name="condicion"></param>
        /// <returns></returns>
        public static int _GetFacturasCertificadas(bool tlFiltrarTipoCert = false, string empresa = "", string tcSerie = "", string condicion = "")
        {
            return _GetFacturasCertificadas(true, tlFiltrarTipoCert, empresa, tcSerie, condicion);
        }

        /// <summary>
        /// Cuenta el número de registros de facturas certificadas en la factucert, en la empresa indicada. Si no se indica empresa, se tomará la actual.
        /// </summary>
        /// <param name="empresa"></param>
        /// <param name="condicion"></param>
        /// <returns></returns>
        public static int _GetFacturasCertificadas(string empresa = "", string condicion = "")
        {
            return _GetFacturasCertificadas(true, empresa, "", condicion);
        }

        /// <summary>
        /// Cuenta el número de registros de facturas validados en la factucert, en la empresa indicada. Si no se indica empresa, se tomará la actual.
        /// </summary>
        /// <param name="tlFiltrarEmpresa"></param>
        /// <param name="tlFiltrarTipoCert"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcSerie"></param>
        /// <param name="tcCondicion"></param>
        /// <returns></returns>
        public static int _GetFacturasCertificadas(bool tlFiltrarEmpresa = true, bool tlFiltrarTipoCert = false, string tcEmpresa = "", string tcSerie = "", string tcCondicion = "")
        {
            int docs = 0;
            string condemp = "";
            string consulta = "";
            string condfac = "";
            string exentaBai = string.Empty;
            DataTable dtFacturas = new DataTable();
            if (tlFiltrarEmpresa && string.IsNullOrWhiteSpace(tcEmpresa))
            {
                tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString(); //Comprobamos si la variable de empresa esta vacía, utilizado para el certificado base, no tiene que llegar ninguna empresa.
            }

            if (tlFiltrarEmpresa && !string.IsNullOrWhiteSpace(tcEmpresa))
            {
                condemp = condfac = $"empresa = {DB.SQLString(tcEmpresa)}";
            }

            if (!string.IsNullOrWhiteSpace(tcCondicion))
            {
                condemp += ((!string.IsNullOrWhiteSpace(condemp)) ? " and " : "") + tcCondicion;
                condfac += ((!string.IsNullOrWhiteSpace(condfac)) ? " and " : "") + tcCondicion;
            }

            if (tlFiltrarTipoCert)
            {
                condemp += ((!string.IsNullOrWhiteSpace(condemp)) ? " and " : "") + $" TIPO_CERT = {DB.SQLString((int)TipoDocCrearFactura.Certificada)} ";
                condfac += ((!string.IsNullOrWhiteSpace(condfac)) ? " and " : "") + $" TIPO_CERT = {DB.SQLString((int)TipoDocCrearFactura.Certificada)} ";
            }

            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                condemp += ((!string.IsNullOrWhiteSpace(condemp)) ? " and " : "") + $"LEFT(numero, 2) = {DB.SQLString(tcSerie)}";
                condfac += ((!string.IsNullOrWhiteSpace(condfac)) ? " and " : "") + $"letra = {DB.SQLString(tcSerie)}";
            }

            if (!string.IsNullOrWhiteSpace(condemp))
            {
                condemp = "WHERE " + condemp;
            }


            // Without the company filter, no empresa condition exists, so this join is what limits
            // the count to companies that activated the add-on.
            if (!tlFiltrarEmpresa)
            {
                exentaBai = $"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON FCFACTUVEN.empresa = c.empresa AND c.activar = 1 ";
            }
            consulta = $@"SELECT FCFACTUVEN.empresa FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN")} {exentaBai}{condemp}";
            if (DB.SQLExec(consulta, ref dtFacturas))
            {
                docs = dtFacturas.Rows.Count;

            }

            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                if (!string.IsNullOrWhiteSpace(condfac))
                {
                    condfac = "WHERE " + condfac;
                }
                if (!tlFiltrarEmpresa)
                {
                    exentaBai = $"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON FCTICKETS.empresa = c.empresa AND c.activar = 1 ";
                }

                consulta = $"Select FCTICKETS.empresa From {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS")} {exentaBai}{condfac}";
                dtFacturas = new DataTable();
                if (DB.SQLExec(consulta, ref dtFacturas))
                {
                    docs = docs + dtFacturas.Rows.Count;
                }
            }

            if (!tlFiltrarEmpresa)
            {
                exentaBai = $"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON FCFACTUVEN.empresa = c.empresa AND c.activar = 1 ";
            }

            // Rewrites the invoice query's join and condition for AUTOFACTUR: FCFACTUVEN becomes
            // AUTOFACTUR in the join, and fecha_fac becomes fecha in the condition. A tcCondicion
            // that uses fecha_fac is thereby applied to AUTOFACTUR's fecha column.
            string consulta2 = $@"SELECT AUTOFACTUR.empresa FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "AUTOFACTUR")} {exentaBai.Replace("FCFACTUVEN", "AUTOFACTUR")}{(condemp.Replace("fecha_fac", "fecha"))}";
            dtFacturas = new DataTable();
            if (DB.SQLExec(consulta2, ref dtFacturas))
            {
                docs = docs + dtFacturas.Rows.Count;
            }

            FUNCTIONS._DisposeDatatable(dtFacturas);

            return docs;
        }

        /// <summary>
        /// Cuenta el número de registros de facturas validados en la factucert, en la empresa indicada.
        /// </summary>
        /// <param name="tlFiltrarEmpresa"></param>
        /// <param name="tlFiltrarTipoCert"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcSerie"></param>
        /// <param name="tcCondicion"></param>
        /// <returns></returns>
        public static int _GetFacturasBorrador(bool tlFiltrarEmpresa = true, bool tlFiltrarTipoCert = false, string tcEmpresa = "", string tcSerie = "", string tcCondicion = "")
        {
            int lnTotal = 0;
            string lcCondEmpFCFACTUVEN = "";
            string lcCondEmpFCTICKETS = "";
            string consulta = "";
            string exentaBai = string.Empty;
            string inner = string.Empty;
            string documentoventa = string.Empty;
            string documentoventatpv = string.Empty;
            string lcCampoFecha = string.Empty;
            string lcCampoFechaTpv = string.Empty;
            DataTable loDataTable = new DataTable();

            if (tlFiltrarEmpresa)
            {
                if (string.IsNullOrWhiteSpace(tcEmpresa))
                {
                    tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                }
                if (!string.IsNullOrWhiteSpace(tcEmpresa))
                {
                    lcCondEmpFCFACTUVEN = $"FCFACTUVEN.empresa = {DB.SQLString(tcEmpresa)}";
                    lcCondEmpFCTICKETS = $"FCTICKETS.empresa = {DB.SQLString(tcEmpresa)}";
                }
            }

            if (tlFiltrarTipoCert)
            {
                lcCondEmpFCFACTUVEN += (!string.IsNullOrWhiteSpace(lcCondEmpFCFACTUVEN) ? " and "
                                        : "") + $" FCFACTUVEN.TIPO_CERT = {DB.SQLString((int)TipoDocCrearFactura.Borrador)} ";
                // The separator test here checks lcCondEmpFCTICKETS, so the tickets condition
                // gets " and " only when it is already non-empty.
                lcCondEmpFCTICKETS += (!string.IsNullOrWhiteSpace(lcCondEmpFCTICKETS) ? " and "
                                       : "") + $" FCTICKETS.TIPO_CERT = {DB.SQLString((int)TipoDocCrearFactura.Borrador)} ";
            }

            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                lcCondEmpFCFACTUVEN += (!string.IsNullOrWhiteSpace(lcCondEmpFCFACTUVEN) ? " and " : "") + $"LEFT(FCFACTUVEN.numero, 2) = {DB.SQLString(tcSerie)}";
                lcCondEmpFCTICKETS += (!string.IsNullOrWhiteSpace(lcCondEmpFCTICKETS) ? " and " : "") + $"FCTICKETS.letra = {DB.SQLString(tcSerie)}";
            }

            if (!string.IsNullOrWhiteSpace(lcCondEmpFCFACTUVEN))
            {
                lcCondEmpFCFACTUVEN = "WHERE " + lcCondEmpFCFACTUVEN;
            }

            if (!tlFiltrarEmpresa)
            {
                exentaBai = $"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON FCFACTUVEN.empresa = c.empresa AND c.activar = 1 ";
            }

            if (!string.IsNullOrWhiteSpace(tcCondicion))
            {
                // The date comparisons are appended after the WHERE clause with a leading " and",
                // so they rely on lcCondEmpFCFACTUVEN already containing a WHERE.
                inner = $"INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBVEN")} a ON FCFACTUVEN.empresa = a.empresa AND FCFACTUVEN.numero = a.numero ";
                documentoventa = $" and a.fecha_fac >= {tcCondicion}";
                documentoventatpv = $" and a.fecha >= {tcCondicion}";
                lcCampoFecha = ", a.FECHA_FAC";
                lcCampoFechaTpv = ", a.FECHA";
            }

            consulta = $"SELECT FCFACTUVEN.empresa{lcCampoFecha} FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN")} FCFACTUVEN {exentaBai}{inner}{lcCondEmpFCFACTUVEN}{documentoventa}";
            if (DB.SQLExec(consulta, ref loDataTable))
            {
                lnTotal = loDataTable.Rows.Count;
            }

            if (EW_GLOBAL._ModuloActivo("TPV"))
            {
                if (!string.IsNullOrWhiteSpace(lcCondEmpFCTICKETS))
                {
                    lcCondEmpFCTICKETS = "WHERE " + lcCondEmpFCTICKETS;
                }

                if (!tlFiltrarEmpresa)
                {
                    exentaBai = $"INNER JOIN {DB.SQLDatabase(FACTUCERT._NombreAddOn, "CFG_ADDON")} c ON FCTICKETS.empresa = c.empresa AND c.activar = 1 ";
                }

                if (!string.IsNullOrWhiteSpace(tcCondicion))
                {
                    // The tickets query joins the same GESTION C_ALBVEN table, reusing the date
                    // filter built above with the fecha column.
                    inner = $"INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBVEN")} a ON FCTICKETS.empresa = a.empresa AND FCTICKETS.numero = a.numero ";
                }


                consulta = $"Select FCTICKETS.empresa{lcCampoFechaTpv} From {DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS")} FCTICKETS {exentaBai}{inner}{lcCondEmpFCTICKETS}{documentoventatpv}";
                loDataTable = new DataTable();
                if (DB.SQLExec(consulta, ref loDataTable))
                {
                    lnTotal = lnTotal + loDataTable.Rows.Count;
                }
            }
            FUNCTIONS._DisposeDatatable(loDataTable);

            return lnTotal;
        }

        /// <summary>
        /// Indica si hay registros certificados tomando como base la tabla FCFACTUVEN o Fcticket
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        public static bool _GetRegistrosCertificados(string tcEmpresa = "")
        {
            DataTable dtbRegistros = new DataTable();
            List<string> tablas = new List<string>();
            tablas.Add("FCFACTUVEN");
            tablas.Add("FCTICKETS");
            tablas.Add("ANFACTUVEN");
            tablas.Add("MODOCERT");

            bool confiltros = true;
            bool existen = false;

            foreach (string tabla in tablas)
            {
                //Obtenemos el alias de la bbdd
                string aliasbbdd = "";
                // The add-on's registered alias is reduced to a bare database name by removing "["
                // and "].dbo.", as DB.SQLExisteTabla and DB.SQLExisteCampo expect. TryGetValue
                // leaves aliasbbdd null when the key is missing, and the Replace on the next line
                // then throws.
                DB._oAliasDB.TryGetValue(FACTUCERT._NombreAddOn.Trim().ToUpper(), out aliasbbdd);
                aliasbbdd = aliasbbdd.Replace("[", "").Replace("].dbo.", "");

                string scond = string.Empty;
                string scondsit = string.Empty;
                string scondest = string.Empty;
                List<DB.QueryParams> lista = new List<DB.QueryParams>();

                lista.Add(new DB.QueryParams("@empresa", tcEmpresa, System.Data.SqlDbType.Char));
                scond = $"empresa = @empresa";

                lista.Add(new DB.QueryParams("@tipo_cert", "2", System.Data.SqlDbType.Int));
                scondest = $" tipo_cert = @tipo_cert ";

                lista.Add(new DB.QueryParams("@sistema", "2", System.Data.SqlDbType.Int));
                scondsit = $" sistema = @sistema ";

                if (DB.SQLExisteTabla(tabla, aliasbbdd) && DB.SQLExisteCampo(aliasbbdd, tabla, "TIPO_CERT"))
                {
                    DB.SQLExecParams(@"SELECT * FROM " + DB.SQLDatabase(aliasbbdd, tabla) + @"
                                    WHERE " + scond + @" AND " + scondsit + @" AND " + scondest,
                                     ref dtbRegistros, lista);

                    if (dtbRegistros != null && dtbRegistros.Rows.Count > 0)
                    {
                        existen = true;
                        // All() over the rows: confiltros stays true only if every row's estado is
                        // outside the pending and sent states. Convert.ToInt32 throws on a null
                        // estado.
                        confiltros = dtbRegistros.AsEnumerable().All(fila =>
                        {
                            int lnEstado = Convert.ToInt32(fila["estado"]);
                            return lnEstado != (int)EstadoFactuCert.PendienteEnvio && lnEstado != (int)EstadoFactuCert.Enviada;
                        });

                        if (!confiltros)
                        {
                            break;
                        }
                    }
                }
            }

            // Equivalent to !existen || confiltros. No rows gives true; rows all in other states
            // gives true; any pending or sent row gives false.
            return existen == false || (existen && confiltros) ? true : false;
        }

        /// <summary>
        /// Indica si hay registros certificados tomando como base la tabla FCFACTUVEN o Fcticket
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        public static bool _GetNoRegistrosCertificados(string tcEmpresa = "")
        {
            bool existen = false;
            DataTable dtbRegistros = new DataTable();
            string scond = string.Empty;
            string scondsit = string.Empty;
            string scondest = string.Empty;
            List<string> tablas = new List<string>();
            tablas.Add("FCFACTUVEN");
            tablas.Add("FCTICKETS");
            tablas.Add("ANFACTUVEN");
            tablas.Add("MODOCERT");

            List<DB.QueryParams> lista = new List<DB.QueryParams>();

            lista.Add(new DB.QueryParams("@empresa", tcEmpresa, System.Data.SqlDbType.Char));
            scond = $"empresa = @empresa";

            lista.Add(new DB.QueryParams("@tipo_cert", "2", System.Data.SqlDbType.Int));
            scondest = $" tipo_cert = @tipo_cert ";

            lista.Add(new DB.QueryParams("@sistema", "2", System.Data.SqlDbType.Int));
            scondsit = $" sistema = @sistema ";

            foreach (string tabla in tablas)
            {
                //Obtenemos el alias de la bbdd
                string aliasbbdd = "";
                DB._oAliasDB.TryGetValue(FACTUCERT._NombreAddOn.Trim().ToUpper(), out aliasbbdd);
                aliasbbdd = aliasbbdd.Replace("[", "").Replace("].dbo.", "");

                if (DB.SQLExisteTabla(tabla, aliasbbdd) && DB.SQLExisteCampo(aliasbbdd, tabla, "TIPO_CERT"))
                {
                    DB.SQLExecParams(@"SELECT * FROM " + DB.SQLDatabase(aliasbbdd, tabla) + @"
                                WHERE " + scond + @" AND " + scondsit + @" AND " + scondest,
                                     ref dtbRegistros, lista);
                    existen = dtbRegistros != null && dtbRegistros.Rows.Count > 0;
                    if (existen)
                    {
                        break;
                    }
                }
            }

            return existen;
        }

        /// <summary>
        /// Indica si hay registros de la empresa en las tablas de certificación
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        public static bool _GetExitenRegistros(string tcEmpresa = "")
        {
            bool existen = false;
            DataTable dtbRegistros = new DataTable();
            string scond = string.Empty;

            List<string> tablas = new List<string>();
            tablas.Add("FCFACTUVEN");
            tablas.Add("FCTICKETS");
            tablas.Add("ANFACTUVEN");
            tablas.Add("MODOCERT");

            List<DB.QueryParams> lista = new List<DB.QueryParams>();
            lista.Add(new DB.QueryParams("@empresa", tcEmpresa, System.Data.SqlDbType.Char));
            scond = $"empresa = @empresa";

            foreach (string tabla in tablas)
            {
                //Obtenemos el alias de la bbdd
                string aliasbbdd = "";
                DB._oAliasDB.TryGetValue(FACTUCERT._NombreAddOn.Trim().ToUpper(), out aliasbbdd);
                aliasbbdd = aliasbbdd.Replace("[", "").Replace("].dbo.", "");

                if (DB.SQLExisteTabla(tabla, aliasbbdd) && DB.SQLExisteCampo(aliasbbdd, tabla, "TIPO_CERT"))
                {
                    DB.SQLExecParams(@"SELECT * FROM " + DB.SQLDatabase(aliasbbdd, tabla) + @"
                                WHERE " + scond,
                                     ref dtbRegistros, lista);
                    if (dtbRegistros != null && dtbRegistros.Rows.Count > 0 && !existen)
                    {
                        existen = true;
                        break;
                    }
                }
            }
            return existen;
        }

        /// <summary>
        /// Indica si la serie utilizada en un documento, pertenece a una serie marcada como "No Certificable"
        /// </summary>
        /// <param name="tcSerie"></param>
        /// <returns></returns>
        public static bool SerieNoCertificada(string tcSerie)
        {
            if (string.IsNullOrWhiteSpace(tcSerie))
            {
                return true;
            }

            return Convert.ToBoolean(DB.SQLValor("fcletras", "letra", tcSerie, "no_cert", _NombreAddOn));
        }

        /// <summary>
        /// Indica si la serie utilizada en un documento es certificable y la fecha de la factura es anterior a la fecha de alta
        /// </summary>
        /// <param name="tcSerie"></param>
        /// <param name="tdFechaFactura"></param>
        /// <returns></returns>
        public static bool SerieCertificadaFacturaAnteriorAlta(string tcSerie, DateTime tdFechaFactura)
        {
            if (SerieNoCertificada(tcSerie)) { return false; }

            DateTime ldFecAltaCert = Convert.ToDateTime(_FactuCertConfig._Fec_Alta);

            if (tdFechaFactura < ldFecAltaCert)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Indica si la serie utilizada en un documento, pertenece a una serie marcada como "certificada por terceros"
        /// </summary>
        /// <param name="tcSerie"></param>
        /// <returns></returns>
        public static bool SerieCertificadaTerceros(string tcSerie)
        {
            if (string.IsNullOrWhiteSpace(tcSerie))
            {
                return false;
            }

            return Convert.ToBoolean(DB.SQLValor("fcletras", "letra", tcSerie, "terceros", _NombreAddOn));
        }

        /// <summary>
        /// Indica si la serie utilizada en un documento, pertenece a una serie marcada como "no certificada por terceros"
        /// </summary>
        /// <param name="tcSerie"></param>
        /// <returns></returns>
        public static bool SerieCertificadaTercerosNoEnviada(string tcSerie)
        {
            if (string.IsNullOrWhiteSpace(tcSerie))
            {
                return false;
            }
            return Convert.ToBoolean(DB.SQLValor("fcletras", "letra", tcSerie, "ter_no_env", _NombreAddOn));
        }

        /// <summary>
        /// Shows the message (tlPresentarMensaje true) and discards its text.
        /// </summary>
        public static bool _SerieCertificadaConBajaCaducada(string tcLetra, string tcNombreForm = "")
        {
            string tmcMensaje = "";
            return _SerieCertificadaConBajaCaducada(tcLetra, out tmcMensaje, true, tcNombreForm);
        }

        /// <summary>
        /// True when the series is certifiable, the form is blank or in the excluded list, and the
        /// module reports fewer than 0 days of deregistration left. Because &amp;&amp;
        /// short-circuits, _ObtenerDiasBajaRestantes only runs when the first two conditions hold.
        /// The message comes from the module with -1 days and the flag that decides whether it is
        /// displayed. A registered factucert add-on is needed, since loFact is not null-checked.
        /// </summary>
        public static bool _SerieCertificadaConBajaCaducada(string tcLetra, out string tcMensaje, bool tlPresentarMensaje = true, string tcNombreForm = "")
        {
            tcMensaje = "";
            if (string.IsNullOrWhiteSpace(tcLetra))
            {
                return false;
            }

            factucert loFact = _Get_Objeto_Modulo();

            if (!SerieNoCertificada(tcLetra.Trim()) && NoVigenteFormularioExcluido(tcNombreForm) &&
                            loFact._ObtenerDiasBajaRestantes() < 0)
            {
                tcMensaje = loFact._MostrarMensajeAddonBaja(
                                "Imposible utilizar una serie cetificable",
                                -1, tlPresentarMensaje);
                return true;
            }

            return false;
        }

        /// <summary>
        /// True once the remaining deregistration days drop below 0; exactly 0 days left still
        /// returns false. It needs the add-on to be registered.
        /// </summary>
        public static bool _BajaCaducada()
        {
            factucert loFact = _Get_Objeto_Modulo();

            if (loFact._ObtenerDiasBajaRestantes() < 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the same expired-deregistration text as _SerieCertificadaConBajaCaducada without
        /// displaying it (flag false).
        /// </summary>
        public static string _MensajeBajaCaducada()
        {
            factucert loFact = _Get_Objeto_Modulo();
            string message = loFact._MostrarMensajeAddonBaja("Imposible utilizar una serie cetificable",
                                -1, false);

            return message;
        }

        /// <summary>
        /// True when the trial has ended, the form is blank or excluded, and the series is
        /// certifiable. The error box is skipped when tlPresentarMensaje is false or when the
        /// application is in external-entry mode, but the result is the same in both cases.
        /// </summary>
        public static bool _SerieCertificadaTryBuyFinalizado(string tcLetra, string tcNombreForm = "", bool tlPresentarMensaje = true)
        {
            if (string.IsNullOrWhiteSpace(tcLetra))
            {
                return false;
            }

            if (_TryBuyFinalizado() && NoVigenteFormularioExcluido(tcNombreForm) && !SerieNoCertificada(tcLetra.Trim()))
            {
                if (tlPresentarMensaje && !main_s50._External_Entry)
                {
                    string tcMensaje;
                    _MensajeAddonTryBuyFinalizado(out tcMensaje);
                    FUNCTIONS._MessageBox(tcMensaje, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// The trial counts as ended only when the licence module is a trial and no longer valid. A
        /// missing module gives false, so code that reaches no licence data does not block as
        /// expired.
        /// </summary>
        public static bool _TryBuyFinalizado()
        {
            bool lbTryBuy = false;
            bool lbVigente = false;

            Modulo loMod = _Get_Objeto_Modulo_LICENCIAS();
            if (loMod != null)
            {
                lbTryBuy = loMod._TryBuy;
                lbVigente = loMod._Vigente;
            }
            loMod = null;

            return !lbVigente && lbTryBuy;
        }

        /// <summary>
        /// Comprueba si el tipo de formulario se considera excluido a la hora de presentar mensajes o comprobar funciones
        /// </summary>
        /// <returns></returns>
        private static bool NoVigenteFormularioExcluido(string tcNombreForm)
        {
            bool lbEsVacia = string.IsNullOrWhiteSpace(tcNombreForm);
            var formulariosExcluidos = new List<string>() { "frmseleccionarserierectificativa",
                                                            "frmfechafacturaventa" };

            return lbEsVacia || formulariosExcluidos.Contains(tcNombreForm);
        }

        /// <summary>
        /// Checks each installed system's own licence and joins the expired ones, giving for
        /// example "TicketBAI y VeriFactu". When neither has expired, tcMensaje stays empty, which
        /// callers can test for.
        /// </summary>
        public static void _MensajeAddonTryBuyFinalizado(out string tcMensaje)
        {
            string tcAddonsFinalizados = "";
            SistemasCertificacionInstalados tcSistemaInstalado = _ConsultarCertificacionInstalada();
            tcMensaje = string.Empty;

            if (tcSistemaInstalado == SistemasCertificacionInstalados.TicketBai || tcSistemaInstalado == SistemasCertificacionInstalados.TicketBaiYVerifactu)
            {
                if (SistemaFactucertTryBuyFinalizado(ARTICULOTBAI))
                {
                    tcAddonsFinalizados = "TicketBAI";
                }
            }

            if (tcSistemaInstalado == SistemasCertificacionInstalados.VeriFactu || tcSistemaInstalado == SistemasCertificacionInstalados.TicketBaiYVerifactu)
            {
                if (SistemaFactucertTryBuyFinalizado(ARTICULOVERIFACTU))
                {
                    tcAddonsFinalizados += (!string.IsNullOrWhiteSpace(tcAddonsFinalizados) ? " y " : "") + "VeriFactu";
                }
            }

            if (!string.IsNullOrWhiteSpace(tcAddonsFinalizados))
            {
                tcMensaje = $"La licencia para el Add-on: {tcAddonsFinalizados} ha terminado el periodo de pruebas." + Environment.NewLine + Environment.NewLine;
                tcMensaje += ("Imposible certificar documentos.");

            }
        }

        /// <summary>
        /// When the product matches the main module, its own validity and trial flags are used.
        /// When it matches the first related add-on, that add-on's _Vigente is combined with the
        /// main module's _TryBuy. A missing module or a non-matching product gives false.
        /// </summary>
        private static bool SistemaFactucertTryBuyFinalizado(string tcArticuloSagelic)
        {
            bool lbTryFinalizado = false;
            Modulo loMod = null;

            if (LICENCIAS._Modulos.ContainsKey(_NombreAddOn))
            {
                loMod = LICENCIAS._Modulos[_NombreAddOn];
            }

            if (loMod == null)
            {
                return false;
            }

            if (loMod._ProductoSagelic == tcArticuloSagelic)
            {
                lbTryFinalizado = !loMod._Vigente && loMod._TryBuy;
            }
            else if (loMod._AddonsRelacionados != null && loMod._AddonsRelacionados.Count > 0 &&
                    loMod._AddonsRelacionados[0]._ProductoSagelic == tcArticuloSagelic)
            {
                lbTryFinalizado = !loMod._AddonsRelacionados[0]._Vigente && loMod._TryBuy;
            }

            return lbTryFinalizado;
        }

        /// <summary>
        /// Returns the distinct values of the field as strings, or an empty array if the query
        /// fails. The table and field names are inserted into the SQL unquoted, so they must be
        /// real identifiers of the add-on database.
        /// </summary>
        public static string[] _GetEjercicios(string tcTableName, string tcFieldName = "EJERCICIO")
        {
            string[] taEjercicios = new string[] { };
            DataTable dtbResultado = new DataTable();
            if (DB.SQLExec($"SELECT DISTINCT {tcFieldName} FROM {DB.SQLDatabase(_NombreAddOn, tcTableName)} ", ref dtbResultado))
            {
                taEjercicios = dtbResultado.AsEnumerable().Select(loRow => Convert.ToString(loRow[tcFieldName])).ToArray();
            }

            return taEjercicios;
        }

        /// <summary>
        /// Reports only the trial flag of the licence module chosen by
        /// _Get_Objeto_Modulo_LICENCIAS; a missing module gives false.
        /// </summary>
        public static bool _TryBuy()
        {
            bool lbTryBuy = false;

            Modulo loMod = _Get_Objeto_Modulo_LICENCIAS();
            if (loMod != null)
            {
                lbTryBuy = loMod._TryBuy;
            }
            loMod = null;

            return lbTryBuy;
        }

        #region Registros de eventos
        /// <summary>
        /// Crear un registro dentro de la tabla registro para registrar el proceso de certificación actual.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcEjercicio"></param>
        /// <param name="tcLetra"></param>
        /// <param name="tcNumero"></param>
        /// <param name="tcBorrador"></param>
        /// <param name="teTipoDocumento"></param>
        /// <param name="teTipoRegistro"></param>
        /// <param name="tcMensaje"></param>
        /// <returns></returns>
        public static bool _CrearRegistroCertificacion(string tcEmpresa, string tcEjercicio,
                                                        string tcLetra, string tcNumero, string tcBorrador, TipoDocumentoCertificar teTipoDocumento, TipoRegistroCertif teTipoRegistro,
                                                        string tcMensaje, string tcUsuario)
        {
            bool lbOk = false;
            try
            {
                //Averiguar la línea máxima que atreyó el registro, para saber por cual registro hay que añadir este nuevo.
                DataTable loRegistro = new DataTable();
                DB.SQLExec($@"select {DB.SQLNvl("max(linea)", "0")} as linmax from {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcregcert")}" +
                    $@" where empresa={DB.SQLString(tcEmpresa)}" +
                    $@" and ejercicio={DB.SQLString(tcEjercicio)}" +
                    $@" and letra={DB.SQLString(tcLetra)}" +
                    $@" and borrador={DB.SQLString(tcBorrador)}", ref loRegistro);

                int tnLinea = loRegistro.Rows.Count > 0 ? Convert.ToInt32(loRegistro.Rows[0]["linmax"]) : 0;
                tnLinea += 1;

                string tcUser = tcUsuario;
                if (string.IsNullOrWhiteSpace(tcUsuario))
                {
                    tcUser = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
                }

                lbOk = DB.SQLExec($@"insert into {DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcregcert")}" +
                    $@" (usuario,empresa,ejercicio,letra,numero,borrador,linea,fecha,tipo_doc,tipo,motivo)" +
                    $@" values (" +
                    $@"{DB.SQLString(tcUser)}," +
                    $@"{DB.SQLString(tcEmpresa)}," +
                    $@"{DB.SQLString(tcEjercicio)}," +
                    $@"{DB.SQLString(tcLetra)}," +
                    $@"{DB.SQLString(!string.IsNullOrWhiteSpace(tcNumero) ? tcNumero : tcBorrador)}," +
                    $@"{DB.SQLString(tcBorrador)}," +
                    $@"{DB.SQLString(tnLinea)}," +
                    $@"{DB.SQLString(DateTime.Now)}," +
                    $@"{DB.SQLString((int)teTipoDocumento)}," +
                    $@"{DB.SQLString((int)teTipoRegistro)}," +
                    $@"{DB.SQLString(tcMensaje)}" +
                    $@")");
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                lbOk = false;
            }
            return lbOk;
        }

        /// <summary>
        /// Inserts a log row unless a row with the same company, year, series, draft, number and
        /// type already has a fecha within one day before or after now; in that case it only
        /// updates that row's fecha. The window is ±24 hours, not a calendar day: a row logged 20
        /// hours ago is refreshed, not duplicated. Insert and update run as one T-SQL batch, and
        /// the line number is computed inside the INSERT. Unlike _CrearRegistroCertificacion,
        /// numero is stored as given, and the year is trimmed.
        /// </summary>
        public static bool _CrearModificarRegistroCertificacionMismaFecha(string tcEmpresa, string tcEjercicio,
                                                        string tcLetra, string tcNumero, string tcBorrador, TipoDocumentoCertificar teTipoDocumento, TipoRegistroCertif teTipoRegistro,
                                                        string tcMensaje, string tcUsuario = "")

        {
            bool lbOk = false;
            try
            {
                string user = tcUsuario;
                if (string.IsNullOrWhiteSpace(user))
                {
                    user = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
                }

                string cnNumLinea = @"
                                (SELECT coalesce( MAX(linea), 0) + 1 as linea FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcregcert") + @" 
                                WHERE empresa = " + DB.SQLString(tcEmpresa) + @" and ejercicio = " + DB.SQLString(tcEjercicio.Trim()) + @" and letra = " + DB.SQLString(tcLetra) + @" 
                                      and borrador = " + DB.SQLString(tcBorrador) + ")";

                StringBuilder cadena = new StringBuilder();
                cadena.Append(
                    @"
                    IF NOT EXISTS(Select * from " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcregcert") + @" 
                                  Where empresa = " + DB.SQLString(tcEmpresa) + @" and ejercicio = " + DB.SQLString(tcEjercicio.Trim()) + @" and letra = " + DB.SQLString(tcLetra) + @"
                                        and borrador = " + DB.SQLString(tcBorrador) + @" and numero = " + DB.SQLString(tcNumero) + @" and tipo = " + DB.SQLString((int)teTipoRegistro) + @"
                                        and fecha > " + DB.SQLString(DateTime.Now.AddDays(-1)) + @" and fecha < " + DB.SQLString(DateTime.Now.AddDays(1)) + @")
                        INSERT INTO " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcregcert") + @" 
                                    (usuario,empresa,ejercicio,letra,numero,borrador,linea,fecha,tipo_doc,tipo,motivo)
                        VALUES(
                               " + DB.SQLString(user) + @"," + DB.SQLString(tcEmpresa) + @"," + DB.SQLString(tcEjercicio.Trim()) + @"," + DB.SQLString(tcLetra) + @",
                               " + DB.SQLString(tcNumero) + @"," + DB.SQLString(tcBorrador) + @"," + cnNumLinea + @"," + DB.SQLString(DateTime.Now) + @",
                               " + DB.SQLString((int)teTipoDocumento) + @"," + DB.SQLString((int)teTipoRegistro) + @"," + DB.SQLString(tcMensaje) + @"
                              )
                    ELSE
                        UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcregcert") + @" 
                        SET fecha = " + DB.SQLString(DateTime.Now) + @"
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + @" and ejercicio = " + DB.SQLString(tcEjercicio.Trim()) + @" and letra = " + DB.SQLString(tcLetra) + @"
                                        and borrador = " + DB.SQLString(tcBorrador) + @" and numero = " + DB.SQLString(tcNumero) + @" and tipo = " + DB.SQLString((int)teTipoRegistro) + @"
                                        and fecha > " + DB.SQLString(DateTime.Now.AddDays(-1)) + @" and fecha < " + DB.SQLString(DateTime.Now.AddDays(1)) + @";
                    ");

                lbOk = DB.SQLExec(cadena.ToString());
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                lbOk = false;
            }
            return lbOk;
        }

        /// <summary>
        /// Deletes the rows whose numero equals the draft number, which are the rows
        /// _CrearRegistroCertificacion writes when it is called without a final number. Rows
        /// already logged under the final invoice number are kept. Any exception is logged and
        /// gives false.
        /// </summary>
        public static bool _BorrarRegistroCertificacion(string tcEmpresa, string tcEjercicio, string tcLetra, string tcBorrador)
        {
            bool lbOk = false;
            try
            {
                StringBuilder cadena = new StringBuilder();
                cadena.Append(
                    @"                    
                        DELETE FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcregcert") + @" 
                        WHERE empresa = " + DB.SQLString(tcEmpresa) + @" and ejercicio = " + DB.SQLString(tcEjercicio.Trim()) + @" 
                         and letra = " + DB.SQLString(tcLetra) + @" and numero = " + DB.SQLString(tcBorrador) + @" and borrador = " + DB.SQLString(tcBorrador) + @";
                    ");

                lbOk = DB.SQLExec(cadena.ToString());
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                lbOk = false;
            }
            return lbOk;
        }
        /// <summary>
        /// Crear un registro dentro de la tabla registro para registrar el proceso de certificación actual.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcEjercicio"></param>
        /// <param name="tcLetra"></param>
        /// <param name="tcNumero"></param>
        /// <param name="tcBorrador"></param>
        /// <param name="teTipoDocumento"></param>
        /// <param name="teTipoRegistro"></param>
        /// <param name="tcMensaje"></param>
        /// <returns></returns>
        public static bool _CrearRegistroCertificacion(string tcEmpresa, string tcEjercicio,
                                                        string tcLetra, string tcNumero, string tcBorrador, TipoDocumentoCertificar teTipoDocumento, 
                                                        TipoRegistroCertif teTipoRegistro,
                                                        string tcMensaje)
        {
            return _CrearRegistroCertificacion(tcEmpresa, tcEjercicio,
                                                        tcLetra, tcNumero, tcBorrador, teTipoDocumento, teTipoRegistro,
                                                        tcMensaje, "");
        }
        #endregion

        /// <summary>
        /// Extracts the series code from an invoice number, whose first two characters are the
        /// series and whose rest must be digits; otherwise "" is returned. Example: "AB000123"
        /// returns "AB" if that series exists. When the second character is a digit, the one-letter
        /// series padded with a space is tried instead: "A1234567" checks "A1" and, if it does not
        /// exist, "A ". A one-character number gives "", and a null argument throws.
        /// </summary>
        public static string _SerieFacturaSinFormato(string _factura)
        {
            bool SoloNumerosTodo = true;
            string lcSerieNoCertificada = "";

            // La factura se compone de 2 caracteres de seie y entre 6 y 10 de número
            if (_factura.Length > 2)
            {
                // Trim removes spaces, so padding between the series and the digits is accepted.
                SoloNumerosTodo = Regex.IsMatch(_factura.Substring(2).Trim(), "^[0-9]+$", RegexOptions.IgnoreCase);
            }
            if (SoloNumerosTodo && _factura.Length > 1)
            {
                Letras loLetra = new Letras(_factura.Substring(0, 2));
                // Convert.ToChar of a one-character substring reads the second character of the
                // invoice number.
                if (Char.IsDigit(Convert.ToChar(_factura.Substring(1, 1))))
                {
                    //Si es de una sola letra, tenemos que comprobar si existe la de dos, no coger la misma de 1 aunque exista
                    if (_factura.Length == 2 || loLetra == null || !loLetra._Existe_Registro())
                    {
                        loLetra = new Letras(_factura.Substring(0, 1) + " "); //El espacio para que se complete con dos espacios
                    }
                }
                if (loLetra != null && loLetra._Existe_Registro())
                {
                    lcSerieNoCertificada = loLetra._Codigo;
                }
            }
            return lcSerieNoCertificada;
        }

        /// <summary>
        /// Builds the list of simplified (no tax ID) invoices and tickets for the current company
        /// and currency, taking currency, multi-currency and invoice filter from the browser when
        /// it is a btBrowDevengoSII. Years from wc_any minus 4 onwards are read from EJERCICI and
        /// passed to DB.SQLExecEjer with the query. The result is null when no rows come back;
        /// otherwise it is grouped to one row per year and invoice.
        /// </summary>
        public static DataTable _DatatablePersonalizadoBrowSimplificada(btBrowser tbtBrowSimplificada)
        {
            string tcDivisa = Convert.ToString(EW_GLOBAL._Moneda._Codigo);
            string lcFiltro = "";
            bool llMultidivisa = false;

            // The is-test already excludes null, so the cast below runs only for a real
            // btBrowDevengoSII.
            if (tbtBrowSimplificada is btBrowDevengoSII && tbtBrowSimplificada != null)
            {
                llMultidivisa = ((btBrowDevengoSII)(tbtBrowSimplificada))._Multidivisa;
                tcDivisa = ((btBrowDevengoSII)(tbtBrowSimplificada))._Divisa;
                lcFiltro = ((btBrowDevengoSII)(tbtBrowSimplificada))._Factura;
            }
            String lcAnyAnt = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string consulta = "";
            DataTable loResultDataTable = new DataTable();
            DataTable ejerciciosGestion = new DataTable();   //Necesario para para saber el ejercicio del año anterior.
            // With wc_any equal to N, the window starts at N - 4, and that same value is passed on
            // as tcAnyAnt. Convert.ToInt32 throws if wc_any is not numeric.
            string txt_ejercicio_anterior = Convert.ToString(Convert.ToInt32(lcAnyAnt) - 4);

            consulta = @"SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + @" WHERE [any] >= " + txt_ejercicio_anterior + @" ORDER BY [any] DESC";
            DB.SQLExec(consulta, ref ejerciciosGestion);
            string[] ejercicios_anteriores = new string[ejerciciosGestion.Rows.Count];
            int count = 0;

            foreach (DataRow loEjer in ejerciciosGestion.Rows)
            {
                ejercicios_anteriores[count] = Convert.ToString((loEjer)["any"]).Trim();
                count++;
            }

            consulta = ConsultaBrowSimplificada(tcDivisa);

            if (string.IsNullOrWhiteSpace(consulta))
            {
                return null;
            }

            DB.SQLExecEjer(consulta, ref loResultDataTable, ejercicios_anteriores);

            if (loResultDataTable != null)
            {
                if (loResultDataTable.Rows.Count == 0)
                {
                    return null;
                }

                loResultDataTable = AgruparFacturasBrowSimplificada(loResultDataTable, txt_ejercicio_anterior, llMultidivisa, lcFiltro); //Eliminar duplicidades y dejar 1 fila x factura 
            }

            return loResultDataTable;
        }

        /// <summary>
        /// The first part takes output VAT records with a blank CIF and the given currency, whose
        /// client is marked contado and whose FCFACTUVEN entry has estado 2, 3 or 4. The second
        /// part adds TPV tickets with FCTICKETS in the same states, building the number as the
        /// letter plus the trimmed number left-padded to 8 characters, with zero tax amounts. Both
        /// parts must keep the same column list and order for UNION ALL.
        /// </summary>
        private static string ConsultaBrowSimplificada(string tcDivisa)
        {
            string tcEmpresa = "";

            tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            return @"SELECT i.numfra AS factura, i.fecha AS fecha, i.fechaoper AS fechaoper, i.bimpo as bimpo, i.porcen_iva AS tpciva, i.iva AS iva, i.recargo AS recargo, " + Environment.NewLine +
                    @" i.bimpodiv as bimpodiv, i.ivadiv AS ivadiv, i.recdiv AS recdiv, i.empresa AS empresa, i.cuenta AS cuenta," + Environment.NewLine +
                    @" Day(i.fecha) As ___DAY_fecha, Month(i.fecha) As ___MONTH_fecha, Year(i.fecha) As ___YEAR_fecha " + Environment.NewLine +
                    @" FROM [multiples_ejercicios].dbo.ivareper i " + Environment.NewLine +
                    @" INNER JOIN " + DB.SQLDatabase(_NombreAddOn, "FCFACTUVEN") + @" fcf ON i.empresa = fcf.empresa AND i.numfra = fcf.numero AND fcf.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                    @" INNER JOIN [multiples_ejercicios].dbo.asientos a ON i.empresa = a.empresa AND i.asi = a.asi " + Environment.NewLine +
                    @" INNER JOIN [multiples_ejercicios].dbo.clientes c ON i.cuenta = c.codigo " + Environment.NewLine +
                    @" WHERE i.empresa = " + DB.SQLString(tcEmpresa) + @" AND i.cif = '' AND i.divisa = " + DB.SQLString(tcDivisa) + Environment.NewLine +
                    @" AND c.contado = " + DB.SQLTrue() + Environment.NewLine +
                    @" AND (fcf.estado = 2 OR fcf.estado=3 OR fcf.estado=4) " + Environment.NewLine +

                    "UNION ALL " + Environment.NewLine + //AlbarTpv
                    "SELECT ct.letra+" + DB.SQLPadl(DB.SQLAlltrim("ct.numero"), 8, ' ') + @" AS factura, ct.fecha AS fecha, ct.fecha AS fechaoper, ct.importe as bimpo, 0.00 AS tpciva, 0.00 AS iva, 0.00 AS recargo, " + Environment.NewLine +
                    @" ct.impdivisa as bimpodiv, 0.00 AS ivadiv, 0.00 AS recdiv, ct.empresa AS empresa, ct.cliente AS cuenta," + Environment.NewLine +
                    @" Day(ct.fecha) As ___DAY_fecha, Month(ct.fecha) As ___MONTH_fecha, Year(ct.fecha) As ___YEAR_fecha " + Environment.NewLine +
                    @" FROM [multiples_ejercicios].dbo.c_albven ct " + Environment.NewLine +
                    @" INNER JOIN " + DB.SQLDatabase(_NombreAddOn, "FCTICKETS") + @" fct ON ct.empresa = fct.empresa AND ct.numero = fct.numero AND ct.letra = fct.letra AND fct.ejercicio = '@EJERCICIO' " + Environment.NewLine +
                    @" WHERE ct.empresa = " + DB.SQLString(tcEmpresa) + @" AND ct.divisa = " + DB.SQLString(tcDivisa) + Environment.NewLine +
                    @" AND(fct.estado = 2 OR fct.estado = 3 OR fct.estado = 4) ";

        }

        /// <summary>
        /// Drops rows whose invoice equals tcFactura but whose year differs from tcAnyAnt, then
        /// groups by year and invoice, summing amounts and taking the maximum date fields. Example:
        /// two VAT lines of one invoice with bases 100 and 50 become one row with bimpo 150. The
        /// multi-currency branch also sums the currency columns; the other branch leaves them out.
        /// </summary>
        private static DataTable AgruparFacturasBrowSimplificada(DataTable tdtPersonalizado, string tcAnyAnt, bool tlMultiDivisa, string tcFactura)
        {
            DataTable dtResultado;

            if (tlMultiDivisa)
            {
                dtResultado = tdtPersonalizado.AsEnumerable()
                    .Where(facturas => !(facturas.Field<string>("FACTURA").Trim() == tcFactura.Trim() && facturas.Field<string>("EJERCICIO").Trim() != tcAnyAnt))
                    .GroupBy(facturas => new { ejercicio = facturas.Field<string>("EJERCICIO"), factura = facturas.Field<string>("FACTURA") })
                    .Select(afacturas => new
                    {
                        afacturas.Key.ejercicio,
                        afacturas.Key.factura,
                        fecha = afacturas.Max(max => max.Field<DateTime>("FECHA")),
                        fechaoper = afacturas.Max(max => max.Field<DateTime?>("FECHAOPER")),
                        bimpo = afacturas.Sum(suma => suma.Field<decimal>("BIMPO")),
                        tpciva = afacturas.Sum(suma => suma.Field<decimal>("TPCIVA")),
                        iva = afacturas.Sum(suma => suma.Field<decimal>("IVA")),
                        recargo = afacturas.Sum(suma => suma.Field<decimal>("RECARGO")),
                        bimpodiv = afacturas.Sum(suma => suma.Field<decimal>("BIMPODIV")),
                        ivadiv = afacturas.Sum(suma => suma.Field<decimal>("IVADIV")),
                        recdiv = afacturas.Sum(suma => suma.Field<decimal>("RECDIV")),
                        ___DAY_fecha = afacturas.Max(max => max.Field<int>("___DAY_fecha")),
                        ___MONTH_fecha = afacturas.Max(max => max.Field<int>("___MONTH_fecha")),
                        ___YEAR_fecha = afacturas.Max(max => max.Field<int>("___YEAR_fecha"))
                    }).__CopyToDataTable();
            }
            else
            {
                dtResultado = tdtPersonalizado.AsEnumerable()
                    .Where(facturas => !(facturas.Field<string>("FACTURA").Trim() == tcFactura.Trim() && facturas.Field<string>("EJERCICIO").Trim() != tcAnyAnt))
                    .GroupBy(facturas => new { ejercicio = facturas.Field<string>("EJERCICIO"), factura = facturas.Field<string>("FACTURA") })
                    .Select(afacturas => new
                    {
                        afacturas.Key.ejercicio,
                        afacturas.Key.factura,
                        fecha = afacturas.Max(max => max.Field<DateTime>("FECHA")),
                        fechaoper = afacturas.Max(max => max.Field<DateTime?>("FECHAOPER")),
                        bimpo = afacturas.Sum(suma => suma.Field<decimal>("BIMPO")),
                        tpciva = afacturas.Sum(suma => suma.Field<decimal>("TPCIVA")),
                        iva = afacturas.Sum(suma => suma.Field<decimal>("IVA")),
                        recargo = afacturas.Sum(suma => suma.Field<decimal>("RECARGO")),
                        ___DAY_fecha = afacturas.Max(max => max.Field<int>("___DAY_fecha")),
                        ___MONTH_fecha = afacturas.Max(max => max.Field<int>("___MONTH_fecha")),
                        ___YEAR_fecha = afacturas.Max(max => max.Field<int>("___YEAR_fecha"))
                    }).__CopyToDataTable();
            }
            return dtResultado;
        }

        /// <summary>
        /// Accepts only "PRE" or "PRO" after trimming, compared case-sensitively. The territory is
        /// checked against the configured system: TicketBai allows Alava, Vizcaya and Guipuzcoa,
        /// and VeriFactu allows only Comun. Other systems, such as Requerido, pass unchecked.
        /// Unsupported combinations throw NotSupportedException before the territory configuration
        /// is read.
        /// </summary>
        internal static SoftwareFacturacionDTO ObtenerDatosSoftwareFacturacion(string entorno, int territorio50)
        {
            entorno = entorno.Trim();
            if (!entorno.Equals("PRE") && !entorno.Equals("PRO"))
            {
                throw new NotSupportedException("Entorno no soportado " + entorno);
            }

            if (_FactuCertConfig._Sistema.Equals((int)SistemasFacturacionCertificada.TicketBai))
            {
                if (!territorio50.Equals((int)TerritoriosFactuCert.Alava) &&
                    !territorio50.Equals((int)TerritoriosFactuCert.Vizcaya) &&
                    !territorio50.Equals((int)TerritoriosFactuCert.Guipuzcoa))
                {
                    throw new NotSupportedException(string.Format("Territorio no soportado {0} con sistema {1}", territorio50, _FactuCertConfig._Sistema));
                }
            }
            else if (_FactuCertConfig._Sistema.Equals((int)SistemasFacturacionCertificada.VeriFactu))
            {
                if (!territorio50.Equals((int)TerritoriosFactuCert.Comun))
                {
                    throw new NotSupportedException(string.Format("Territorio no soportado {0} con sistema {1}", territorio50, _FactuCertConfig._Sistema));
                }
            }

            return ExportadorFactuCertXML.Territorios.ObtenerConfiguracion(territorio50, entorno).ObtenerDatosSoftwareFacturacion();
        }

        #endregion

        #region  propiedades ConfigFactuCert

        /// <summary>
        /// Retorna la configuración del add-on de la empresa actual.
        /// </summary>
        public static ConfigFactuCert _FactuCertConfig
        {
            get
            {
                if (EW_GLOBAL._Empresa != null)
                {
                    ConfigFactuCert loConfig = null;
                    if ( EW_GLOBAL._Empresa._Addons.ContainsKey("FACTUCERT"))
                    {
                        loConfig = (ConfigFactuCert)EW_GLOBAL._Empresa._Addons["FACTUCERT"];
                        loConfig._EsInstanciaGlobal = true;
                    }
                    return loConfig;
                }
                return null;
            }
        }
        #endregion
    }
}
