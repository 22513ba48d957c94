/*
 * Builds the VAT summary table by running four VAT reports in a fixed order: output VAT,
 * self-charged internal invoices, reverse-charge and intra-community input VAT, then input VAT.
 * Each report gets this report's filters and options. The last row of each report is folded into
 * running totals, adding the output reports and subtracting the input ones. Each block is then
 * reduced, tagged with a section name and an order base, and merged into one table. Total rows are
 * appended, and the table is sorted by "ord". Progress is reported to observers in seven steps
 * along the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.functions;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public class IVACuadroResumen : IVA
    {
        /// <summary>
        /// Progress points per step, set by NotificacionProgreso_Iniciar.
        /// </summary>
        decimal _progresoTotal;
        /// <summary>
        /// Count of steps done, reset by NotificacionProgreso_Iniciar.
        /// </summary>
        int _iteracionProgreso;

        public IVACuadroResumen()
            : base()
        {
            // This value fills the "libro" column of the total rows added by AñadirTotalFinal.
            _cLibro = "cuadro";
            VerImportes0 = true;
        }

        /// <summary>
        /// Appends three rows at ord 5000 to 5002, so they sort after every section block (1000 to
        /// 4000). The row at 5002 is the net result. For example, output VAT of 1000, input VAT of
        /// 600 and surcharge totals of 0 give totals of 400 and a DIFERENCIA of 400.
        /// </summary>
        private void AñadirTotalFinal(DataTable tdtDatos, decimal tnTotalBimpo, decimal tnTotalIVA, decimal tnTotalBimpoRec, decimal tnTotalRec)
        {
            DataRow loFila = tdtDatos.NewRow();
            loFila["libro"] = _cLibro;
            loFila["ord"] = 5000;
            loFila["bold"] = true;
            loFila["nombre"] = "TOTAL";
            loFila["bimpo"] = tnTotalBimpo;
            loFila["iva"] = tnTotalIVA;
            loFila["bimporec"] = tnTotalBimpoRec;
            loFila["recargo"] = tnTotalRec;
            tdtDatos.Rows.Add(loFila);

            // A blank bold row at 5001 separates TOTAL from DIFERENCIA.
            DataRow loFilaVacia = tdtDatos.NewRow();
            loFilaVacia["libro"] = _cLibro;
            loFilaVacia["ord"] = 5001;
            loFilaVacia["bold"] = true;
            tdtDatos.Rows.Add(loFilaVacia);

            loFila = tdtDatos.NewRow();
            loFila["libro"] = _cLibro;
            loFila["ord"] = 5002;
            loFila["bold"] = true;
            loFila["nombre"] = "DIFERENCIA";
            loFila["iva"] = tnTotalIVA + tnTotalRec;
            tdtDatos.Rows.Add(loFila);
        }

        /// <summary>
        /// Reads only the last row, which is taken to hold a report's totals. The row must be read
        /// before SelectBoldOrResumen reduces the table. A null table, an empty table or a table
        /// with one row adds nothing, because the test needs at least two rows.
        /// </summary>
        private void ObtenerTotales(DataTable tdtDatos, bool tlRestar, ref decimal tnTotalBimpo, ref decimal tnTotalIVA,
                                              ref decimal tnTotalBimpoRec, ref decimal tnTotalRec)
        {
            if (tdtDatos == null)
                return;
            int i = tdtDatos.Rows.Count - 1;
            if (i > 0)
            {
                // With tlRestar the values are negated. For example, a last row with an "iva" of
                // 210 subtracts 210 from tnTotalIVA.
                tnTotalBimpo += Convert.ToDecimal(tdtDatos.Rows[i]["bimpo"]) * (tlRestar ? -1 : 1);
                tnTotalIVA += Convert.ToDecimal(tdtDatos.Rows[i]["iva"]) * (tlRestar ? -1 : 1);
                // Surcharge columns may be DBNull and then count as 0; "bimpo" and "iva" are
                // converted without that check.
                decimal lnTotalBimpoRec = (tdtDatos.Rows[i]["bimporec"] == DBNull.Value ? 0.0M : Convert.ToDecimal(tdtDatos.Rows[i]["bimporec"]));
                decimal lnTotalRec = (tdtDatos.Rows[i]["recargo"] == DBNull.Value ? 0.0M : Convert.ToDecimal(tdtDatos.Rows[i]["recargo"]));
                tnTotalBimpoRec += Convert.ToDecimal(lnTotalBimpoRec) * (tlRestar ? -1 : 1);
                tnTotalRec += lnTotalRec * (tlRestar ? -1 : 1);
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "ivacuadroresumen.report";
            }
        }

        /// <summary>
        /// Order matters: each report is generated and its totals are taken before its table is
        /// reduced and tagged. The merges then stack the blocks, which the sort on "ord" places in
        /// section order.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            decimal lnTotalBimpo = 0.0M;
            decimal lnTotalIVA = 0.0M;
            decimal lnTotalBimpoRec = 0.0M;
            decimal lnTotalRec = 0.0M;
            DataTable _dtTmpListado = new DataTable();
            DataTable tdtDatos = new DataTable();
            DataTable tdtDatos1 = new DataTable();
            DataTable tdtDatos2 = new DataTable();
            DataTable tdtDatos3 = new DataTable();
            DataTable tdtDatosTotales = new DataTable();
            IVARepercutido _ivaR = new IVARepercutido();
            IVASoportado _ivaS = new IVASoportado();
            IVARepercutidoInterno _ivaRIA = new IVARepercutidoInterno();
            IVASoportadoISPCEE _ivaSISPCEE = new IVASoportadoISPCEE();
            DataTable _dtCabecera = new DataTable();

            const int NUMERO_DE_OPERACIONES = 7;
            // Seven steps, one per increment call below, so the last increment reaches 99 before
            // Finalizar sends 100.
            NotificacionProgreso_Iniciar(NUMERO_DE_OPERACIONES);

            _ivaR._lCuadroResumen = true;
            _ivaR._Filtros = this._Filtros;
            _ivaR._Opciones = this._Opciones;
            _ivaR._Valid();
            tdtDatos1 = _ivaR._DataTable();
            NotificacionProgreso_Incrementar();
            ObtenerTotales(tdtDatos1, false, ref lnTotalBimpo, ref lnTotalIVA, ref lnTotalBimpoRec, ref lnTotalRec);
            tdtDatos1 = SelectBoldOrResumen(tdtDatos1);
            AñadirColumnasLibroOrden(ref tdtDatos1, "REPERCUTIDO", 1000);

            _ivaRIA._lCuadroResumen = true;
            _ivaRIA._Filtros = this._Filtros;
            _ivaRIA._Opciones = this._Opciones;
            _ivaRIA._Valid();
            tdtDatos3 = _ivaRIA._DataTable();
            NotificacionProgreso_Incrementar();
            ObtenerTotales(tdtDatos3, false, ref lnTotalBimpo, ref lnTotalIVA, ref lnTotalBimpoRec, ref lnTotalRec);
            tdtDatos3 = SelectBoldOrResumen(tdtDatos3);
            AñadirColumnasLibroOrden(ref tdtDatos3, "FACTURAS INTERNAS AUTOREPERCUTIDAS", 2000);

            // Added only after both output reports have run, so it can reach only the two input
            // reports that follow.
            _Opciones.Add("nTodosDeducibleNod", 0); //algunos deducibles no se deben de mostrar en este informe
            _ivaSISPCEE._lCuadroResumen = true;
            _ivaSISPCEE._Filtros = this._Filtros;
            _ivaSISPCEE._Opciones = this._Opciones;
            _ivaSISPCEE._Valid();
            tdtDatos2 = _ivaSISPCEE._DataTable();
            NotificacionProgreso_Incrementar();
            // Input VAT is subtracted, so the running totals end up as output minus input.
            ObtenerTotales(tdtDatos2, true, ref lnTotalBimpo, ref lnTotalIVA, ref lnTotalBimpoRec, ref lnTotalRec);
            tdtDatos2 = SelectBoldOrResumen(tdtDatos2);
            AñadirColumnasLibroOrden(ref tdtDatos2, "SOPORTADO INV. SUJ. PASIVO / ADQ. COM. BIENES", 3000);

            _ivaS._lCuadroResumen = true;
            _ivaS._Filtros = this._Filtros;
            _ivaS._Opciones = this._Opciones;
            _ivaS._Valid();
            tdtDatos = _ivaS._DataTable();
            NotificacionProgreso_Incrementar();
            ObtenerTotales(tdtDatos, true, ref lnTotalBimpo, ref lnTotalIVA, ref lnTotalBimpoRec, ref lnTotalRec);
            tdtDatos = SelectBoldOrResumen(tdtDatos);
            AñadirColumnasLibroOrden(ref tdtDatos, "SOPORTADO", 4000);

            // Merge with its default MissingSchemaAction of Add brings in any columns the first
            // table lacks. The last merge uses Ignore, which drops input VAT columns not already
            // present.
            tdtDatos1.Merge(tdtDatos3);
            NotificacionProgreso_Incrementar();
            tdtDatos1.Merge(tdtDatos2);
            NotificacionProgreso_Incrementar();
            tdtDatos1.Merge(tdtDatos, true, MissingSchemaAction.Ignore);
            NotificacionProgreso_Incrementar();

            // Detail rows with a VAT type lose their bold. A null tipo_iva does not match this
            // filter, so headings and total rows keep their flag.
            tdtDatos1.Select("tipo_iva <> ''").AsEnumerable().ToList().ForEach(lin => lin["bold"] = false);
            AñadirTotalFinal(tdtDatos1, lnTotalBimpo, lnTotalIVA, lnTotalBimpoRec, lnTotalRec);

            DataView loOrdenacion = tdtDatos1.DefaultView;
            loOrdenacion.Sort = "ord asc";
            // ToTable on the sorted view creates a new table in "ord" order, and that table is the
            // one returned.
            _dtTmpListado = loOrdenacion.ToTable();

            NotificacionProgreso_Finalizar();
            FUNCTIONS.VaciarSiCero(_dtTmpListado, "imptotal");

            return _dtTmpListado;
        }

        /// <summary>
        /// Adds no checks of its own; the result is the base validation.
        /// </summary>
        public override bool _Valid()
        {
            if (!base._Valid())
                return false;
            return true;
        }

        /// <summary>
        /// Each read replaces _dicDefEntidades, and in it links "tipo_iva" to the CODIGO field of
        /// TIPO_IVA in GESTION, without a company filter. It then returns the six report columns in
        /// display order.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> Colums = new List<string>();
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("tipo_iva", new DefEntidad { _DB = "GESTION",
                                                                  _Tabla = "TIPO_IVA",
                                                                  _Campo = "CODIGO",
                                                                  _Relacion = "",
                                                                  _Empresa = false });

                Colums.Add("nombre");
                Colums.Add("tipo_iva");
                Colums.Add("bimpo");
                Colums.Add("iva");
                Colums.Add("bimporec");
                Colums.Add("recargo");
                return Colums;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("nombre", "Nombre");
            // The caption includes the tax label held in _cIVA.
            dic.Add("tipo_iva", string.Format("@Tipo {0}", _cIVA));
            dic.Add("bimpo", "@Base imponible");
            dic.Add("iva", string.Format("@{0}", _cIVA));
            dic.Add("bimporec", "@Base recargo");
            dic.Add("recc", "@RECC");

            base._SetColumnCaptions(dic);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            dic.Add("nombre", 320);
            dic.Add("tipo_iva", 56);
            dic.Add("bimpo", 160);
            dic.Add("iva", 160);
            dic.Add("bimporec", 160);
            dic.Add("recc", 180);

            base._SetColumnWidth(dic);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
                                               Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            _ModificarControlOpciones(toControlsOpciones, "cmbExpedicionOperaci", "SelectedIndex", 1);
            _tiposIvaIncluir = TiposIvaIncluidos.Deducible;
            if (toControlsOpciones.ContainsKey("cmbIVAIGICIPSITodosc"))
                ((brinoria.objetos.ewcombobox)toControlsOpciones["cmbIVAIGICIPSITodosc"]).Items.Remove("Todos");
        }

        /// <summary>
        /// When "recc" exists, adds a text column "srecc" derived from it. DBNull gives "" and true
        /// gives "SI". False gives "" if "numfra" is blank and "NO" otherwise; for example, false
        /// with numfra "A-12" gives "NO".
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            if (tdtDataTableListado.Columns.Contains("recc"))
            {
                tdtDataTableListado.Columns.Add("srecc", typeof(string), string.Empty);
                foreach (DataRow dr in tdtDataTableListado.Rows)
                {
                    if (DBNull.Value.Equals(dr["recc"]))
                        dr["srecc"] = "";
                    else if (Convert.ToBoolean(dr["recc"]))
                        dr["srecc"] = "SI";
                    else if ((string.IsNullOrWhiteSpace(Convert.ToString(dr["numfra"]))))
                        dr["srecc"] = "";
                    else
                        dr["srecc"] = "NO";
                }
            }
            return base._PrintPersonalize(tdtDataTableListado);
        }

        /// <summary>
        /// The non-subject-operations checkbox is both disabled and hidden, so the user cannot
        /// change it on this report.
        /// </summary>
        protected override void OcultarFiltroNoSujetas(Dictionary<string, object> toControlsOpciones = null)
        {
            brinoria.objetos.ewcheckbox ck = (brinoria.objetos.ewcheckbox)toControlsOpciones["chIncluirregistrosde"];
            ck.Enabled = ck.Visible = false;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void NotificacionProgreso_Finalizar()
        {
            _lisObservadores.ForEach(loEle => loEle.OnNext(new brinoria.ewbase.ProgresoProceso(this, "", 100, "")));
            _lisObservadores.ForEach(loEle => loEle.OnCompleted());
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void NotificacionProgreso_Incrementar()
        {
            _iteracionProgreso++;
            // Step times step size, rounded, capped at 99. With 7 steps the step size is 99/7,
            // about 14.142857, so step 1 gives 14, step 2 gives 28 and step 7 gives 99.
            int lnProgres = Convert.ToInt32(_iteracionProgreso * _progresoTotal);
            lnProgres = Math.Min(lnProgres, 99);
            _lisObservadores.ForEach(loEle => loEle.OnNext(new brinoria.ewbase.ProgresoProceso(this, "", lnProgres, "")));
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void NotificacionProgreso_Iniciar(int numeroDeOperaciones)
        {
            _iteracionProgreso = 0;
            const decimal NUMERO_TOTAL_PROGRESO = 99.0M;
            // Zero or negative counts give a step size of 0, so increments report 0 until
            // Finalizar.
            _progresoTotal = (numeroDeOperaciones > 0 ? NUMERO_TOTAL_PROGRESO / numeroDeOperaciones : 0);
            _lisObservadores.ForEach(loEle => loEle.OnStart());
        }
    }
}
