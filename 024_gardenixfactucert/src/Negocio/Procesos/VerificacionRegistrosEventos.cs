/*
 * Checks the integrity of the stored event records for one company. It loads the EVENTOS rows that
 * match the date and terminal filters, adds the nearest event before and after that range, and
 * sorts them by creation time. It then runs the checks chosen in the options. These recompute each
 * fingerprint, look for the signature in the event's XML file and validate it, check the chain
 * links to the neighbouring records in both directions, and check the date order and future dates.
 * Before checking, it records a type 05 event with the chosen options and row count. Each anomaly
 * found records a type 06 event through crearEventoComprobacion. All passes share _nRec and
 * _nTotalProg to report progress to the observers.
 */
using gardenix.factucert;
using gardenix.factucert.Negocio.Clases;
using CallaBex.ERP.SignXAdES;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Tools;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using brinoria.functions.Clases;
using Criptografia = CallaBex.Verifactu.Tools.Criptografia;

namespace gardenix.factucert.Negocio.Procesos
{
  public class VerificacionRegistrosEventos : brinoria.listados.Clases.Procesos
  {
    #region "Variables"

    /// <summary>
    /// Progress step counter shared by every check pass. lanzarComprobaciones resets it, and each
    /// pass adds one per row it visits.
    /// </summary>
    private int _nRec = 0;
    private bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
    /// <summary>
    /// Company code used to create the events and to build the XML folder path. _Process replaces
    /// it with FACTUCERT._Empresa_Eventos_01_02 when that is set.
    /// </summary>
    private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
    /// <summary>
    /// Progress percentage per row step, set in lanzarComprobaciones so that all six passes
    /// together reach 99.
    /// </summary>
    private decimal _nTotalProg = 0;

    #endregion


    #region "Metodos"
    /// <summary>
    /// Builds the event set, runs the checks, and reports the result through a message, the
    /// anomalies listing or the mass-invoicing flag.
    /// </summary>
    public override bool _Process()
    {
      _CerrarForm = false;
      _cProcessSuccessful_Message = "";

      string lcSQL = string.Empty, lcWhrEmpresa = string.Empty;
      string lcFiltroFecha = string.Empty, lcFiltroTerm = string.Empty;

      // ejecutar

      DataTable tdtTable = new DataTable();
      // The filter helpers return SQL fragments that are appended after "WHERE 1 = 1". An empty
      // fragment leaves the query unfiltered on that field.
      lcFiltroFecha = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fechareg");
      lcFiltroTerm = _Filtro_String(_Filtros, _Tipo_Filtro_String.Ltrim, "", "terminal");

      // By default, events are scoped by the company GUID. When a specific event company is
      // configured, they are filtered by its EMPRESA code instead, and that code is kept for the
      // later event creation and XML paths.
      lcWhrEmpresa = " AND GUID_EMP = " + DB.SQLString(EW_GLOBAL._Empresa._Guid_Id.TrimEnd());
      if (!string.IsNullOrWhiteSpace(FACTUCERT._Empresa_Eventos_01_02))
      {
        lcWhrEmpresa = " AND EMPRESA = " + DB.SQLString(FACTUCERT._Empresa_Eventos_01_02);
        _lcEmpresa = FACTUCERT._Empresa_Eventos_01_02;
      }

      lcSQL += " SELECT *" +
               " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") +
               " WHERE 1 = 1" + lcWhrEmpresa +
               lcFiltroFecha +
               lcFiltroTerm;

      // Ascending creation order is the chain order that the forward and backward passes rely on.
      lcSQL += " ORDER BY created ASC ";

      DB.SQLExec(lcSQL, ref tdtTable);

      // With direct navigation no message is set. Otherwise the message says there are no matching
      // records only when a filter was applied.
      if (tdtTable.Rows.Count == 0)
      {
        if (!_NavegacionDirecta)
          if (!string.IsNullOrWhiteSpace(lcFiltroFecha + lcFiltroTerm))
            _cProcessSuccessful_Message = "No existen registros de eventos creados con las condiciones del filtro.";
          else
            _cProcessSuccessful_Message = "El proceso ha finalizado correctamente.";
      }
      else
      {
        // The two neighbour queries keep the company and terminal filters but drop the date
        // filter. This fetches the event just outside each end of the range, so the links of the
        // first and last rows can be checked against real neighbours.
        DataTable tdtTableEventoAnteriorPrimera = new DataTable();
        DataTable tdtTableEventoAnterior = new DataTable();
        // The row count is taken before the neighbours are added, so the counts recorded in the
        // type 05 event exclude them.
        int nRecOrigen = tdtTable.Rows.Count;

        // primera fila del datatable
        lcSQL = " SELECT TOP 1 *" +
                " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") +
                " WHERE 1 = 1" + lcWhrEmpresa + lcFiltroTerm +
                " AND created < " + DB.SQLString(Convert.ToDateTime(tdtTable.Rows[0]["created"]).ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)) + Environment.NewLine +
                " AND guid_id != " + DB.SQLString(Convert.ToString(tdtTable.Rows[0]["guid_id"])) + Environment.NewLine +
                " ORDER BY created DESC ";
        // The milliseconds format with the invariant culture makes the comparison as exact as the
        // stored created value. Excluding the row's own guid_id stops the boundary row from being
        // picked again.
        DB.SQLExec(lcSQL, ref tdtTableEventoAnteriorPrimera);

        // última fila del datatable
        lcSQL = " SELECT TOP 1 *" +
                " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "EVENTOS") +
                " WHERE 1 = 1" + lcWhrEmpresa + lcFiltroTerm +
                " AND created > " + DB.SQLString(Convert.ToDateTime(tdtTable.Rows[tdtTable.Rows.Count - 1]["created"]).ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture)) + Environment.NewLine +
                " AND guid_id != " + DB.SQLString(Convert.ToString(tdtTable.Rows[tdtTable.Rows.Count - 1]["guid_id"])) + Environment.NewLine +
                " ORDER BY created ASC ";
        DB.SQLExec(lcSQL, ref tdtTableEventoAnterior);

        // Either neighbour may be missing, for example when the range starts at the first event.
        // The union is then skipped.
        if (tdtTableEventoAnteriorPrimera.Rows.Count > 0)
          DBfunctions.SQLUnionDatatable(ref tdtTable, tdtTableEventoAnteriorPrimera);

        if (tdtTableEventoAnterior.Rows.Count > 0)
          DBfunctions.SQLUnionDatatable(ref tdtTable, tdtTableEventoAnterior);

        // The added neighbours are appended at the end, so sorting again by created puts the
        // earlier one first and the later one last.
        tdtTable.DefaultView.Sort = " created ASC ";
        tdtTable = tdtTable.DefaultView.ToTable();

        // This start time becomes the lower bound of the anomalies listing, so the listing covers
        // events from this run up to 23:59:59 today.
        DateTime ldFechaHoraProceso = DateTime.Now;

        // A false result means either that anomalies were found or that the type 05 event could
        // not be created. Both lead to the incidents branch.
        if (lanzarComprobaciones(tdtTable, nRecOrigen))
        {
          if (!_NavegacionDirecta)
            _cProcessSuccessful_Message = "El proceso de verificación de registros de eventos ha finalizado correctamente.";
        }
        else if (!FACTUCERT._Facturacion_Masiva)
        {
          // For an interactive run, the user is warned and the ANODETEVEN listing opens filtered
          // to this run's time window.
          FUNCTIONS._MessageBox("El proceso de verificación de los registros de eventos ha finalizado con incidencias.", _Nombre, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          btListados loListado = new btListados()
          {
            _NombreListado = "ANODETEVEN",
            _ShowDialog = true,
            _NavegacionDirecta = true
          };
          loListado._DefaultValues.Add("txtFechaDesdeHasta", new ConfiguradorFiltroVisual() { _Desde = ldFechaHoraProceso.ToString(), _Hasta = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59).ToString() });
          loListado.PerformClick();
        }
        else
        {
          // se ha encontrado alguna inconsistencia, se lanza el listado para que se vean
          FACTUCERT._Mostrar_Anomalias = true;
        }
      }

      // The return is true on every path. The outcome is given only through the message, the
      // listing or the flag.
      return true;
    }

    /// <summary>
    /// Rejects the run when none of the four check options is selected, because nothing would be
    /// verified.
    /// </summary>
    public override bool _Valid()
    {
      if (!_Opcion_Logico("lIntegridaddehuella") &&
          !_Opcion_Logico("lIntegridaddefirmas") &&
          !_Opcion_Logico("lTrazabilidaddecade") &&
          !_Opcion_Logico("lTrazabilidaddefech"))
      {
        _Error_Message = "Para poder realizar la verificación de eventos se ha de seleccionar al menos un tipo de comprobación en el apartado de Opciones.";
        return false;
      }
      return true;
    }

    /// <summary>
    /// Presets the terminal filter to the current terminal at both ends and ticks all four check
    /// options.
    /// </summary>
    public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
    {
      base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

      if (diccionarioControlesFiltros.ContainsKey("txtTerminalDesdeHasta"))
      {
        var loFiltro = (brinoria.txtbox.UserControls.txtTerminalDesdeHasta)diccionarioControlesFiltros["txtTerminalDesdeHasta"];
        // Setting Desde and Hasta to the same terminal limits the default run to the current
        // terminal only.
        loFiltro._Desde = loFiltro._Hasta = EW_GLOBAL._GetVariable("wc_terminal").ToString();
      }

      // se marcan las opciones que voy a procesar
      if (toControlsOpciones.ContainsKey("chIntegridaddehuella"))
        ((ewcheckbox)toControlsOpciones["chIntegridaddehuella"]).Checked = true;

      if (toControlsOpciones.ContainsKey("chIntegridaddefirmas"))
        ((ewcheckbox)toControlsOpciones["chIntegridaddefirmas"]).Checked = true;

      if (toControlsOpciones.ContainsKey("chTrazabilidaddecade"))
        ((ewcheckbox)toControlsOpciones["chTrazabilidaddecade"]).Checked = true;

      if (toControlsOpciones.ContainsKey("chTrazabilidaddefech"))
        ((ewcheckbox)toControlsOpciones["chTrazabilidaddefech"]).Checked = true;
    }
    #endregion


    #region "Procesos"



    /// <summary>
    /// Lanza los procesos de verificación de eventos
    /// </summary>
    /// <param name="tdtTable"></param>
    /// <returns></returns>
    private bool lanzarComprobaciones(DataTable tdtTable, int tnRegistrosOriginales)
    {
      // Records the type 05 start event, which holds each check's on/off flag and the original row
      // count. It then runs the selected checks and returns true only when none of them found an
      // anomaly.
      Dictionary<string, object> ldicOpcionesEventoIniciaProceso = new Dictionary<string, object>();

      ldicOpcionesEventoIniciaProceso.Add("RealizadoProcesoSobreIntegridadHuellasRegEvento", _Opcion_Logico("lIntegridaddehuella")); //- Booleano
      ldicOpcionesEventoIniciaProceso.Add("NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas", tnRegistrosOriginales);

      ldicOpcionesEventoIniciaProceso.Add("RealizadoProcesoSobreIntegridadFirmasRegEvento", _Opcion_Logico("lIntegridaddefirmas")); //- Booleano
      ldicOpcionesEventoIniciaProceso.Add("NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas", tnRegistrosOriginales);

      ldicOpcionesEventoIniciaProceso.Add("RealizadoProcesoSobreTrazabilidadCadenaRegEvento", _Opcion_Logico("lTrazabilidaddecade")); //- Booleano
      ldicOpcionesEventoIniciaProceso.Add("NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena", tnRegistrosOriginales);

      ldicOpcionesEventoIniciaProceso.Add("RealizadoProcesoSobreTrazabilidadFechasRegEvento", _Opcion_Logico("lTrazabilidaddefech")); //- Booleano
      ldicOpcionesEventoIniciaProceso.Add("NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas", tnRegistrosOriginales);

      // If the start event cannot be created, no check runs. The user sees the generator's error
      // and false is returned.
      if (!GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item05, ldicOpcionesEventoIniciaProceso, _lcEmpresa, FACTUCERT._Empresa_Eventos_01_02_DatosFiscales))
      {
        FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 05 LANZAMIENTO PROCESO DETECCION ANOMALIAS REGISTRO EVENTOS." + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Environment.NewLine + Environment.NewLine + GeneradorEventosNoVerifactu._MensajeError, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }

      bool lHayAnomalias = false;

      // 6 recorridos, sobre 99 para no llegar a 100, que da a veces problemas de visualización al 100%
      _nRec = 0;
      // There are six row passes: one for fingerprints, one for signatures, two for the chain and
      // two for dates. For 50 rows the step is 99 / 300 = 0.33, so _nRec = 300 maps to 99.
      _nTotalProg = 99m / ((decimal)tdtTable.Rows.Count * 6/* 6 comprobaciones*/);

      _lisObservadores.ForEach(loEle => loEle.OnStart());

      // Shows 1% right away, before the first row is processed.
      _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 1)));

      // "|=" does not short-circuit, so each selected check still runs after an earlier one has
      // found anomalies.
      if (_Opcion_Logico("lIntegridaddehuella"))
        lHayAnomalias |= integridadHuellas(tdtTable);
      if (_Opcion_Logico("lIntegridaddefirmas"))
        lHayAnomalias |= integridadFirmas(tdtTable);
      if (_Opcion_Logico("lTrazabilidaddecade"))
        lHayAnomalias |= trazabilidadCadena(tdtTable);
      if (_Opcion_Logico("lTrazabilidaddefech"))
        lHayAnomalias |= trazabilidadFechas(tdtTable);

      _lisObservadores.ForEach(loEle => loEle.OnCompleted());

      return !lHayAnomalias;
    }

    #region "Comprobaciones"

    /// <summary>
    /// Comprueba si la huella del evento es correcta.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionIntegridadHuellas(DataRow row)
    {
      // Recomputes the event fingerprint from the row's fields and compares it with the stored
      // huella. A mismatch is logged with both values. Any exception, such as unreadable encadena
      // JSON, is logged and counts as a failure.
      try
      {
        ewMascara loMascara = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.Factura));

        // encadena holds the previous event's data as JSON. Deserializing an empty value gives
        // null, and the fingerprint input then uses an empty previous fingerprint.
        EncadenamientoEvento ldatosEncadenado = JsonConvert.DeserializeObject<EncadenamientoEvento>(row["encadena"].ToString().TrimEnd());

        //ahora se aplica el Algoritmo Hash correspondiente
        string lcHash = Criptografia.GenerateSHA256String("NIF=" + row["NIF_SI"].ToString().TrimEnd() + "&ID=" +
                                                          "&IdSistemaInformatico=" + row["ID_SI"].ToString().TrimEnd() + "&Version=" + row["VERSION_SI"].ToString().TrimEnd() + "&NumeroInstalacion=" + row["NUMERO_SI"].ToString().TrimEnd() +
                                                          "&NIF=" + row["CIF_EMP"].ToString().TrimEnd() +
                                                          "&TipoEvento=" + "Item" + row["TIPOEVENTO"].ToString().TrimEnd() +
                                                          "&HuellaEvento=" + ((ldatosEncadenado != null) ? (!string.IsNullOrWhiteSpace(ldatosEncadenado.EventoAnterior.HuellaEvento) ? ldatosEncadenado.EventoAnterior.HuellaEvento : "S") : string.Empty) +
                                                          "&FechaHoraHusoGenEvento=" + Convert.ToDateTime(row["fechareg"]).ToString("yyyy-MM-ddTHH:mm:sszzz"));

        // Stored columns are TrimEnd-ed before comparison, so trailing padding in huella does not
        // cause a mismatch.
        bool lbRes = (lcHash == row["huella"].ToString().TrimEnd());

        if (!lbRes)
          DB.Registrar_Error(new Exception("Información adicional para registro de eventos NoVF."+ Environment.NewLine +
                                           "El registro de eventos con GUID_ID " + row["GUID_ID"].ToString().TrimEnd() +
                                           " no tiene una huella correcta." +
                                           " La huella calculada a partir de los datos del evento es " + lcHash + " y no coincide con la huella almacenada en el campo huella del registro " + row["huella"].ToString().TrimEnd() + "."));

        return lbRes;
      }
      catch (Exception ex)
      {
        DB.Registrar_Error(ex);
        return false;
      }
    }

    /// <summary>
    /// Realiza la comprobación de la integridad de las huellas de evento
    /// </summary>
    /// <param name="tdtTable"></param>
    /// <returns></returns>
    private bool integridadHuellas(DataTable tdtTable)
    {
      // Runs one progress pass over every row, including the added neighbours. Each row whose
      // fingerprint fails is reported as anomaly Item01.
      Dictionary<string, object> ldicValoresEventos = new Dictionary<string, object>();
      bool lbDetectada = false;
      foreach (DataRow row in tdtTable.Rows)
      {
        _nRec++;
        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", Convert.ToInt32(_nRec * _nTotalProg))));

        if (!comprobacionIntegridadHuellas(row))
        {
          // The same dictionary is reused for each anomaly, so it is cleared before its values are
          // added again.
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item01);
          ldicValoresEventos.Add("TipoEvento", row["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(row["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", row["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }
      }

      return lbDetectada;
    }

    /// <summary>
    /// Comprueba si la firma del evento es correcta.
    /// Para ello se comprueba que lo que s eha guardado en la base de datos en el campo de firma existe en el propio XML referenciado y que la firma
    /// que contiene el propio XMl es correcta
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionIntegridadFirmas(DataRow row)
    {
      // Fails when the row has no XML name or no Firma, when the XML file is missing or cannot be
      // loaded, or when it lacks that signature. Otherwise it returns whether the SignXAdES
      // validation of the file succeeds.
      bool lbRes = false;

      if (string.IsNullOrWhiteSpace(row["xml"].ToString()))
      {
        DB.Registrar_Error(new Exception("El registro de eventos con GUID_ID " + row["GUID_ID"].ToString().TrimEnd() + 
                                         " no tiene XML asociado para poder comprobar la firma."));
        return false;
      }

      if (string.IsNullOrWhiteSpace(row["Firma"].ToString()))
      {
        DB.Registrar_Error(new Exception("El registro de eventos con GUID_ID " + row["GUID_ID"].ToString().TrimEnd() +
                                         " no tiene firma asociada para poder comprobar la firma."));
        return false;
      }

      // The file is found in the company's event XML folder for the row's ejercicio, using the
      // name stored in the xml column.
      string ruta = Path.Combine(factucert.GetRutaXmlParaEventos(_lcEmpresa, row["ejercicio"].ToString()), row["xml"].ToString());
      if (!File.Exists(ruta))
      {
        DB.Registrar_Error(new Exception("El fichero " + ruta.TrimEnd() +
                                         " no existe para poder comprobar la firma."));
        return false;
      }

      // se abre el fichero como XmlDocument y se comprueba si existe la firma como valor de la variable SignatureValue
      XmlDocument ldocXml = new XmlDocument();
      // A null resolver means that loading the document does not fetch external DTDs or entities
      // referenced in the file.
      ldocXml.XmlResolver = null;
      try
      {
        ldocXml.Load(ruta);
      }
      catch (Exception ex)
      {
        DB.Registrar_Error(ex);
        return false;
      }

      // se comprueba si existe la firma como valor de la variable SignatureValue
      try
      {
        // This is a plain text search, so it matches only if the value is written exactly as
        // stored, directly between ">" and a closing tag with the "ds" prefix. A different prefix
        // or surrounding whitespace counts as missing.
        lbRes = ldocXml.InnerXml.Contains(">" + row["Firma"].ToString().TrimEnd() + "</ds:SignatureValue>");
        if (!lbRes)
          DB.Registrar_Error(new NotSupportedException("Información adicional para registro de eventos NoVF." + Environment.NewLine +
                                                      "El contenido del fichero " + ruta.TrimEnd() + " no contiene la firma indicada en el campo Firma del registro de eventos."));
      }
      catch (Exception)
      {
        DB.Registrar_Error(new NotSupportedException("El contenido del fichero " + ruta.TrimEnd() + " no es válido."));
        return false;
      }

      if (lbRes)
      {
        // Cryptographic validation runs only when the text search found the stored value, so a
        // mismatch is never masked by a valid but different signature.
        ISignXAdES loSign = new SignXAdES();
        try
        {
          loSign.InputFile = ruta;

          ValidateSign loValidatorSignature = (ValidateSign)loSign.ValidateExt();
          lbRes = loValidatorSignature.valido;
          if (!lbRes)
            DB.Registrar_Error(new NotSupportedException("Información adicional para registro de eventos NoVF." + Environment.NewLine +
                                                         "La firma del fichero " + ruta.TrimEnd() + " no es válida según la validación de SignXAdES."));
        }
        catch (Exception ex)
        {
          DB.Registrar_Error(ex);
          return false;
        }

        try
        {
          // Removes the output file written during validation. A failure to delete it also turns
          // the row into a signature anomaly.
          if (File.Exists(loSign.OutputFile))
            File.Delete(loSign.OutputFile);
        }
        catch (Exception ex)
        {
          DB.Registrar_Error(ex);
          return false;
        }
      }

      return lbRes; 
    }

    /// <summary>
    /// Realiza la comprobación de la integridad de las firmas de evento
    /// </summary>
    /// <param name="tdtTable"></param>
    /// <returns></returns>
    private bool integridadFirmas(DataTable tdtTable)
    {
      // Runs one progress pass over every row. Each row whose signature check fails is reported as
      // anomaly Item02.
      Dictionary<string, object> ldicValoresEventos = new Dictionary<string, object>();
      bool lbDetectada = false;
      foreach (DataRow row in tdtTable.Rows)
      {
        _nRec++;
        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", Convert.ToInt32(_nRec * _nTotalProg))));

        if (!comprobacionIntegridadFirmas(row))
        {
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item02);
          ldicValoresEventos.Add("TipoEvento", row["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(row["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", row["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }
      }

      return lbDetectada;
    }

    /// <summary>
    /// Comprueba si la huella del evento anterior incluida en el campo encadena es correcta.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionTrazabilidadCadena1(DataRow row, DataRow oldRow)
    {
      // Forward check. oldRow is the row just before row. With no predecessor or an empty
      // encadena, the row passes. Otherwise the previous fingerprint stored in row's encadena must
      // equal oldRow's huella.
      if (oldRow == null)
        return true;

      if (string.IsNullOrWhiteSpace(row["encadena"].ToString()))
        return true;

      try
      {
        EncadenamientoEvento ldatosEncadenado = JsonConvert.DeserializeObject<EncadenamientoEvento>(row["encadena"].ToString().TrimEnd());

        bool lbRes = (ldatosEncadenado.EventoAnterior.HuellaEvento == oldRow["huella"].ToString().TrimEnd());

        if (!lbRes)
          DB.Registrar_Error(new Exception("Información adicional para registro de eventos NoVF." + Environment.NewLine +
                                           "El registro de eventos con GUID_ID " + row["GUID_ID"].ToString().TrimEnd() +
                                           " no tiene una trazabilidad correcta con el registro anterior." +
                                           " La huella del evento anterior indicada en el campo encadena " + ldatosEncadenado.EventoAnterior.HuellaEvento + " no coincide con la huella del registro anterior " + oldRow["huella"].ToString().TrimEnd() + "."));

        return lbRes;
      }
      catch (Exception ex)
      {
        DB.Registrar_Error(ex);
        return false;
      }
    }
    /// <summary>
    /// Comprueba, para el registro anterior, si la huella del evento ahora coincide en el campo encadena del registro del último evento.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionTrazabilidadCadena2(DataRow row, DataRow oldRow)
    {
      // Backward check. oldRow is the row just after row. The previous fingerprint in the later
      // row's encadena must equal this row's huella. A failure here is not logged, unlike in the
      // forward check.
      if (oldRow == null)
        return true;

      if (string.IsNullOrWhiteSpace(oldRow["encadena"].ToString()))
        return true;

      try
      {
        EncadenamientoEvento ldatosEncadenado = JsonConvert.DeserializeObject<EncadenamientoEvento>(oldRow["encadena"].ToString().TrimEnd());

        bool lbRes = (ldatosEncadenado.EventoAnterior.HuellaEvento == row["huella"].ToString().TrimEnd());
        return lbRes;
      }
      catch { return false; } // si da error el datadeserialize, es porque el campo encadena tiene un contenido no correcto [el evento anterior no puede ser el actual]
    }
    /// <summary>
    /// Comprueba si el tipo y fecha con el evento anterior incluidos en el campo encadena es correcto.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionTrazabilidadCadena3(DataRow row, DataRow oldRow)
    {
      // Backward check. The later row's encadena must name this row's TIPOEVENTO and FECHAREG text
      // as its previous event. The comparison uses the string form of the column value.
      if (oldRow == null)
        return true;

      if (string.IsNullOrWhiteSpace(oldRow["encadena"].ToString()))
        return true;

      try
      {
        // el evento anterior debe tener el tipo y la fecha indicados en el campo encadena del evento posterior.
        EncadenamientoEvento ldatosEncadenado = JsonConvert.DeserializeObject<EncadenamientoEvento>(oldRow["encadena"].ToString().TrimEnd());

        bool lbRes = (ldatosEncadenado.EventoAnterior.TipoEvento == row["TIPOEVENTO"].ToString().TrimEnd() &&
                      ldatosEncadenado.EventoAnterior.FechaHoraHusoGenEvento == row["FECHAREG"].ToString().TrimEnd());

        return lbRes;
      }
      catch { return false; } // si da error el datadeserialize, es porque el campo encadena tiene un contenido no correcto [el evento anterior no puede ser el actual]
    }
    /// <summary>
    /// Comprueba, para el registro posterior, si el tipo de evento y su fecha coinciden con los del campo encadena del registro del último evento.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionTrazabilidadCadena4(DataRow row, DataRow oldRow)
    {
      // Forward check. The row's own encadena must name the predecessor's TIPOEVENTO and FECHAREG
      // text as its previous event.
      if (oldRow == null)
        return true;

      if (string.IsNullOrWhiteSpace(row["encadena"].ToString()))
        return true;

      try
      {
        // el evento anterior debe tener el tipo y la fecha indicados en el campo encadena del evento actual.
        EncadenamientoEvento ldatosEncadenado = JsonConvert.DeserializeObject<EncadenamientoEvento>(row["encadena"].ToString().TrimEnd());

        // se comprueba que el último evento es el del diccionario de eventos anterior .. ya que, entre el evento actual y el posterior, puede haber otros eventos intermedios
        bool lbRes = (ldatosEncadenado.EventoAnterior.TipoEvento == oldRow["TIPOEVENTO"].ToString().TrimEnd() &&
                      ldatosEncadenado.EventoAnterior.FechaHoraHusoGenEvento == oldRow["FECHAREG"].ToString().TrimEnd());

        return lbRes;
      }
      catch { return false; } // si da error el datadeserialize, es porque el campo encadena tiene un contenido no correcto [el evento anterior no puede ser el actual]
    }

    /// <summary>
    /// Realiza la comprobación de la trazabilidad de las huellas de los eventos
    /// </summary>
    /// <param name="tdtTable"></param>
    /// <returns></returns>
    private bool trazabilidadCadena(DataTable tdtTable)
    {
      // Makes two progress passes. The forward pass reports Item03 and Item07 on the later row of
      // a broken pair. The backward pass reports Item04 and Item06 on the earlier row. For a pair
      // A then B, where B's encadena does not hold A's fingerprint, B gets Item03 and A gets
      // Item04.
      Dictionary<string, object> ldicValoresEventos = new Dictionary<string, object>();
      DataRow loRow = null;
      DataRow loRowAnterior = null;
      bool lbDetectada = false;
      // recorro hacia adelante
      for (int nI = 0; nI < tdtTable.Rows.Count; nI++)
      {
        _nRec++;
        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", Convert.ToInt32(_nRec * _nTotalProg))));

        loRow = tdtTable.Rows[nI];

        if (!comprobacionTrazabilidadCadena1(loRow, loRowAnterior))
        {
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item03);
          ldicValoresEventos.Add("TipoEvento", loRow["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(loRow["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", loRow["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }

        if (!comprobacionTrazabilidadCadena4(loRow, loRowAnterior))
        {
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item07);
          ldicValoresEventos.Add("TipoEvento", loRow["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(loRow["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", loRow["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }

        loRowAnterior = loRow;
      }

      // The predecessor is reset so the backward pass starts with the last row and no successor,
      // and that row passes the link checks.
      loRow = null;
      loRowAnterior = null;
      // recorro hacia atrás
      for (int nI = tdtTable.Rows.Count - 1; nI >= 0; nI--)
      {
        _nRec++;
        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", Convert.ToInt32(_nRec * _nTotalProg))));

        loRow = tdtTable.Rows[nI];

        if (!comprobacionTrazabilidadCadena2(loRow, loRowAnterior))
        {
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item04);
          ldicValoresEventos.Add("TipoEvento", loRow["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(loRow["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", loRow["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }

        if (!comprobacionTrazabilidadCadena3(loRow, loRowAnterior))
        {
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item06);
          ldicValoresEventos.Add("TipoEvento", loRow["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(loRow["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", loRow["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }

        loRowAnterior = loRow;
      }

      return lbDetectada;
    }

    /// <summary>
    /// Comprueba si las fechas de registro están en un orden correcto
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionTrazabilidadFechas1(DataRow row, DataRow oldRow)
    {
      // Forward check. The previous row's date must not be later than this row's. Equal dates
      // pass.
      if (oldRow == null)
        return true;

      return (Convert.ToDateTime(oldRow["fechareg"]) <= Convert.ToDateTime(row["fechareg"]));
    }
    /// <summary>
    /// Comprueba, recorriendo hacia atrás, que la fecha de registro del evento posterior no sea anterior a la del evento actual.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionTrazabilidadFechas2(DataRow row, DataRow oldRow)
    {
      // Backward check. oldRow is the following row, and its date must not be earlier than this
      // row's.
      if (oldRow == null)
        return true;

      return (Convert.ToDateTime(oldRow["fechareg"]) >= Convert.ToDateTime(row["fechareg"]));
    }

    /// <summary>
    /// Comprueba si la fecha de registro es posterior a la fecha actual
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private bool comprobacionTrazabilidadFechas3(DataRow row)
    {
      // Fails when the registration date is the same as or later than the current machine time.
      // Details are logged using the row's empresa, linea and terminal.
      DateTime ldFecActual = DateTime.Now;
      DateTime ldFecRegistro = Convert.ToDateTime(row["fechareg"]);

      bool lbRes = (ldFecActual > ldFecRegistro);
      if (!lbRes)
        DB.Registrar_Error(new NotSupportedException("Información adicional para registro de eventos NoVF." + Environment.NewLine +
                                                     "El registro de la empresa " + Convert.ToString(row["empresa"]).TrimEnd() + " linea " + Convert.ToString(row["linea"]).TrimEnd() + " del " + Convert.ToString(row["terminal"]).TrimEnd() + " tiene una fecha de registro posterior al momento actual. " + Environment.NewLine +
                                                     "Fecha de registro: " + ldFecRegistro.ToString("yyyy-MM-ddTHH:mm:sszzz") + Environment.NewLine +
                                                     "Fecha actual: " + ldFecActual.ToString("yyyy-MM-ddTHH:mm:sszzz")));
      return lbRes;
    }

    /// <summary>
    /// Realiza la comprobación de la trazabilidad de las fechas de los eventos
    /// </summary>
    /// <param name="tdtTable"></param>
    /// <returns></returns>
    private bool trazabilidadFechas(DataTable tdtTable)
    {
      // Makes two progress passes. If A is followed by B but has a later fechareg, the forward
      // pass reports Item10 on B and the backward pass reports Item11 on A. The forward pass also
      // reports Item12 for each row dated in the future.
      Dictionary<string, object> ldicValoresEventos = new Dictionary<string, object>();
      DataRow loRow = null;
      DataRow loRowAnterior = null;
      bool lbDetectada = false;
      // recorro hacia adelante
      for (int nI = 0; nI < tdtTable.Rows.Count; nI++)
      {
        _nRec++;
        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", Convert.ToInt32(_nRec * _nTotalProg))));

        loRow = tdtTable.Rows[nI];

        if (!comprobacionTrazabilidadFechas1(loRow, loRowAnterior))
        {
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item10);
          ldicValoresEventos.Add("TipoEvento", loRow["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(loRow["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", loRow["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }
        if (!comprobacionTrazabilidadFechas3(loRow))
        {
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item12);
          ldicValoresEventos.Add("TipoEvento", loRow["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(loRow["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", loRow["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }

        loRowAnterior = loRow;
      }

      // The predecessor is cleared before the backward pass, so the comparison starts with the
      // last row having no successor.
      loRow = null;
      loRowAnterior = null;
      // recorro hacia atrás
      for (int nI = tdtTable.Rows.Count - 1; nI >= 0; nI--)
      {
        _nRec++;
        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", Convert.ToInt32(_nRec * _nTotalProg))));

        loRow = tdtTable.Rows[nI];

        if (!comprobacionTrazabilidadFechas2(loRow, loRowAnterior))
        {
          ldicValoresEventos.Clear();
          ldicValoresEventos.Add("TipoAnomalia", TipoAnomaliaEnum.Item11);
          ldicValoresEventos.Add("TipoEvento", loRow["TIPOEVENTO"].ToString().TrimEnd());
          ldicValoresEventos.Add("FechaHoraHusoEvento", Convert.ToDateTime(loRow["FECHAREG"]));
          ldicValoresEventos.Add("HuellaEvento", loRow["HUELLA"].ToString().TrimEnd());

          crearEventoComprobacion(ldicValoresEventos);

          lbDetectada = true;
        }

        loRowAnterior = loRow;
      }

      return lbDetectada;
    }
    #endregion

    /// <summary>
    /// Crea el evento de detección de anomalías en el registro de eventos
    /// </summary>
    /// <returns></returns>
    private bool crearEventoComprobacion(Dictionary<string, object> dicValoresEventos)
    {
      // Waits one second before each type 06 event. With ten anomalies, the run takes at least ten
      // seconds longer.
      System.Threading.Thread.Sleep(1000);
      // No fiscal data is passed here, unlike the type 05 event. On failure the error is shown and
      // false is returned, but the calling checks set their anomaly flag whatever this returns.
      if (!GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item06, dicValoresEventos, _lcEmpresa, null))
      {
        FUNCTIONS._MessageBox("No se pudo generar correctamente el evento NO VERIFACTU 06 DETECCION ANOMALIAS REGISTRO EVENTOS." + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Environment.NewLine + Environment.NewLine + GeneradorEventosNoVerifactu._MensajeError, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }

      return true;
    }

    #endregion



  }
}
