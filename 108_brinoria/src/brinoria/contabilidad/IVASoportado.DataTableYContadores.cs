/*
 * Builds the table behind the input VAT book listing and adapts it to the official export layout.
 * _DataTable runs the pipeline. It queries ordinary, exempt and cash-basis rows through
 * ConsultarIVA, ConsultarIVAExento and ConsultarIVACJ. For the official layout it then assigns
 * settlement periods, exercises and invoice type codes and adds rows that cancel replaced
 * invoices. After that it sorts, totals, reviews invoice totals and passes zero-sensitive columns
 * to FUNCTIONS.VaciarSiCero. Members also share state through fields: the _ReportFile getter
 * stores _lImprimirVertical, which _DataTable reads, and ContadoresOrdenSoportado fills
 * dtContadoresOrdenSoportado, which FiltroContadorOrden queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.reports;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Proporciona funcionalidades específicas para la gestión del IVA Soportado.
    /// Extiende la clase base IVA con métodos y propiedades propias del IVA recibido.
    /// </summary>
    public partial class IVASoportado : IVA
    {
        /// <summary>
        /// Ordena los registros de retenciones por factura y por proveedor, de manera que se muestren las retenciones asociadas a cada factura.
        /// </summary>
        /// <param name="tdtResult">Resultado de registros obtenidos de la base de datos</param>
        private void OrdenarRegistrosRECC(ref DataTable tdtResult)
        {
            // Builds a new table in which each cash-basis (ivacj = true) row follows the ordinary
            // rows of its own invoice. The loop assumes the ordinary rows arrive grouped by
            // invoice number and supplier, because a group closes when numfra or cuenta changes.
            DataTable ldtTmpResult = tdtResult.Clone();
            DataView ldvResultIvacj = new DataView(tdtResult);
            DataTable ldtResultIvacj;
            DataView ldvResult = new DataView(tdtResult);
            DataTable ldtResult;
            string lcNumFra = "";
            string lcProveed = "";
            // Despite the names, ldtResultIvacj receives the rows with ivacj false, which drive
            // the loop. ldtResult receives the rows with ivacj true, which are only ever injected.
            ldvResultIvacj.RowFilter = "ivacj = false";
            ldtResultIvacj = ldvResultIvacj.ToTable();
            ldvResult.RowFilter = "ivacj = true";
            ldtResult = ldvResult.ToTable();
            foreach (DataRow ldrLinea in ldtResultIvacj.Rows)
            {
                // The first row is imported directly because there is no previous invoice yet to
                // close.
                if (lcNumFra == "" || (Convert.ToString(ldrLinea["numfra"]) == lcNumFra && Convert.ToString(ldrLinea["cuenta"]) == lcProveed))
                {
                    ldtTmpResult.ImportRow(ldrLinea);
                }
                else
                {
                    // The invoice number or supplier changed, so the cash-basis rows of the previous invoice
                    // and supplier are appended before the new invoice starts. The key still holds
                    // the previous row's values here because it is updated only after this step.
                    InyectarRegistrosRecc(ref ldtTmpResult, ldtResult, lcNumFra, lcProveed);
                    ldtTmpResult.ImportRow(ldrLinea);
                }
                lcNumFra = Convert.ToString(ldrLinea["numfra"]);
                lcProveed = Convert.ToString(ldrLinea["cuenta"]);
            }
            // Flushes the cash-basis rows of the last invoice, which the loop never closes.
            InyectarRegistrosRecc(ref ldtTmpResult, ldtResult, lcNumFra, lcProveed);
            // Añadir las filas RECC de facturas que no tienen filas sin RECC.
            List<string> lFacturasIncluidas = ldtTmpResult.AsEnumerable().Select(r => Convert.ToString(r["numfra"]) + "|" + Convert.ToString(r["cuenta"])).ToList();
            foreach (DataRow ldrRow in ldtResult.Rows)
            {
                if (!lFacturasIncluidas.Contains(Convert.ToString(ldrRow["numfra"]) + "|" + Convert.ToString(ldrRow["cuenta"])))
                {
                    ldtTmpResult.ImportRow(ldrRow);
                }
            }
            // The caller's reference is replaced by the rebuilt table; the table that was passed
            // in is only cloned and read, never modified.
            tdtResult = ldtTmpResult;
        }

        /// <summary>
        /// Dado un resultado de retenciones y unos códigos de cuenta y número de factura, de manera que se muestren las retenciones asociadas a una factura.
        /// </summary>
        /// <param name="tdtTotal">Resultado total y final</param>
        /// <param name="tdtResultRecc">Resultado obtenido de la consulta de RECC</param>
        /// <param name="tcNumFra">Número de factura</param>
        /// <param name="tcProveed">Código de cuenta del proveedor</param>
        private void InyectarRegistrosRecc(ref DataTable tdtTotal, DataTable tdtResultRecc, string tcNumFra, string tcProveed)
        {
            DataView dtvView = new DataView(tdtResultRecc);
            // Keeps the cash-basis rows of one invoice and supplier in their source order. When
            // the loop saw no ordinary rows, both values are empty and the filter matches rows
            // with empty numfra and cuenta.
            dtvView.RowFilter = "numfra = " + DB.SQLString(tcNumFra) + " AND cuenta = " + DB.SQLString(tcProveed);
            foreach (DataRow ldrRow in dtvView.ToTable().Rows)
            {
                tdtTotal.ImportRow(ldrRow);
            }
        }

        /// <summary>
        /// Obtiene el nombre del fichero de informe según el tipo de listado y la orientación de impresión.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // The official layout returns before the vertical-print option is read, so in that
                // case _lImprimirVertical keeps the value it already had.
                if (TipoDeListadoOficial())
                {
                    return "ivasoportadooficial.report";
                }

                // Besides choosing the file, this getter stores the option in _lImprimirVertical,
                // the field _DataTable consults when copying nombre into cif on bold rows.
                _lImprimirVertical = _Opcion_Logico("lImprimirenvertical", false);
                if (!_lImprimirVertical)
                {
                    return "ivasoportado.report";
                }
                else
                {
                    return "ivasoportado_vertical.report";
                }
            }
        }

        /// <summary>
        /// Obtiene o establece si se debe realizar un aviso con informacion al usuario con respecto a los resultados que espera
        /// </summary>
        public override List<IInformacionListado> _Informacion
        {
            get
            {
                // The explanation is added only while the list is empty, so repeated reads do not
                // duplicate it; if other entries are already present it is not added at all.
                if (_oInformaciones.Count == 0 && TipoDeListadoOficial())
                {
                    _oInformaciones.Add(new InformacionListado(EXPLICACION_MODO_OFICIAL, brinoria.enumerations.TipoInformacionListado.Exportar, MessageBoxIcon.Asterisk));
                }
                return _oInformaciones;
            }
        }

        /// <summary>
        /// Official listings take their export name from GetNombreOficialFicheroExcel; every other
        /// listing uses the base class name.
        /// </summary>
        public override string _NombreFicheroExportar
        {
            get
            {
                if (TipoDeListadoOficial())
                {
                    return GetNombreOficialFicheroExcel();
                }

                return base._NombreFicheroExportar;
            }
        }

        /// <summary>
        /// Devuelve el ancho en pixeles del campo "Número factura proveedor", sin taner en cuenta la parte derecha del campo, mas
        /// que hasta la posición de la X.
        /// </summary>
        /// <returns>Ancho en pixeles del text</returns>
        private int AnchoTextFacturaCompra()
        {
            char lcCaracterRepetir = '0';
            // Measures a string of _longitudFacturaCompra zeros in Segoe UI 8.25. For example, a
            // length of 12 measures "000000000000", and a length of 0 measures an empty string. A
            // negative length makes PadRight throw.
            return TextRenderer.MeasureText(string.Empty.PadRight(_longitudFacturaCompra, lcCaracterRepetir), new Font("Segoe UI", 8.25f)).Width;
        }

        /// <summary>
        /// Obtiene la información del select que se usara para filtrar el campo ContadorOrden
        /// </summary>
        /// <returns>WHERE del campo ContadorOrden con los filtros del formulario</returns>
        private string FiltroContadorOrden(string tcAliasIVA)
        {
            string lcFiltro = string.Empty;
            string lcOperadorSentencia = string.Empty;

            // Turns the ContadorOrdenSoportado form filter into a DataTable expression over the
            // serie column. An empty result means no series was chosen, and the method then
            // returns an empty string that adds no restriction.
            string lcFiltroSerie = _Filtro_String(_Filtros, _Tipo_Filtro_String.ContadorOrdenSoportado, "", "serie", _Operador_Condicional.None, false);

            if (!string.IsNullOrWhiteSpace(lcFiltroSerie))
            {
                // Needs dtContadoresOrdenSoportado loaded by ContadoresOrdenSoportado. When that
                // table was cleared because no series exist, nothing matches and the filter stays
                // empty.
                DataRow[] ldrsFiltrado = dtContadoresOrdenSoportado.Select(lcFiltroSerie);

                if ((ldrsFiltrado != null) && (ldrsFiltrado.Count() > 0))
                {
                    foreach (DataRow ldrFiltro in ldrsFiltrado)
                    {
                        // Each matching tax type adds one alternative joined by OR. With alias i
                        // and two rows of tax types X and Y, the result is " AND ( i.tipo_iva = X
                        // OR i.tipo_iva = Y ) ", with X and Y as DB.SQLString formats them.
                        lcFiltro += lcOperadorSentencia + tcAliasIVA + ".tipo_iva = " + DB.SQLString(Convert.ToString(ldrFiltro["tipo_iva"])) + " ";
                        lcOperadorSentencia = " OR ";
                    }
                    lcFiltro = " AND ( " + lcFiltro + ") ";
                }
            }

            return lcFiltro;
        }

        /// <summary>
        /// Loads into dtContadoresOrdenSoportado every tax type from TIPO_IVA together with its
        /// order-counter series from ORD_SOPT. Because of the LEFT JOIN, a tax type without a
        /// counter row still appears, with an empty serie.
        /// </summary>
        private void ContadoresOrdenSoportado()
        {
            dtContadoresOrdenSoportado = new DataTable();

            DB.SQLExec("SELECT o.serie , t.codigo As tipo_iva " +
             $" FROM {DB.SQLDatabase("GESTION", "TIPO_IVA")} t " +
             $" LEFT JOIN {DB.SQLDatabase("GESTION", "ORD_SOPT")} o ON t.codigo = o.tipo_iva ", ref dtContadoresOrdenSoportado);

            if (dtContadoresOrdenSoportado != null && dtContadoresOrdenSoportado.Rows.Count > 0)
            {
                // If no row has a non-empty series, the table is emptied and
                // lContadoresOrdenSoportado is left untouched.
                DataRow[] ldrSerieExistente = dtContadoresOrdenSoportado.Select("serie <> ''");
                if (ldrSerieExistente == null || ldrSerieExistente.Count() == 0)
                {
                    dtContadoresOrdenSoportado.Clear();
                    return;
                }

                foreach (DataRow ldrContador in dtContadoresOrdenSoportado.Rows)
                {
                    // Tax types without a series are given "00", so a series filter in
                    // FiltroContadorOrden can still match them.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(ldrContador["serie"])))
                    {
                        ldrContador["serie"] = "00";
                    }
                }

                // Set only when at least one series exists; nothing in this method sets it back to
                // false.
                lContadoresOrdenSoportado = true;
            }
        }

        /// <summary>
        /// Produces the final listing table. Each step works on ldtResult in place through ref, so
        /// the order of the calls decides what each step sees.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtResult = new DataTable();
            DataTable ldtResultOtraContab = new DataTable();
            bool llTables = false;

            lMiAsesoria = _GetMiAsesoriaOption();

            _InicializarPropiedadesFiltros();
            // The result of ConsultarIVA gates the rest. When it is false, the exempt, cash-basis,
            // official, review and totals steps are all skipped, and only the steps from the
            // empresa column onward run.
            llTables = ConsultarIVA(ref ldtResult);

            // Exempt rows are queried only when lIncluirExentos is set; a false result here also
            // skips every later step inside the next block.
            if (llTables && lIncluirExentos)
            {
                llTables = ConsultarIVAExento(ref ldtResult);
            }

            if (llTables)
            {
                // Cash-basis rows are added before the official calculation, which reads their
                // ivacj flag and fecharecc date.
                ConsultarIVACJ(ref ldtResult);

                if (TipoDeListadoOficial())
                {
                    CalcularInformacionOficial(ref ldtResult);
                }

                _RevisarInformacion(ref ldtResult);

                if (_lCuadroResumen)
                {
                    // ldtResultOtraContab is filled only through this call. The last argument is
                    // true only when both lFactSer and lSerFact are set.
                    _ComprobarModificacionesCuotas(ref ldtResult, ref ldtResultOtraContab, lFactSer && lSerFact);
                }

                OrdenarInformacion(ref ldtResult);

                // This branch runs only when the summary produced rows in the second table.
                // Otherwise an unofficial listing takes the ordinary totals below, and the
                // official one builds none.
                if (_lCuadroResumen && ldtResultOtraContab != null && ldtResultOtraContab.Rows.Count > 0)
                {
                    OrdenarInformacion(ref ldtResultOtraContab);
                    // Cadastral-reference rows are added only for the SOPORTADO book, compared in
                    // upper case, and to both tables before totalling.
                    if (_cLibro.ToUpper() == "SOPORTADO")
                    {
                        RegistrosReferenciaCatastral(ref ldtResult);
                        RegistrosReferenciaCatastral(ref ldtResultOtraContab);
                    }

                    // Uses the same numeric arguments as the _TotalizarLibro call below, with the
                    // second table added.
                    _TotalizarLibroModiCuotas(ref ldtResult, ref ldtResultOtraContab, 9, new List<int>() { 12, 14, 15, 17, 18, 26 }, new List<int>() { 12, 14, 15, 17, 18 });
                }
                else if (TipoDeListadoOficial())
                {
                    // In the official layout no totals rows are built. Its invoice totals are
                    // reviewed below, like every other branch.
                }
                else
                {
                    if (_cLibro.ToUpper() == "SOPORTADO")
                    {
                        RegistrosReferenciaCatastral(ref ldtResult);
                    }

                    _TotalizarLibro(ref ldtResult, 9, new List<int>() { 12, 14, 15, 17, 18, 26 }, new List<int>() { 12, 14, 15, 17, 18 });
                }

                // This runs once in every branch.
                _RevisarTotalFacturas(ref ldtResult);
            }

            // empresa is dropped only after _RevisarTotalFacturas, because the official review
            // selects its rows by a non-blank empresa.
            if (_lNormal && ldtResult.Columns.Contains("empresa"))
            {
                ldtResult.Columns.Remove("empresa");
            }

            TratamientosParaFormatoOficial(ref ldtResult);

            foreach (DataRow ldrRow in ldtResult.Rows)
            {
                // Every row needs a bold column for this test. In vertical printing, bold rows
                // show their nombre value in the cif column.
                if (_lImprimirVertical && Convert.ToBoolean(ldrRow["bold"]))
                {
                    ldrRow["cif"] = ldrRow["nombre"];
                }
            }

            if (lAgruparPorCuenta)
            {
                SubtotalesPorCuenta(ref ldtResult);
            }

            // The official layout passes bimporec, porcen_rec and recargo to
            // FUNCTIONS.VaciarSiCero, in addition to the imptotal and imprecc columns both layouts
            // pass.
            if (TipoDeListadoOficial())
            {
                FUNCTIONS.VaciarSiCero(ldtResult, "bimporec", "porcen_rec", "recargo", "imptotal", "imprecc");
            }
            else
            {
                FUNCTIONS.VaciarSiCero(ldtResult, "imptotal", "imprecc");
            }

            return ldtResult;
        }

        /// <summary>
        /// Returns in tdtPeriodos the IVA periods of the current exercise, plus those of the
        /// previous and next exercise when they exist, sorted by sopor.
        /// </summary>
        private void ObtenerDatosPeriodos(out DataTable tdtPeriodos)
        {
            // The neighbouring exercises are merged in so that a date near either boundary of the
            // current exercise can still find a period.
            DataTable ldtPeriodos = CONTABILIDAD._PeriodosIVA(true);

            if (Periodos.Instancia.ExisteEjercicioAnteriorAl(_cEjercicio))
            {
                PeriodoItem loPeriodoItem = Periodos.Instancia.GetPeriodoAnteriorAl(_cEjercicio);
                brinoria.functions.Clases.CambioEjercicio loCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
                // The active exercise is switched only for the single _PeriodosIVA call that
                // follows and is restored right after it, before the merge.
                loCambioEjercicio._Cambiar(loPeriodoItem.Ejercicio);

                DataTable ldtPeriodosAnteriores = CONTABILIDAD._PeriodosIVA(true);

                loCambioEjercicio._Restablecer();

                ldtPeriodos.Merge(ldtPeriodosAnteriores);
            }

            if (Periodos.Instancia.ExisteEjercicioPosteriorAl(_cEjercicio))
            {
                PeriodoItem loPeriodoItem = Periodos.Instancia.GetPeriodoPosteriorAl(_cEjercicio);
                brinoria.functions.Clases.CambioEjercicio loCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();
                loCambioEjercicio._Cambiar(loPeriodoItem.Ejercicio);

                DataTable ldtPeriodosPosteriores = CONTABILIDAD._PeriodosIVA(true);

                loCambioEjercicio._Restablecer();

                ldtPeriodos.Merge(ldtPeriodosPosteriores);
            }

            DataView view = ldtPeriodos.DefaultView;
            // With sopor ascending, First() over a date-filtered set gives the earliest period
            // whose sopor is on or after that date.
            view.Sort = "sopor asc";
            ldtPeriodos = view.ToTable();

            tdtPeriodos = ldtPeriodos;
        }

        /// <summary>
        /// Fills periodo_liq, ejercicio_liq and tipo_factura for each row of the official layout.
        /// Rows are changed in place, except in the final step, which replaces tdtResult.
        /// </summary>
        private void CalcularInformacionOficial(ref DataTable tdtResult)
        {
            ObtenerDatosPeriodos(out DataTable ldtPeriodos);
            string lcPeriodo = string.Empty;

            foreach (DataRow ldrFactura in tdtResult.Rows)
            {
                // A row with ivacj true is matched by its fecharecc; every other row is matched by
                // the latest of fechafact, fechaoper and fechaasi.
                bool llFacturaModificativa = (Convert.ToBoolean(ldrFactura["ivacj"]));
                IEnumerable<DataRow> ldrPeriodos;

                if (llFacturaModificativa)
                {
                    ldrPeriodos = ldtPeriodos.AsEnumerable().Where(row => row.Field<DateTime>("sopor") >= Convert.ToDateTime(ldrFactura["fecharecc"]));
                }
                else
                {
                    // Null dates become a fixed early DateTime, so Max picks the latest date that
                    // is present. If all three are null, the early value is used and the earliest
                    // period qualifies.
                    DateTime ldFechaMax = new DateTime[] { !DBNull.Value.Equals(ldrFactura["fechafact"]) ? Convert.ToDateTime(ldrFactura["fechafact"]) : new DateTime(1901, 1, 1),
                                    !DBNull.Value.Equals(ldrFactura["fechaoper"]) ? Convert.ToDateTime(ldrFactura["fechaoper"]) : new DateTime(1901, 1, 1),
                                    !DBNull.Value.Equals(ldrFactura["fechaasi"]) ? Convert.ToDateTime(ldrFactura["fechaasi"]) : new DateTime(1901, 1, 1) }.Max();
                    ldrPeriodos = ldtPeriodos.AsEnumerable().Where(row => row.Field<DateTime>("sopor") >= ldFechaMax);
                }

                // When no period has sopor on or after the date, periodo_liq keeps whatever value
                // the row already had.
                if (ldrPeriodos != null && ldrPeriodos.Count() > 0)
                {
                    if (_lParti)
                    {
                        // With _lParti the period column is a string that is parsed into exercise
                        // and period. lcPeriodo must be numeric for Convert.ToInt32, and the
                        // parsed exercise is written only when it is non-blank.
                        ParsearPeriodoPartido(ldrPeriodos.First().Field<string>("periodo"), out string lcEjercicio, out lcPeriodo);
                        ldrFactura["periodo_liq"] = Convert.ToInt32(lcPeriodo);
                        if (!string.IsNullOrWhiteSpace(lcEjercicio))
                        {
                            ldrFactura["ejercicio_liq"] = lcEjercicio;
                        }
                    }
                    else
                    {
                        ldrFactura["periodo_liq"] = Convert.ToInt32(ldrPeriodos.First().Field<int>("periodo"));
                    }
                }

                if (!llFacturaModificativa)
                {
                    DateTime ldFechaMax = new DateTime[] { !DBNull.Value.Equals(ldrFactura["fechafact"]) ? Convert.ToDateTime(ldrFactura["fechafact"]) : new DateTime(1901, 1, 1),
                                    !DBNull.Value.Equals(ldrFactura["fechaoper"]) ? Convert.ToDateTime(ldrFactura["fechaoper"]) : new DateTime(1901, 1, 1),
                                    !DBNull.Value.Equals(ldrFactura["fechaasi"]) ? Convert.ToDateTime(ldrFactura["fechaasi"]) : new DateTime(1901, 1, 1) }.Max();
                    // For rows with ivacj false, this overwrites any exercise parsed above with
                    // the year of the same latest date that picked the period.
                    ldrFactura["ejercicio_liq"] = Convert.ToString(ldFechaMax.Year);
                }

                // Only a blank tipo_factura is filled, and the tests run in order. A negative
                // imptotal gives R0 even for a DUA or siif2 row, siif2 wins over any operation
                // code, and unmatched operations get F1.
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["tipo_factura"])))
                {
                    if (Convert.ToDecimal(ldrFactura["imptotal"]) < 0)
                    {
                        ldrFactura["tipo_factura"] = "R0";
                    }
                    else if (Convert.ToBoolean(ldrFactura["siif2"]))
                    {
                        ldrFactura["tipo_factura"] = "F2";
                    }
                    else if ((eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.DUA || (eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.ImportacionExentaArt25)
                    {
                        ldrFactura["tipo_factura"] = "F5";
                    }
                    else if ((eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.CompensacionesAgricola || (eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.JustificanteREBU || (eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.ImportacionSinDUA || (eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.ImportacionSinDUATerrComun)
                    {
                        ldrFactura["tipo_factura"] = "F6";
                    }
                    else if ((eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.DUALiquidacionComplementaria)
                    {
                        ldrFactura["tipo_factura"] = "LC";
                        // For LC rows numfra is replaced. When iva_igic is 1, it takes the first
                        // non-blank of siiduaori, siidua599 and siiduaclc; otherwise it takes
                        // siidualc. If none is filled, numfra is kept.
                        if (Convert.ToInt32(ldrFactura["iva_igic"]) == 1)
                        {
                            if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["siiduaori"])))
                            {
                                ldrFactura["numfra"] = ldrFactura["siiduaori"];
                            }
                            else if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["siidua599"])))
                            {
                                ldrFactura["numfra"] = ldrFactura["siidua599"];
                            }
                            else if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["siiduaclc"])))
                            {
                                ldrFactura["numfra"] = ldrFactura["siiduaclc"];
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFactura["siidualc"])))
                            {
                                ldrFactura["numfra"] = ldrFactura["siidualc"];
                            }
                        }
                    }
                    else if ((eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.ExclusionRECM)
                    {
                        ldrFactura["tipo_factura"] = "24";
                    }
                    else if ((eOperacionesAsientos)ldrFactura["operacion"] == eOperacionesAsientos.DocumentoIngresoArt25)
                    {
                        ldrFactura["tipo_factura"] = "25";
                    }
                    else
                    {
                        ldrFactura["tipo_factura"] = "F1";
                    }
                }
            }

            // Runs after the loop, so the cancelling copies it makes already carry the period,
            // exercise and type assigned above.
            IncluirFacturasRectificativasSustitucion(ref tdtResult);
        }

        /// <summary>
        /// Rebuilds tdtResult so that each row with siioritip S is preceded by rows that cancel the
        /// lines of the invoice named in siiorifra.
        /// </summary>
        private void IncluirFacturasRectificativasSustitucion(ref DataTable tdtResult)
        {
            DataTable ldtTemp = tdtResult.Clone();
            DataTable ldtRectificadas = new DataTable();
            int liNumFila;
            List<string> listaFacturasRegistradas = new List<string>();

            foreach (DataRow ldrFactura in tdtResult.Rows)
            {
                // Only rows with siioritip S and a positive bimpo trigger a lookup of siiorifra,
                // for the same empresa and cuenta, in exercise siiorieje.
                if (Convert.ToString(ldrFactura["siioritip"]).Trim() == "S" && Convert.ToDecimal(ldrFactura["bimpo"]) > 0m)
                {
                    DB.SQLExecEjer(" SELECT numfra, bimpo, tipo_iva, porcen_iva, iva, porcen_rec, recargo, basediv, ivadiv, recdiv " +
                                    " FROM " + DB.SQLDatabase("", "IVASOPOR") +
                                    " WHERE empresa = " + DB.SQLString(Convert.ToString(ldrFactura["empresa"])) +
                                    " AND numfra = " + DB.SQLString(Convert.ToString(ldrFactura["siiorifra"])) +
                                    " AND cuenta = " + DB.SQLString(Convert.ToString(ldrFactura["cuenta"])),
                                    ref ldtRectificadas, Convert.ToString(ldrFactura["siiorieje"]).Trim());

                    // listaFacturasRegistradas is keyed by numfra alone, so an invoice spread over
                    // several rows gets cancelling rows only once, on its first qualifying row.
                    if (ldtRectificadas != null && ldtRectificadas.Rows.Count > 0 && !listaFacturasRegistradas.Contains(Convert.ToString(ldrFactura["numfra"])))
                    {
                        foreach (DataRow ldrIvaSoper in ldtRectificadas.Rows)
                        {
                            // Each original line yields a copy of the current row with imptotal 0
                            // and negated amounts. For example, bimpo 100, iva 21 and recargo 0
                            // give bimpo -100, iva -21 and recargo 0. These copies come before the
                            // row itself.
                            ldtTemp.ImportRow(ldrFactura);
                            liNumFila = ldtTemp.Rows.Count - 1;
                            ldtTemp.Rows[liNumFila]["numfra"] = ldrFactura["numfra"];
                            ldtTemp.Rows[liNumFila]["imptotal"] = 0.0m;
                            ldtTemp.Rows[liNumFila]["bimpo"] = Convert.ToDecimal(ldrIvaSoper["bimpo"]) * -1;
                            ldtTemp.Rows[liNumFila]["iva"] = Convert.ToDecimal(ldrIvaSoper["iva"]) * -1;
                            ldtTemp.Rows[liNumFila]["recargo"] = Convert.ToDecimal(ldrIvaSoper["recargo"]) * -1;
                        }
                        listaFacturasRegistradas.Add(Convert.ToString(ldrFactura["numfra"]));
                    }
                    else if (ldtRectificadas != null && ldtRectificadas.Rows.Count == 0)
                    {
                        DB.SQLExecEjer(" SELECT factura, importe, tipo_iva " +
                                        " FROM " + DB.SQLDatabase("", "IVA_EXEN") +
                                        " WHERE empresa = " + DB.SQLString(Convert.ToString(ldrFactura["empresa"])) +
                                        " AND factura = " + DB.SQLString(Convert.ToString(ldrFactura["siiorifra"])) +
                                        " AND cuenta = " + DB.SQLString(Convert.ToString(ldrFactura["cuenta"])),
                                        ref ldtRectificadas, Convert.ToString(ldrFactura["siiorieje"]).Trim());

                        if (ldtRectificadas != null && ldtRectificadas.Rows.Count > 0 && !listaFacturasRegistradas.Contains(Convert.ToString(ldrFactura["numfra"])))
                        {
                            foreach (DataRow ldrIvaSoper in ldtRectificadas.Rows)
                            {
                                ldtTemp.ImportRow(ldrFactura);
                                liNumFila = ldtTemp.Rows.Count - 1;
                                ldtTemp.Rows[liNumFila]["numfra"] = ldrFactura["numfra"];
                                ldtTemp.Rows[liNumFila]["imptotal"] = 0.0m;
                                ldtTemp.Rows[liNumFila]["bimpo"] = Convert.ToDecimal(ldrIvaSoper["importe"]) * -1;
                                ldtTemp.Rows[liNumFila]["iva"] = 0m;
                                ldtTemp.Rows[liNumFila]["recargo"] = 0m;
                            }
                            listaFacturasRegistradas.Add(Convert.ToString(ldrFactura["numfra"]));
                        }
                    }
                }

                //Meto fila tratada en la tabla temporal.
                ldtTemp.ImportRow(ldrFactura);
            }

            tdtResult = null;
            tdtResult = ldtTemp;
        }

        protected override void _RevisarTotalFacturas(ref DataTable tdtResult)
        {
            // In the official layout this review replaces the base one entirely; every other
            // layout keeps the base behaviour.
            if (TipoDeListadoOficial())
            {
                RevisarTotalFacturasFormatoOficial(ref tdtResult);
            }
            else
            {
                base._RevisarTotalFacturas(ref tdtResult);
            }
        }

        /// <summary>
        /// Prepares each row for the official export. It sets imptotal to the row's own amount,
        /// keeps cash-basis totals in imprecc, clears the date column that does not apply and
        /// applies cadastral-reference values.
        /// </summary>
        private void RevisarTotalFacturasFormatoOficial(ref DataTable tdtResult)
        {
            bool llCriterioCaja;
            // siifregis is cleared later only when this column exists.
            bool llFregistro = tdtResult != null && tdtResult.Columns.Contains("siifregis");
            string lcNumeroFactura = string.Empty;
            string lcNumeroFacturaEnlazado = string.Empty;
            decimal ldImporte = 0;
            decimal ldImporteEnlazado = 0;

            // The cadastral references are loaded into ldtReferCatastral once, before any row is
            // processed.
            ldtReferCatastral = ObtenerReferenciasCatastrales();

            // Rows with a blank empresa are left out of every change below.
            List<DataRow> ldrFacturas = tdtResult.AsEnumerable().Cast<DataRow>().Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["empresa"]))).ToList();

            if (ldrFacturas.Any())
            {
                foreach (DataRow ldrFactura in ldrFacturas)
                {
                    llCriterioCaja = EsRegistroCriterioCaja(ldrFactura);
                    lcNumeroFacturaEnlazado = ObtenerNumeroFactura(ldrFactura) + (llCriterioCaja ? "S" : "N");
                    // Community rows use bimpo alone as their amount. Other rows add iva and
                    // recargo, so bimpo 100, iva 21 and recargo 5.20 give 126.20.
                    if (EsRegistroComunitario(ldrFactura))
                    {
                        ldImporteEnlazado = Convert.ToDecimal(ldrFactura["bimpo"]);
                    }
                    else
                    {
                        ldImporteEnlazado = Convert.ToDecimal(ldrFactura["bimpo"]) + Convert.ToDecimal(ldrFactura["iva"]) + Convert.ToDecimal(ldrFactura["recargo"]);
                    }

                    // Must run before imptotal is overwritten further down, so a cash-basis row
                    // keeps its original non-zero imptotal in imprecc.
                    if (llCriterioCaja && Convert.ToDecimal(ldrFactura["imptotal"]) != 0.0m)
                    {
                        ldrFactura["imprecc"] = ldrFactura["imptotal"];
                    }

                    if (lcNumeroFactura == lcNumeroFacturaEnlazado)
                    {
                        ldImporte = ldImporteEnlazado;
                    }
                    else
                    {
                        ldImporte = ldImporteEnlazado;
                    }

                    // Cash-basis rows lose siifregis when that column exists and keep fecharecc;
                    // every other row loses fecharecc.
                    if (llCriterioCaja)
                    {
                        if (llFregistro)
                        {
                            ldrFactura["siifregis"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        ldrFactura["fecharecc"] = DBNull.Value;
                    }
                    ldrFactura["imptotal"] = ldImporte;
                    lcNumeroFactura = lcNumeroFacturaEnlazado;

                    bool llEsReferenciaCatastral = false;
                    // The cadastral treatment returns a value per column and is applied only when
                    // it flags the row. A non-zero value replaces the row's value, and a zero
                    // leaves it unchanged.
                    Dictionary<string, decimal> ldRefCat = TratamientoOficialReferenciaCatastral(ldrFactura, ref llEsReferenciaCatastral);
                    if (llEsReferenciaCatastral)
                    {
                        foreach (KeyValuePair<string, decimal> columnaConValor in ldRefCat)
                        {
                            ldrFactura[columnaConValor.Key] = columnaConValor.Value != 0.0m ? columnaConValor.Value : ldrFactura[columnaConValor.Key];
                        }
                    }
                }
            }
        }
    }
}
