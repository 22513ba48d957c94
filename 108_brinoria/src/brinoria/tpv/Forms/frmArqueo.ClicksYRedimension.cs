/*
 * Lets the user work with a cash count grid and its actions. A click in the first column of a data
 * row reads a navigation key from that row and hands off to the matching _Arqueo drill-down
 * method, passing the row's currency and, for some keys, column 1. The print button reformats
 * totals on a copy of the grid table, writes it to a temporary XML file, and prints either a
 * single count or a consolidated one over the cash desk and date range fields. Resizing only
 * refreshes the cash desk field and the form.
 */
using System;
using System.Data;
using System.Dynamic;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
    public partial class frmArqueo : formul.Forms.FormSalir
    {
        private void gridCierreCaja_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so only data rows in column 0 drill down.
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                DataRow linea = (gridCierreCaja.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

                // Column 4 must hold an exact Navegacion member name, otherwise Enum.Parse throws.
                Navegacion _Navegacion = (Navegacion)Enum.Parse(typeof(Navegacion), Convert.ToString(linea[4]));

                string moneda = Convert.ToString(linea["moneda"]);

                // The chosen key is stored on the form before dispatch, even when it is the
                // default value.
                _NavegacionSeleccionda = _Navegacion;

                // The default Navegacion value marks a row with no drill-down, so nothing is
                // opened.
                if (_Navegacion != default(Navegacion))
                {
                    switch (_NavegacionSeleccionda)
                    {
                        case Navegacion.OperCajaEntregasCuentaPedidos:
                            _Arqueo._Navegar_Entregas_Cuenta_Pedidos(moneda);
                            break;
                        case Navegacion.VentasTickets:
                            _Arqueo._Navegar_Tickets(moneda);
                            break;
                        case Navegacion.VentasAlbaranes:
                            _Arqueo._Navegar_Albaranes(moneda);
                            break;
                        case Navegacion.VentasFacturas:
                            _Arqueo._Navegar_Facturas(moneda);
                            break;
                        case Navegacion.OperCajaReposiciones:
                            _Arqueo._Navegar_Reposiciones(moneda);
                            break;
                        case Navegacion.OperCajaCobrosTickets:
                            _Arqueo._Navegar_Cobros_Tickets(moneda);
                            break;
                        case Navegacion.OperCajaValesEjecutados:
                            // Vouchers, miscellaneous receipts and miscellaneous payments ignore
                            // the row's currency.
                            _Arqueo._Navegar_Vales_Efectuados();
                            break;
                        case Navegacion.OperCajaEntregasCuentaAlbaranes:
                            _Arqueo._Navegar_Entregas_Cuenta_Albaranes(moneda);
                            break;
                        case Navegacion.OperCajaCobrosVarios:
                            _Arqueo._Navegar_Cobros_Varios();
                            break;
                        case Navegacion.OperCajaCobrosFacturas:
                            _Arqueo._Navegar_Cobros_Facturas(moneda);
                            break;
                        case Navegacion.OperCajaPagosVarios:
                            _Arqueo._Navegar_Pagos_Varios();
                            break;
                        case Navegacion.OperCajaPagosFacturas:
                            _Arqueo._Navegar_Pagos_Facturas(moneda);
                            break;
                        case Navegacion.OperCajaRetiradas:
                            _Arqueo._Navegar_Retiros(moneda);
                            break;
                        case Navegacion.Caja:
                            // Cash desk and family rows also pass column 1 to say which desk or
                            // family to open.
                            _Arqueo._Navegar_Operaciones_Caja(Convert.ToString(linea[1]), moneda);
                            break;
                        case Navegacion.Familias:
                            _Arqueo._Navegar_Ventas_Familias(Convert.ToString(linea[1]), moneda);
                            break;
                    }
                }
            }
        }

        private void btIVATickets_Click(object sender, EventArgs e)
        {
            frmArqueoDesgloseIVA infor = new frmArqueoDesgloseIVA();
            // Throws InvalidCastException if _Arqueo is not an ArqueoTpv.
            infor._Arqueo = (ArqueoTpv)_Arqueo;
            infor._ShowDialog();
        }

        private void btImprimir_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)gridCierreCaja.DataSource;
            // Working on a copy leaves the grid's bound data unchanged by the reformatting below.
            dt = dt.Copy();
            dt.TableName = "Arqueo";
            foreach (DataRow dr in dt.Rows)
            {
                // Drops '.' thousands separators and turns the ',' decimal into '.', so "1.234,56"
                // becomes "@!1234.56".
                dr["total"] = "@!" + dr["total"].ToString().Replace(".", "").Replace(',', '.');
            }

            string plantilla = _Arqueo._CreateFileTemporalXML("Arq_tmp.xml", dt);

            // A consolidated count also passes the start and end desk codes, the date range and
            // the "all" checkbox.
            if (!_Consolidacion) _Arqueo._Print(_TipoArqueo, plantilla, this.Text);
            else
            {
                _Arqueo._Print_Consolida(plantilla, this.Text,
                    txtCaja._Codigo, txtCajaFin._Codigo, txtFecha.Value, txtFechaFin.Value, ewchkTodas.Checked);
            }
            // Resetting DialogResult keeps a modal form open after printing.
            DialogResult = DialogResult.None;
        }

        private void frmArqueo_Resize(object sender, EventArgs e)
        {
            resize();
        }

        private void resize()
        {
            txtCaja._Refresh();
            this.Refresh();
        }
    }
}
