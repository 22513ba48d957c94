/*
 * Builds a variant of the supported-VAT ledger, derived from IVASoportado, that keeps only rows
 * with i.comunitari true (or tipoc = 2 in the exempt table) and labels each row with a country.
 * _FiltroTipoMovimiento, _CamposExtra and _JoinsExtra return SQL fragments: a movement-type
 * filter, pais and nombre_pais select columns, and a left join on a PAISES table in the COMUNES
 * database. The report column list drops six inherited columns and adds nombre_pais. After the
 * rows are loaded, _TotalizarLibro adds summary flags and a grand total, and OrdenarInformacion
 * re-sorts the rows by date or by ORDEN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.empresa;
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad {
    public class IVASoportadoISPCEE : IVASoportado {
        /// <summary>
        /// The ledger key is fixed for every instance; nothing in this class changes it later.
        /// </summary>
        public IVASoportadoISPCEE() {
            _cLibro = "soportadoISPCEE";
        }

        /// <summary>
        /// Prefills the period and date filters with the current working period, then shows or
        /// hides two option controls.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtPeriodoDesdeHasta")) {
                var lcPeriodoTrabajo = _PeriodoTrabajoActual(_dtPeriodosFechas);
                txtPeriodoDesdeHasta lctxtPeriodoDesdeHasta = (txtPeriodoDesdeHasta)toControlsFiltros["txtPeriodoDesdeHasta"];
                lctxtPeriodoDesdeHasta._Desde = lcPeriodoTrabajo;
                lctxtPeriodoDesdeHasta._Hasta = lcPeriodoTrabajo;

                // With _lParti set and no current working period, _Todos is cleared on the period
                // control.
                if (_lParti && string.IsNullOrEmpty(lcPeriodoTrabajo))
                {
                    lctxtPeriodoDesdeHasta._Todos = false;
                }
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta")) {
                var lcFechaTrabajo = _FechaTrabajoActual(_dtPeriodosFechas);
                txtFechaDesdeHasta lctxtFechaDesdeHasta = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                // Each pair overwrites the previous one, so with several entries the last pair
                // wins; with none, the control keeps its values.
                foreach (KeyValuePair<string, string> iter in lcFechaTrabajo)                
                {
                    lctxtFechaDesdeHasta._Desde = iter.Key;
                    lctxtFechaDesdeHasta._Hasta = iter.Value;
                }                
            }_ModificarControlOpciones(toControlsOpciones, "ewlabelIncluirregist", "Visible", _lProrrataAplicar);
            _ModificarControlOpciones(toControlsOpciones, "cmbTodosDeducibleNod", "Visible", _lProrrataAplicar);
        }

        public override string _ReportFile { get { return "ivasoporispcee.report"; } }

        /// <summary>
        /// Starts from the inherited list, appends nombre_pais and removes six inherited columns; a
        /// column not in the list is simply skipped.
        /// </summary>
        public override List<string> _ReportColumns {
            get {
                List<string> loColumnas = new List<string>();
                loColumnas = base._ReportColumns;
                loColumnas.Add("nombre_pais");
                if (loColumnas.Contains("recc")) {
                    loColumnas.Remove("recc");
                }
                if (loColumnas.Contains("ivacj")) {
                    loColumnas.Remove("ivacj");
                }
                if (loColumnas.Contains("fecharecc")) {
                    loColumnas.Remove("fecharecc");
                }
                if (loColumnas.Contains("imprecc")) {
                    loColumnas.Remove("imprecc");
                }
                if (loColumnas.Contains("medio")) {
                    loColumnas.Remove("medio");
                }
                if (loColumnas.Contains("descripmed")) {
                    loColumnas.Remove("descripmed");
                }
                return loColumnas;
            }
        }

        /// <summary>
        /// Only the country caption is passed to the base; the tldTranslate argument is not
        /// forwarded.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("nombre_pais", "@País");
            base._SetColumnCaptions(dict);
        }

        protected override void OcultarFiltroNoSujetas(Dictionary<string, object> toControlsOpciones = null) {
            // The indexer throws KeyNotFoundException if the options dictionary has no
            // chIncluirregistrosde entry; when present, the checkbox is both hidden and disabled.
            ewcheckbox lechkIncluirRegistrosDe = (ewcheckbox)toControlsOpciones["chIncluirregistrosde"];
            lechkIncluirRegistrosDe.Enabled = lechkIncluirRegistrosDe.Visible = false;
        }

        /// <summary>
        /// Example: with lTablaIvaExen false and NoDeducible, this returns "AND i.comunitari =
        /// cast(1 as bit)  AND i.pronodeduc = 1 ", followed by any country condition.
        /// </summary>
        protected override string _FiltroTipoMovimiento(bool lTablaIvaExen) {
            string lc = "";
            if (lTablaIvaExen) {
                lc = "AND i.tipoc = 2 ";
            } else {
                lc = "AND i.comunitari = cast(1 as bit) ";
            }
            // A pronodeduc value of 1 selects non-deductible rows and 0 selects deductible ones.
            // With Todos no condition is added.
            if (_tiposIvaIncluir != IVA.TiposIvaIncluidos.Todos) {
                lc += " AND i.pronodeduc = " + (_tiposIvaIncluir == IVA.TiposIvaIncluidos.NoDeducible ? "1" : "0");
            }

            // Adds the user's country filter, if any, as an AND condition on p.pais.
            var lcFiltroString = _Filtro_String(
                _Filtros,
                Listados._Tipo_Filtro_String.Pais,
                "p",
                "pais",
                Listados._Operador_Condicional.And,
                false
            );
            lc += lcFiltroString;

            return lc;
        }

        protected internal override string _CamposExtra() {
            // A row whose p.pais is not empty keeps it; otherwise the company's country is put in
            // as a quoted SQL literal.
            var lcPaisActual = EW_GLOBAL._Empresa._Pais;
            const string lcSelect = ", {0} as pais, pa.nombre as nombre_pais ";
            return string.Format(lcSelect, 
                DB.SQLIif("p.pais != ''", "p.pais", DB.SQLString(lcPaisActual).ToString()));
        }

        /// <summary>
        /// The join matches on the stored p.pais, not on the fallback value chosen in _CamposExtra.
        /// </summary>
        protected internal override string _JoinsExtra() {
            var lcJoin = "left join {0} pa on pa.codigo = p.pais ";
            return string.Format(lcJoin, DB.SQLDatabase("COMUNES", "PAISES"));
        }

        /// <summary>
        /// Adds the bold and resumen flag columns, then per-type totals, then one grand total row.
        /// </summary>
        protected internal override void _TotalizarLibro(ref DataTable tdtResult, int tnColTexTo, List<int> toListColumnas, List<int> toListColumnasTotal) {
            tdtResult.Columns.Add(new DataColumn("bold", typeof(bool)));
            tdtResult.Columns["bold"].DefaultValue = false;
            tdtResult.Columns.Add(new DataColumn("resumen", typeof(bool)));
            tdtResult.Columns["resumen"].DefaultValue = false;

            // DefaultValue applies only to rows added later, so rows that already exist are set to
            // false one by one.
            foreach (DataRow lr in tdtResult.Rows) {
                lr["resumen"] = false;
                lr["bold"] = false;
            }

            _TotalesTipoIVA(ref tdtResult);
            // The sum skips rows with recc or ivacj set and any row whose resumen is true. The
            // resumen column must already exist because the filter refers to it.
            tdtResult.__Totalizar(toListColumnas, tnColTexTo, "TOTAL SOPORTADO INV. SUJ. PASIVO / ADQ. COM. BIENES", Listados._Operacion_Calculo.Suma, "recc = false AND ivacj = false AND resumen <> true");
        }

        /// <summary>
        /// Rebuilds the table from a typed projection and sorts it.
        /// </summary>
        protected internal override void OrdenarInformacion(ref DataTable tdtResult) {
            var lqResult = from iva in tdtResult.AsEnumerable()
                           select new {
                               // Null ORDEN becomes 0 and null TIPO becomes "1". bimporec takes
                               // BIMPO only when RECARGO is not zero, for example RECARGO 0 gives
                               // 0. imprecc is kept only when IVACJ is true.
                               empresa = iva.Field<string>("EMPRESA"), orden = iva.Field<object>("ORDEN") != null ? iva.Field<decimal>("ORDEN") : 0, numfra = iva.Field<string>("NUMFRA"), numero = iva.Field<int>("NUMERO"), fechaasi = iva.Field<DateTime>("FECHAASI"), fechafact = iva.Field<DateTime>("FECHAFACT"),
                               fechaoper = iva.Field<DateTime>("FECHAOPER"), siifregis = iva.Field<DateTime>("SIIFREGIS"), cif = iva.Field<string>("CIF"), nombre = iva.Field<string>("NOMBRE"), cif_cont = iva.Field<string>("CIF_CONT"), tipo_iva = iva.Field<string>("TIPO_IVA"),
                               bimpo = iva.Field<decimal>("BIMPO"), porcen_iva = iva.Field<decimal>("PORCEN_IVA"), iva = iva.Field<decimal>("IVA"), bimporec = iva.Field<decimal>("RECARGO") != 0 ? iva.Field<decimal>("BIMPO") : 0, porcen_rec = iva.Field<decimal>("PORCEN_REC"),
                               recargo = iva.Field<decimal>("RECARGO"), imptotal = iva.Field<decimal>("IMPTOTAL"), nombre_iva = iva.Field<string>("NOMBRE_IVA"), no_deducible = iva.Field<bool>("NO_DEDUCIBLE"), nombre_cont = iva.Field<string>("NOMBRE_CONT"), recc = iva.Field<bool>("RECC"),
                               liquidacio = iva.Field<int>("LIQUIDACIO"), ivacj = iva.Field<bool>("IVACJ"), fecharecc = iva.Field<DateTime>("FECHARECC"), imprecc = iva.Field<bool>("IVACJ") ? iva.Field<decimal>("IMPRECC") : 0, medio = iva.Field<string>("MEDIO"),
                               descripmed = iva.Field<string>("DESCRIPMED"), cuenta = iva.Field<string>("CUENTA"), referencia = iva.Field<string>("REFERENCIA"), tipo = iva.Field<object>("TIPO") != null ? Convert.ToString(iva.Field<int>("TIPO")) : "1", pais = iva.Field<string>("PAIS"),
                               nombre_pais = iva.Field<string>("NOMBRE_PAIS"), ejercicio = iva.Field<string>("EJERCICIO"), comunitari = iva.Field<object>("COMUNITARI") != null ? iva.Field<bool>("COMUNITARI") : false };
            // Date order sorts by invoice date, then invoice number, then company. Otherwise rows
            // sort by ORDEN with the same tie-breakers.
            if (_lOrdenFecha) {
                lqResult = lqResult.OrderBy(ordenacion => ordenacion.fechafact).ThenBy(ordenacion => ordenacion.numfra).ThenBy(ordenacion => ordenacion.empresa);
            } else {
                lqResult = lqResult.OrderBy(ordenacion => ordenacion.orden).ThenBy(ordenacion => ordenacion.numfra).ThenBy(ordenacion => ordenacion.empresa);
            }
            tdtResult = lqResult.__CopyToDataTable();
        }
    }
}
