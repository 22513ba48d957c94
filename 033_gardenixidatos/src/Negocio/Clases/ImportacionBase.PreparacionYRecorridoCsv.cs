/*
 * Prepares and runs a CSV import driven by a stored mapping guide. Working tables get their
 * columns, the codes already present in the CSV are gathered for each code-generating field, and
 * each mapping row is resolved to its field definition. RecorrerCSVOptimizado then walks every CSV
 * row against the mapping records and routes each value to the business row, a related table, a
 * supplier-reference row or a cadastral row. Afterwards it drops rows without a key, records
 * supplier notices and hands off to the business import. RegistrosAutomaticos,
 * RegistrosNoAutomaticos and RegistrosDetalle fill one business row; they share colDt as the next
 * column to write and the static valorPropuesto as the value the rules see.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace gardenix.idatos.Negocio.Clases
{
  public partial class ImportacionBase
  {
    /// <summary>
    /// Gives the working tables their columns and fills the pre-existing code list. Then, for every
    /// mapping row with a non-zero field or table, it looks up the field definition and lets
    /// PrepararDtImportar add it to dtImportar. Only the first row returned by LoadCampos is used,
    /// so a mapping whose field yields no definition throws here.
    /// </summary>
    private void PrepararImportacion()
    {
      dtAdicionales.Columns.Add("idtablaD", typeof (string));
      dtAdicionales.Columns.Add("idcampoD", typeof (string));
      dtAdicionales.Columns.Add("idcampoD2", typeof (string));
      dtAdicionales.Columns.Add("nombrecampoD2", typeof (string));
      dtAdicionales.Columns.Add("idtablaD2", typeof (string));
      dtAdicionales.Columns.Add("val_def", typeof (string));
      dtCodigos.Columns.Add("idtabla", typeof (int));
      dtCodigos.Columns.Add("idpropuesto", typeof (string));
      dtCodigos.Columns.Add("nombrepropuesto", typeof (string));
      dtCodigos.Columns.Add("idasignado", typeof (string));
      dtCodigos.Columns.Add("nombreasignado", typeof (string));
      dtDetalle.Columns.Add("idtablaD", typeof (string));
      dtDetalle.Columns.Add("idcampoD", typeof (string));
      dtDetalle.Columns.Add("idcampoD1", typeof (string));
      dtDetalle.Columns.Add("valorpropuesto", typeof (string));
      dtDetalle.Columns.Add("val_def", typeof (string));
      dtCuentaRef.Columns.Add("idtabla", typeof (int));
      dtCuentaRef.Columns.Add("cuenta", typeof (string));
      dtCuentaRef.Columns.Add("referencia", typeof (string));
      dtCuentaRef.Columns.Add("filaCSV", typeof (int));
      dtReferCatastral.Columns.Add("codigo", typeof (string));
      dtReferCatastral.Columns.Add("referencia", typeof (string));
      dtReferCatastral.Columns.Add("situacion", typeof (int));
      dtReferCatastral.Columns.Add("vivienda", typeof (bool));
      dtReferCatastral.Columns.Add("via", typeof (string));
      dtReferCatastral.Columns.Add("nomvia", typeof (string));
      dtReferCatastral.Columns.Add("tiponum", typeof (string));
      dtReferCatastral.Columns.Add("numero", typeof (string));
      dtReferCatastral.Columns.Add("califica", typeof (string));
      dtReferCatastral.Columns.Add("bloque", typeof (string));
      dtReferCatastral.Columns.Add("portal", typeof (string));
      dtReferCatastral.Columns.Add("escalera", typeof (string));
      dtReferCatastral.Columns.Add("piso", typeof (string));
      dtReferCatastral.Columns.Add("puerta", typeof (string));
      dtReferCatastral.Columns.Add("complemen", typeof (string));
      dtReferCatastral.Columns.Add("localidad", typeof (string));
      dtReferCatastral.Columns.Add("municipio", typeof (string));
      dtReferCatastral.Columns.Add("provincia", typeof (string));
      dtReferCatastral.Columns.Add("cpostal", typeof (string));
      dtReferCatastral.Columns.Add("cpostalm", typeof (string));
      dtReferCatastral.Columns.Add("territorio", typeof (int));
      dtReferCatastral.Columns.Add("codiprov", typeof (string));

      dtReferPro.Columns.Add("articulo", typeof(string));
      dtReferPro.Columns.Add("proveedor", typeof(string));
      dtReferPro.Columns.Add("referencia", typeof(string));
      dtReferPro.Columns.Add("talla", typeof(string));
      dtReferPro.Columns.Add("color", typeof(string));
      dtReferPro.Columns.Add("moneda", typeof(string));
      dtReferPro.Columns.Add("pcompra", typeof(decimal));
      dtReferPro.Columns.Add("gasto", typeof(decimal));
      dtReferPro.Columns.Add("fecha_ult", typeof(DateTime));
      dtReferPro.Columns.Add("cambio", typeof(decimal));
      dtReferPro.Columns.Add("dto1", typeof(decimal));
      dtReferPro.Columns.Add("dto2", typeof(decimal));
      dtReferPro.Columns.Add("dto3", typeof(decimal));
      dtReferPro.Columns.Add("dto4", typeof(decimal));
      dtReferPro.Columns.Add("dto5", typeof(decimal));
      dtReferPro.Columns.Add("dto6", typeof(decimal));

      // Runs before the mapping loop and needs dtPlinter_D, dtPlinter_D1 and dtCSV. It sets
      // camposCodigo, which RegistrosDetalle reads later.
      CargarValoresPreexistentes();
      foreach (DataRow r in (InternalDataCollectionBase) this.dtPlinter_D.Rows)
      {
        int idcampo = Convert.ToInt32(r["idcampo"]);
        int idtabla = Convert.ToInt32(r["idtabla"]);
        bool infAdi = Convert.ToBoolean(r["inf_adi"]);
        string idRela = Convert.ToString(r["ID_RELA"]);
        // Rows with both ids zero carry no field and are skipped, the same rule the CSV walk
        // applies.
        if (idcampo != 0 || idtabla != 0)
        {
          DataTable campos = this.LoadCampos(idcampo, idRela);
          string columna = Convert.ToString(campos.Rows[0]["campo"]).Trim();
          int idtablaCampo = Convert.ToInt32(campos.Rows[0]["idtabla"]);
          this.PrepararDtImportar(idtablaCampo, infAdi, idcampo, columna);
        }
      }
      // When set, lbCatastral makes the walk create a dtReferCatastral row alongside each business
      // row.
      if (dtImportar.Columns.Contains("CATASTRAL"))
        lbCatastral = true;
      // The walk stores each kept row's 1-based CSV row number in this column.
      if (!dtImportar.Columns.Contains("filafichero"))
        dtImportar.Columns.Add("filafichero", typeof (int));
      this.primeraFilaDatos = this.cs._PrimeraFilaDatos;
    }

    /// <summary>
    /// Collects the distinct non-blank codes found in the CSV into dtValoresExistentes as codigo
    /// and idcampo pairs, one set per code-generating field. Code-generating fields are the
    /// importable COMUNES.CAMPOS rows whose reglas start with CrearCodigo. If there are none, the
    /// method returns at once and also skips the clave-based section further down.
    /// </summary>
    private void CargarValoresPreexistentes()
    {
      if (dtValoresExistentes == null)
        dtValoresExistentes = new DataTable();
      dtValoresExistentes.Columns.Add("codigo", typeof(string));
      dtValoresExistentes.Columns.Add("idcampo", typeof(int));

      DataTable dataTable = new DataTable();
      DB.SQLExec("SELECT IDCAMPO FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " WHERE importable = 1 and reglas LIKE 'CrearCodigo%' ", ref dataTable, 0);

      if (dataTable.Rows.Count == 0)
        return;

      this.camposCodigo = ((IEnumerable<DataRow>) dataTable.AsEnumerable()).Select<DataRow, int>((Func<DataRow, int>) (fila => fila.Field<int>("IDCAMPO"))).ToList<int>();

      // Only the PLINTER_D1 subfield rows for code-generating fields are visited. Each one is tied
      // back to its PLINTER_D mapping row through ID_RELA = ID_D with the same IDCAMPO, and First
      // throws if no such mapping exists.
      foreach (DataRow row in ((IEnumerable<DataRow>) this.dtPlinter_D1.AsEnumerable()).Where<DataRow>((Func<DataRow, bool>)(fila => this.camposCodigo.Contains(Convert.ToInt32(fila["IDCAMPO"])))).Select<DataRow, DataRow>((Func<DataRow, DataRow>) (fila => fila)).__CopyToDataTable<DataRow>().Rows)
      {
        string guid = row["ID_D"].ToString();
        int idcampo = Convert.ToInt32(row["IDCAMPO"]);
        string columna = this.dtPlinter_D.Rows.OfType<DataRow>().Where<DataRow> (fila => fila["ID_RELA"].ToString() == guid && Convert.ToInt32(fila["IDCAMPO"]) == idcampo).First<DataRow>()["COLUMNA"].ToString().Trim();
        // The stored COLUMNA is turned into a position and then into the actual dtCSV column name,
        // so the lookup below does not depend on what the CSV headers are called.
        int posicionColumna = ImportacionBase.posicionColumna(columna);
        columna = dtCSV.Columns[posicionColumna].ColumnName;
        // Distinct on the anonymous (codigo, idcampo) pairs compares by value, so a code repeated
        // across CSV rows is recorded once per field.
        foreach (DataRow row2 in dtCSV.AsEnumerable().Select(fila => new { codigo = fila[columna].ToString(), idcampo = idcampo }).Distinct().__CopyToDataTable().Rows)
        {
          if (!string.IsNullOrEmpty(row2["codigo"].ToString().Trim()))
            dtValoresExistentes.ImportRow(row2);
        }
      }
      dataTable.Clear();

      // A clave naming one of these four code kinds maps to a fixed field id, and the CSV values
      // of that field are also added as existing codes.
      if (this.clave == "CodigoArticulo%" || this.clave == "CodigoCliente%" || this.clave == "CodigoTercero%" || this.clave == "CodigoPartidaInven%")
      {
        string idcampo = string.Empty;
        switch (this.clave)
        {
          case "CodigoArticulo%":
            idcampo = "809";
            break;
          case "CodigoCliente%":
            idcampo = "18";
            break;
          case "CodigoTercero%":
            idcampo = "1079";
            break;
          case "CodigoPartidaInven%":
            idcampo = "8290";
            break;
        }
        // LIKE on a fixed id with no wildcard matches that id only.
        DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " WHERE importable = 1 and idCampo LIKE " + DB.SQLString(idcampo), ref dataTable, 0);
        if (dataTable.Rows.Count == 0)
          return;

        foreach (DataRow row in (InternalDataCollectionBase) dataTable.Rows)
        {
          int idcampoFila = Convert.ToInt32(row["IDCAMPO"]);
          string columna = string.Empty;
          // The empty catch leaves columna empty when the field has no mapping row, and the field
          // is then skipped.
          try
          {
            columna = this.dtPlinter_D.Rows.OfType<DataRow>().Where<DataRow>((Func<DataRow, bool>) (fila => Convert.ToInt32(fila["IDCAMPO"]) == idcampoFila)).First<DataRow>()["COLUMNA"].ToString().Trim();
          }
          catch
          {
          }
          if (!string.IsNullOrEmpty(columna))
          {
            int posicionColumna = ImportacionBase.posicionColumna(columna);
            columna = dtCSV.Columns[posicionColumna].ColumnName;
            foreach (DataRow row2 in dtCSV.AsEnumerable().Select(fila => new { codigo = fila[columna].ToString(), idcampo = idcampoFila }).Distinct().__CopyToDataTable().Rows)
            {
              if (!string.IsNullOrEmpty(row2["codigo"].ToString().Trim()))
              {
                // For fields 18 and 1079, a code shorter than the configured length is expanded to
                // 430 or 400, then zeros, then the code. With a length of 10 and code 25, 10 - (2
                // + 3) = 5 zeros give 4300000025. With code 12345678, Math.Max yields no zeros and
                // the result is 43012345678, which has 11 characters.
                if (idcampo == "18" || idcampo == "1079")
                {
                  int longitudCuenta = Convert.ToInt32((object) EW_GLOBAL._GetLenCampo((KeyDiccionarioLenCampos) 8));
                  int length = row2["codigo"].ToString().Trim().Length;
                  if (length < longitudCuenta)
                  {
                    if (idcampo == "18")
                    {
                      string codigoCompleto = "430" + new string('0', Math.Max(0, longitudCuenta - (length + 3))) + row2["codigo"].ToString().Trim();
                      row2["CODIGO"] = codigoCompleto;
                    }
                    else
                    {
                      string codigoCompleto = "400" + new string('0', Math.Max(0, longitudCuenta - (length + 3))) + row2["codigo"].ToString().Trim();
                      row2["CODIGO"] = codigoCompleto;
                    }
                  }
                }
                dtValoresExistentes.ImportRow(row2);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Resolves a mapping field to its definition rows. If the guide has PLINTER_D rows whose
    /// IDTABLA equals the given id, the id is replaced by the IDCAMPO of the PLINTER_D1 row with
    /// ID_D = id_rela, when such a row exists. The result unions COMUNES.CAMPOS rows for that
    /// field, or for any importable and named TABLAS_VIR table with that id, with the
    /// IDATOS.CAMPOS_VIR rows for the field, whose clave is forced to false.
    /// </summary>
    private DataTable LoadCampos(int idcampo, string id_rela)
    {
      DataTable DtCampos = new DataTable();
      DataTable dtTablasVir = new DataTable();
      DataTable dtPlinter = new DataTable();
      string sql = string.Empty;

      sql = "SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString((object) ImportacionBase.codigoGuia) + " AND IDTABLA =" + DB.SQLString((object) idcampo);
      DB.SQLExec(sql, ref dtPlinter, 0);
      if (dtPlinter.Rows.Count > 0)
      {
        dtPlinter.Clear();
        sql = "SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE CODIGO = " + DB.SQLString((object) ImportacionBase.codigoGuia) + " AND IDTABLA =" + DB.SQLString((object) idcampo) + " AND ID_D = " + DB.SQLString((object) id_rela);
        DB.SQLExec(sql, ref dtPlinter, 0);
        if (dtPlinter.Rows.Count > 0)
          idcampo = Convert.ToInt32(dtPlinter.Rows[0]["IDCAMPO"]);
      }

      // Both SELECT lists must keep the same columns in the same order for the UNION ALL to be
      // valid.
      sql = "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, repetir, orden, nodetall, clave ";
      sql = sql + "FROM "  + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";
      sql = sql + "WHERE (idcampo = " + DB.SQLString(idcampo) + " ";

      DB.SQLExec( " SELECT idtabla FROM " + DB.SQLDatabase("IDATOS", "TABLAS_VIR") + " WHERE nombre != '' AND importable = 1 AND id = " + DB.SQLString(idcampo), ref dtTablasVir, 0);

      // Each matching virtual table adds an OR inside the parenthesis that is closed below, so all
      // CAMPOS rows of those tables are returned too.
      foreach (DataRow row in (InternalDataCollectionBase) dtTablasVir.Rows)
      {
        sql = sql + "OR idtabla = " + DB.SQLString(row["idtabla"]) + " ";
      }
      sql = sql + ") ";
      sql = sql + "UNION ALL ";
      sql = sql + "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, repetir, orden, nodetall, cast(0 as bit) as clave ";
      sql = sql + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " ";
      sql = sql + "WHERE idcampo = " + DB.SQLString(idcampo) + " ";

      DB.SQLExec(sql, ref DtCampos, 0);
      return DtCampos;
    }
    /// <summary>
    /// Main import pass, which matches each CSV row against the mapping records in PLINTER_D order.
    /// contador is the CSV column read by the current record, registroActual counts the records
    /// actually processed, colDt is the next column of the business row and panelcero is the
    /// 0-based CSV row index. All rows built for one CSV row are added together when that row ends.
    /// </summary>
    private void RecorrerCSVOptimizado()
    {
      this.InicializarVariables(this.dtPlinter_D);

      int indiceRegistro = -1;
      int contadorFilas = 0;
      int colDt = 0;
      bool flagRelacion = true;
      this.lbCrearCuenta = false;
      this.lbFormaPago = false;
      this.lbVendedor = false;
      if (this.rutazona != null)
        this.rutazona.Clear();
      int filafichero = 1;
      List<int> listaFilas = new List<int>();
      // RegistrosPrincipales supplies the CSV column names of the business code and name, plus the
      // name's default value, which the row handlers use.
      RegistrosPrincipales registroP = new RegistrosPrincipales(this.dtPlinter_D, this.idCampoNombreNegocio, this.idCampoNegocio);
      this.nombreColumnaCodigo = registroP.nombreColumnaCodigo;
      this.nombreColumnaNombre = registroP.nombreColumnaNombre;
      this.valDefColumnaNombre = registroP.valDefColumnaNombre;
      List<int> listaRegistros =  new List<int>();
      listaRegistros.Clear();

      List<RegistroPlinter_D> registroDList = new List<RegistroPlinter_D>();
      // Records are wrapped once, before the CSV loop, and ++indiceRegistro runs in step with i.
      // The list therefore follows dtPlinter_D order, and the same objects are reused for every
      // CSV row.
      for (int i = 0; i < this.dtPlinter_D.Rows.Count; ++i)
      {
        RegistroPlinter_D registroPlinterD = new RegistroPlinter_D(this.dtPlinter_D.Rows[++indiceRegistro]);
        registroDList.Add(registroPlinterD);
      }

      this.ListaRegistrosAutomaticos();
      
      // Configuración de la barra
      ((ProgressBar)this.ewprogressbar).Maximum = dtCSV.Rows.Count;
      
      // The 1-based file row number goes into an extra column; when it is added here it is the
      // last column, which the column-index guard further down keeps mapping records from reading.
      if (!dtCSV.Columns.Contains("filafichero"))
        dtCSV.Columns.Add("filafichero", typeof (int));
      int contador = 1;
      foreach (DataRow row in (InternalDataCollectionBase) dtCSV.Rows)
      {
        row["filafichero"] = contador;
        ++contador;
      }
      int registroActual = 0;
      int panelcero = 0;
      
      List<string> articulosProveedorCambiado = new List<string>();
      List<string> articulosPrimerProveedor = new List<string>();
      foreach (DataRow row1 in (InternalDataCollectionBase) dtCSV.Rows)
      {
        ((ProgressBar) this.ewprogressbar).PerformStep();
        
        // Per-row state is reset here. A field handler may clear lbRow to drop the row, and
        // contador restarts at column 0 even though it was used above for numbering.
        filafichero = 1;
        flagRelacion = true;
        ++contadorFilas;
        this.lbExiste_S50 = false;
        this.lbRow = true;
        this.filaenproceso = Convert.ToInt32(row1["filafichero"]);
        string nombreTipoImport = "";
        this.valorespreexistentes.Clear();
        DataRow filaNueva = null;
        DataRow filaCatastral = null;
        DataRow filaReferPro = null;
        colDt = 0;
        contador = 0;
        registroActual = 0;


        
        foreach (RegistroPlinter_D registroD in registroDList)
        {
          this.dtDetalle.Clear();
          // Skipped records (already processed, both ids zero, or rejected by
          // ConsultarCampoRegistroD) still advance contador, so every later record keeps reading
          // its own CSV column.
          if (registroD.Procesado || registroD._Idtabla == 0 && registroD._Idcampo == 0 || this.ConsultarCampoRegistroD(registroD))
          {
            ++contador;
          }
          else
          {
            
            this.dataRowEnImportacion = row1;
            ++registroActual;
            string valorColumnaCSV = string.Empty;
            // For business field 287, record ordinals listed in listaRegistros are skipped and
            // also advance contador.
            if (this.idCampoNegocio != 287 || !listaRegistros.Contains(registroActual))
            {
              this.AsignarValoresVariables();
              bool simplente = true;
              // For table 20, supplier-reference handling runs once before any business column is
              // written; a false result stops the remaining records of this CSV row.
              if (registroD._Idtabla == 20 && colDt == 0)
              {
                simplente = this.RegistroReferpro(registroD, valorColumnaCSV, panelcero, this.dataRowEnImportacion, articulosProveedorCambiado, articulosPrimerProveedor, ref filaReferPro);
              }
              if (!simplente)
                break;
              // When RegistroIDcampoNegocio returns false, the walk for this row ends. The record
              // then goes to the supplier-reference path below, but only if lbReferpro is set.
              if (this.RegistroIDcampoNegocio(registroD, row1, ref colDt, filafichero, registroActual, panelcero, listaRegistros, listaFilas))
              {
                // Columns up to Count - 2 are readable. With 5 CSV columns plus filafichero, Count
                // is 6 and indexes 0 to 4 are read, so a record beyond them gets an empty value.
                if (contador <= dtCSV.Columns.Count - 2)
                  valorColumnaCSV = row1.ItemArray.GetValue(contador).ToString();
                if (registroD._Idtabla != this.idTablaNegocio)
                {
                  // Table 60008 fills the supplier-reference row only if none exists yet for this
                  // CSV row. Any other foreign table goes to RegistroTablaRelacionada, which may
                  // change nombreTipoImport, flagRelacion and colDt.
                  if (registroD._Idtabla == 60008)
                  {
                    if (filaReferPro == null)
                    {
                      simplente = this.RegistroReferpro(registroD, valorColumnaCSV, panelcero, this.dataRowEnImportacion, articulosProveedorCambiado, articulosPrimerProveedor, ref filaReferPro);
                    }
                  }
                  else
                    this.RegistroTablaRelacionada(registroD, ref panelcero, ref nombreTipoImport, ref valorColumnaCSV, ref flagRelacion, ref colDt);
                }
                else
                {
                  // The business row is created lazily on its first field, together with its
                  // cadastral companion when lbCatastral is on and CampoCatastral returns false.
                  if (filaNueva == null)
                  {
                    filaNueva = dtImportar.NewRow();
                    if (this.lbCatastral && !this.CampoCatastral(registroD, this.dataRowEnImportacion, dtReferCatastral))
                      filaCatastral = dtReferCatastral.NewRow();
                  }
                  string input = string.Empty;
                  bool lbnombreValDef = false;
                  // The CSV value of the name column is compared case-insensitively with that
                  // column's default, and lbnombreValDef tells the handlers when the name is just
                  // the default. The trimmed name is passed in the handlers' nombreTipoImport
                  // parameter.
                  if (!string.IsNullOrEmpty(this.nombreColumnaNombre))
                  {
                    int posicionNombre = posicionColumna(this.nombreColumnaNombre);
                    input = row1.ItemArray[posicionNombre].ToString().Trim();
                    if (input.ToUpper() == this.valDefColumnaNombre.ToUpper())
                      lbnombreValDef = true;
                  }
                  if (registroD._Auto)
                    this.RegistrosAutomaticos(registroD, filaNueva, row1, ref colDt, ref valorColumnaCSV, ref input, ref lbnombreValDef);
                  else
                    this.RegistrosNoAutomaticos(registroD, filaNueva, row1, ref colDt, ref valorColumnaCSV, ref input, ref lbnombreValDef, panelcero, filafichero, filaCatastral);
                }
                // contador and filafichero advance only after a record has been handled; the break
                // paths leave them unchanged.
                ++contador;
                ++filafichero;
              }
              else
              {
                if (!this.lbReferpro)
                  break;

                simplente = this.RegistroReferpro(registroD, valorColumnaCSV, panelcero, this.dataRowEnImportacion, articulosProveedorCambiado, articulosPrimerProveedor, ref filaReferPro);
                if (!simplente || filaReferPro == null)
                  break;
                // This is added here and then break is used. The reference is cleared so that
                // the end of the loop does not add it again.
                dtReferPro.Rows.Add(filaReferPro);
                filaReferPro = null;
                break;
              }
            }
            else
              ++contador;
          }
        }
        // The rows built for this CSV row are committed only if some business field created
        // filaNueva and no handler cleared lbRow. filafichero stores panelcero + 1, so the third
        // CSV row is stored as 3.
        if (filaNueva != null && this.lbRow)
        {
          filaNueva["filafichero"] = (object) (panelcero + 1);
          dtImportar.Rows.Add(filaNueva);
          if (filaCatastral != null)
            dtReferCatastral.Rows.Add(filaCatastral);
          if (filaReferPro != null)
            dtReferPro.Rows.Add(filaReferPro);
        }
        // panelcero advances for every CSV row, kept or not, so it stays the row index into dtCSV
        // and dtCSVLines.
        ++panelcero;
      }

      // Supplier notices are raised once per collected article after the walk. All of them use
      // filaenproceso, which by now holds the last CSV row's number.
      foreach (string articulo in articulosProveedorCambiado)
      {
        int posicion = this.PosColumna(20, 1265, false);
        ImportacionBase.incidenc = this.MensajeIncidencia(this.filaenproceso.ToString(), posicion.ToString(), articulo.ToString().Trim(), "Se ha cambiado el proveedor predeterminado del artículo " + articulo.ToString().Trim() + ".");
        this.RegistrarIncidencia(this.filaenproceso, ImportacionBase.incidenc, 2);
        this.GestionIncidencias();
      }
      foreach (string articulo in articulosPrimerProveedor)
      {
        int posicion = this.PosColumna(20, 1265, false);
        ImportacionBase.incidenc = this.MensajeIncidencia(this.filaenproceso.ToString(), posicion.ToString(), articulo.ToString().Trim(), "Se ha indicado para el artículo " + articulo.ToString().Trim() + " el primer proveedor predeterminado.");
        this.RegistrarIncidencia(this.filaenproceso, ImportacionBase.incidenc, 2);
        this.GestionIncidencias();
      }



      ((ProgressBar) this.ewprogressbar).PerformStep();
      this.bImportar = false;
      if (dtImportar != null && dtImportar.Rows.Count > 0)
      {
        // Rows are scanned from the end so that removing one, as Delete does for a freshly added
        // row, does not shift the rows still to be checked.
        int filaActual = dtImportar.Rows.Count;
        bool hayBorrados = false;
        if (filaActual > 0)
        {
          while (filaActual > 0)
          {
            --filaActual;
            DataRow filaImportar = dtImportar.Rows[filaActual];

            // Rows missing their key are dropped: table 20 needs both PROVEEDOR and ARTICULO,
            // table 1558 needs CUENTA, and any other table needs CODIGO.
            if (idTablaNegocio == 20)
                    {
                      string proveedor = Convert.ToString(filaImportar["PROVEEDOR"]).Trim();
                      string articulo = Convert.ToString(filaImportar["ARTICULO"]).Trim();
                      if (string.IsNullOrWhiteSpace(proveedor) || string.IsNullOrWhiteSpace(articulo))
                      {
                        filaImportar.Delete();
                        hayBorrados = true;
                      }
                    } 
                    else if (string.IsNullOrWhiteSpace((this.idTablaNegocio == 1558 ? Convert.ToString(filaImportar["CUENTA"]).Trim() :
                          Convert.ToString(filaImportar["CODIGO"]).Trim())))
                    {
                      filaImportar.Delete();
                      hayBorrados = true;
                    }
          }
        }
        // AcceptChanges commits the deletions so that no row marked Deleted reaches the import.
        if (hayBorrados)
          dtImportar.AcceptChanges();
        // Each rutazona entry holds a route GUID followed by a zone GUID, and the route's CODIGO
        // from GESTION.RUTAS is written into the zone's RUTA.
        if (this.lbRutaZona)
        {
          foreach (KeyValuePair<int, List<string>> keyValuePair in this.rutazona)
          {
            string guidid = keyValuePair.Value[0];
            string guidZona = keyValuePair.Value[1];
            string codigoRuta = DB.SQLValor("RUTAS", "GUID_ID", guidid, "CODIGO", "GESTION").ToString();
            DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "ZONAS") + " SET RUTA=" + DB.SQLString(codigoRuta) + " WHERE GUID_ID = " + DB.SQLString(guidZona));
          }
        }

        // ImportarNegocio runs only when at least one row survives, otherwise NoImportarNegocio
        // runs; the closing message is shown in both cases.
        this.ImportarNegocio();
      }
      else
        this.NoImportarNegocio();

      this.MsjImportarNegocio(ImportacionBase.codigoGuia);
    }

    /// <summary>
    /// Fills one business column for an automatic record, and every branch advances colDt by
    /// exactly one. A default value wins, with DATE() replaced by the current date and time as
    /// text. Otherwise the CodigoArticulo rule, or any rule when not updating existing records,
    /// goes through ValidarRegla. When updating, the CSV code column is mapped through
    /// AsignarValorExistenteNegocio, or the column is left empty if no code column is known.
    /// </summary>
    private void RegistrosAutomaticos(
      RegistroPlinter_D registroD,
      DataRow row,
      DataRow rowCSV,
      ref int colDt,
      ref string valorColumnaCSV,
      ref string nombreTipoImport,
      ref bool lbnombreValDef)
    {
      if (!string.IsNullOrEmpty(registroD._Val_def))
      {
        row[colDt] = registroD._Val_def;
        if (registroD._Val_def == "DATE()")
          row[colDt] = Convert.ToString(DateTime.Now);
        ++colDt;
      }
      else
      {
        this._idCampo = registroD._Idcampo;
        // valorPropuesto is the static input that ValidarRegla works on; it is two spaces when the
        // CSV value is empty.
        ImportacionBase.valorPropuesto = "  ";
        if (!string.IsNullOrEmpty(valorColumnaCSV))
          ImportacionBase.valorPropuesto = valorColumnaCSV;
        // The CodigoArticulo rule also receives the name value and lbnombreValDef, and it takes
        // this branch even when existing records are being updated.
        if (registroD.datosCampo._Reglas == "CodigoArticulo")
        {
          row[colDt] = this.ValidarRegla(registroD.datosCampo._Reglas, registroD._Idtabla, null, "", "",  null, nombreTipoImport, lbnombreValDef, "", "");
          ++colDt;
        }
        else if (!this.lbActExistente)
        {
          row[colDt] = this.ValidarRegla(registroD.datosCampo._Reglas, registroD._Idtabla, null, "", "", null);
          ++colDt;
        }
        else if (!string.IsNullOrWhiteSpace(this.nombreColumnaCodigo))
        {
          int posicionColumna = ImportacionBase.posicionColumna(this.nombreColumnaCodigo);
          string str = rowCSV.ItemArray[posicionColumna].ToString().Trim();
          row[colDt] = this.AsignarValorExistenteNegocio(registroD.datosCampo._Idmante, str);
          ++colDt;
        }
        else
        {
          row[colDt] = "";
          ++colDt;
        }
      }
    }

    /// <summary>
    /// Ignores records without a CSV column or with a zero field or table id. Detail records go to
    /// RegistrosDetalle; the others go to RegistrosSinDetalle, followed by RegistrosInfoAdi when
    /// _Inf_adi is set. fila is the 0-based CSV row index and registroCSV is the caller's per-row
    /// counter.
    /// </summary>
    private void RegistrosNoAutomaticos(
      RegistroPlinter_D registroD,
      DataRow row,
      DataRow rowCSV,
      ref int colDt,
      ref string valorColumnaCSV,
      ref string nombreTipoImport,
      ref bool lbnombreValDef,
      int fila,
      int registroCSV,
      DataRow rowCatastral)
    {
      if (string.IsNullOrEmpty(registroD._Columna))
        return;
      if (registroD._Idcampo == 0 || registroD._Idtabla == 0)
        return;
      if (registroD._Detalle)
        this.RegistrosDetalle(registroD, row, rowCSV, ref colDt, ref valorColumnaCSV, ref nombreTipoImport, ref lbnombreValDef, fila, rowCatastral);
      else
      {
        this.RegistrosSinDetalle(registroD, row, rowCSV, ref colDt, ref valorColumnaCSV, ref nombreTipoImport, ref lbnombreValDef, fila, registroCSV);
        if (!registroD._Inf_adi)
          return;
        this.RegistrosInfoAdi(registroD);
      }
    }

    /// <summary>
    /// Handles a record whose field has subfields. Table 356 is the cadastral part: field 5548
    /// carries the reference, and its other fields go to CamposReferenciaCatastral. Any other table
    /// loads its subfield mappings into dtDetalle, reads each subfield's CSV value from row fila
    /// and runs the field's rule.
    /// </summary>
    private void RegistrosDetalle(
      RegistroPlinter_D registroD,
      DataRow row,
      DataRow rowCSV,
      ref int colDt,
      ref string valorColumnaCSV,
      ref string nombreTipoImport,
      ref bool lbnombreValDef,
      int fila,
      DataRow rowCatastral)
    {
      ImportacionBase.valorPropuesto = valorColumnaCSV;
      this._idCampo = registroD._Idcampo;

      
      if (registroD.datosD1._Idtabla == 356)
      {
        if (registroD.datosD1._Idcampo == 5548)
        {
          // A reference shorter than 20 characters is rejected. An incident is recorded, the raw
          // line from dtCSVLines is written out and lbRow is cleared, so the caller drops the
          // whole CSV row; colDt is not advanced.
          if (valorColumnaCSV.Length < 20)
          {
            int num = this.PosColumna(356, 5548, false);
            ImportacionBase.incidenc = this.MensajeIncidencia(fila.ToString(), num.ToString(), valorColumnaCSV, "La referencia catastral " + valorColumnaCSV + " no se ha importado porque lo longitud del campo referencia catastral no puede ser inferior a 20 caracteres.");
            this.GestionIncidencias();
            this.RegistrarIncidencia(fila, ImportacionBase.incidenc, 2);
            this.WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
            this.lbRow = false;
          }
          else
          {
            // The reference serves as both the key and the value of the cadastral row, and it also
            // fills the business column.
            if (rowCatastral != null)
            {
              rowCatastral["referencia"] = valorColumnaCSV;
              rowCatastral["codigo"] = valorColumnaCSV;
            }
            row[colDt] = valorColumnaCSV;
            ++colDt;
          }
        }
        else
        {
          // Without a cadastral row these fields have nowhere to go. CamposReferenciaCatastral
          // receives lbRow by reference so it can reject the row.
          if (rowCatastral == null)
            return;
          this.CamposReferenciaCatastral(registroD, this.dataRowEnImportacion, ref this.lbRow, fila, rowCatastral, valorColumnaCSV);
        }
      }
      else
      {
        // Joins each PLINTER_D mapping of this table and field to its PLINTER_D1 subfields.
        // VALORPROPUESTO starts empty and is filled from the CSV just below, into dtDetalle, which
        // the caller cleared for this record.
        DB.SQLExec("SELECT A.COLUMNA AS COLUMNA, A.IDTABLA AS IDTABLAD, A.IDCAMPO AS IDCAMPO, B.IDCAMPO AS IDCAMPOD1, VALORPROPUESTO = '', A.VAL_DEF AS VAL_DEF FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " A " + " INNER JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " B ON A.ID_RELA = B.ID_D " + " WHERE A.CODIGO = " + DB.SQLString((object) ImportacionBase.codigoGuia) + " AND A.IDTABLA=" + DB.SQLString((object) registroD._Idtabla) + " AND A.IDCAMPO=" + DB.SQLString((object) registroD._Idcampo), ref this.dtDetalle);
        foreach (DataRow row1 in (InternalDataCollectionBase) this.dtDetalle.Rows)
        {
          int posicionColumna = ImportacionBase.posicionColumna(row1["COLUMNA"].ToString().Trim());
          row1["VALORPROPUESTO"] = dtCSV.Rows[fila][posicionColumna];
        }
        if (this.dtDetalle.Rows.Count > 0 && registroD.datosCampo._Reglas != "ActivarTallasYColoresCrearTallaOColor")
        {
          try
          {
            // Loads the existing codes for the first subfield that is a code-generating field. If
            // none matches, First throws, the catch swallows it, and valorespreexistentes stays as
            // it was cleared at the start of the row.
            int codigoFiltro = Convert.ToInt32(this.dtDetalle.Rows.OfType<DataRow>().Where<DataRow>((Func<DataRow, bool>) (F => this.camposCodigo.Contains(Convert.ToInt32(F["IDCAMPOD1"])))).First<DataRow>()["IDCAMPOD1"]);
            this.valorespreexistentes = ((IEnumerable<DataRow>) dtValoresExistentes.AsEnumerable().Where<DataRow>((Func<DataRow, bool>)(g => g.Field<int>("IDCAMPO") == codigoFiltro)).ToArray<DataRow>()).Select<DataRow, string>((Func<DataRow, string>)(r => r.Field<string>("CODIGO"))).ToList<string>();
          }
          catch
          {
          }

          // An empty CrearMante value for subtable 1538 still takes a business column, which is
          // written empty.
          if (string.IsNullOrEmpty(valorColumnaCSV) && registroD.datosCampo._Reglas == "CrearMante" && registroD.datosD1._Idtabla == 1538)
          {
            row[colDt] = "";
            ++colDt;
          }
          else if (string.IsNullOrEmpty(registroD._Val_def) || this.dtDetalle.Rows.Count == 1)
          {
            if (registroD.datosD1._Idcampo != 885)
            {
              row[colDt] = this.ValidarRegla(registroD.datosCampo._Reglas, registroD._Idtabla, null, "", "", null);
              string val = row[colDt].ToString().Trim();
              ++colDt;
              // For field 812, the proposed value of the first 885 subfield is applied through
              // ModificarNegocioIdMante to the code just produced. Any failure while collecting
              // that value is ignored.
              if (registroD._Idcampo == 812)
              {
                List<string> valoresMante = null;
                try
                {
                  valoresMante = ((IEnumerable<DataRow>) this.dtDetalle.AsEnumerable().Where<DataRow>((Func<DataRow, bool>)(g => g.Field<int>("IDCAMPOD1") == 885)).ToArray<DataRow>()).Select<DataRow, string>((Func<DataRow, string>)(r => r.Field<string>("VALORPROPUESTO"))).ToList<string>();
                }
                catch
                {
                }
                if (valoresMante != null && valoresMante.Count > 0)
                  this.ModificarNegocioIdMante(val, valoresMante[0]);
              }
            }

          }
          // Tables 107 and 60 with CrearMante set lbFormaPago and lbCatastral, and table 107 also
          // sets lbVendedor. The walk resets lbFormaPago and lbVendedor once at the start of each
          // run.
          if (registroD._Idtabla == 107 || registroD._Idtabla == 60)
          {
            if (registroD.datosCampo._Reglas == "CrearMante")
            {
              this.lbFormaPago = true;
              this.lbCatastral = true;
            }
          }
          if (registroD._Idtabla == 107 && registroD.datosCampo._Reglas == "CrearMante")
            this.lbVendedor = true;
        }
      }
    }
  }
}
