/*
 * Reads and maintains the company rows of the SN_EMPRESA table in the GESTION database, filtered
 * by the service number in TIPO_SERVICIO_CLOUD. Get maps each matching row to a
 * SageNetworkEmpresaDTO, then may replace its DatasetId with the one stored in the same company's
 * row for another service, chosen by a product code read from the JSON kept in ResponBoar. Other
 * methods mark a company deleted, store its sync date and frequency, read its automatic-sync
 * settings, and check that its GUID from EMPRESA is stored as its ERP key. Desconectar deletes the
 * company's rows from per-year tables for every fiscal year listed in COMUNES.EJERCICI, and from
 * two COMUNES tables, before writing a log entry. In the statements built here, company codes and
 * keys are passed as query parameters, while table names come from SQLDatabase.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static CallaBex.S50.SageNetwork.Entidades.Constantes.S50Constantes;

namespace CallaBex.S50.SageNetwork.DataAccess
{
  /// <summary>
  /// Holds no connection or other resource of its own. Every statement runs through the inherited
  /// BaseDA helpers or the DB object, so Dispose only flips a flag.
  /// </summary>
  public class SageNetworkEmpresaDA : BaseDA, ISageNetworkEmpresaDA, IDisposable
  {
    private bool disposedValue;

    /// <summary>
    /// Every SERVICIO filter in this class except ObtenerDatasetIdPorEmpresaYServicio uses this
    /// value. It has no setter and no initializer, so it is 0 unless a derived class overrides it.
    /// </summary>
    protected virtual int TIPO_SERVICIO_CLOUD { get; }

    //-----------------------------------------------------------
    // GET: SELECCIONAR DE LA BASE DE DATOS LOCAL LA EMPRESA
    //-----------------------------------------------------------
    public IEnumerable<SageNetworkEmpresaDTO> Get(string codigoEmpresa)
    {
      // A blank code returns null, but a failed or empty query returns an empty list, so callers
      // must handle both.
      if (string.IsNullOrWhiteSpace(codigoEmpresa)) return null;

      List<SageNetworkEmpresaDTO> returnList = new List<SageNetworkEmpresaDTO>();

      string lcSQL = "SELECT * FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                            " WHERE CODIGO = @empresa AND SERVICIO = @tipoServicio";


      List<IQueryParams> paramList = new List<IQueryParams>() {
        (new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)),
        (new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)) }; //  no está el parámetro de fecha 02/06/23 26/06/23

      var loTable = new DataTable();
      // Any row that matches is returned, whatever its DELETED flag.
      if (SQLExecParams(lcSQL, ref loTable, paramList) && loTable.Rows.Count > 0)
      {
        foreach (DataRow row in loTable.Rows)
        {
          SageNetworkEmpresaDTO empresaGet = new SageNetworkEmpresaDTO(row);

          // 24/08/23
          List<string> lcProductCodesAbuscar = new List<string>() { "network", "sageconnect" }; // Solo los que añada $DATASETID
          // The helper returns the first ProductCode found in the list, or the last ProductCode
          // seen when none matches; it may return null, which is treated as empty here, and any other
          // code leaves the stored DatasetId untouched.
          string lcProductCode = (ObtenerDatasetIdPorProductCode(empresaGet.ResponBoar, lcProductCodesAbuscar) ?? string.Empty).TrimEnd().ToLower();  // 20/09/23

          string lcDatasetId = string.Empty;
          // Only the two codes in the search list pick a lookup. Any other code, including the
          // empty string when ResponBoar is blank or unparsable, leaves lcDatasetId empty.
          switch (lcProductCode)
          {
            // Example: ResponBoar holds ProductInstances with ProductCode "network". The DatasetId
            // is then read from this company's row for the SIGNOS service, and it overrides the
            // DatasetId loaded from the CLOUD row.
            case "network":
              // retrocompatibilidad network
              // buscar datasetId de la empresa con servicio SIGNOS = 0
              lcDatasetId = ObtenerDatasetIdPorEmpresaYServicio(codigoEmpresa, (int)EnumTipoServicio.SIGNOS); // 0
              break;
            case "sageconnect":
              // evolutivo emisión por sage connect (15/06/23)
              // buscar datasetId de la empresa con servicio CLOUD = 2
              lcDatasetId = ObtenerDatasetIdPorEmpresaYServicio(codigoEmpresa, (int)EnumTipoServicio.CLOUD); // 2
              break;
          }
          // If the other service has no row, or its DATASETID is blank, the DatasetId read from
          // this row is kept.
          if(!string.IsNullOrWhiteSpace(lcDatasetId))
            empresaGet.DatasetId = lcDatasetId;
         
          returnList.Add(empresaGet);
        }
      }

      return returnList;
    }

    //-----------------------------------------------------------
    // UPDATE: MARCAR COMO ELIMINADA LA EMPRESA EN S50
    //-----------------------------------------------------------
    public bool ActualizarDeletedEmpresa(string codigoEmpresa, string erpKey)
    {
      // Sets DELETED on the row rather than removing it. The ERP key is part of the match, so a
      // row stored under a different key is left unchanged.
      if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(erpKey)) return false;

      string lcSQL = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") +
                        " SET DELETED = 1" +
                        " WHERE CODIGO = @empresa AND SERVICIO = @tipoServicio AND ERPKEY = @erpKey";

      List<IQueryParams> paramList = new List<IQueryParams>() {
        (new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)),
        (new QueryParams("@erpKey", erpKey, SqlDbType.NVarChar)),
        (new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)) }; //  no está el parámetro de fecha 02/06/23 26/06/23


      return SQLExecParams(lcSQL, paramList);
    }
    //-----------------------------------------------------------
    // Comienzo Evolutivo Sincronización Automática (16/01/23)
    //-----------------------------------------------------------
    //=======================================================================
    // GUARDAR FECHA Y FRECUENCIA DE ÚLTIMA SINCRONIZACIÓN POR EMPRESA
    //=======================================================================
    public bool GuardarDatosSincronizacion(string codigoEmpresa, string erpKey, DateTime? FechaSincro, int FrecSincroDatos)
    {
      bool lcResultado = true;
      // Blank code or key returns false before any query runs. A missing row returns true without
      // writing anything, because the UPDATE is only reached when a row is found.
      if (string.IsNullOrWhiteSpace(codigoEmpresa) || string.IsNullOrWhiteSpace(erpKey)) return false;
      DateTime? ldFechaEnv = null;
      int lnFreqSinc = 30;

      DataTable loTable = new DataTable();
      try
      {
        var lcSQL = "SELECT * FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                          " WHERE CODIGO = @empresa AND SERVICIO = @tipoServicio AND ERPKEY = @ERPKEY";
        // The list is built once with all five parameters, so the later UPDATE can reuse it
        // unchanged. A null FechaSincro passes through Convert.ToDateTime as DateTime.MinValue.
        var paramList = new List<IQueryParams>() {
          (new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)),
          (new QueryParams("@ERPKEY", erpKey, SqlDbType.Char)),
          (new QueryParams("@freSincroDatos", FrecSincroDatos.ToString(), SqlDbType.Int)),
          (new QueryParams("@fechaSincro", Convert.ToDateTime(FechaSincro).ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime)),
          (new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)) //  no está el parámetro de fecha 02/06/23 26/06/23
        };

        lcResultado = SQLExecParams(lcSQL, ref loTable, paramList);

        if (lcResultado && loTable != null && loTable.Rows.Count > 0)
        {
          ldFechaEnv = Convert.ToDateTime(loTable.Rows[0]["FECHAENV"]);
          lnFreqSinc = Convert.ToInt32(loTable.Rows[0]["FREQSINC"]);
          // Only the date part and the frequency are compared. Example: stored 10/05 08:00 with
          // frequency 30, new 10/05 17:30 with frequency 30, gives equal short dates and equal
          // frequencies, so no UPDATE runs and the stored time stays 08:00.
          if (ldFechaEnv?.ToShortDateString() != FechaSincro?.ToShortDateString() || lnFreqSinc != FrecSincroDatos)
          {
            lcSQL = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") +
             @"
                                   SET FREQSINC  = @freSincroDatos, FECHAENV =  @fechaSincro
                                   WHERE CODIGO = @empresa AND ERPKEY = @ERPKEY AND SERVICIO = @tipoServicio";
            loTable = new DataTable();
            lcResultado = SQLExecParams(lcSQL, ref loTable, paramList);
          }
        }
      }
      catch (Exception e)
      {
        // Any exception, including a NULL in FECHAENV or FREQSINC that Convert cannot handle, is
        // logged and turned into false.
        lcResultado = false;
        DB.Registrar_Error(e);
      }

      return lcResultado;
    }
    //-----------------------------------------------------------
    // Fin Evolutivo Sincronización Automática (16/01/23)
    //-----------------------------------------------------------


    //-----------------------------------------------------------
    // DELETE: BORRAR LOS DATOS DE RESPUESTA DE LA EMPRESA
    //-----------------------------------------------------------
    public bool Desconectar(string codigoEmpresa, int tipoDesconexion = (int)enumTipoDesconexion.Suscripcion)  // default tipoDesconexion Suscripción
    {
      if (string.IsNullOrWhiteSpace(codigoEmpresa)) return false;

      // Hemos implementado Tipo_Desconexion, 0 = Network, 1 = Inventario, 2 = Facturas Emitidas, 3 = Facturas Recibidas, 4 = Suscripción                           
      string[] laEjercicios = _GetEjercicios().ToArray();  // 15/09/23
      bool llHecho = true;

      // For any other disconnection type no rows are deleted, llHecho stays true, and the method
      // goes straight to logging.
      if (tipoDesconexion == (int)enumTipoDesconexion.Suscripcion)
      {
        // The same two parameters serve every DELETE. The statements that filter only on EMPRESA
        // do not reference @tipoServicio.
        List<IQueryParams> paramList = new List<IQueryParams>() {
                                              (new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)),
                                              (new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)) }; //  no está el parámetro de fecha 02/06/23 26/06/23

        DataTable loTable = new DataTable();
        // Each fiscal year is deleted in its own call, so a year that fails does not stop the
        // others. Any failed delete makes the method report false and skips the success log.
        // With no years read, only the COMUNES tables are cleared.
        for (int i = 0; i < laEjercicios.Length; i++)   // 29/09/23
        {
          // A one-element array makes SQLExecEjerParams run the statement against a single fiscal
          // year per call.
          string[] laEjercicioActual = new string[] { laEjercicios[i] };   // 15/09/23
          llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_EMPRESA") + " WHERE CODIGO = @empresa AND SERVICIO = @tipoServicio", ref loTable, laEjercicioActual, paramList);    // 15/09/23
          llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_CLIENTE") + " WHERE EMPRESA = @empresa", ref loTable, laEjercicioActual, paramList);    // 15/09/23
          llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_PROVEED") + " WHERE EMPRESA = @empresa", ref loTable, laEjercicioActual, paramList);    // 15/09/23
          llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_CFACVEN") + " WHERE EMPRESA = @empresa", ref loTable, laEjercicioActual, paramList);    // 15/09/23
          llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_DFACVEN") + " WHERE EMPRESA = @empresa", ref loTable, laEjercicioActual, paramList);    // 15/09/23
          llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_ATTACH") + " WHERE EMPRESA = @empresa", ref loTable, laEjercicioActual, paramList);    // 15/09/23
          llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_CONTCLI") + " WHERE EMPRESA = @empresa", ref loTable, laEjercicioActual, paramList);    // 15/09/23
          llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_CONTPRO") + " WHERE EMPRESA = @empresa", ref loTable, laEjercicioActual, paramList);    // 15/09/23
        }

        //COMUNES.SN_PREVICL.ImportePrevObra por DELETED = 1  //Aquí sin ejercicio
        llHecho &= SQLExecParams("DELETE FROM " + SQLDatabase("COMUNES", "SN_PREVICL") + " WHERE EMPRESA = @empresa", paramList);    // 15/09/23


        //COMUNES.SN_COBROS.Importe por DELETED = 1  //Aquí sin ejercicio
        llHecho &= SQLExecParams("DELETE FROM " + SQLDatabase("COMUNES", "SN_COBROS") + " WHERE EMPRESA = @empresa", paramList);   // 15/09/23

      }

      // The log entry is written only when every delete reported success.
      if (!llHecho) return false;

      string lcDatosLog;
      // Each branch writes its own log operation type, Desconexion or DesconexionBaja, and both
      // pass 2 as the same fixed value. The company name comes from a separate lookup in
      // GESTION.EMPRESA.
      if (tipoDesconexion == (int)enumTipoDesconexion.Suscripcion)
      {
        lcDatosLog = "Desconectada con éxito la empresa '" + codigoEmpresa + " - "
                          + SQLValor("EMPRESA", "CODIGO", codigoEmpresa, "NOMBRE", "GESTION").ToString().TrimEnd() + "'.";
        SageNetworkLogDA._Log(codigoEmpresa,(int) enumSN_LogOperacionTipo.Desconexion, "", "", 2, lcDatosLog, "");
      }
      else
      {
        lcDatosLog = "Empresa desconectada por baja de suscripción '" + codigoEmpresa + " - "
                          + SQLValor("EMPRESA", "CODIGO", codigoEmpresa, "NOMBRE", "GESTION").ToString().TrimEnd() + "' realizada con éxito.";
        SageNetworkLogDA._Log(codigoEmpresa, (int)enumSN_LogOperacionTipo.DesconexionBaja, "", "", 2, lcDatosLog, "");
      }


      return true;
    }

    /// <summary>
    /// Returns the trimmed GUID_ID of the first matching EMPRESA row, or an empty string when the
    /// code is blank, nothing matches, or the query fails.
    /// </summary>
    public string GuidEmpresa(string codigoEmpresa)
    {
      // retorna el GUID_ID de la EMPRESA

      if (string.IsNullOrWhiteSpace(codigoEmpresa)) return string.Empty;

      string lcSQL = "SELECT GUID_ID " +
                        " FROM " + SQLDatabase("GESTION", "EMPRESA") +
                        " WHERE CODIGO = @empresa";
      var loParams = new List<IQueryParams>() { new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char) };
      DataTable loTable = new DataTable();

      if (SQLExecParams(lcSQL, ref loTable, loParams) && loTable.Rows.Count > 0)
        return loTable.Rows[0]["GUID_ID"].ToString().TrimEnd();
      else
        return string.Empty;
    }

    public bool EmpresaConectada(string codigoEmpresa)
    {
      // Verificar que la empresa ya está definida en el backoffice y que ya se han resuelto los datos (no está deleted)
      // sea network o sageconnect

      bool lbEncontrada = false;
      if (string.IsNullOrWhiteSpace(codigoEmpresa)) return lbEncontrada;

      // A company with no GUID in EMPRESA counts as not connected, and SN_EMPRESA is never
      // queried.
      string lcGuidId = GuidEmpresa(codigoEmpresa);
      if (string.IsNullOrWhiteSpace(lcGuidId)) return lbEncontrada;

      // A row counts as connected only when its ERPKEY equals the company's current GUID and its
      // SERVICIO equals TIPO_SERVICIO_CLOUD. The DELETED column is not part of this filter.
      string lcSQL = "SELECT CODIGO\r\n" +
                        " FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                        " WHERE CODIGO = @empresa AND ERPKEY = @guid_id AND SERVICIO = @tipoServicio";
      var paramList = new List<IQueryParams>() {
        (new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)),
        (new QueryParams("@guid_id", lcGuidId, SqlDbType.Char)),
        (new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)) }; //  no está el parámetro de fecha 02/06/23 26/06/23

      var loTable = new DataTable();
      if (SQLExecParams(lcSQL, ref loTable, paramList))
        lbEncontrada = loTable.Rows.Count > 0;  // 0 no está definida o 1 ok

      return lbEncontrada; ;
    }
    //-----------------------------------------------------------
    // Comienzo Evolutivo Sincronización Automática (16/01/23)
    //-----------------------------------------------------------
    public SageNetworkResultadoSincro ValoresSincroAuto(string codigoEmpresa)
    {
      // Returns null for a blank code, a failed query, a missing row, or a FREQSINC of zero or
      // less, so callers cannot tell these cases apart.
      if (string.IsNullOrWhiteSpace(codigoEmpresa)) return null;

      string lcSQL = "SELECT CODIGO, ULTSINCAUT, FREQSINC, AUTOBAJA\r\n" +
                        " FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                        " WHERE CODIGO = @empresa AND SERVICIO = @tipoServicio";
      var paramList = new List<IQueryParams>() {
        (new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)),
        (new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)) }; //  no está el parámetro de fecha 02/06/23 26/06/23

      var loTable = new DataTable();
      if (SQLExecParams(lcSQL, ref loTable, paramList))
      {
        if (loTable.Rows.Count > 0)
        {
          // Only the first row is read. With FREQSINC 15 and ULTSINCAUT NULL, the result has
          // FreqSinc 15, FecUltSinc null and AutoBaja from the row.
          if (Convert.ToInt32(loTable.Rows[0]["FREQSINC"]) > 0)
          {
            SageNetworkResultadoSincro lo_signos = new SageNetworkResultadoSincro()
            {
              FecUltSinc = (loTable.Rows[0]["ULTSINCAUT"] != DBNull.Value ?
                                             Convert.ToDateTime(loTable.Rows[0]["ULTSINCAUT"]) : null),
              FreqSinc = Convert.ToInt32(loTable.Rows[0]["FREQSINC"]),
              AutoBaja = Convert.ToBoolean(loTable.Rows[0]["AUTOBAJA"]),
            };

            return lo_signos;
          }
        }
      }
      return null;
    }

    //-----------------------------------------------------------
    // Fin Evolutivo Sincronización Automática (16/01/23)
    //-----------------------------------------------------------


    public string GetEjercicioPredeterminado()
    {
      string lttoEjercicio = string.Empty;
      var loTable = new DataTable();

      // Unlike the other reads, this one takes no parameters and calls DB directly. If several
      // years have predet = 1, the first row returned is used.
      string lcSQL = "SELECT [any] AS ejer \r\n" +
                        " FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + "\r\n" +
                        " WHERE predet = 1 ";

      if (DB.SQLExec(lcSQL, ref loTable) && loTable.Rows.Count > 0)
      {
        lttoEjercicio = Convert.ToString(loTable.Rows[0]["ejer"]).Trim();
      }

      return lttoEjercicio;
    }


    /// <summary>
    /// Despite its name, this returns a ProductCode, not a DatasetId. A blank input returns an
    /// empty string, and JSON that fails to parse is logged and also gives an empty string.
    /// </summary>
    public string ObtenerDatasetIdPorProductCode(string tcResponboar, List<string> lcProductCodesAbuscar)
    {
      try // Para las empresas retrocompatibles no habrá productCode DATASETID
      {
        string lcProductCode = string.Empty;

        if (!string.IsNullOrWhiteSpace(tcResponboar))
        {
          // Convertir el string JSON en un objeto JObject
          JObject jsonObject = JObject.Parse(tcResponboar);

          // A missing ProductInstances key, a value that is not an array, or an empty array all
          // leave the result empty.
          if (jsonObject["ProductInstances"] != null)
          {

            // Obtener el array "ProductInstances" del objeto JSON
            JArray productInstancesArray = jsonObject["ProductInstances"] as JArray;

            // Comprobar que el array no está vacío
            if (productInstancesArray != null && productInstancesArray.Count > 0)
            {

              // Ruta JSON 14/09/23
              foreach (var productInstance in productInstancesArray)
              {
                // Codigo a procesar
                lcProductCode = productInstance["ProductCode"]?.ToString();
                // With no search list, the first non-blank code wins. With a list, the first code
                // the list contains wins, and List.Contains compares case-sensitively. Example:
                // codes ["Accounts","network"] and list ["network","sageconnect"] return
                // "network", while a null list returns "Accounts".
                if ((lcProductCodesAbuscar == null || lcProductCodesAbuscar.Count < 1) && !string.IsNullOrWhiteSpace(lcProductCode) ||
                                            (lcProductCodesAbuscar != null && lcProductCodesAbuscar.Count > 0 &&
                                             lcProductCodesAbuscar.Contains(lcProductCode)))
                  break;

              }
            }
          }
        }
        return lcProductCode;
      }
      catch (Exception ex)
      {
        DB.Registrar_Error(ex);
        return string.Empty;
      }
    }

    /// <summary>
    /// Takes the service number as an argument instead of using TIPO_SERVICIO_CLOUD, so Get can
    /// read other service rows. Returns the first row's trimmed DATASETID, or an empty string.
    /// </summary>
    public string ObtenerDatasetIdPorEmpresaYServicio(string codigoEmpresa, int tipoServicio)
    {
      string lcDatasetResult = string.Empty;
      if (string.IsNullOrWhiteSpace(codigoEmpresa)) return lcDatasetResult;

      string lcSQL = "SELECT DATASETID " +
                        " FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                        " WHERE CODIGO = @empresa AND SERVICIO = @tipoServicio";

      List<IQueryParams> paramList = new List<IQueryParams>() {
                                              (new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)),
                                              (new QueryParams("@tipoServicio", tipoServicio.ToString(), SqlDbType.Int)) }; //  no está el parámetro de fecha 02/06/23 26/06/23

      DataTable loTable = new DataTable();


      if (SQLExecParams(lcSQL, ref loTable, paramList) && loTable.Rows.Count > 0)
        lcDatasetResult = loTable.Rows[0]["DATASETID"].ToString().TrimEnd();


      return lcDatasetResult;
    }

    /// <summary>
    /// DEVUELVE UNA LISTA CON LOS CODIGOS DE LOS EJERCICIOS LEIDOS EN LA TABLA COMUNES.EJERCICI
    /// </summary>
    /// <returns></returns>
    private List<string> _GetEjercicios()
    {
      DataTable loTable = new DataTable();

      List<string> laEjercicios;

      // Every year in EJERCICI is returned, trimmed, in the order the query yields them. A failed
      // query gives an empty list, so Desconectar then skips its per-year deletes.
      if (DB.SQLExec("SELECT [any] FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref loTable))
      {
        laEjercicios = loTable.AsEnumerable().Select(loRow => Convert.ToString(loRow["any"]).Trim()).ToList();
      }
      else
        laEjercicios = new List<string>();  // vacía   // 29/09/23

      // The table is disposed here because only the extracted strings leave the method.
      FUNCTIONS._DisposeDatatable(ref loTable);

      return laEjercicios;
    }
    /// <summary>
    /// Nothing is released. The flag only makes repeated calls no-ops, and derived classes can
    /// override this to add cleanup.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        disposedValue = true;
      }
    }

    public void Dispose()
    {
      // No cambie este código. Coloque el código de limpieza en el método "Dispose(bool disposing)".
      Dispose(disposing: true);
      // Tells the garbage collector not to run a finalizer for this object, which is the usual
      // second step of the dispose pattern.
      GC.SuppressFinalize(this);
    }
  }
  //=======================================================================================
  // 12/01/23. MODELO - SN_EMPRESA
  //=======================================================================================
  public class SageNetworkEmpresaDTO
  {
    /// <summary>
    /// String defaults are empty rather than null, so a DTO built with the parameterless
    /// constructor can be trimmed or compared without null checks.
    /// </summary>
    public string Codigo { get; set; } = string.Empty;
    public string ErpKey { get; set; } = string.Empty;
    /// <summary>
    /// Get may overwrite the value loaded from the row with one taken from another service's row.
    /// </summary>
    public string DatasetId { get; set; } = string.Empty;
    public string InstanceId { get; set; } = string.Empty;
    public string BusinessId { get; set; } = string.Empty;
    public string NetworkId { get; set; } = string.Empty;
    public string ContactId { get; set; } = string.Empty;
    public string ResponBoar { get; set; } = string.Empty;

    public int EstadoSinc { get; set; } = 0;
    public bool Deleted { get; set; } = false;
    public DateTime? FechaSinc { get; set; } = null;

    // NUEVOS CAMPOS 17/01/23
    public string Guid_id { get; set; } = string.Empty;
    public int FreqSinc { get; set; } = 0;
    /// <summary>
    /// For instances made with the parameterless constructor this holds the creation time. The row
    /// constructor overwrites it with FECHAENV.
    /// </summary>
    public DateTime FechaEnv { get; set; } = DateTime.Now;
    public DateTime? UltFechaSinc { get; set; } = null;

    // 26/06/23
    public int Servicio { get; set; } = 0;

    public SageNetworkEmpresaDTO() { }

    /// <summary>
    /// Each listed column must exist in the row, or the indexer throws. Only FECHASINC and
    /// ULTSINCAUT are checked for DBNull, so a NULL in ESTADOSINC, DELETED, FREQSINC, FECHAENV or
    /// SERVICIO makes Convert throw.
    /// </summary>
    public SageNetworkEmpresaDTO(System.Data.DataRow row) : this()
    {
      Codigo = Convert.ToString(row["CODIGO"]).TrimEnd();
      ErpKey = Convert.ToString(row["ERPKEY"]).TrimEnd();
      BusinessId = Convert.ToString(row["BUSINESSID"]).TrimEnd();
      NetworkId = Convert.ToString(row["NETWORKID"]).TrimEnd();
      ContactId = Convert.ToString(row["CONTACTID"]).TrimEnd();
      EstadoSinc = Convert.ToInt32(row["ESTADOSINC"]);
      Deleted = Convert.ToBoolean(row["DELETED"]);
      FechaSinc = !Convert.IsDBNull(row["FECHASINC"]) ? Convert.ToDateTime(row["FECHASINC"]) : null;
      Guid_id = Convert.ToString(row["GUID_ID"]).TrimEnd();
      DatasetId = Convert.ToString(row["DATASETID"]).TrimEnd();
      InstanceId = Convert.ToString(row["INSTANCEID"]).TrimEnd();
      ResponBoar = Convert.ToString(row["RESPONBOAR"]).TrimEnd();

      FreqSinc = Convert.ToInt32(row["FREQSINC"]);
      FechaEnv = Convert.ToDateTime(row["FECHAENV"]);
      UltFechaSinc = !Convert.IsDBNull(row["ULTSINCAUT"]) ? Convert.ToDateTime(row["ULTSINCAUT"]) : null;

      // 26/06/23
      Servicio = Convert.ToInt32(row["SERVICIO"]);
    }
  }
}
