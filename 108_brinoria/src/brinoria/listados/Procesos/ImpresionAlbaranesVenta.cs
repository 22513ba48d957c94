/*
 * Prints a batch of sales delivery notes chosen by the report's filters and options.
 * _SetDefaultValues seeds the filter controls: today's date on both ends, the first entry of the
 * note combo, and series filtering off on both number bounds. _Process builds one SQL query over
 * the delivery-note headers, joined to customers and to the TPV headers, and runs it. Each
 * matching row is loaded into its own obveVanTPV document, given print settings from the options,
 * and printed in turn.
 */
using System;
using System.Windows.Forms;
using System.Data;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.db;

namespace brinoria.listados.Procesos
{
    public class ImpresionAlbaranesVenta : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Both dictionaries are indexed directly by control name, so they must be non-null and
        /// must hold txtFechaDesdeHasta, cmbTodosAlbaranesnof and txtNumeroALBDesdeHasta, or the
        /// lookup throws.
        /// </summary>
        public override void _SetDefaultValues(System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {
            string lcFecha = string.Empty;

            lcFecha = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);

            txtFechaDesdeHasta lcFechaFiltro = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            // Both ends get the same string, so the default range is the single day of today.
            lcFechaFiltro._Desde = lcFecha;
            lcFechaFiltro._Hasta = lcFecha;

            ((ewcombobox)toControlsOpciones["cmbTodosAlbaranesnof"]).SelectedIndex = 0;

            ((txtNumeroALBDesdeHasta)toControlsFiltros["txtNumeroALBDesdeHasta"])._oFiltroDesde.FiltroSerie = false;
            ((txtNumeroALBDesdeHasta)toControlsFiltros["txtNumeroALBDesdeHasta"])._oFiltroDesde._ConfigurarControles();
            ((txtNumeroALBDesdeHasta)toControlsFiltros["txtNumeroALBDesdeHasta"])._oFiltroHasta.FiltroSerie = false;
            ((txtNumeroALBDesdeHasta)toControlsFiltros["txtNumeroALBDesdeHasta"])._oFiltroHasta._ConfigurarControles();
        }

        public override bool _Process()
        {
            _MostrarAviso = false;

            DataTable ltDatos = new DataTable();
            string lcSQL = string.Empty;
            string lcFiltros = string.Empty;
            dynamic loAlbaranVentaForm;
            bool lbImprimir = true;

            /// Termino de busqueda.
            lcSQL = String.Format("SELECT ALB.EMPRESA,  ALB.NUMERO,  ALB.LETRA,  ISNULL(CLI.VALOR_ALB, 'False') as VALOR_ALB FROM {0} ALB ", DB.SQLDatabase("GESTION", "C_ALBVEN"));
            lcSQL += String.Format("INNER JOIN {0} CLI ON ALB.CLIENTE = CLI.CODIGO ", DB.SQLDatabase("GESTION", "CLIENTES"));
            // The TPV header is left-joined on company, number and letter, restricted to the
            // fiscal year in the wc_any global. Notes with no TPV row still appear, with null TPV
            // columns.
            lcSQL += " Left Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc " +
               " On ALB.empresa = tc.empresa " +
               " And ALB.numero = tc.numero And ALB.letra = tc.letra " +
               " And tc.ejercicio = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + " ";

            /// Filtros.
            lcFiltros += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "ALB", "FECHA", _Operador_Condicional.And);
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Albaran, "ALB", "NUMERO", _Operador_Condicional.And, false);
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "ALB", "RUTA", _Operador_Condicional.And, false);
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "ALB", "CLIENTE", _Operador_Condicional.And, false);
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "ALB", "VENDEDOR", _Operador_Condicional.And, false);
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Letra, "ALB", "LETRA", _Operador_Condicional.And, false);
            lcFiltros += this._Filtro_Cliente_Delegacion("CLI");

            // A missing TPV row gives a null tipo_doc, which coalesce turns into 2, so such notes
            // pass. Notes with a TPV row pass only when tipo_doc is 2 or more.
            lcFiltros += " And coalesce(tc.tipo_doc,2) >=2 ";


            /// Opciones.
            if (this._Opcion_Entero("nNoSiTodosCombo", 0) != 2)
            {
                // Option 2 means all notes. A 0 or 1 is written straight into the condition, e.g.
                // 1 gives AND ALB.IMPRESO = 1.
                lcFiltros += string.Format(" AND ALB.IMPRESO = {0} ", this._Opcion_Entero("nNoSiTodosCombo", 0));
            }

            int lnOpcionAlbaranes = this._Opcion_Entero("nTodosAlbaranesnof", 0);
            // Option 0 adds nothing, 1 keeps notes with an empty ASI, and 2 keeps notes marked not
            // billable. Any other value also adds nothing.
            switch (lnOpcionAlbaranes)
            {
                case 1:
                    lcFiltros += " AND ALB.ASI = '' ";
                    break;
                case 2:
                    lcFiltros += " AND ALB.FACTURABLE = 'false' ";
                    break;
            }

            // Montamos los datos.
            lcSQL += string.Format("WHERE {0} {1} ", EW_GLOBAL._Consolida("ALB.EMPRESA", false, false, ""), lcFiltros);

            // Lanzamos la consulta.
            DB.SQLExec(lcSQL, ref ltDatos);


            // With no rows a warning is shown and false is returned before any document object is
            // created.
            if (ltDatos.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No hay albaranes para imprimir según los filtros seleccionados.",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1,
                                DialogResult.OK,
                                true,
                                "Impresión de albaranes de venta");

                return false;
            }

            var lnOpcionSegCliente = this._Opcion_Entero("nNoSiSegunclienteC", 0);
            var lbDesglose = this._Opcion_Logico("lImprimirdesglosede", false);


            foreach (DataRow ldRows in ltDatos.Rows)
            {
                loAlbaranVentaForm = new brinoria.docventatpv.obveVanTPV();
                // Every note is loaded, even after an earlier failure, and printing continues.
                lbImprimir = lbImprimir & loAlbaranVentaForm._Load(Convert.ToString(ldRows["EMPRESA"]),
                                Convert.ToString(ldRows["NUMERO"]),
                                Convert.ToString(ldRows["LETRA"]));

                loAlbaranVentaForm._DocPrint._IVA_Desglosado = lbDesglose;

                // Option 1 forces a valued print and 0 an unvalued one. Any other value follows
                // the customer's VALOR_ALB, which the query turns into 'False' when null.
                loAlbaranVentaForm._DocPrint._Valorado = ((lnOpcionSegCliente == 1) ? true : ((lnOpcionSegCliente == 0) ? false : Convert.ToBoolean(ldRows["VALOR_ALB"])));

                // This assignment replaces the running result, so the value returned at the end is
                // the outcome of the last note's print call.
                lbImprimir = loAlbaranVentaForm._DocPrint._Print();
            }

            return lbImprimir;
        }
    }
}
