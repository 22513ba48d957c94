/*
 * Sets up and runs a query of point-of-sale cash counts (arqueos), filtered by register and count
 * number. When the filter form opens, _SetDefaultValues presets the register filter from the
 * session's register and loads the family-breakdown checkbox from the company's TPV configuration.
 * It also hooks the register "to" code so that each change rebuilds the lookup conditions of the
 * count filters. _Process then reads the matching count numbers and registers, keeps each distinct
 * value once and hands them to an ArqueoTpvConsulta form that it shows. The llejercicioautomatico
 * field decides in both paths whether results are also limited to the session's fiscal year
 * (wc_any).
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.txtbox.UserControls;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.txtbox;
using brinoria.db;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.objetos;
using System.Linq;
using brinoria.tpv;

namespace brinoria.listados.Procesos {
    public class ConsultaArqueos : Clases.Procesos {
        /// <summary>
        /// Expects toControlsFiltros to hold "txtCajaDesdeHasta" and toControlsOpciones to be
        /// non-null; otherwise the cast or ContainsKey throws.
        /// </summary>
        override public void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {
            txtCajaDesdeHasta oControl = (txtCajaDesdeHasta)(toControlsFiltros["txtCajaDesdeHasta"]);
            String lcCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            _MostrarAviso = false;
            _CerrarForm = false;
            // With a session register such as "02", the range becomes four spaces to "02" with
            // "all" off; with none set, the control keeps its own range.
            if (!String.IsNullOrEmpty(lcCaja)) {
                oControl._Desde = new String(' ', 4);
                oControl._Hasta = Convert.ToString(lcCaja);
                oControl._Todos = false;
            }
            oControl._Intervalo = false;
            if (toControlsOpciones.ContainsKey("chDesglosarfamilias")) {
                ((ewcheckbox)toControlsOpciones["chDesglosarfamilias"]).Checked = Convert.ToBoolean(DB.SQLValor("CONFTPV", "EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "DESGFAM", "TPV"));
            }
            // The handler captures this same filter dictionary, so later changes can reach both
            // the register and count range controls.
            oControl._oFiltroHasta._Codigo_Cambiado += delegate () { Evento_oFiltroDesde__Codigo_Cambiado(toControlsFiltros); };
        }

        /// <summary>
        /// While a register change is being applied, further change events are ignored, so nested
        /// events do not rerun the rebuild.
        /// </summary>
        bool llCambiandoFiltros = false;
        void Evento_oFiltroDesde__Codigo_Cambiado(Dictionary<string, object> toControlsFiltros) {
            if (!llCambiandoFiltros) {
                llCambiandoFiltros = true;
                Cambiar_Control_Relacionado(toControlsFiltros);
                llCambiandoFiltros = false;
            }
        }

        /// <summary>
        /// Evaluated once when the instance is created; true only when both wl_Torbetro and
        /// wl_ejercicioautomatico are true, and then no fiscal-year condition is added to the
        /// lookups or the query.
        /// </summary>
        bool llejercicioautomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejercicioautomatico"));

        void Cambiar_Control_Relacionado(Dictionary<string, object> toControlsFiltros) {
            txtCajaDesdeHasta oControl = (txtCajaDesdeHasta)(toControlsFiltros["txtCajaDesdeHasta"]);
            txtArqueoDesdeHasta otxtControl = (txtArqueoDesdeHasta)(toControlsFiltros["txtArqueoDesdeHasta"]);

            String lcValor = oControl._oFiltroHasta._Codigo;
            // An empty register code becomes four spaces, the same blank value used as the default
            // lower bound.
            lcValor = (String.IsNullOrEmpty(lcValor) ? "    " : lcValor);
            if (llejercicioautomatico) {
                // Single quotes in the register are doubled for the SQL literal, e.g. A'1 becomes
                // A''1; both bounds get the same condition, so the lookups list only counts of
                // this company and register.
                otxtControl._oFiltroDesde._Browser_Condicion = String.Format("EMPRESA = '{0}' and CAJA = '{1}' ", EW_GLOBAL._GetVariable("wc_empresa"), lcValor.Replace("'", "''"));
                otxtControl._oFiltroHasta._Browser_Condicion = String.Format("EMPRESA = '{0}' and CAJA = '{1}' ", EW_GLOBAL._GetVariable("wc_empresa"), lcValor.Replace("'", "''"));
            }
            else {
                otxtControl._oFiltroDesde._Browser_Condicion = String.Format("EMPRESA = '{0}' and CAJA = '{1}' and EJERCICIO = '{2}' ", EW_GLOBAL._GetVariable("wc_empresa"), lcValor.Replace("'", "''"), EW_GLOBAL._GetVariable("wc_any"));
                otxtControl._oFiltroHasta._Browser_Condicion = String.Format("EMPRESA = '{0}' and CAJA = '{1}' and EJERCICIO = '{2}' ", EW_GLOBAL._GetVariable("wc_empresa"), lcValor.Replace("'", "''"), EW_GLOBAL._GetVariable("wc_any"));
            }
            // The register range is narrowed to the single value before the count list is
            // reconfigured with the new conditions.
            oControl._SetValorUnico(lcValor);
            otxtControl._Configurar_Lista();
        }

        override public bool _Process() {
            DataTable ldt = new DataTable();
            String lc_sql = String.Empty;
            String lcWhere = String.Empty;
            Boolean llHaydatos = true;
            Dictionary<String, String> lotpvcajas = new Dictionary<string, string>();
            Dictionary<String, String> lorstpvarqueo = new Dictionary<string, string>();

            lc_sql = String.Format("SELECT NUMERO, CAJA FROM {0} AR ", DB.SQLDatabase("TPV", "ARQUEOS"));
            lcWhere += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Caja, "AR", "CAJA", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Arqueo, "AR", "NUMERO", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lc_sql += String.Format("WHERE {0} {1} ", EW_GLOBAL._Consolida("AR.EMPRESA"), lcWhere);
            // Appended after the filter conditions, so it joins them with AND.
            if (!llejercicioautomatico) { lc_sql += String.Format(" AND EJERCICIO = '{0}' ", EW_GLOBAL._GetVariable("wc_any")); }
            DB.SQLExec(lc_sql, ref ldt);
            if (ldt.Rows.Count == 0) {
                FUNCTIONS._MessageBox("No hay datos que coincidan con los filtros seleccionados.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            ArqueoTpvConsulta frmArqueoTpvConsulta = new ArqueoTpvConsulta();
	
            foreach (DataRow ldr in ldt.Rows) {
                // Keyed by their own value, so each number and register is kept once even when
                // rows repeat them.
                if (!lorstpvarqueo.ContainsKey(Convert.ToString(ldr["NUMERO"]))) { lorstpvarqueo.Add(Convert.ToString(ldr["NUMERO"]), Convert.ToString(ldr["NUMERO"])); }
                if (!lotpvcajas.ContainsKey(Convert.ToString(ldr["CAJA"]))) { lotpvcajas.Add(Convert.ToString(ldr["CAJA"]), Convert.ToString(ldr["CAJA"])); }
            }

            // Breakdown defaults to on; the lDesglosarfamilias option overrides it when present.
            frmArqueoTpvConsulta._DesgloseFamilias = true;
            if (_Opciones.ContainsKey("lDesglosarfamilias")) {
                frmArqueoTpvConsulta._DesgloseFamilias = Convert.ToBoolean(_Opciones["lDesglosarfamilias"]);
            }
            frmArqueoTpvConsulta._Numeros = lorstpvarqueo;
            frmArqueoTpvConsulta._Cajas = lotpvcajas;
            // At least one row was read, so the form's current register is always set here, to the
            // first collected entry.
            if (lotpvcajas.Count() > 0) {
                frmArqueoTpvConsulta._Caja = lotpvcajas.First().Value;
            }
            frmArqueoTpvConsulta._Show();
            // Only reached after data was found, so this returns true.
            return llHaydatos;
        }
    }
}
