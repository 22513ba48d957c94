/*
 * Builds the data table behind the output VAT report. _DataTable runs a fixed sequence of queries
 * and post-processing steps, most of them taking one DataTable by ref, and advances the progress
 * counter after most steps. In the standard listing, rows get a "rect" flag for rectifying
 * invoices. In the official listing, rows get a liquidation period and a "tipo_factura" code, and
 * substitution invoices get negative counter-rows inserted ahead of them. The properties pick the
 * report file, export notes and export file name depending on whether the listing is official.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
//
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.ewbase;
using System.Linq;
using brinoria.functions.Clases;

namespace brinoria.contabilidad
{
   /// <summary>
   /// Informe IVA Repercutido (F34220)
   /// </summary>
   public partial class IVARepercutido : IVA
   {
      /// <summary>
      /// Función para reordenar los registros en función de si la factura es RECC o no.
      /// </summary>
      private void OrdenarRegistrosRECC(ref DataTable tdtResult)
      {
         // Primer paso: crear dos tablas con los datos que queremos.
         System.Data.DataTable ldtTable = tdtResult.Clone();
         // Rows whose ivacj is null match neither filter, so they are left out of the rebuilt
         // table.
         System.Data.DataTable ldtTableCorrecto = new System.Data.DataView(tdtResult) { RowFilter = "ivacj = false" }.ToTable(); // Tabla de datos sin RECC.
         System.Data.DataTable ldtTableRecc = new System.Data.DataView(tdtResult) { RowFilter = "ivacj = true" }.ToTable();      // Tabla de datos con RECC.

         // Segundo paso: recorrer primera tabla e ir metiendo cada fila en su lugar correspondiente.
         string lcFactura = ""; // Inicialmente está vacía la factura actual.
         // Each RECC row is placed right after the last row of a run of same-numfra non-RECC rows.
         // For example, non-RECC A,A,B and RECC A,C give A,A,A(RECC),B, and C is appended at the
         // end by the final loop.
         foreach (DataRow dr in ldtTableCorrecto.Rows)
         {
            // Si es el primero o el mismo, se mete la fila.
            if (lcFactura == "" || Convert.ToString(dr["numfra"]) == lcFactura)
            {
               ldtTable.ImportRow(dr);
            }
            else // Si no, se le dan los RECC con esa factura y luego se mete la fila.
            {
               // Añadir las filas RECC con esta factura.
               InyectarRegistrosRecc(ref ldtTable, ldtTableRecc, lcFactura);
               // Ahora añadir la linea del cambio de factura.
               ldtTable.ImportRow(dr);
            }
            // Remember the invoice just written so the next row can detect a change of invoice.
            lcFactura = Convert.ToString(dr["numfra"]);
         }
         // Insertar las de la última factura en la tabla principal.
         InyectarRegistrosRecc(ref ldtTable, ldtTableRecc, lcFactura);
         // Añadir las filas RECC de facturas que no tienen filas sin RECC.
         List<string> lFacturasIncluidas = ldtTable.AsEnumerable().Select(r => Convert.ToString(r["numfra"])).ToList();
         foreach (DataRow dr in ldtTableRecc.Rows)
         {
            if (!lFacturasIncluidas.Contains(Convert.ToString(dr["numfra"])))
            {
               ldtTable.ImportRow(dr);
            }
         }
         // Swaps the caller's reference for the regrouped table; the source table's rows are not
         // reordered in place.
         tdtResult = ldtTable;
      }

      /// <summary>
      /// Añade los registros que se le pasen a la tabla.
      /// </summary>
      /// <param name="tdtTotal">Tabla objetivo.</param>
      /// <param name="tdtResultRecc">Tabla con todos los registros RECC.</param>
      /// <param name="tcNumFra">Numero de factura donde se la importan FRS.</param>
      private void InyectarRegistrosRecc(ref DataTable tdtTotal, DataTable tdtResultRecc, string tcNumFra)
      {
         System.Data.DataView ldtRecc = new System.Data.DataView(tdtResultRecc);
         // Exact match on the invoice number, with the value quoted through DB.SQLString; an
         // invoice with no RECC rows adds nothing.
         ldtRecc.RowFilter = "numfra = " + DB.SQLString(tcNumFra);
         // ToTable yields a snapshot, so rows keep the order they have in the RECC table.
         foreach (DataRow dr in ldtRecc.ToTable().Rows)
         {
            tdtTotal.ImportRow(dr);
         }
      }

      /// <summary>
      /// Adds a boolean "rect" column marking rectifying invoices for the standard listing; the
      /// internal book is left untouched.
      /// </summary>
      private void ColumnasRectificativa(ref DataTable tdtResult)
      {
         if (_cLibro == "repercutidoInterno")
         {
            return;
         }

         if (!tdtResult.Columns.Contains("rect"))
         {
            // DefaultValue only applies to rows added later, so existing rows are set to false
            // explicitly below.
            tdtResult.Columns.Add("rect", typeof(Boolean)).DefaultValue = false;
            foreach (DataRow odrDatos in tdtResult.Rows)
            {
               odrDatos["rect"] = false;
            }
         }

         // With invoice series, rectifying rows are found by prefix: letter codes flagged
         // FACT_RECT = 1 in COMUNES.LETRAS, then the company's letters in GESTION.MODRECTI.
         if (_lSerfact)
         {         
            DataTable ldt = new DataTable();
            DataTable ldt_fecha = new DataTable();
            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("COMUNES", "LETRAS") + " WHERE FACT_RECT = 1 ", ref ldt);
            DB.SQLExec("SELECT LETRA FROM " + DB.SQLDatabase("GESTION", "MODRECTI") + " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa), ref ldt_fecha);
            
            if (ldt.Rows != null && ldt.Rows.Count > 0)
            {
               foreach(DataRow drLetra in ldt.Rows)
               {
                  // LIKE 'X%' is a prefix match. A code "R" marks "R001" and any other number
                  // starting with R.
                  DataRow[] drSearch = tdtResult.Select("numfra LIKE '" + drLetra[0]?.ToString() + "%'");
                  if (drSearch.Any())
                  {
                     foreach (DataRow drFactura in drSearch)
                     {
                        drFactura["rect"] = true;
                     }
                  } 
               }
            }

            if (ldt_fecha.Rows != null && ldt_fecha.Rows.Count > 0)
            {
               // The second lookup is skipped when every row is already marked true.
               if (tdtResult.Select("rect = false or rect is null").Any())
               {
                  foreach (DataRow drLetra in ldt_fecha.Rows)
                  {
                     DataRow[] drSearch = tdtResult.Select("numfra LIKE '" + drLetra[0]?.ToString() + "%'");
                     if (drSearch.Any())
                     {
                        foreach (DataRow drFactura in drSearch)
                        {
                           drFactura["rect"] = true;
                        }
                     }
                  }
               }
            }
         }
         else
         {
            // Without series, a row is rectifying when its trimmed invoice number begins with "R";
            // empty numbers stay false.
            foreach (DataRow odrTabla in tdtResult.Rows)
            {
               string pNumFra = odrTabla["numfra"].ToString().Trim();
               if (!string.IsNullOrEmpty(pNumFra) && pNumFra.Substring(0, 1) == "R")
                  odrTabla["rect"] = true;
            }
         }
      }

      /// <summary>
      /// Runs after _TotalizarLibro and clears values that should print blank. Rows with no invoice
      /// number get a null "rect", and siiorifec values equal to DateTime.MinValue become null.
      /// </summary>
      private void TotalizarColumnasRectificativa(ref DataTable tdtResult)
      {
         if (tdtResult.Columns.Contains("rect"))
         {
            DataRow[] drRect = tdtResult.Select("numfra is null");
            if (drRect.Any())
            {
               foreach (DataRow dr in drRect)
               {
                  dr["rect"] = System.DBNull.Value;
               }
            }

            // The filter compares against the text form of DateTime.MinValue, so it relies on the
            // same string conversion the column values get.
            DataRow[] drSii = tdtResult.Select("siiorifec = '" + DateTime.MinValue.ToString() + "'");
            if (drSii.Any())
            {
               foreach(DataRow dr in drSii)
               {
                  dr["siiorifec"] = System.DBNull.Value;
               }
            }
         }
      }

      #region Propiedades

      /// <summary>
      /// Nombre de Report a utilizar en este listado.
      /// </summary>
      public override System.String _ReportFile
      {
         get
         {
            // The official format has its own report and ignores the vertical option.
            if (TipoDeListadoOficial())
            {
               return "ivarepercutidooficial.report";
            }

            // Refreshes _lImprimirVertical from the user option; _DataTable reads the same field
            // when deciding whether bold rows copy the name into the CIF column.
            _lImprimirVertical = _Opcion_Logico("lImprimirenvertical", false);

            if (!_lImprimirVertical)
            {
               return "ivarepercutido.report";
            }
            else
            {
               return "ivarepercutido_vertical.report";
            }
         }
      }

      public override List<brinoria.interficies.IInformacionListado> _Informacion
      {
         get
         {
            // (#4465) a listado IVA Repercutido - Oficial - en la pestaña de exportación explicación de que tiene que hacerse obligatoriamente al exportar a Excel
            if (_oInformaciones.Count == 0 && TipoDeListadoOficial())
            {
               _oInformaciones.Add(new InformacionListado(EXPLICACION_MODO_OFICIAL, TipoInformacionListado.Exportar, System.Windows.Forms.MessageBoxIcon.Asterisk));
            }
            return _oInformaciones;
         }
      }

      public override String _NombreFicheroExportar
      {
         // (#4465) Se fuerza el uso de formato excel en esta tipología de listado, por lo que es importante asociar el nombre de fichero al tipo de extensión indicada
         get
         {
            if (TipoDeListadoOficial())
            {
               // The official listing always exports to Excel, so the name comes from the
               // Excel-specific builder.
               return this.GetNombreOficialFicheroExcel();
            }
            else
            {
               return base._NombreFicheroExportar;
            }
         }
      }
      #endregion Propiedades

      #region Métodos

      /// <summary>
      /// Genera la informacion necesaria para el listado del IVA REPERCUTIDO
      /// </summary>
      [ExcludeFromCodeCoverage()]
      public override DataTable _DataTable()
      {

         DataTable ldtResult = new DataTable();
         DataTable ldtRectif = new DataTable();

         Boolean lIvaEstandard = false;

         // Number of progress phases announced up front, plus one more when exempt operations are
         // queried.
         int niContFase = 13;
         if (lIncluirExentos)
         {
            niContFase = niContFase + 1;
         }
         this.NotificacionProgreso_Iniciar(niContFase);
         lMiAsesoria = _GetMiAsesoriaOption();
         this._InicializarPropiedadesFiltros();

         // The boolean from each query gates the rest. If it is false, all processing inside the
         // next if is skipped, and the table still goes through the column and format treatment
         // below.
         lIvaEstandard = ConsultarIVA(ref ldtResult);
         this.NotificacionProgreso_Incrementar();

         if (lIvaEstandard && lIncluirExentos)
         {
            // A false result from the exempt query also stops the remaining processing.
            lIvaEstandard = ConsultarIVAExento(ref ldtResult);
            this.NotificacionProgreso_Incrementar();
         }

         if (lIvaEstandard)
         {
            ConsultarIVACJ(ref ldtResult);
            this.NotificacionProgreso_Incrementar();

            if (TipoDeListadoOficial())
            {
               // Fills periodo_liq, ejercicio_liq and tipo_factura and inserts substitution
               // counter-rows; only done for the official listing.
               this.CalcularInformacionOficial(ref ldtResult);
               this.NotificacionProgreso_Incrementar();
            }

            this._RevisarInformacion(ref ldtResult);
            this.NotificacionProgreso_Incrementar();

            if (!this._lCuadroResumen)
            {
               // The REBU review and the quota-modification check are mutually exclusive, both
               // decided by _lCuadroResumen.
               this._RevisarTipologiaREBU(ref ldtResult);
               this.NotificacionProgreso_Incrementar();
            }

            if (this._lCuadroResumen)
            {
               // Fills ldtRectif, which decides the branch taken further down.
               this._ComprobarModificacionesCuotas(ref ldtResult, ref ldtRectif, lFactSer && lSerFact);
               this.NotificacionProgreso_Incrementar();
            }

            this.TipoRegistroFacturas(ref ldtResult, ref ldtRectif);
            this.NotificacionProgreso_Incrementar();

            //Nos aseguramos de un orden correcto en los tickets incluidos en las facturas 
            this.TicketsFacturasOrdenacion(ref ldtResult);
            this.NotificacionProgreso_Incrementar();

            if (!this.TipoDeListadoOficial())
            {
               // The "rect" column is only built for the standard listing;
               // TotalizarColumnasRectificativa later depends on it.
               this.ColumnasRectificativa(ref ldtResult);
               this.NotificacionProgreso_Incrementar();
            }

            // When quota modifications were found, both tables are totalized together, using the
            // same positional column indices as the plain totalization.
            if (this._lCuadroResumen == true && ldtRectif != null && ldtRectif.Rows.Count > 0)
            {
               if(this._cLibro.ToUpper() == "REPERCUTIDO")
               {
                  RegistrosReferenciaCatastral(ref ldtResult);
               }


               this.TicketsFacturasOrdenacion(ref ldtRectif);
               this._TotalizarLibroModiCuotas(ref ldtResult, ref ldtRectif, 7, new List<int>() { 10, 12, 13, 15, 16, 23 }, new List<int>() { 10, 12, 13, 15, 16 });
               this.NotificacionProgreso_Incrementar();
            }
            else
            {
               if (this.TipoDeListadoOficial())
               {
                  // The official listing skips totalization here, and _RevisarTotalFacturas runs
                  // again right after this block.
                  this._RevisarTotalFacturas(ref ldtResult);
               }
               else
               {
                  if (this._cLibro.ToUpper() == "REPERCUTIDO")
                  {
                     RegistrosReferenciaCatastral(ref ldtResult);
                  }

                  //el campo empresa se usa para el campo anterior de tipo de factura y cambia la posicion de los indices
                  //en el tipo oficia se elimina
                  this._TotalizarLibro(ref ldtResult, 7, new List<int>() { 10, 12, 13, 15, 16, 23 }, new List<int>() { 10, 12, 13, 15, 16 });
                  // Must follow _TotalizarLibro so the rows it produced are also cleaned.
                  this.TotalizarColumnasRectificativa(ref ldtResult);
               }

               this.NotificacionProgreso_Incrementar();
            }
            this._RevisarTotalFacturas(ref ldtResult);
            this.NotificacionProgreso_Incrementar();
         }

         // The empresa column is removed only after every step that reads it, such as the
         // substitution lookups, has finished.
         if (_lNormal && ldtResult.Columns.Contains("empresa"))
         {
            ldtResult.Columns.Remove("empresa");
         }

         if (TipoDeListadoOficial())
         {
            this.TratamientosParaFormatoOficial(ref ldtResult);
         }
         else
         {
            this.TratamientosParaFormatoEstandard(ref ldtResult);
         }

         this.NotificacionProgreso_Incrementar();

         foreach (DataRow ldrRow in ldtResult.Rows)
         {
            // In vertical layout, bold rows show the name in the CIF column.
            if (this._lImprimirVertical && Convert.ToBoolean(ldrRow["bold"]))
            {
               ldrRow["cif"] = ldrRow["nombre"];
            }
         }

         if (TipoDeListadoOficial())
         {
            // The official format passes three more columns than the standard one.
            FUNCTIONS.VaciarSiCero(ldtResult, new string[] { "bimporec", "porcen_rec", "recargo", "imptotal", "imprecc" });
         }
         else
         {
            FUNCTIONS.VaciarSiCero(ldtResult, new string[] { "imptotal", "imprecc" });
         }


         this.NotificacionProgreso_Finalizar();
         return ldtResult;

      }

      /// <summary>
      /// Collects IVA periods for the current exercise and for the previous and next exercises when
      /// they exist, sorted by "reper" ascending.
      /// </summary>
      private void ObtenerDatosPeriodos(out DataTable tdtPeriodos)
      {
         DataTable ldtPeriodo = CONTABILIDAD._PeriodosIVA(true);
         
         if (Periodos.Instancia.ExisteEjercicioAnteriorAl(this._cEjercicio))
         {
            PeriodoItem liPeriodo = Periodos.Instancia.GetPeriodoAnteriorAl(this._cEjercicio);

            brinoria.functions.Clases.CambioEjercicio cambio = new brinoria.functions.Clases.CambioEjercicio();
            // Switches the active exercise so _PeriodosIVA reads that exercise's periods.
            // _Restablecer must run before any later query, or that query would hit the wrong
            // exercise.
            cambio._Cambiar(liPeriodo.Ejercicio);

            DataTable ldtPeriodoAnterior = CONTABILIDAD._PeriodosIVA(true);

            cambio._Restablecer();

            ldtPeriodo.Merge(ldtPeriodoAnterior);
         }

         if (Periodos.Instancia.ExisteEjercicioPosteriorAl(this._cEjercicio))
         {
            PeriodoItem liPeriodo = Periodos.Instancia.GetPeriodoPosteriorAl(this._cEjercicio);

            brinoria.functions.Clases.CambioEjercicio cambio = new brinoria.functions.Clases.CambioEjercicio();
            cambio._Cambiar(liPeriodo.Ejercicio);

            DataTable ldtPeriodoPosterior = CONTABILIDAD._PeriodosIVA(true);

            cambio._Restablecer();

            ldtPeriodo.Merge(ldtPeriodoPosterior);
         }

         DataView ldv = ldtPeriodo.DefaultView;
         // The ascending order lets callers take First() as the earliest period whose reper is on
         // or after a given date.
         ldv.Sort = "reper asc";
         ldtPeriodo = ldv.ToTable();

         tdtPeriodos = ldtPeriodo;
      }

      /// <summary>
      /// Assigns each row its liquidation period and, when tipo_factura is blank, infers it; then
      /// inserts substitution counter-rows.
      /// </summary>
      private void CalcularInformacionOficial(ref DataTable tdtResult)
      {
         DataTable ldtPeriodo;
         this.ObtenerDatosPeriodos(out ldtPeriodo);

         string lcRegimen = string.Empty;

         foreach (DataRow ldrFactura in tdtResult.Rows)
         {
            IEnumerable<DataRow> ldtPeriodosFiltrados;

            // Cash-basis rows use the RECC date, other rows the invoice date. For example, with
            // reper dates 31/03 and 30/06 and an invoice dated 15/04, First() gives the period
            // ending 30/06.
            if (Convert.ToBoolean(ldrFactura["ivacj"]))
            {
               ldtPeriodosFiltrados = ldtPeriodo.AsEnumerable().Where(row => row.Field<DateTime>("reper") >= Convert.ToDateTime(ldrFactura["fecharecc"]));
            }
            else
            {
               ldtPeriodosFiltrados = ldtPeriodo.AsEnumerable().Where(row => row.Field<DateTime>("reper") >= Convert.ToDateTime(ldrFactura["fechafact"]));
            }

            if (ldtPeriodosFiltrados != null && ldtPeriodosFiltrados.Count() > 0)
            {
               if (_lParti)
               {
                  string lcEjercicio, lcPeriodo;
                  // With split periods the stored period text carries both exercise and period.
                  // ejercicio_liq is only written when an exercise part was parsed.
                  this.ParsearPeriodoPartido(ldtPeriodosFiltrados.First().Field<string>("periodo"), out lcEjercicio, out lcPeriodo);

                  ldrFactura["periodo_liq"] = Convert.ToInt32(lcPeriodo);

                  if (!String.IsNullOrWhiteSpace(lcEjercicio))
                  {
                     ldrFactura["ejercicio_liq"] = lcEjercicio;
                  }
               }
               else
               {
                  ldrFactura["periodo_liq"] = Convert.ToInt32(ldtPeriodosFiltrados.First().Field<Int32>("periodo"));
               }
            }

            // Si no existe sacamos info de factura
            if (String.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["tipo_factura"])))
            {
               // Facturas con letra Rectificativa.
               if (lSerFact)
               {
                  if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["numfra"])) && Convert.ToString(ldrFactura["numfra"]).Length >= 2)
                  {
                     // Looks up exactly the first two characters. "AB123" checks letter "AB" in
                     // LETRAS.FACT_RECT.
                     lcRegimen = Convert.ToString(ldrFactura["numfra"]).Substring(0, 2);

                     if (Convert.ToBoolean(DB.SQLValor("LETRAS", "CODIGO", lcRegimen, "FACT_RECT", "COMUNES")))
                     {
                        ldrFactura["tipo_factura"] = "R0";
                        continue;
                     }
                  }
               }
               else
               {
                  if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["numfra"])) && Convert.ToString(ldrFactura["numfra"]).Trim().Length >= 1)
                  {
                     lcRegimen = Convert.ToString(ldrFactura["numfra"]).Trim().Substring(0, 1);

                     if (lcRegimen == "R")
                     {
                        ldrFactura["tipo_factura"] = "R0";
                        continue;
                     }
                  }
               }

               // Facturas con marca de sustitución
               if (Convert.ToString(ldrFactura["siinumini"]) != Convert.ToString(ldrFactura["siinumfin"]))
               {
                  ldrFactura["tipo_factura"] = "F4";
               }
               else if ((!string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["siinumini"])) && Convert.ToString(ldrFactura["siinumini"]) == Convert.ToString(ldrFactura["siinumfin"])) || ( ldrFactura["clicontado"] != System.DBNull.Value && Convert.ToBoolean(ldrFactura["clicontado"]) && string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["cif_cont"]))))
               {
                  // Es simplificada
                  ldrFactura["tipo_factura"] = "F2";
               }
               else if ((eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.FacturaSustitucionSimplificada)
               {
                   ldrFactura["tipo_factura"] = "F3";
               }
               else if ((eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.RegimenViajeros)
               {
                  ldrFactura["tipo_factura"] = "DV";
               }
               else
               {
                  ldrFactura["tipo_factura"] = "F1";
               }
            }
         }

         this.IncluirFacturasRectificativasSustitucion(ref tdtResult);
      }

      /// <summary>
      /// Builds a new table in which each row with siioritip "S" and a positive base is preceded by
      /// negated copies of its original invoice's lines. Each line is found in IVAREPER or, failing
      /// that, IVA_EXEN, in exercise siiorieje with the same empresa and cuenta.
      /// </summary>
      private void IncluirFacturasRectificativasSustitucion(ref System.Data.DataTable tdtResult)
      {
         DataTable table = tdtResult.Clone();
         
         DataTable lResult = new DataTable();
         Int32 liFila;

         List<string> facturasInsertadas = new List<string>();

         foreach (DataRow ldrFactura in tdtResult.Rows)
         {
            if (Convert.ToString(ldrFactura["siioritip"]).Trim() == "S" && Convert.ToDecimal(ldrFactura["bimpo"]) > 0.0M)
            {
               DB.SQLExecEjer("SELECT numfra, bimpo, tipo_iva, porcen_iva, iva, porcen_rec, recargo, bimpodiv, ivadiv, recdiv  " +
                  "FROM " + DB.SQLDatabase("", "IVAREPER") + " WHERE " +
                  "empresa = " + DB.SQLString(Convert.ToString(ldrFactura["empresa"])) + " AND " +
                  "numfra = " + DB.SQLString(Convert.ToString(ldrFactura["siiorifra"])) + " AND " +
                  "cuenta = " + DB.SQLString(Convert.ToString(ldrFactura["cuenta"])), ref lResult, new string[] { Convert.ToString(ldrFactura["siiorieje"]).Trim() });


               // facturasInsertadas ensures the counter-rows are added once per invoice number,
               // even when the substitution invoice has several rows.
               if (lResult != null && lResult.Rows.Count > 0 && !facturasInsertadas.Contains(Convert.ToString(ldrFactura["numfra"])))
               {
                  foreach (DataRow rowResult in lResult.Rows)
                  {
                     table.ImportRow(ldrFactura);
                     liFila = table.Rows.Count - 1;

                     table.Rows[liFila]["numfra"] = ldrFactura["numfra"];
                     table.Rows[liFila]["imptotal"] = 0.0M;
                     // Amounts are negated from the original line. An original base of 100 with
                     // IVA 21 yields -100 and -21, with imptotal set to 0.
                     table.Rows[liFila]["bimpo"] = Convert.ToDecimal(rowResult["bimpo"]) * -1;
                     table.Rows[liFila]["iva"] = Convert.ToDecimal(rowResult["iva"]) * -1;
                     table.Rows[liFila]["recargo"] = Convert.ToDecimal(rowResult["recargo"]) * -1;
                  }

                  facturasInsertadas.Add(Convert.ToString(ldrFactura["numfra"]));
               }
               else if(lResult != null &&  lResult.Rows.Count == 0)
               {
                  // Exempt lines carry only an amount, so the counter-row gets the negated amount
                  // as base and zero IVA and surcharge.
                  DB.SQLExecEjer("SELECT factura, importe, tipo_iva  " +
                     "FROM " + DB.SQLDatabase("", "IVA_EXEN") + " WHERE " +
                     "empresa = " + DB.SQLString(Convert.ToString(ldrFactura["empresa"])) + " AND " +
                     "factura = " + DB.SQLString(Convert.ToString(ldrFactura["siiorifra"])) + " AND " +
                     "cuenta = " + DB.SQLString(Convert.ToString(ldrFactura["cuenta"])), ref lResult, new string[] { Convert.ToString(ldrFactura["siiorieje"]).Trim() });

                  if (lResult != null && lResult.Rows.Count > 0 && !facturasInsertadas.Contains(Convert.ToString(ldrFactura["numfra"])))
                  {
                     foreach (DataRow rowResult in lResult.Rows)
                     {
                        table.ImportRow(ldrFactura);
                        liFila = table.Rows.Count - 1;

                        table.Rows[liFila]["numfra"] = ldrFactura["numfra"];
                        table.Rows[liFila]["imptotal"] = 0.0M;
                        table.Rows[liFila]["bimpo"] = Convert.ToDecimal(rowResult["importe"]) * -1;
                        table.Rows[liFila]["iva"] = 0.0M;
                        table.Rows[liFila]["recargo"] = 0.0M;
                     }

                     facturasInsertadas.Add(Convert.ToString(ldrFactura["numfra"]));
                  }
               }
            }

            // Every source row is kept, after any counter-rows inserted for it.
            table.ImportRow(ldrFactura);
         }

         tdtResult = null;
         // Replaces the caller's reference with the rebuilt table.
         tdtResult = table;
      }
      #endregion métodos   
   }
}
