/*
 * Builds the accounting-entry listing. _DataTable composes one SQL query over entries, joined with
 * accounts, counterpart accounts, entry notes and observations. It adds WHERE clauses from
 * _Filtros and from the listing options, runs the query through DB.SQLExec, and then reshapes the
 * rows either per entry (Desglosado) or per note (Agrupado), dropping helper columns afterwards.
 * The same options, read through _Opcion_Logico, also choose the navigate buttons, report file and
 * report columns, so those must stay in step with the columns _DataTable leaves. Setting
 * _TipoServicio to SageExpenses restricts rows to imported ones, hides some controls in
 * _LoadDefaultConfig and shows a message when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Windows.Forms;

#region

using brinoria;
using brinoria.botones.Clases;
using brinoria.@global;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;

#endregion

namespace brinoria.contabilidad
{
  // Usos:
  // Pantallas:   Listado de asientos contables.
  // Carpetas:    src/ew/contabilidad/ApuntesContables.cs
  // Resumen:     Instrucciones para llamar al listado general orientado a registro de asientos contables.
  //
  // Dependencias:        DB
  //
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public class ApuntesContables : Listados
  {
    #region Definición de variables privadas

    /// <summary>
    /// Catalog passed to DB.SQLDatabase for every table in the query and to the report entity
    /// definitions. It defaults to "GESTION" and can be replaced through _DataBase, which must
    /// happen before the listing is built.
    /// </summary>
    private string _cDataBase = "GESTION";

    /// <summary>
    /// Null means no service restriction; in this class only the SageExpenses value changes the
    /// query, the empty-result message and the visible controls.
    /// </summary>
    private TipoServicioSage? _tipoServicio;

    #endregion

    #region Definición de propiedades

    /// <summary>
    /// The keys returned here are the ones _Navigate switches on.
    /// </summary>
    public override Dictionary<string, string> _NavigateButtons
    {
      get
      {
        // VerNota, which opens the note named in asi_nota, is offered only when the
        // lAgruparportiposden option groups the rows by note.
        if (this._Opcion_Logico("lAgruparportiposden"))
        {
          return new Dictionary<string, string>()
          {
            {
              "VerAsiento",
              "Ver asiento"
            },
            {
              "VerCuenta",
              "Ver cuenta"
            },
            {
              "VerNota",
              "Ver nota"
            }
          };
        }
        else
        {
          return new Dictionary<string, string>()
          {
            {
              "VerAsiento",
              "Ver asiento"
            },
            {
              "VerCuenta",
              "Ver cuenta"
            }
          };
        }
      }

      set => base._NavigateButtons = value;
    } // _NavigateButtons


    /// <summary>
    /// Obtiene el nombre del report
    /// </summary>
    public override string _ReportFile
    {
      get
      {
        string cDefault = "asientoscontables";
        // Any of the three optional columns (operation type, observation, reference) selects the
        // "asientoscontables.report" layout; with none of them the "asientoscontables2.report"
        // layout is used.
        if (this._Opcion_Logico("lIncluirtipodeopera") || this._Opcion_Logico("lIncluirobservacion") || this._Opcion_Logico("lIncluirreferenciad"))
        {
          cDefault = "asientoscontables.report";
        }
        else
          cDefault = "asientoscontables2.report";

        return cDefault;
      }
    } // _ReportFile

    /// <summary>
    /// Obtiene las columnas que se utilizaran para el report.
    /// </summary>
    public override List<string> _ReportColumns
    {
      get
      {
        // Reading this property has a side effect: it replaces _dicDefEntidades so the
        // asientohide, linea and cuenta report columns map to tables and fields in _cDataBase.
        // Only asientohide is marked as company-bound and related to linea.
        this._dicDefEntidades = new Dictionary<string, IDefEntidad>
        {
          {
            "asientohide", new DefEntidad
            {
              _DB = this._cDataBase,
              _Tabla = "ASIENTOS",
              _Campo = "NUMERO",
              _Relacion = "linea",
              _Empresa = true
            }
          },
          {
            "linea", new DefEntidad
            {
              _DB = this._cDataBase,
              _Tabla = "ASIENTOS",
              _Campo = "LINEA",
              _Relacion = "",
            }
          },
          {
            "cuenta", new DefEntidad
            {
              _DB = this._cDataBase,
              _Tabla = "CUENTAS",
              _Campo = "CODIGO",
              _Relacion = "",
              _Empresa = false
              

            }
          }
      };

        // These base columns are always sent. The optional ones are appended in a fixed order
        // (tipooperacion, referencia, observacion), driven by the same switches that choose
        // _ReportFile.
        List<string> laColumnas = new List<string> { "numero", "fecha", "cuenta", "denominacion", "definicion", "divisa", "debe", "divisa_debe", "haber", "divisa_haber",
          "contrapar", "contrapar_nombre" };

        if (_Opcion_Logico("lIncluirtipodeopera"))
          laColumnas.Add("tipooperacion");

        if (_Opcion_Logico("lIncluirreferenciad"))
          laColumnas.Add("referencia");

        if (_Opcion_Logico("lIncluirobservacion"))
          laColumnas.Add("observacion");


        return laColumnas;
      }
    } // _ReportColumns

    /// <summary>
    /// DATABASE CATALOG
    /// </summary>
    public String _DataBase { set { _cDataBase = value; } get { return _cDataBase; } }

    /// <summary>
    /// Tipo de servicio.
    /// </summary>
    public TipoServicioSage? _TipoServicio { get { return _tipoServicio; } set { _tipoServicio = value; } }

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor de la clase apuntes contables
    /// </summary>
    public ApuntesContables()
    {
      // Screen code under which this listing's options and filters are stored.
      this._Pantalla = "L_ASSCOM";
    } // Constructor

    #endregion

    #region Metodos

    /// <summary>
    /// Adds the amount mask to the currency columns before the base applies its own masks. Only
    /// divisa_debe is checked because the query always selects divisa_debe and divisa_haber
    /// together.
    /// </summary>
    public override void _SetColumnMasks()
    {
      if (this._Resultados.Columns.Contains("divisa_debe"))
      {
        this._Resultados.Columns["divisa_debe"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
        this._Resultados.Columns["divisa_haber"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
      }

      base._SetColumnMasks();
    }

    /// <summary>
    /// Obtiene el datatable de apuntes contables en función de los filtros seleccionados.
    /// </summary>
    /// <returns>Datatable con los apuntes contables.</returns>
    public override DataTable _DataTable()
    {
      DataTable ldtResult = new DataTable();
      string lcSQL = string.Empty;
      string lcFilter = string.Empty;
      string lcFilterCuenta = string.Empty;
      string lcFilterNota = string.Empty;
      // 0 leaves the ISV flag unfiltered, 1 keeps rows with ISV true and 2 keeps rows with ISV
      // false; any other value also leaves it unfiltered.
      int nTodosExportadosNo = this._Opcion_Entero("nTodosExportadosNo", 0);

      // tipooperacion is selected as 50 blanks so it exists for sGetTypeName to fill later. The
      // COALESCEs make entries without a note carry an empty note code and the name 'SIN NOTA'.
      // The INNER JOIN leaves out lines whose account is missing from cuentas. The WHERE clause
      // opens with the company condition, so every filter appended afterwards begins with " AND".
      lcSQL = @"SELECT A.empresa as empresa, A.numero as numero, A.fecha as fecha, A.cuenta as cuenta, RTRIM(C.nombre) as denominacion, " + Environment.NewLine +
              " RTRIM(A.definicion) as definicion, A.debe as debe, A.haber as haber,  COALESCE(A.CONTRAPAR,'') AS contrapar, RTRIM(COALESCE(CA.NOMBRE,'')) AS contrapar_nombre, " + Environment.NewLine +
              " A.operacion as operacion, " + Environment.NewLine +
              " space(50) as tipooperacion, a.divisa as divisa, a.importediv as importediv, a.Debediv as divisa_debe, a.Haberdiv as divisa_haber, " + Environment.NewLine +
              " A.LINEA as linea, A.referencia, obserasi.observacio as observacion, " + Environment.NewLine +
              " COALESCE(am.nota, '') as nota, COALESCE(nm.nombre,'SIN NOTA') AS nombre_nota, COALESCE(am.asi,'') as asi_nota " + Environment.NewLine +
              " FROM " + DB.SQLDatabase(this._cDataBase, "asientos") + " as A " + Environment.NewLine +
              " INNER join " + DB.SQLDatabase(this._cDataBase, "cuentas") + " C on C.codigo = A.CUENTA " + Environment.NewLine +
              " LEFT join " + DB.SQLDatabase(this._cDataBase, "cuentas") + " CA on CA.codigo = A.contrapar AND A.contrapar != '' " + Environment.NewLine +
              " LEFT JOIN " + DB.SQLDatabase(this._cDataBase, "asimem") + " am ON a.asi = am.asi " + Environment.NewLine +
              " LEFT JOIN " + DB.SQLDatabase(this._cDataBase, "notasmem") + " nm ON am.nota = nm.codigo " + Environment.NewLine +
              " LEFT JOIN " + DB.SQLDatabase(this._cDataBase, "OBSERASI") + " obserasi ON  a.ASI = obserasi.Asi " + Environment.NewLine +
              " WHERE " + EW_GLOBAL._Consolida("A.Empresa") + " ";

      // Date and entry-number range filters. These go into lcFilter, which is appended only after
      // the subquery filters below have been added to lcSQL.
      lcFilter += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "fecha", _Operador_Condicional.And);
      lcFilter += this._Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Asiento, "A", "numero");

      // The account filter selects entry numbers, not lines. For example, if entry 15 has lines on
      // accounts 430 and 700 and the filter is 430, both lines of entry 15 are listed.
      lcFilterCuenta += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cuenta, "at", "cuenta");
      // Filtro modificado 09/05/11 opción cuenta pasa a buscar el número de asiento y realiza un filtro en función de la cuenta.
      if (!string.IsNullOrWhiteSpace(lcFilterCuenta))
        lcSQL += " AND a.numero IN (SELECT at.numero  FROM " + DB.SQLDatabase(this._cDataBase, "asientos") + " AS at  WHERE " +
                  EW_GLOBAL._Consolida("at.Empresa", false) + lcFilterCuenta + " ) ";


      // The counterpart filter works the same way: it keeps every line of any entry with at least
      // one line that matches.
      string lcFilterContrapar = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Contrapar, "at", "contrapar");
      if (!string.IsNullOrWhiteSpace(lcFilterContrapar))
        lcSQL += " AND a.numero IN (SELECT at.numero  FROM " + DB.SQLDatabase(this._cDataBase, "asientos") + " AS at  WHERE " +
                  EW_GLOBAL._Consolida("at.Empresa", false) + lcFilterContrapar + " ) ";

      // The note filter reaches the notes through asimem joined on ASI, and again keeps whole
      // entries.
      lcFilterNota += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.NotaAsiento, "amt", "nota");
      if (!string.IsNullOrWhiteSpace(lcFilterNota))
        lcSQL += " AND a.numero IN (SELECT at.numero  FROM " + DB.SQLDatabase(this._cDataBase, "asientos") + " AS at  INNER JOIN " +
                  DB.SQLDatabase(this._cDataBase, "asimem") + " AS amt ON at.ASI = amt.ASI  WHERE " + EW_GLOBAL._Consolida("at.Empresa", false) + lcFilterNota + " ) ";

      // For SageExpenses, only lines flagged as imported (se_import = 1) are kept.
      if (this._TipoServicio.HasValue && this._TipoServicio == TipoServicioSage.SageExpenses)
      {
         lcSQL += " AND a.se_import = 1";
      }


      // These two names decide which amount columns Desglosado inspects when it detects empty
      // rows. loListTotalizar always totals debe and haber.
      string cFieldDebe = "debe";
      string cFieldHaber = "haber";

      List<string> loListTotalizar = new List<string>();
      loListTotalizar.Add(cFieldDebe);
      loListTotalizar.Add(cFieldHaber);

      bool lbDivisa = false;
      // In currency mode (all currencies, or any code other than "000") the currency amount
      // columns are also totalled and become the columns inspected for empty rows.
      if (this._DivisaConfig._DivisaTodas || this._DivisaConfig._DivisaCodigo != "000")
      {
        lbDivisa = true;
        cFieldDebe = "divisa_debe";
        cFieldHaber = "divisa_haber";
        loListTotalizar.Add(cFieldDebe);
        loListTotalizar.Add(cFieldHaber);
      }

      // Unless all currencies are listed, only lines in the configured currency are kept; single
      // quotes in the code are doubled for the SQL literal.
      if (!this._DivisaConfig._DivisaTodas)
        lcFilter += " AND A.DIVISA = '" + Convert.ToString(this._DivisaConfig._DivisaCodigo).Replace("'", "''") + "' ";

      // ImporteUnico matches one exact amount on either side. A comma is turned into a dot and the
      // value is parsed with the invariant culture, so "12,50" gives 12.50 and the filter becomes
      // Debe = 12.50 OR Haber = 12.50. A null, empty or unparsable value ends up as 0.
      if (_Filtros.ContainsKey("ImporteUnico"))
      {
        object tFiltroValor = null;
        _Filtros.TryGetValue("ImporteUnico", out tFiltroValor);

        if ((tFiltroValor == null) || (Convert.ToString(tFiltroValor) == ""))
          tFiltroValor = 0;

        decimal nImporte;
        decimal.TryParse(tFiltroValor.ToString().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out nImporte);
        string cImporte = nImporte.ToString(CultureInfo.InvariantCulture);

        if (lbDivisa)
          lcFilter += " AND ( A.Debediv = " + cImporte + " OR A.Haberdiv = " + cImporte + " ) ";
        else
          lcFilter += " AND ( A.Debe = " + cImporte + " OR A.Haber = " + cImporte + " ) ";
      }
      else
      {
        // Without an exact amount, an amount range is applied to debe OR haber (or to their
        // currency versions). The first _Filtro_Decimal call only probes whether a range exists;
        // the next calls use _Operador_Condicional.None so each side comes back without a leading
        // operator inside the parentheses.
        if (lbDivisa)
        {
          if (_Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Importe, "A", "Debediv").ToString().Length > 0)
          {
            lcFilter += " AND (( ";
            lcFilter += this._Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Importe, "A", "Debediv", _Operador_Condicional.None);
            lcFilter += " ) OR ( ";
            lcFilter += this._Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Importe, "A", "Haberdiv", _Operador_Condicional.None);
            lcFilter += " )) ";
          }
        }
        else
        {
          if (_Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Importe, "A", "debe").ToString().Length > 0)
          {
            lcFilter += " AND (( ";
            lcFilter += this._Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Importe, "A", "debe", _Operador_Condicional.None);
            lcFilter += " ) OR ( ";
            lcFilter += this._Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Importe, "A", "haber", _Operador_Condicional.None);
            lcFilter += " )) ";
          }
        }
      }


      // AsientoUnico selects a single entry number. It is parsed with the current culture, and a
      // null, empty or unparsable value filters on entry 0.
      if (_Filtros.ContainsKey("AsientoUnico"))
      {
        object tFiltroValor = null;
        _Filtros.TryGetValue("AsientoUnico", out tFiltroValor);

        if ((tFiltroValor == null) || (Convert.ToString(tFiltroValor) == ""))
          tFiltroValor = 0;

        decimal nAsiento;
        decimal.TryParse(tFiltroValor.ToString(), out nAsiento);

        lcFilter += " AND A.numero = " + nAsiento.ToString(CultureInfo.InvariantCulture) + " ";
      }
      else
        lcFilter += this._Filtro_Decimal(this._Filtros, _Tipo_Filtro_Decimal.Asiento, "A", "numero");

      switch (nTodosExportadosNo)
      {
        case 1:
          lcFilter += " AND A.ISV = " + DB.SQLString(true, 0, ' ', false);
          break;
        case 2:
          lcFilter += " AND A.ISV = " + DB.SQLString(false, 0, ' ', false);
          break;
      }

      lcSQL += lcFilter;

      // Option 0 orders by entry number first; any other value orders by date first. Company and
      // line follow in both cases, so lines of an entry stay together.
      if (_Opcion_Entero("nNAsientoFechaAsie", 0) == 0)
        lcSQL += " ORDER BY A.NUMERO, A.FECHA, A.EMPRESA, A.LINEA ";
      else
        lcSQL += " ORDER BY A.FECHA, A.NUMERO, A.EMPRESA, A.LINEA ";

      // Reshaping happens only when the query succeeds and returns rows; otherwise ldtResult is
      // returned as it is. asientohide is added as an Int32 column so navigation can keep the
      // entry number after the visible numero is blanked.
      if (DB.SQLExec(lcSQL, ref ldtResult) && ldtResult.Rows.Count > 0)
      {
        DataColumn loColumnAssientoHide = new DataColumn("asientohide");
        loColumnAssientoHide.DataType = Type.GetType("System.Int32");
        ldtResult.Columns.Add(loColumnAssientoHide);

        //Modifiación de los apuntes contables para agrupar por tipos de asiento.
        if (this._Opcion_Logico("lAgruparportiposden"))
          ldtResult = this.Agrupado(ldtResult);
        else
          ldtResult = this.Desglosado(ldtResult, cFieldDebe, cFieldHaber, loListTotalizar);

        //Eliminación de columnas que no interesan al informe
        if (ldtResult.Columns.Contains("titulo"))
          ldtResult.Columns.Remove("titulo");

        // operacion can be dropped at this point because both reshaping paths have already turned
        // it into tipooperacion text.
        if (ldtResult.Columns.Contains("operacion"))
          ldtResult.Columns.Remove("operacion");

        // Se elimina la columna del tipo de operación si el switch no está activo.
        if (!this._Opcion_Logico("lIncluirtipodeopera") && ldtResult.Columns.Contains("tipooperacion"))
          ldtResult.Columns.Remove("tipooperacion");

        // 27/09/2012, #15240 se añade el simbolo de la divisa a las columnas Debe y Haber.
        ldtResult = ldtResult.__TransformarSimboloDivisa("divisa");
      }

      // Comprobación de que existen apuntes contabilizados en SE que cumplan con los filtros.
      if (this._TipoServicio.HasValue && this._TipoServicio == TipoServicioSage.SageExpenses)
      {
        // Si no hay apuntes contabilizados en SE que cumplan con los filtros.
        if (ldtResult == null || ldtResult.Rows.Count == 0)
        {
          // This message is shown only for SageExpenses, after all filters have left no rows.
          FUNCTIONS._MessageBox("No existen asientos importados desde Sage Expenses que cumplan con los filtros aplicados.",
            "Asientos importados", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }

      return ldtResult;
    } // _DataTable

    /// <summary>
    /// Muestra los datos de los apuntes contables.
    /// </summary>
    /// <param name="ldtResult">Datatable con los apuntes contables.</param>
    /// <param name="cFieldDebe">Campo a consultar del debe.</param>
    /// <param name="cFieldHaber">Campo a consultar aquel que esta cargado al haber.</param>
    /// <param name="loListTotalizar">Lista con todos los campos que se deben totalizar.</param>
    /// <returns>Datos de los apuntes contables.</returns>
    private DataTable Desglosado(DataTable ldtResult, string cFieldDebe, string cFieldHaber, List<string> loListTotalizar)
    {

      // Desglosado groups and totals per entry, fills helper columns, shows each entry number only
      // once and removes blank rows.
      List<string> loListAgrupar; List<string> loListAgrupado;

      // When the wl_normal global is true the grouping key is just numero; otherwise empresa is
      // part of the key, so the same number in two companies forms two groups.
      if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
      {
        loListAgrupar = new List<string> { "numero" };
        loListAgrupado = new List<string> { "numero" };
      }
      else
      {
        loListAgrupar = new List<string> { "empresa", "numero" };
        loListAgrupado = new List<string> { "empresa", "numero" };
      }
      // The loop below treats rows with text in titulo as the grouping rows that this call
      // produces.
      ldtResult = ldtResult.__Agrupar(loListAgrupar, loListAgrupado, loListTotalizar, true, "titulo");



      // nDeletedRows is a 1-based position counter, not a count of deletions. Positions of blank
      // rows are only collected here and deleted after the loop, so the Rows collection is not
      // changed while foreach walks it.
      int nNumero = 0; int nDeletedRows = 0;
      List<int> dlRowsToDelete = new List<int>();
      foreach (DataRow dr in ldtResult.Rows)
      {
        nDeletedRows += 1;
        // A row is blank only when numero, cuenta, denominacion and both inspected amount columns
        // are all null.
        if (dr["numero"] == DBNull.Value && dr["cuenta"] == DBNull.Value && dr["denominacion"] == DBNull.Value && dr[cFieldDebe] == DBNull.Value && dr[cFieldHaber] == DBNull.Value)
        {
          dlRowsToDelete.Add(nDeletedRows);
          continue;
        }
        // The number is copied before the blanking step below so that asientohide always keeps it.
        dr["asientohide"] = dr["numero"];

        if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo"])))
        {
          // A title longer than 6 characters keeps its first five characters, drops the sixth and
          // inserts " ASIENTO: ". For example, "TOTAL 15" becomes "TOTAL ASIENTO: 15", with any "-
          // NUMERO" text removed.
          if (dr["titulo"].ToString().Length > 6 && !dr["titulo"].ToString().Contains("FINAL"))
            dr["definicion"] = (dr["titulo"].ToString().Substring(0, 5) + " ASIENTO: " + dr["titulo"].ToString().Substring(6).Replace("- NUMERO", ""));

          if (dr["titulo"].ToString().Contains("FINAL"))
          {
            // Nos aseguramos que se queda recogida en el campo definicion y no en el debe
            dr["definicion"] = dr["titulo"].ToString().Replace("FINAL", "GENERAL");

            // Reseteo la variable del total debe y haber para que no se arrastren en este asiento
            if (this._DivisaConfig._DivisaTodas && ldtResult.Columns.Contains("divisa_debe"))
            {
              dr["divisa_debe"] = 0;
              dr["divisa_haber"] = 0;
            }
          }
        }

        // Fills the operation-type name only when that column will be kept; rows with a null
        // operacion get an empty name.
        if (this._Opcion_Logico("lIncluirtipodeopera"))
        {
          if (dr["operacion"] != DBNull.Value)
            dr["tipooperacion"] = sGetTypeName(Convert.ToInt32(dr["operacion"]));
          else
            dr["tipooperacion"] = "";
        }

        // Consecutive rows with the same number show it only on the first row. For example,
        // numbers 7, 7, 8 display as 7, blank, 8. Rows with no number neither blank nor reset
        // nNumero.
        if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["numero"])))
        {
          if (Convert.ToInt32(dr["numero"]) == nNumero)
            dr["numero"] = DBNull.Value;
          else
            nNumero = Convert.ToInt32(dr["numero"]);
        }
      } // foreach

      if (dlRowsToDelete.Count > 0)
      {
        // Deleting from the last collected position backwards keeps the earlier positions valid if
        // Delete removes a row outright.
        for (int i = dlRowsToDelete.Count - 1; i >= 0; i--)
        {
          ldtResult.Rows[dlRowsToDelete.ElementAt(i) - 1].Delete();
        }
      }
      return ldtResult;
    } // Desglosado

    /// <summary>
    /// Obtiene los apuntes contables agrupados por tipos de operación.
    /// </summary>
    /// <param name="ldtResult">Datatable con los apuntes contables.</param>
    /// <returns>Datatable con los apuntes contables.</returns>
    private DataTable Agrupado(DataTable ldtResult)
    {
      // Agrupado spreads each entry's note across its lines, then groups and totals the rows by
      // note.
      int nNumero;

      if (ldtResult.Rows.Count > 0)
      {
        // Sorting nota descending inside each entry puts a line that has a note before lines whose
        // note is the empty string. For example, an entry with lines noted '', 'N1', '' sorts N1
        // first, and the loop then copies N1 to the other two lines. ToTable materialises the
        // sorted order, which the foreach needs.
        ldtResult.DefaultView.Sort = " empresa ASC, numero ASC, nota DESC, linea ASC ";
        ldtResult = ldtResult.DefaultView.ToTable();
        string cNota = String.Empty, cDescripcion = String.Empty, cAsiNota = String.Empty;
        int nNAsiento = 0;
        string cEmpresaNota = string.Empty;

        foreach (DataRow dr in ldtResult.Rows)
        {
          // The first row of each entry, told apart by company and number, is the note source
          // for the entry's other rows.
          if (nNAsiento != Convert.ToInt32(dr["numero"]) || cEmpresaNota != Convert.ToString(dr["empresa"]))
          {
            cNota = Convert.ToString(dr["nota"]);
            cDescripcion = Convert.ToString(dr["nombre_nota"]);
            cAsiNota = Convert.ToString(dr["asi_nota"]);
            nNAsiento = Convert.ToInt32(dr["numero"]);
            cEmpresaNota = Convert.ToString(dr["empresa"]);
          }
          else
          {
            dr["nota"] = cNota.TrimEnd();
            dr["nombre_nota"] = cDescripcion.TrimEnd();
            dr["asi_nota"] = cAsiNota.TrimEnd();
          }

          // Agrupado never blanks numero, but asientohide is still filled so that VerAsiento works
          // in both layouts.
          dr["asientohide"] = dr["numero"];
        }

        // Sorting by nota first keeps each note's rows together for the grouping below; within a
        // note, rows follow entry number or date according to the order option. Rows without a
        // note have an empty code and sort first, under the name 'SIN NOTA'.
        if (_Opcion_Entero("nNAsientoFechaAsie", 0) == 0)
          ldtResult.DefaultView.Sort = " nota ASC, empresa ASC, numero ASC ";
        else
          ldtResult.DefaultView.Sort = " nota ASC, empresa ASC, fecha ASC ";

        ldtResult = ldtResult.DefaultView.ToTable();

        // Se totaliza en función de si la opción divisa es todas o no.
        if (this._DivisaConfig._DivisaTodas)
          ldtResult = ldtResult.__Agrupar(new List<string>() { "nota" }, new List<string>() { "nombre_nota" }, new List<string>() { "debe", "haber" }, true, "titulo");
        else
          ldtResult = ldtResult.__Agrupar(new List<string>() { "nota" }, new List<string>() { "nombre_nota" }, new List<string>() { "debe", "haber", "divisa_debe", "divisa_haber" }, true, "titulo");

        // Titles starting with "TOTAL" are copied as they are into denominacion; any other title
        // is a note-group header and gets the prefix "Tipo: ", so "N1" shows as "Tipo: N1".
        foreach (DataRow dr in ldtResult.Rows)
        {
          if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo"])))
          {
            if (Convert.ToString(dr["titulo"]).Trim().Length >= 5 && Convert.ToString(dr["titulo"]).Trim().Substring(0, 5) == "TOTAL")
              dr["denominacion"] = dr["titulo"].ToString().TrimEnd();
            else
              dr["denominacion"] = "Tipo: " + dr["titulo"].ToString().TrimEnd();
          }
        }
      }

      #region Sin totales por grupo
      nNumero = 0;
      foreach (DataRow dr in ldtResult.Rows)
      {
        if (!Convert.IsDBNull(dr["numero"]) && Convert.ToInt32(dr["numero"]) != nNumero)
        {
          nNumero = Convert.ToInt32(dr["numero"]);
        }

        // Same operation-type fill as in Desglosado; it runs even when the table has no rows, in
        // which case there is nothing to fill.
        if (this._Opcion_Logico("lIncluirtipodeopera"))
          if (dr["operacion"] != DBNull.Value)
            dr["tipooperacion"] = sGetTypeName(Convert.ToInt32(dr["operacion"]));
          else
            dr["tipooperacion"] = "";
      } // foreach
      #endregion

      return ldtResult;
    }

    /// <summary>
    /// Obtiene el nombre del tipo de operación del asiento.
    /// </summary>
    /// <param name="iTipo">Indicador del tipo de operación.</param>
    /// <returns>Nombre del tipo de operación al que corresponde el indicador.</returns>
    private string sGetTypeName(int iTipo)
    {
      // The map is rebuilt on every call, which means once per row. Distinct stops enum aliases
      // that share a value from being added twice.
      Dictionary<int, string> ldDiccionarioTipos = new Dictionary<int, string>();
      //Se agregan dos valores debido a que el 0 vale para NORMAL y para el caso en que no haya tipo de operación introducida previamente. Esto es así porque
      // no se renumeran los valores dentro de la base de datos.
      ldDiccionarioTipos.Add(0, "");
      ldDiccionarioTipos.Add(1, "");
      foreach (eOperacionesAsientos value in Enum.GetValues(typeof(eOperacionesAsientos)).Cast<eOperacionesAsientos>().Distinct())
      {
        ldDiccionarioTipos.Add(Convert.ToInt16(value), value.__GetDescription());
      }

      // The bounds check uses Count, so it matches keys only while they run contiguously from 0. A
      // negative number, or one at or above Count, gives an empty name.
      if (iTipo >= 0 && iTipo < ldDiccionarioTipos.Count())
        return ldDiccionarioTipos[iTipo];
      else
        return "";
    }

    /// <summary>
    /// Personaliza los nombres de las columnas del datatable.
    /// </summary>
    /// <param name="tldTranslate">(Opcional) Diccionario con las convenciones de nombres de las columnas del datatable y su posterior traducción.</param>
    public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
    {

      // The base receives this fixed map in place of any map passed in. The currency amount
      // captions carry a leading "@" and the symbol returned by ObtenerSimboloDivisa.
      Dictionary<string, string> tldDiccionarioPersonalizado = new Dictionary<string, string>();
      tldDiccionarioPersonalizado.Add("numero", "Asiento");
      tldDiccionarioPersonalizado.Add("fecha", "Fecha");
      tldDiccionarioPersonalizado.Add("cuenta", "Cuenta");
      tldDiccionarioPersonalizado.Add("denominacion", "Definición cuenta");
      tldDiccionarioPersonalizado.Add("definicion", "Concepto");
      tldDiccionarioPersonalizado.Add("debe", "Debe");
      tldDiccionarioPersonalizado.Add("haber", "Haber");
      tldDiccionarioPersonalizado.Add("contrapar", "Contrapartida");
      tldDiccionarioPersonalizado.Add("contrapar_nombre", "Definición contrapartida");
      tldDiccionarioPersonalizado.Add("tipooperacion", "Tipo de operación");
      tldDiccionarioPersonalizado.Add("divisa", "Divisa");
      tldDiccionarioPersonalizado.Add("divisa_debe", "@Debe (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")");
      tldDiccionarioPersonalizado.Add("divisa_haber", "@Haber (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")");
      tldDiccionarioPersonalizado.Add("observacion", "Observaciones");

      base._SetColumnCaptions(tldDiccionarioPersonalizado);
    } // _SetColumnCaptions

    /// <summary>
    /// Metodo qeu es llamado a la apertura del panel de opciones validando si es un listado de gestión de se, oculta determinados controles no necesarios para este servicio.
    /// </summary>
    public override void _LoadDefaultConfig()
    {
      // For SageExpenses this hides the note-grouping switch, the export-status combo with its
      // label, and the entry-range and note-range filters. Each key is checked first, so a control
      // that is not in the dictionary is skipped.
      if (_tipoServicio.HasValue && _TipoServicio == TipoServicioSage.SageExpenses)
      {
        if (diccionarioControlesOpciones != null)
        {
          // Eliminación de controles tab de opciones.
          if (diccionarioControlesOpciones.ContainsKey("chAgruparportiposden"))
            ((Control)diccionarioControlesOpciones["chAgruparportiposden"]).Visible = false;
          if (diccionarioControlesOpciones.ContainsKey("cmbTodosExportadosNo"))
            ((Control)diccionarioControlesOpciones["cmbTodosExportadosNo"]).Visible = false;
          if (diccionarioControlesOpciones.ContainsKey("ewlabelMostrar"))
            ((Control)diccionarioControlesOpciones["ewlabelMostrar"]).Visible = false;

        }
        if (diccionarioControlesFiltros != null)
        {
          // Eliminación de controles tab filtros.
          if (diccionarioControlesFiltros.ContainsKey("txtAsientoDesdeHasta"))
            ((Control)diccionarioControlesFiltros["txtAsientoDesdeHasta"]).Visible = false;
          if (diccionarioControlesFiltros.ContainsKey("txtNotasMemDesdeHasta"))
            ((Control)diccionarioControlesFiltros["txtNotasMemDesdeHasta"]).Visible = false;
        }
      }
    }

    /// <summary>
    /// Acción a realizar al clickar sobre el botonera referido al navegar sobre apartado.
    /// </summary>
    public override void _Navigate(string tcKeyNavigate, DataRow trRow)
    {
      // A null row does nothing for any key.
      if (trRow == null)
        return;

      // The session company, read from the wc_empresa global, is the default for every action.
      string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

      if (tcKeyNavigate == "VerAsiento")
      {
        // asientohide is read instead of numero because Desglosado blanks numero on every line of
        // an entry except the first. A row with an empty fecha does not open an entry.
        string cNAsiento = Convert.ToString(trRow["asientohide"]);
        // In a consolidated listing the entry is opened in the row's own company.
        if (trRow.Table.Columns.Contains("empresa") && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["empresa"])))
          cEmpresa = Convert.ToString(trRow["empresa"]);

        if ((trRow["fecha"].ToString().Length != 0) && !string.IsNullOrWhiteSpace(cEmpresa) && !string.IsNullOrWhiteSpace(cNAsiento))
          _Navegar(brinoria.listados.Clases.Listados.Pantalla.Asientos, new List<string> { cEmpresa, cNAsiento });
      }
      else if (tcKeyNavigate == "VerCuenta")
      {
        // The account screen receives only the account code; the company is checked but not
        // passed.
        string cCuenta = Convert.ToString(trRow["cuenta"]);

        if (!string.IsNullOrWhiteSpace(cEmpresa) && !string.IsNullOrWhiteSpace(cCuenta))
          _Navegar(brinoria.listados.Clases.Listados.Pantalla.Cuentas, new List<string> { cCuenta });
      }
      else if (tcKeyNavigate == "VerNota")
      {
        // The note code comes from asi_nota. The MNOTAS maintenance is opened by building a
        // btMantes button with that code and clicking it in code.
        string cNota = Convert.ToString(trRow["asi_nota"]);
        if (!string.IsNullOrWhiteSpace(cEmpresa) && !string.IsNullOrWhiteSpace(cNota))
        {
          btMantes lobtMantesNota = new btMantes();
          lobtMantesNota._NombreMante = "MNOTAS";
          if (!string.IsNullOrWhiteSpace(cNota))
            lobtMantesNota._Codigo = cNota;

          lobtMantesNota.PerformClick();
        }
      }
    } // _Navigate
    #endregion

  } // ApuntesContables
} // brinoria.contabilidad
