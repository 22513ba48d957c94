/*
 * Builds the sales budget listing on top of the Presupuestos base. The "lMostrarlineas" option
 * picks between two report layouts. Before the base data query runs, the three-way options for
 * transferred and cancelled budgets are turned into boolean options, and the early-payment
 * discount is rejected when lines are shown. From a grid row the listing offers two navigation
 * buttons, whose keys match the cases handled in _Navigate, to open either the budget document or
 * the customer card. On bold grouping rows with empty key fields it falls back to the title
 * columns to recover document, series and customer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.global;
using brinoria.functions;

namespace brinoria.listados.Listados
{
    public class PresupuestosVenta : Presupuestos
    {
        /// <summary>
        /// Company code read once when the instance is created; both navigation cases refuse to
        /// navigate when it is blank.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        public override string _ReportFile
        {
            get
            {
                // opc2 is the layout with line detail and opc1 the one without it; the choice
                // follows the same option that _Valid checks against the discount.
                if (_Opcion_Logico("lMostrarlineas"))
                    return "list_presupuestos_venta.opc2.report";
                else
                    return "list_presupuestos_venta.opc1.report";
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // en tcKeyNavigate nos viene el identificador de la tabla y en trRow la información de la fila

            if (trRow == null)
                return;

            // The document number comes from the row first; title columns are only a fallback for
            // rows where it is blank.
            string lcDocumento = System.Convert.ToString(trRow["documento"]);
            if (string.IsNullOrWhiteSpace(lcDocumento))
            {
                //Si el campo documento no esta informado y ha the informado o el titulo a partir del existe registre y estan en negrita podemos intentar recuperar los datos del titulo
                if (trRow["bold"] != null && System.Convert.ToBoolean(trRow["bold"]) && trRow.Table.Columns.Contains("titulo1") && trRow["titulo1"] != null)
                {
                    // On bold rows titulo1 carries the document number, right-aligned to width 10,
                    // so "123" becomes "       123".
                    lcDocumento = System.Convert.ToString(trRow["titulo1"]);
                    lcDocumento = lcDocumento.Trim().PadLeft(10, ' ');
                }
            }

            // The series letter uses the same bold-row fallback, reading titulo without any
            // padding.
            string lcLetraSerie = System.Convert.ToString(trRow["letra"]);
            if (string.IsNullOrWhiteSpace(lcLetraSerie))
            {
                // The series letter is read from titulo only when that column exists.
                if (trRow["bold"] != null && System.Convert.ToBoolean(trRow["bold"]) && trRow.Table.Columns.Contains("titulo") && trRow["titulo"] != null)
                {
                    lcLetraSerie = System.Convert.ToString(trRow["titulo"]);
                }
            }


            // The cases must match the keys returned by _NavigateButtons, because any other key
            // falls through the switch and nothing happens.
            switch (tcKeyNavigate)
            {
                case ("Presupuesto"):

                    string lcNumeroDocumento = string.Empty;

                    if (!string.IsNullOrWhiteSpace(this._cEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento))
                    {
                        // Trimming and padding again means a value typed with spaces, such as " 45
                        // ", is sent as "        45", whatever its source.
                        lcNumeroDocumento = lcDocumento.Trim().PadLeft(10);
                    }

                    if (!string.IsNullOrWhiteSpace(lcNumeroDocumento))
                    {
                        // Screen parameters go in the order company, document number, series
                        // letter; the series may be empty.
                        _Navegar(Clases.Listados.Pantalla.Presupuestos, new List<string> {this._cEmpresa, lcNumeroDocumento, lcLetraSerie },null);
                    }
                    else
                    {
                        // Shown when either the company or the document number is blank.
                        brinoria.functions.FUNCTIONS._MessageBox(
                           "La linea actual no permite navegación porqué no tiene asociado un número de documento.", "Ver documento",
                           MessageBoxButtons.OK, MessageBoxIcon.Hand,
                           MessageBoxDefaultButton.Button1);

                    }

                    break;

                case ("Cliente"):

                    string lcClienteLinea = System.Convert.ToString(trRow["cliente"]);

                    if (string.IsNullOrWhiteSpace(lcClienteLinea))
                    {
                        if (trRow["bold"] != null && System.Convert.ToBoolean(trRow["bold"]) && trRow.Table.Columns.Contains("titulo3") && trRow["titulo3"] != null)
                        {
                            lcClienteLinea = System.Convert.ToString(trRow["titulo3"]);
                        }
                    }


                    // Customer navigation also requires a document number, so a row with a
                    // customer but no document gets the message below.
                    if (!string.IsNullOrWhiteSpace(this._cEmpresa) && !string.IsNullOrWhiteSpace(lcClienteLinea) && !string.IsNullOrWhiteSpace(lcDocumento))
                    {
                        // The customer code alone decides whether the potential-customer screen or
                        // the regular customer screen opens.
                        if (brinoria.functions.FUNCTIONS.Es_ClientePotencial(lcClienteLinea))
                        {
                            _Navegar(Clases.Listados.Pantalla.ClientePotencial, new List<string> { lcClienteLinea }, null);
                        }
                        else
                        {
                            _Navegar(Clases.Listados.Pantalla.Clientes, new List<string> { lcClienteLinea }, null);
                        }
                        
                    }
                    else
                    {
                        brinoria.functions.FUNCTIONS._MessageBox(
                           "La linea actual no permite navegación porqué no tiene asociado un código de cliente.", "Ver cliente",
                           MessageBoxButtons.OK, MessageBoxIcon.Hand,
                           MessageBoxDefaultButton.Button1);
                    }

                    break;

            }

        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Each key is the value later passed to _Navigate as tcKeyNavigate, and each value
                // is the button text.
                return new Dictionary<string, string>() {
                { "Presupuesto", "Ver documento"},
                  { "Cliente", "Ver cliente"}
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override DataTable _DataTable()
        {
            // Value 1 adds lTraspasados false and value 2 adds true; any other value adds no
            // option.
            if (_Opciones.ContainsKey("nTodosPendientesTr"))
            {
                switch (_Opcion_Entero("nTodosPendientesTr"))
                {
                    case 1:
                        _Opciones.Add("lTraspasados", false);
                        break;

                    case 2:
                        _Opciones.Add("lTraspasados", true);
                        break;
                }
            }

            if (_Opciones.ContainsKey("nTodosNocancelados"))
            {
                // Same mapping for cancelled budgets: 1 adds false and 2 adds true for
                // lCancelados.
                switch (_Opcion_Entero("nTodosNocancelados"))
                {
                    case 1:
                        _Opciones.Add("lCancelados", false);
                        break;

                    case 2:
                        _Opciones.Add("lCancelados", true);
                        break;
                }

            }

            // Comparing the runtime type name means only an instance that is exactly
            // PresupuestosVenta reads the discount option; derived listings always get false.
            if (typeof(PresupuestosVenta).Name == this.GetType().Name)
            {
                this._lIncluirDescuentoProntoPago = _Opcion_Logico("lIncluirdescuentopr");
            }
            else
            {
                this._lIncluirDescuentoProntoPago = false;
            }

            // Called last, so the options added above are already in _Opciones when the base query
            // is built.
            return base._DataTable();
        }

        

        public override bool _Valid()
        {
            bool llError = false;
            // The ContainsKey guard makes a missing option count as false.
            bool lcMostrarlineas = _Opciones.ContainsKey("lMostrarlineas") && this._Opcion_Logico("lMostrarlineas");
            bool lcIncluirdescuentopr = _Opciones.ContainsKey("lIncluirdescuentopr") && this._Opcion_Logico("lIncluirdescuentopr");

            if (lcMostrarlineas && lcIncluirdescuentopr)
            {
                _Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine + "Para aplicar este descuento, debes desmarcar la opción \"Mostrar líneas\". ";
                llError = true;
            }

            // The base check runs only when this combination check passes, because of the
            // short-circuit.
            return !llError && base._Valid();
        }
    }
}
