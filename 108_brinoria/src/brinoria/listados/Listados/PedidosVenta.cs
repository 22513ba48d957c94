/*
 * Sales order listing built on the shared order base. It picks the report layout by whether lines
 * are shown, rejects notes without lines, and keeps those two checkboxes consistent on screen. It
 * navigates from a row to its order or its client. On bold grouping rows, where the row's own
 * field is blank, the order, series or client is read from the title columns instead.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public class PedidosVenta : Pedidos
    {
        /// <summary>
        /// Company code, read once when the listing object is created and reused by every
        /// navigation.
        /// </summary>
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        public override string _ReportFile
        {
            get
            {
                // With lMostrarlineas set, the line-level layout opc2 is used; otherwise opc1.
                if (_Opcion_Logico("lMostrarlineas", false))
                    return "list_pedidos_venta.opc2.report";

                return "list_pedidos_venta.opc1.report";
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            string lcPedido = Convert.ToString(trRow["documento"]);
            // A bold grouping row may have no documento. In that case the order number comes from
            // titulo1, trimmed and right-aligned to 10 characters, so "123" becomes seven spaces
            // followed by 123.
            if (string.IsNullOrWhiteSpace(lcPedido) && trRow["bold"] != null && Convert.ToBoolean(trRow["bold"]) && trRow.Table.Columns.Contains("titulo1") && (trRow["titulo1"] != null))
            {
                lcPedido = Convert.ToString(trRow["titulo1"]);
                lcPedido = lcPedido.Trim().PadLeft(10);
            }


            string lcSerie = Convert.ToString(trRow["letra"]);
            if (string.IsNullOrWhiteSpace(lcSerie) && trRow["bold"] != null && Convert.ToBoolean(trRow["bold"]) && trRow.Table.Columns.Contains("titulo1") && (trRow["titulo"] != null))
            {
                lcSerie = Convert.ToString(trRow["titulo"]);
            }
            if (tcKeyNavigate == "Pedido")
            {
                string lcDocumento = string.Empty;
                if (!string.IsNullOrWhiteSpace(_cEmpresa) && !String.IsNullOrWhiteSpace(lcPedido))
                {
                    // Right-aligns the number to 10 characters, the form passed to the order
                    // screen.
                    lcDocumento = lcPedido.Trim().PadLeft(10);
                }
                if (!string.IsNullOrWhiteSpace(lcDocumento))
                {
                    _Navegar(Pantalla.Pediven, new List<string>() { _cEmpresa, lcDocumento, lcSerie });
                }
                else
                {
                    // Without a document number, the user gets an error box instead of navigation.
                    FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un número de documento.", "Ver documento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (tcKeyNavigate == "Cliente")
            {
                string lcCliente = Convert.ToString(trRow["cliente"]);
                // On bold rows, a blank client is taken from titulo3.
                if (string.IsNullOrWhiteSpace(lcCliente) && trRow["bold"] != null && Convert.ToBoolean(trRow["bold"]) && trRow.Table.Columns.Contains("titulo3") && (trRow["titulo3"] != null))
                {
                    lcCliente = Convert.ToString(trRow["titulo3"]);
                }

                // Client navigation needs the company, client and order number all to be
                // non-blank; otherwise an error box is shown.
                if (!string.IsNullOrWhiteSpace(_cEmpresa) && !String.IsNullOrWhiteSpace(lcCliente) && !String.IsNullOrWhiteSpace(lcPedido))
                {
                    _Navegar(Pantalla.Clientes, new List<string>() { lcCliente });
                }
                else
                {
                    FUNCTIONS._MessageBox("La linea actual no permite navegación porqué no tiene asociado un código de cliente.", "Ver cliente", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get { return new Dictionary<string, string>() { { "Pedido", "Ver documento" }, { "Cliente", "Ver cliente" } }; }
            set { base._NavigateButtons = value; }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //Establecer los controles por defecto del listado
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("chMostrarlineas"))
            {
                ewcheckbox loCheckNotas = (ewcheckbox)toControlsOpciones["chMostrarlineas"];
                // Removing the handler before adding it keeps a single subscription even if
                // defaults are set more than once.
                loCheckNotas.CheckedChanged -= LoCheckNotas_CheckedChanged;
                loCheckNotas.CheckedChanged += LoCheckNotas_CheckedChanged;

            }
        }

        private void LoCheckNotas_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the lines option also clears the notes option, matching the rule enforced
            // in _Valid.
            if (!((ewcheckbox)sender).Checked && diccionarioControlesOpciones.ContainsKey("chMostrarnotas"))
            {
                ((ewcheckbox)diccionarioControlesOpciones["chMostrarnotas"]).Checked = false;
            }
        }

        public override bool _Valid()
        {
            // Notes requested without lines are rejected with a message; in every other case base
            // validation decides.
            bool mostrarLineas = (_Opciones.ContainsKey("lMostrarlineas") && _Opcion_Logico("lMostrarlineas", false));

            if (_Opciones.ContainsKey("lMostrarnotas") && _Opcion_Logico("lMostrarnotas", false) && !mostrarLineas)
            {
                _Error_Message = "La opción 'Mostrar notas' sólo está disponible con la opción 'Mostrar líneas'.";
                return false;
            }
            return base._Valid();
        }
    }
}
