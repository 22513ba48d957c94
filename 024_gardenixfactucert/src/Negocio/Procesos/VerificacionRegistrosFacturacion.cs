/*
 * Verifies the stored certified billing records of the current company in four ways: it recomputes
 * their SHA-256 fingerprints, validates their XAdES signatures, and checks both the hash chain and
 * the order of registration dates between consecutive records. _Process builds the record set from
 * the user's filters and adds one older and one newer neighbour. It then hands the set to
 * lanzarComprobaciones, which runs each enabled check in turn over the same table sorted by
 * creation time. Each failing record produces a type 04 event through crearEventoComprobacion, and
 * a type 03 event records which checks ran and over how many records. The check loops share _nRec
 * and _nTotalProg to drive one progress bar, so lanzarComprobaciones resets them before any loop
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Newtonsoft.Json;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Tools;
using CallaBex.ERP.SignXAdES;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.db;
using brinoria.empresa;
using brinoria.listados.Clases;
using brinoria.botones.Clases;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.interficies;
using UserControls = brinoria.txtbox.UserControls;
using brinoria.functions.Clases;
using Criptografia = CallaBex.Verifactu.Tools.Criptografia;

namespace gardenix.factucert.Negocio.Procesos
{
    /// <summary>
    /// Process run from the listings framework: _Valid gates the run on the chosen options,
    /// _SetDefaultValues prepares the filter and option controls, and _Process does the work.
    /// </summary>
    public class VerificacionRegistrosFacturacion : brinoria.listados.Clases.Procesos
    {
        #region Atributos
        /// <summary>
        /// Read once when the instance is built. When true, _getFiltroFacturas adds the letter
        /// conditions (LetraUnico, LetraDesde, LetraHasta, LetraLista) and may leave out the number
        /// condition.
        /// </summary>
        private bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// Company code passed to every event created, both the 03 summary and each 04 anomaly.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Running count of progress steps. Each row adds one step in each pass of every enabled
        /// check, and the counter is reset to zero in lanzarComprobaciones.
        /// </summary>
        private int _nRec;
        /// <summary>
        /// Percentage points per progress step, set so that six steps per row reach 99. With 10
        /// rows it is 99 / 60 = 1.65, so step 33 reports Convert.ToInt32(54.45) = 54. If only the
        /// fingerprint check is enabled, the bar stops at Convert.ToInt32(16.5) = 16.
        /// </summary>
        private decimal _nTotalProg;
        #endregion Atributos

        #region "_Process"
        /// <summary>
        /// Returns true on every path. The outcome is reported through _cProcessSuccessful_Message
        /// or, when anomalies are found, through a warning box and listing or the
        /// FACTUCERT._Mostrar_Anomalias flag.
        /// </summary>
        public override bool _Process()
        {
            //No cerramos el formBase al terminar de procesar
            _CerrarForm = false;

            // Starts empty. Only the no-records path and the success path set it, and only when
            // not in direct navigation.
            _cProcessSuccessful_Message = "";

            // The filter fragments are kept apart because the same fragments are appended to both
            // halves of the UNION, and their combined emptiness chooses the message when nothing
            // matches.
            string lcSQL = string.Empty,
                    lcFiltroFe = string.Empty,
                    lcFiltroTerm = string.Empty,
                    lcFiltroTipoRe = string.Empty;


            DataTable ldtResult = new DataTable();

            // Date filter on the date part of fechareg, so the time of day plays no part in the
            // range.
            lcFiltroFe = _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha,
                                            string.Empty, "cast(fechareg as date)", brinoria.listados.Clases.Listados._Operador_Condicional.And);

            // Terminal range filter. _SetDefaultValues starts both bounds on the current terminal.
            lcFiltroTerm = _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Desde_Hasta, string.Empty, "terminal",
                                    brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            // Record-type filter on tiporeg, taken from the TipoDocuCert filter.
            lcFiltroTipoRe = _Filtro_Decimal(_Filtros, "TipoDocuCert", string.Empty, "tiporeg", brinoria.listados.Clases.Listados._Operador_Condicional.And);

            // First half of the UNION: records of the required certified system for the current
            // company, filtered by the invoice number as held in numero. The CAST to varchar(8000)
            // gives ENCADENA, HUELLA and firma as plain strings, and longer values would be cut at
            // 8000 characters.
            lcSQL = lcSQL + @" SELECT guid_id, id_fc, numero, LETRA, totaldoc, CREATED, CIF_EMP, SERIENUMFI, FECHAEXPED, CAST(ENCADENA as varchar(8000)) as ENCADENA, TIPOFACTUR, IMPORTETOT, TIPOREG, CAST(HUELLA as varchar(8000)) as HUELLA, cuotatotal, fechareg, xml_ce, CAST(firma as varchar(8000)) as firma  FROM " +
                            DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") +
                            " WHERE SISTEMA = " + DB.SQLString(Convert.ToInt32(SistemasFacturacionCertificada.Requerido)) +
                            " AND GUID_EMP = " + DB.SQLString(EW_GLOBAL._Empresa._Guid_Id.TrimEnd());

            // Passing false filters on numero and its first two characters. The second half passes
            // true to filter on letra plus the rest of numero, so a record matches when either
            // form of its number falls in the range.
            lcSQL = lcSQL + _getFiltroFacturas(false) + Environment.NewLine;
            lcSQL = lcSQL + lcFiltroFe;
            lcSQL = lcSQL + lcFiltroTerm;
            lcSQL = lcSQL + lcFiltroTipoRe;

            // UNION, not UNION ALL, so a record returned by both halves appears only once.
            lcSQL = lcSQL + " UNION ";

            // Same columns and base conditions as the first half; only the number filter differs.
            lcSQL = lcSQL + @" SELECT guid_id, id_fc, numero, LETRA, totaldoc, CREATED, CIF_EMP, SERIENUMFI, FECHAEXPED, CAST(ENCADENA as varchar(8000)) as ENCADENA, TIPOFACTUR, IMPORTETOT, TIPOREG, CAST(HUELLA as varchar(8000)) as HUELLA, cuotatotal, fechareg, xml_ce, CAST(firma as varchar(8000)) as firma  FROM " +
                            DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") +
                            " WHERE SISTEMA = " + DB.SQLString(Convert.ToInt32(SistemasFacturacionCertificada.Requerido)) +
                            " AND GUID_EMP = " + DB.SQLString(EW_GLOBAL._Empresa._Guid_Id.TrimEnd());

            lcSQL = lcSQL + _getFiltroFacturas(true) + Environment.NewLine;
            lcSQL = lcSQL + lcFiltroFe;
            lcSQL = lcSQL + lcFiltroTerm;
            lcSQL = lcSQL + lcFiltroTipoRe;

            // ORDER BY applies to the whole UNION, so row 0 is the earliest created record and the
            // last row the newest. The neighbour queries below rely on this order.
            lcSQL = lcSQL + " ORDER BY created ASC ";

            DB.SQLExec(lcSQL, ref ldtResult);

            #region Comprobaciones
            // With no matching record no check runs and no event is created.
            if (ldtResult.Rows.Count == 0)
            {
                // In direct navigation no message is set on any outcome.
                if (!_NavegacionDirecta)
                {
                    // Only the date, terminal and type fragments are tested here; the number
                    // filter has no part in choosing the message.
                    if (!string.IsNullOrWhiteSpace(lcFiltroFe + lcFiltroTerm + lcFiltroTipoRe))
                    {
                        _cProcessSuccessful_Message = "No existen registros de facturación creados con las condiciones del filtro.";
                    }
                    else
                    {
                        _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";
                    }
                }

                return true; //Nada que procesar.
            }

            #region Obtenemos transacciones antiguas
            // Fetches the record created just before the earliest selected one, so the chain and
            // date checks can compare the first selected record with its predecessor. Only the
            // terminal filter is reused; the date, type and number filters are not applied to this
            // neighbour.
            DataTable ldtAntiguos = new DataTable();
            lcSQL = " SELECT TOP 1 guid_id, id_fc, numero, LETRA, totaldoc, CREATED, CIF_EMP, SERIENUMFI, FECHAEXPED, CAST(ENCADENA as varchar(8000)) as ENCADENA, TIPOFACTUR, IMPORTETOT, TIPOREG, CAST(HUELLA as varchar(8000)) as HUELLA, cuotatotal, fechareg, xml_ce, CAST(firma as varchar(8000)) as firma  FROM " +
                    DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") +
                    " WHERE SISTEMA = " + DB.SQLString(Convert.ToInt32(SistemasFacturacionCertificada.Requerido)) +
                    " AND GUID_EMP = " + DB.SQLString(EW_GLOBAL._Empresa._Guid_Id.TrimEnd());

            lcSQL = lcSQL + lcFiltroTerm;

            // The timestamp is written with milliseconds in the invariant culture, so the text
            // sent to the database does not depend on regional settings.
            lcSQL = lcSQL + " AND created < " + DB.SQLString(Convert.ToDateTime(ldtResult.Rows[0]["created"]).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture));

            lcSQL = lcSQL + Environment.NewLine;

            // Excludes the boundary record by id as well as by the strict created comparison.
            lcSQL = lcSQL + " AND guid_id != " + DB.SQLString(Convert.ToString(ldtResult.Rows[0]["guid_id"]));

            lcSQL = lcSQL + Environment.NewLine;

            // DESC with TOP 1 picks the closest older record, not the oldest one.
            lcSQL = lcSQL + " ORDER BY created DESC ";

            DB.SQLExec(lcSQL, ref ldtAntiguos);
            #endregion Obtenemos transacciones antiguas

            #region Obtenemos transacciones nuevas
            // Mirror of the older query: the record created just after the newest selected one.
            DataTable ldtNuevos = new DataTable();
            lcSQL = " SELECT TOP 1 guid_id, id_fc, numero, LETRA, totaldoc, CREATED, CIF_EMP, SERIENUMFI, FECHAEXPED, CAST(ENCADENA as varchar(8000)) as ENCADENA, TIPOFACTUR, IMPORTETOT, TIPOREG, CAST(HUELLA as varchar(8000)) as HUELLA, cuotatotal, fechareg, xml_ce, CAST(firma as varchar(8000)) as firma  FROM " +
                    DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") +
                    " WHERE SISTEMA = " + DB.SQLString(Convert.ToInt32(SistemasFacturacionCertificada.Requerido)) +
                    " AND GUID_EMP = " + DB.SQLString(EW_GLOBAL._Empresa._Guid_Id.TrimEnd());

            lcSQL = lcSQL + lcFiltroTerm;

            lcSQL = lcSQL + " AND created > " + DB.SQLString(Convert.ToDateTime(ldtResult.Rows[ldtResult.Rows.Count - 1]["created"]).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture));

            lcSQL = lcSQL + Environment.NewLine;

            lcSQL = lcSQL + " AND guid_id != " + DB.SQLString(Convert.ToString(ldtResult.Rows[ldtResult.Rows.Count - 1]["guid_id"]));

            lcSQL = lcSQL + Environment.NewLine;

            // ASC with TOP 1 picks the closest newer record.
            lcSQL = lcSQL + " ORDER BY created ASC ";

            DB.SQLExec(lcSQL, ref ldtNuevos);
            #endregion Obtenemos transacciones nuevas

            // Count taken before the neighbours are added. This number is reported in the type 03
            // event, while the checks also cover the up to two neighbour rows. Example: 5 matching
            // records plus both neighbours gives 7 rows checked but 5 reported.
            int nriginal = ldtResult.Rows.Count;
            if (ldtAntiguos.Rows.Count > 0) DBfunctions.SQLUnionDatatable(ref ldtResult, ldtAntiguos);
            if (ldtNuevos.Rows.Count > 0) DBfunctions.SQLUnionDatatable(ref ldtResult, ldtNuevos);

            // The neighbours are appended at the end of the table, so it is sorted again by
            // created. Every check walks the rows in this order and treats adjacent rows as links
            // of the chain.
            ldtResult.DefaultView.Sort = " created ASC ";
            ldtResult = ldtResult.DefaultView.ToTable();

            // Taken before the checks run and used as the start of the anomaly listing's date
            // range, which then runs from this moment to the end of today.
            DateTime maxFechaComprobada = DateTime.Now;
            // lanzarComprobaciones returns false both when any anomaly is found and when the type
            // 03 event cannot be created.
            if (lanzarComprobaciones(ldtResult, nriginal))
            {
                if (!_NavegacionDirecta)
                {
                    _cProcessSuccessful_Message = "El proceso de verificación de registros certificados ha finalizado correctamente.";
                }
                return true;
            }
            else
            {
                // Outside mass invoicing the user is warned and the ANODETFACT listing opens
                // straight away. During mass invoicing only FACTUCERT._Mostrar_Anomalias is raised
                // and no dialog is shown.
                if (FACTUCERT._Facturacion_Masiva == false)
                {
                    FUNCTIONS._MessageBox("El proceso de verificación de los registros de facturación ha finalizado con incidencias.", _Nombre,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    btListados oListado = new btListados();
                    oListado._NombreListado = "ANODETFACT";
                    oListado._ShowDialog = true;
                    oListado._NavegacionDirecta = true;
                    // Prefills the listing's date filter from maxFechaComprobada to 23:59:59
                    // today, both as strings in the current culture's format.
                    var defaultValues = new ConfiguradorFiltroVisual
                    {
                        _Desde = maxFechaComprobada.ToString(),
                        _Hasta = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59).ToString()
                    };
                    oListado._DefaultValues.Add("txtFechaDesdeHasta", defaultValues);
                    oListado.PerformClick();
                }
                else
                {
                    FACTUCERT._Mostrar_Anomalias = true;
                }
            }

            #endregion Comprobaciones

            return true;
        }
        #endregion "_Process"



        #region "_ConvertVisualFiltersOptionsToObjects"
        /// <summary>
        /// Calls the base conversion first, then copies the invoice number range control's _Desde
        /// and _Hasta into _Filtros as FacturaDesde and FacturaHasta, replacing any earlier values.
        /// _getFiltroFacturas reads these keys. toFiltrosVisuals is used without a null test, so
        /// callers must pass it.
        /// </summary>
        public override void _ConvertVisualFiltersOptionsToObjects(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            base._ConvertVisualFiltersOptionsToObjects(toFiltrosVisuals, toOpcionesVisuals);

            if (toFiltrosVisuals.ContainsKey("txtNumeroFACDesdeHasta"))
            {
                #region txtNumeroFACDesdeHasta
                if (_Filtros.ContainsKey("FacturaDesde"))
                {
                    _Filtros["FacturaDesde"] = ((UserControls.txtNumeroFACDesdeHasta)toFiltrosVisuals["txtNumeroFACDesdeHasta"])._Desde;
                }
                else
                {
                    _Filtros.Add("FacturaDesde", ((UserControls.txtNumeroFACDesdeHasta)toFiltrosVisuals["txtNumeroFACDesdeHasta"])._Desde);
                }
                if (_Filtros.ContainsKey("FacturaHasta"))
                {
                    _Filtros["FacturaHasta"] = ((UserControls.txtNumeroFACDesdeHasta)toFiltrosVisuals["txtNumeroFACDesdeHasta"])._Hasta;
                }
                else
                {
                    _Filtros.Add("FacturaHasta", ((UserControls.txtNumeroFACDesdeHasta)toFiltrosVisuals["txtNumeroFACDesdeHasta"])._Hasta);
                }
                #endregion txtNumeroFACDesdeHasta
            }
        }
        #endregion "_ConvertVisualFiltersOptionsToObjects"


        #region "_Valid"
        /// <summary>
        /// Blocks the run unless at least one of the four check options is on. lanzarComprobaciones
        /// runs exactly the options that are enabled.
        /// </summary>
        public override bool _Valid()
        {
            if (!_Opcion_Logico("lIntegridaddehuella")
                    && !_Opcion_Logico("lIntegridaddefirmas")
                    && !_Opcion_Logico("lTrazabilidaddecade")
                    && !_Opcion_Logico("lTrazabilidaddefech"))
            {
                _Error_Message = "Para poder realizar la verificación de documentos certificados se ha de seleccionar al menos " +
                                "un tipo de comprobación en el apartado de Opciones.";
                return false;
            }

            return true;
        }
        #endregion "_Valid"


        #region "_SetDefaultValues"
        /// <summary>
        /// After the base defaults, sets the terminal range to the current terminal, marks the
        /// number control with _TodosDesmarcado and ticks all four check options. Filter controls
        /// come from diccionarioControlesFiltros, while option controls come from the
        /// toControlsOpciones argument, which is used without a null test.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (diccionarioControlesFiltros.ContainsKey("txtTerminalDesdeHasta"))
            {
                UserControls.txtTerminalDesdeHasta control = (UserControls.txtTerminalDesdeHasta)diccionarioControlesFiltros["txtTerminalDesdeHasta"];
                // Both bounds take the same value, so by default only this terminal's records and
                // their neighbours are checked.
                control._Desde = control._Hasta = EW_GLOBAL._GetVariable("wc_terminal").ToString();
            }

            if (diccionarioControlesFiltros.ContainsKey("txtNumeroFACDesdeHasta"))
            {
                UserControls.txtNumeroFACDesdeHasta controlNumero = (UserControls.txtNumeroFACDesdeHasta)diccionarioControlesFiltros["txtNumeroFACDesdeHasta"];
                controlNumero._TodosDesmarcado = true;
            }

            #region Opciones
            // Each checkbox is ticked only if the form has it.
            if (toControlsOpciones.ContainsKey("chIntegridaddehuella"))
            {
                ((CheckBox)toControlsOpciones["chIntegridaddehuella"]).Checked = true;
            }
            if (toControlsOpciones.ContainsKey("chIntegridaddefirmas"))
            {
                ((CheckBox)toControlsOpciones["chIntegridaddefirmas"]).Checked = true;
            }
            if (toControlsOpciones.ContainsKey("chTrazabilidaddecade"))
            {
                ((CheckBox)toControlsOpciones["chTrazabilidaddecade"]).Checked = true;
            }
            if (toControlsOpciones.ContainsKey("chTrazabilidaddefech"))
            {
                ((CheckBox)toControlsOpciones["chTrazabilidaddefech"]).Checked = true;
            }
            #endregion Opciones
        }
        #endregion "_SetDefaultValues"


        #region lanzarComprobaciones
        /// <summary>
        /// Logs a type 03 event describing the run, then runs each enabled check over the whole
        /// table and finally starts anomaly detection from the time the run began. Returns true
        /// only when the 03 event was created and no check found an anomaly.
        /// </summary>
        private bool lanzarComprobaciones(DataTable tdtTable, int tnRegistrosOriginales)
        {
            //Evento NO Verifactu
            #region Evento NO Verifactu
            Dictionary<string, object> dicValoresEvento = new Dictionary<string, object>();

            // Each flag is paired with tnRegistrosOriginales, so a disabled check still reports
            // the same count next to a false flag.
            dicValoresEvento.Add("RealizadoProcesoSobreIntegridadHuellasRegFacturacion", _Opcion_Logico("lIntegridaddehuella"));
            dicValoresEvento.Add("NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas", tnRegistrosOriginales);

            dicValoresEvento.Add("RealizadoProcesoSobreIntegridadFirmasRegFacturacion", _Opcion_Logico("lIntegridaddefirmas"));
            dicValoresEvento.Add("NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas", tnRegistrosOriginales);

            dicValoresEvento.Add("RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion", _Opcion_Logico("lTrazabilidaddecade"));
            dicValoresEvento.Add("NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena", tnRegistrosOriginales);

            dicValoresEvento.Add("RealizadoProcesoSobreTrazabilidadFechasRegFacturacion", _Opcion_Logico("lTrazabilidaddefech"));
            dicValoresEvento.Add("NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas", tnRegistrosOriginales);

            //Obtenemos la marca temporal de los eventos del proceso de comprobación para controlar nuevas incidencias en TrazabilidadFechas
            DateTime marcaTemporalUltimosEventos = DateTime.Now;
            //Crear evento NO VERI*FACTU 03
            if (!GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item03, dicValoresEvento, _lcEmpresa))
            {
                // On failure nothing is checked and false is returned, which _Process treats as a
                // run with incidents.
                FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 03 Alta sistema NO VERIFACTU." +
                            Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Environment.NewLine + Environment.NewLine + GeneradorEventosNoVerifactu._MensajeError,
                            "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            #endregion Evento NO Verifactu

            bool lcAnomalia = false;

            // Reset here because the check methods only increment it.
            _nRec = 0;
            // The table always has at least one row here, because _Process returns before this
            // point when nothing matched, so the division is defined.
            _nTotalProg = (decimal)99.0 / (tdtTable.Rows.Count * 6); //6 pasos de progreso por cada registro que se compruebe. 1 huella, 1 firma, 2 trazabilidad cadena, 2 trazabilidad fechas por cada registro
            _lisObservadores.ForEach(loEle => loEle.OnStart());
            // Shows 1% before the first step.
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, String.Empty, 1, String.Empty)));

            if (_Opcion_Logico("lIntegridaddehuella"))
            {
                // The check is called before the OR, so it runs even after an earlier check found
                // an anomaly. With the operands swapped the OR would short-circuit and skip the
                // check.
                lcAnomalia = integridadHuellas(tdtTable) || lcAnomalia;
            }

            if (_Opcion_Logico("lIntegridaddefirmas"))
            {
                lcAnomalia = integridadFirmas(tdtTable) || lcAnomalia;
            }

            if (_Opcion_Logico("lTrazabilidaddecade"))
            {
                lcAnomalia = trazabilidadCadena(tdtTable) || lcAnomalia;
            }

            if (_Opcion_Logico("lTrazabilidaddefech"))
            {
                lcAnomalia = trazabilidadFechas(tdtTable) || lcAnomalia;
            }

            _lisObservadores.ForEach(loEle => loEle.OnCompleted());

            // Receives the timestamp taken before event 03 was created, which comes before this
            // run's 03 and 04 events.
            FunctionsFactuCert._LanzarProcesoDeteccionAnomaliasEventos(marcaTemporalUltimosEventos);

            return !lcAnomalia;
        }
        #endregion lanzarComprobaciones


        #region comprobacionIntegridadHuellas
        /// <summary>
        /// Rebuilds the fingerprint input from the row's own fields plus the previous fingerprint
        /// stored in its encadena JSON, hashes it with SHA-256 and compares the result with the
        /// stored huella. Any exception, such as malformed JSON or a date that cannot be converted,
        /// gives false and so an anomaly.
        /// </summary>
        private bool comprobacionIntegridadHuellas(DataRow row)
        {
            try
            {
                // The system decimal mask formats both amounts. The dots it produces are then
                // removed and commas turned into dots.
                ewMascara ewMcaraDecimalSistema = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.Decimal_NETsistema));

                string cadena = string.Empty;
                // An empty encadena deserializes to null, which leaves Huella empty in the rebuilt
                // string.
                Encadenamiento encadenamiento = JsonConvert.DeserializeObject<Encadenamiento>(row["encadena"].ToString().TrimEnd());

                // Rows of type "2" use the annulled-invoice field names and leave out TipoFactura
                // and the amounts. Any other value uses the issue fields.
                if (row["tiporeg"].ToString().TrimEnd() == "2")
                {
                    cadena = "IDEmisorFacturaAnulada=" + row["cif_emp"].ToString().TrimEnd();
                    // SERIENUMFI is trimmed on both sides, unlike the other fields, which lose
                    // only trailing spaces.
                    cadena += "&NumSerieFacturaAnulada=" + row["SERIENUMFI"].ToString().Trim();
                    // Invoice dates use dd-MM-yyyy, while the registration timestamp is ISO style
                    // with its zzz offset such as +01:00.
                    cadena += "&FechaExpedicionFacturaAnulada=" + Convert.ToDateTime(row["fechaexped"]).ToString("dd-MM-yyyy");
                    cadena += "&Huella=" + (encadenamiento != null ? encadenamiento.Huella : string.Empty);
                    cadena += "&FechaHoraHusoGenRegistro=" + Convert.ToDateTime(row["fechareg"]).ToString("yyyy-MM-ddTHH:mm:sszzz");
                }
                else
                {
                    cadena = "IDEmisorFactura=" + row["cif_emp"].ToString().TrimEnd();
                    cadena += "&NumSerieFactura=" + row["SERIENUMFI"].ToString().Trim();
                    cadena += "&FechaExpedicionFactura=" + Convert.ToDateTime(row["fechaexped"]).ToString("dd-MM-yyyy");
                    cadena += "&TipoFactura=" + row["tipofactur"].ToString().TrimEnd();
                    // Example: if the mask renders 1234.5 as "1.234,50", removing dots and turning
                    // the comma into a dot gives "1234.50".
                    cadena += "&CuotaTotal=" + ewMcaraDecimalSistema.StringFormatNet(Convert.ToDecimal(row["cuotatotal"])).Replace(".", "").Replace(",", ".");
                    cadena += "&ImporteTotal=" + ewMcaraDecimalSistema.StringFormatNet(Convert.ToDecimal(row["importetot"])).Replace(".", "").Replace(",", ".");
                    cadena += "&Huella=" + (encadenamiento != null ? encadenamiento.Huella : string.Empty);
                    cadena += "&FechaHoraHusoGenRegistro=" + Convert.ToDateTime(row["fechareg"]).ToString("yyyy-MM-ddTHH:mm:sszzz");
                }

                string tcHuellaRepetida = Criptografia.GenerateSHA256String(cadena);

                // The stored value is trimmed of trailing spaces. The comparison is
                // case-sensitive, so the hash helper and the stored value must use the same letter
                // case.
                return tcHuellaRepetida == row["huella"].ToString().TrimEnd();
            }
            catch
            {
                return false;
            }
        }
        #endregion comprobacionIntegridadHuellas


        #region integridadHuellas
        /// <summary>
        /// One progress step per row. Each failing row yields one type 04 event with anomaly type
        /// Item01 and the row's issuer, series-number, issue date and GUID. The dictionary is
        /// reused and cleared before each event.
        /// </summary>
        private bool integridadHuellas(DataTable tdtTable)//tdtTable: registros ordenados por fecha creación ASC
        {
            Dictionary<string, object> dicValoresEvento = new Dictionary<string, object>();
            bool lcAnomalia = false;
            foreach (DataRow row in tdtTable.Rows)
            {
                _nRec++;
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, String.Empty, Convert.ToInt32(_nRec * _nTotalProg), String.Empty)));

                if (comprobacionIntegridadHuellas(row) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item01);//Integridad de la huella o hash del registro
                    // The issuer NIF is normalised and upper-cased for the event, while
                    // comprobacionIntegridadHuellas hashes the raw trimmed value.
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(row["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", row["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(row["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", row["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }
            }
            return lcAnomalia;
        }
        #endregion integridadHuellas


        #region comprobacionIntegridadFirmas
        /// <summary>
        /// Checks the signature in two stages. First, the stored firma must appear verbatim as the
        /// text of a ds:SignatureValue element in the record's XML file. Then the file must pass
        /// XAdES validation. A missing XML name, firma or file, and errors in loading, validation
        /// or cleanup, are logged with DB.Registrar_Error and return false.
        /// </summary>
        private bool comprobacionIntegridadFirmas(DataRow row)
        {
            bool integridadFirma = false;

            if (string.IsNullOrWhiteSpace(row["xml_ce"].ToString()))
            {
                DB.Registrar_Error(new Exception("El registro de facturación con GUID_ID " + row["GUID_ID"].ToString().TrimEnd() + " no tiene XML asociado para poder comprobar la firma."));
                return false;
            }

            if (string.IsNullOrWhiteSpace(row["Firma"].ToString()))
            {
                DB.Registrar_Error(new Exception("El registro de facturación con GUID_ID " + row["GUID_ID"].ToString().TrimEnd() + " no tiene firma asociada para poder comprobar la firma."));
                return false;
            }

            // The file name in xml_ce is resolved against the folder from
            // factucert.GetRutaXmlParaFacturas("").
            string tcFileXML = Path.Combine(factucert.GetRutaXmlParaFacturas(""), row["xml_ce"].ToString());

            if (!File.Exists(tcFileXML))
            {
                DB.Registrar_Error(new Exception("El fichero " + tcFileXML.TrimEnd() + " no existe para poder comprobar la firma."));
                return false;
            }

            XmlDocument xdDoc = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the file are not fetched
            // during Load.
            xdDoc.XmlResolver = null;

            try
            {
                xdDoc.Load(tcFileXML);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return false;
            }

            try
            {
                // Plain text search on the serialized XML: it needs the exact prefix ds and no
                // whitespace between the value and the closing tag. If the text is not found,
                // integridadFirma stays false and XAdES validation is skipped.
                if (xdDoc.InnerXml.Contains(">" + row["Firma"].ToString().TrimEnd() + "</ds:SignatureValue>"))
                    integridadFirma = true;
            }
            catch (Exception)
            {
                DB.Registrar_Error(new NotSupportedException("El contenido del fichero " + tcFileXML.TrimEnd() + " no es válido."));
                return false;
            }


            if (integridadFirma == true)
            {
                ISignXAdES xmlSignXAdES = new SignXAdES();

                try
                {
                    xmlSignXAdES.InputFile = tcFileXML;
                    // The result of ValidateExt is cast to ValidateSign, and its valido flag
                    // becomes the result.
                    integridadFirma = ((ValidateSign)xmlSignXAdES.ValidateExt()).valido;
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    return false;
                }

                //Eliminamos el fichero temporal
                try
                {
                    // Any output file left by validation is deleted here. A failed delete turns
                    // even a valid signature into false.
                    if (File.Exists(xmlSignXAdES.OutputFile))
                    {
                        File.Delete(xmlSignXAdES.OutputFile);
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    return false;
                }
            }

            return integridadFirma;
        }
        #endregion comprobacionIntegridadFirmas


        #region integridadFirmas
        /// <summary>
        /// Same loop shape as integridadHuellas, reporting failing signatures as Item02.
        /// </summary>
        private bool integridadFirmas(DataTable tdtTable)
        {
            Dictionary<string, object> dicValoresEvento = new Dictionary<string, object>();
            bool lcAnomalia = false;
            foreach (DataRow row in tdtTable.Rows)
            {
                _nRec++;
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, String.Empty, Convert.ToInt32(_nRec * _nTotalProg), String.Empty)));

                if (comprobacionIntegridadFirmas(row) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item02);//Integridad (firma) del registro
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(row["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", row["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(row["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", row["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }
            }
            return lcAnomalia;
        }
        #endregion integridadFirmas


        #region comprobacionTrazabilidadCadena1
        /// <summary>
        /// Forward-pass link check: rebuilds the encadena JSON the current row should hold from the
        /// previous row's type, NIF, series-number, issue date and fingerprint, with huellaReg
        /// passed empty. The result is compared as a string with the row's stored encadena. The
        /// first row and rows without encadena pass.
        /// </summary>
        private bool comprobacionTrazabilidadCadena1(DataRow row, DataRow oldRow)
        {
            if (oldRow == null)
                return true;//No se tiene en cuenta la trazabilidad si es la primera factura.

            if (string.IsNullOrWhiteSpace(row["encadena"].ToString()))
                return true;//Es la primera transacción de la empresa

            string tipoReg = oldRow["TIPOREG"].ToString().TrimEnd();
            string huellaReg = string.Empty;
            string numSerieFactAnteriorNIF = oldRow["SERIENUMFI"].ToString().TrimEnd();
            string fechaFactAnteriorNIF = Convert.ToDateTime(oldRow["FECHAEXPED"]).ToString("dd-MM-yyyy");
            string nifEmpFactAnteriorNIF = FUNCTIONS.NormalizarCaracteresNif(oldRow["CIF_EMP"].ToString()).ToUpper();
            string huellaFactAnteriorNIF = oldRow["huella"].ToString().TrimEnd();
            
            // The whole string is compared, so any difference in field order, spacing or
            // formatting between _EncadenaJson and the stored JSON counts as a broken link.
            string anteriorHuella = FunctionsFactuCert._EncadenaJson(tipoReg, huellaReg, nifEmpFactAnteriorNIF, numSerieFactAnteriorNIF, fechaFactAnteriorNIF, huellaFactAnteriorNIF);

            //La huella del registro anterior que esta en el registro actual, es igual a la huella del resgistro anterior real?
            return anteriorHuella == row["encadena"].ToString().TrimEnd();
        }
        #endregion comprobacionTrazabilidadCadena1

        #region comprobacionTrazabilidadCadena2
        /// <summary>
        /// Backward-pass mirror of comprobacionTrazabilidadCadena1: here oldRow is the later row,
        /// and the JSON rebuilt from the current, earlier row must equal the later row's encadena.
        /// The last row passes, and so does a later row without encadena.
        /// </summary>
        private bool comprobacionTrazabilidadCadena2(DataRow row, DataRow oldRow)
        {
            if (oldRow == null)
                return true;//No se tiene en cuenta la trazabilidad si no hay nada para comparar.

            if (string.IsNullOrWhiteSpace(oldRow["encadena"].ToString()))
                return true;//Es la última transacción de la empresa

            string tipoReg = row["TIPOREG"].ToString().TrimEnd();
            string huellaReg = string.Empty;
            string numSerieFactAnteriorNIF = row["SERIENUMFI"].ToString().TrimEnd();
            string fechaFactAnteriorNIF = Convert.ToDateTime(row["FECHAEXPED"]).ToString("dd-MM-yyyy");
            string nifEmpFactAnteriorNIF = FUNCTIONS.NormalizarCaracteresNif(row["CIF_EMP"].ToString()).ToUpper();
            string huellaFactAnteriorNIF = row["huella"].ToString().TrimEnd();
            
            string anteriorHuella = FunctionsFactuCert._EncadenaJson(tipoReg, huellaReg, nifEmpFactAnteriorNIF, numSerieFactAnteriorNIF, fechaFactAnteriorNIF, huellaFactAnteriorNIF);

            //La huella del registro anterior que esta en el registro actual, es igual a la huella del resgistro anterior real?
            return anteriorHuella == oldRow["encadena"].ToString().TrimEnd();
        }
        #endregion comprobacionTrazabilidadCadena2

        #region comprobacionTrazabilidadCadena3
        /// <summary>
        /// Backward-pass check: the Huella inside the later row's encadena must equal the current
        /// row's stored huella. Unlike comprobacionTrazabilidadCadena2 it compares only the
        /// fingerprint, so other JSON fields cannot fail it. Malformed JSON, or JSON that
        /// deserializes to null, ends in the catch and returns false.
        /// </summary>
        private bool comprobacionTrazabilidadCadena3(DataRow row, DataRow oldRow)
        {
            if (oldRow == null)
                return true;//No se tiene en cuenta la trazabilidad si no hay nada para comparar.

            if (string.IsNullOrWhiteSpace(oldRow["encadena"].ToString()))
                return true;//No se puede comprobar que el hash sea correcto porque no existe el registro posterior, ya que oldRow es el registro posterior.

            try
            {
                //Obtenemos el json de encadenamiento del registro anterior y comprobamos que el hash sea el mismo al hash del registro actual
                Encadenamiento encadenamiento = JsonConvert.DeserializeObject<Encadenamiento>(oldRow["encadena"].ToString().TrimEnd());

                return encadenamiento.Huella == row["huella"].ToString().TrimEnd();
            }
            catch
            {
                return false;
            }
        }
        #endregion comprobacionTrazabilidadCadena3

        #region comprobacionTrazabilidadCadena4
        /// <summary>
        /// Forward-pass counterpart of comprobacionTrazabilidadCadena3: the Huella inside the
        /// current row's encadena must equal the previous row's huella.
        /// </summary>
        private bool comprobacionTrazabilidadCadena4(DataRow row, DataRow oldRow)
        {
            if (oldRow == null)
                return true;//No se tiene en cuenta la trazabilidad si no hay nada para comparar.

            if (string.IsNullOrWhiteSpace(row["encadena"].ToString()))
                return true;//No se puede comprobar que el hash sea correcto porque no existe el registro anterior.

            try
            {
                //Obtenemos el json de encadenamiento del registro actual y comprobamos que el hash sea el mismo al hash del registro anterior
                Encadenamiento encadenamiento = JsonConvert.DeserializeObject<Encadenamiento>(row["encadena"].ToString().TrimEnd());

                return encadenamiento.Huella == oldRow["huella"].ToString().TrimEnd();
            }
            catch
            {
                return false;
            }
        }
        #endregion comprobacionTrazabilidadCadena4


        #region trazabilidadCadena
        /// <summary>
        /// Two passes over the sorted table, one progress step per row in each. The forward pass
        /// compares each row with its predecessor and reports the current row: Item04 when the
        /// rebuilt JSON differs, Item08 when the fingerprint differs. The backward pass compares
        /// each row with its successor and reports the successor (Item05, Item07), because the
        /// successor's encadena is the value under test. One broken link between A and B can
        /// therefore raise four events, all for B.
        /// </summary>
        private bool trazabilidadCadena(DataTable tdtTable)
        {
            Dictionary<string, object> dicValoresEvento = new Dictionary<string, object>();
            DataRow actRow = null;
            DataRow oldRow = null;
            bool lcAnomalia = false;

            //Comprobaciones con registro anterior
            for (int i = 0; i < tdtTable.Rows.Count; i++)
            {
                _nRec++;
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, String.Empty, Convert.ToInt32(_nRec * _nTotalProg), String.Empty)));

                actRow = tdtTable.Rows[i];

                if (comprobacionTrazabilidadCadena1(actRow, oldRow) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item04);//Encadenamiento  
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(actRow["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", actRow["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(actRow["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", actRow["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }

                if (comprobacionTrazabilidadCadena4(actRow, oldRow) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item08);//Encadenamiento con registro incorrecto
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(actRow["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", actRow["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(actRow["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", actRow["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }

                // Remembered so the next iteration sees this row as its predecessor.
                oldRow = actRow;
            }

            //Comprobaciones de los registros con los registros siguientes
            actRow = null;
            oldRow = null;
            // oldRow now holds the row created after actRow.
            for (int i = tdtTable.Rows.Count - 1; i >= 0; i--)
            {
                _nRec++;
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, String.Empty, Convert.ToInt32(_nRec * _nTotalProg), String.Empty)));

                actRow = tdtTable.Rows[i];

                if (comprobacionTrazabilidadCadena2(actRow, oldRow) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item05);//Encadenamiento con registro posterior
                    // oldRow is never null here: on the first backward step the check returns
                    // true, so these fields are read only when a successor exists.
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(oldRow["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", oldRow["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(oldRow["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", oldRow["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }

                if (comprobacionTrazabilidadCadena3(actRow, oldRow) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item07);//Encadenamiento con registro posterior incorrecto
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(oldRow["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", oldRow["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(oldRow["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", oldRow["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }

                oldRow = actRow;
            }

            return lcAnomalia;
        }
        #endregion trazabilidadCadena


        #region comprobacionTrazabilidadFechas1
        /// <summary>
        /// Fails when the previous row's fechareg is later than the current row's; equal timestamps
        /// pass.
        /// </summary>
        private bool comprobacionTrazabilidadFechas1(DataRow row, DataRow oldRow)
        {
            if (oldRow == null)
                return true;//No se comprueba la trazabilidad en el primer registro de facturación.

            return (Convert.ToDateTime(oldRow["fechareg"]) <= Convert.ToDateTime(row["fechareg"]));
        }
        #endregion comprobacionTrazabilidadFechas1

        #region comprobacionTrazabilidadFechas2
        /// <summary>
        /// Backward mirror: the later row's fechareg must not be earlier than the current row's.
        /// </summary>
        private bool comprobacionTrazabilidadFechas2(DataRow row, DataRow oldRow)
        {
            if (oldRow == null)
                return true;//No se comprueba la trazabilidad en el último registro de facturación.

            return (Convert.ToDateTime(oldRow["fechareg"]) >= Convert.ToDateTime(row["fechareg"]));
        }
        #endregion comprobacionTrazabilidadFechas2

        #region comprobacionTrazabilidadFechas3
        /// <summary>
        /// Fails when the row's fechareg is not strictly before the current time. The first row of
        /// the table is skipped because oldRow is null, not because of its date.
        /// </summary>
        private bool comprobacionTrazabilidadFechas3(DataRow row, DataRow oldRow)
        {
            if (oldRow == null)
                return true;//No se comprueba la trazabilidad en el primer registro de facturación.

            return (DateTime.Now > Convert.ToDateTime(row["fechareg"]));
        }
        #endregion comprobacionTrazabilidadFechas3


        #region trazabilidadFechas
        /// <summary>
        /// The forward pass reports the current row as Item11 when it is registered before its
        /// predecessor, and as Item13 when its registration time is not in the past. The backward
        /// pass reports the successor as Item12. Example: rows created A then B with fechareg 10:00
        /// and 09:59 give Item11 for B in the forward pass and Item12 for B in the backward pass.
        /// </summary>
        private bool trazabilidadFechas(DataTable tdtTable)
        {
            Dictionary<string, object> dicValoresEvento = new Dictionary<string, object>();
            DataRow actRow = null;
            DataRow oldRow = null;
            bool lcAnomalia = false;
            //Comprobaciones con registro anterior
            for (int i = 0; i < tdtTable.Rows.Count; i++)
            {
                _nRec++;
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, String.Empty, Convert.ToInt32(_nRec * _nTotalProg), String.Empty)));

                actRow = tdtTable.Rows[i];

                if (comprobacionTrazabilidadFechas1(actRow, oldRow) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item11);//Incongruencia de fechas
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(actRow["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", actRow["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(actRow["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", actRow["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }

                if (comprobacionTrazabilidadFechas3(actRow, oldRow) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item13);//Incongruencia de fecha y hora de generación del registro respecto a la actual
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(actRow["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", actRow["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(actRow["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", actRow["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }


                oldRow = actRow;
            }

            //Comprobaciones de los registros con los registros siguientes
            actRow = null;
            oldRow = null;
            for (int i = tdtTable.Rows.Count - 1; i >= 0; i--)
            {
                _nRec++;
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, String.Empty, Convert.ToInt32(_nRec * _nTotalProg), String.Empty)));

                actRow = tdtTable.Rows[i];

                if (comprobacionTrazabilidadFechas2(actRow, oldRow) == false)
                {
                    dicValoresEvento.Clear();
                    dicValoresEvento.Add("TipoAnomalia", TipoAnomaliaEnum.Item12);//Incongruencia de fechas con registro posterior
                    // As in trazabilidadCadena, oldRow is set whenever the check can fail.
                    dicValoresEvento.Add("IDEmisorFactura", FUNCTIONS.NormalizarCaracteresNif(oldRow["CIF_EMP"].ToString()).ToUpper());
                    dicValoresEvento.Add("NumSerieFactura", oldRow["SERIENUMFI"].ToString().TrimEnd());
                    dicValoresEvento.Add("FechaExpedicionFactura", Convert.ToDateTime(oldRow["FECHAEXPED"]).ToString("dd-MM-yyyy"));
                    dicValoresEvento.Add("EstVeriCer_Guid_Id", oldRow["GUID_ID"].ToString().TrimEnd());

                    crearEventoComprobacion(dicValoresEvento);

                    lcAnomalia = true;
                }



                oldRow = actRow;
            }

            return lcAnomalia;
        }
        #endregion trazabilidadFechas


        #region crearEventoComprobacion
        /// <summary>
        /// Se le ha de pasar los valores que se han de guardar en el evento NO VERI*FACTU 04.
        /// </summary>
        private bool crearEventoComprobacion(Dictionary<string, object> dicValoresEventos)
        {
            // Blocks the calling thread for one second before every type 04 event, so a run with N
            // anomalies takes at least N seconds more.
            Thread.Sleep(1000);
            // On failure the user sees a message box and the calling loop goes on with the next
            // row.
            if (!GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item04, dicValoresEventos, _lcEmpresa))
            {
                FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 04 Alta sistema NO VERIFACTU." +
                            Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Environment.NewLine + Environment.NewLine + GeneradorEventosNoVerifactu._MensajeError,
                            "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }
        #endregion crearEventoComprobacion


        /// <summary>
        /// Builds the invoice or ticket number conditions appended to each half of the UNION. With
        /// tlTicket false it targets numero, whose first two characters are compared with the
        /// letter filters. With tlTicket true it targets the letra column, and letra plus numero
        /// from its third character forms the full number. Returns an empty string when no filter
        /// applies.
        /// </summary>
        private string _getFiltroFacturas(bool tlTicket)
        {
            string lcSQL = string.Empty;

            // Without _lSerFact only the number condition is applied, with no letter conditions.
            if (_lSerFact)
            {
                // Enters unless FacturaUnico exists and is blank.
                if (!_Filtros.ContainsKey("FacturaUnico") || !string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaUnico"]).Trim()))
                {
                    // A ten-character FacturaUnico whose part after the first two characters is
                    // blank holds only a letter, such as "AB" followed by eight spaces, so no
                    // number condition is added. In the next clause && binds tighter than ||, so
                    // it needs both FacturaDesde and FacturaHasta present and blank.
                    bool lcNumeroDesdeYhasta = _Filtros.ContainsKey("FacturaUnico") && Convert.ToString(_Filtros["FacturaUnico"]).Length == 10 && string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaUnico"]).Substring(2).Trim());
                    lcNumeroDesdeYhasta = lcNumeroDesdeYhasta || (_Filtros.ContainsKey("FacturaDesde") && string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaDesde"])))
                                                && (_Filtros.ContainsKey("FacturaHasta") && string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaHasta"])));
                    if (!lcNumeroDesdeYhasta)
                    {
                        if (tlTicket)
                        {
                            // Ticket numbers are compared as letra plus characters 3 to 12 of
                            // numero.
                            lcSQL = lcSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Etiqueta, string.Empty, "letra + SUBSTRING(numero,3,10)",
                                                    brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                        }
                        else
                        {
                            lcSQL = lcSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Etiqueta, string.Empty, "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                        }
                    }
                }
                // Each letter condition compares letra for tickets and the first two characters of
                // numero for invoices.
                if (_Filtros.ContainsKey("LetraUnico"))
                {
                    if (tlTicket)
                    {
                        lcSQL = lcSQL + " AND letra = " + DB.SQLString(Convert.ToString(_Filtros["LetraUnico"]));
                    }
                    else
                    {
                        lcSQL = lcSQL + " AND SUBSTRING(numero, 1, 2) = " + DB.SQLString(Convert.ToString(_Filtros["LetraUnico"]));
                    }
                }

                if (_Filtros.ContainsKey("LetraDesde"))
                {
                    if (tlTicket)
                    {
                        lcSQL = lcSQL + " And letra >= " + DB.SQLString(Convert.ToString(_Filtros["LetraDesde"]));
                    }
                    else
                    {
                        lcSQL = lcSQL + " And SUBSTRING(numero, 1, 2) >= " + DB.SQLString(Convert.ToString(_Filtros["LetraDesde"]));
                    }
                }
                if (_Filtros.ContainsKey("LetraHasta"))
                {
                    if (tlTicket)
                    {
                        lcSQL = lcSQL + " And letra <= " + DB.SQLString(Convert.ToString(_Filtros["LetraHasta"]));
                    }
                    else
                    {
                        lcSQL = lcSQL + " And SUBSTRING(numero, 1, 2) <= " + DB.SQLString(Convert.ToString(_Filtros["LetraHasta"]));
                    }
                }
                // An empty list adds nothing. Otherwise the values are joined with OR inside one
                // parenthesised group, so the group combines with the AND conditions as a single
                // term. Example: two values on invoices give " And ( SUBSTRING(numero, 1, 2) = x
                // OR  SUBSTRING(numero, 1, 2) = y)", with each value passed through DB.SQLString.
                if (_Filtros.ContainsKey("LetraLista") && ((List<string>)_Filtros["LetraLista"]).Count > 0)
                {
                    int index = 0;
                    foreach (String la in (List<string>)_Filtros["LetraLista"])
                    {
                        if (index == 0)
                        {
                            lcSQL = lcSQL + " And (";
                        }
                        else
                        {
                            lcSQL = lcSQL + " OR ";
                        }
                        if (tlTicket)
                        {
                            lcSQL = lcSQL + " letra = " + DB.SQLString(la);
                        }
                        else
                        {
                            lcSQL = lcSQL + " SUBSTRING(numero, 1, 2) = " + DB.SQLString(la);
                        }
                        index++;
                    }
                    lcSQL = lcSQL + ")";
                }
            }
            else
            {
                if (tlTicket)
                {
                    lcSQL = lcSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Etiqueta, string.Empty, "letra + SUBSTRING(numero,3,10)",
                        brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                }
                else
                {
                    lcSQL = lcSQL + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Etiqueta, string.Empty, "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
                }

            }
            // Each piece starts with AND, so the result can be appended directly after the WHERE
            // conditions.
            return lcSQL;
        }
    }
}
