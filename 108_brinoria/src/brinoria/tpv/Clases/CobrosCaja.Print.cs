/*
 * Prints a cash movement by choosing between the linked sales document's print and a TPV ticket
 * layout, with add-on hooks around the whole run. Ticket options come from the company's TPV
 * configuration. Whether VAT is printed may depend on a Yes/No prompt to the user.
 */
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Windows.Forms;
using log4net;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.@global;
using brinoria.reports;
using brinoria.interficies;

namespace brinoria.tpv.Clases
{
    public partial class CobrosCaja : MovCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        public override void _Print()
        {
            // The Before hook runs first, and the After hook at the end runs on every branch.
            this._Addons_Print(TipoExecute.Before);
            // Only cash collections, or delivery-note deliveries with the delivery-ticket flag
            // set, print through the linked document; every other case prints this movement's own
            // _DocPrint.
            if (this._Tipo == TipoCobro.CobrosCaja || (this._Tipo == TipoCobro.EntregasAlbaranes && this._ImprimirTicketEntrega))
            {
                // Documents other than tickets, delivery notes and invoices keep their own print
                // routine instead of the ticket layout.
                if (this._Documento._TipoDocumento != eTipoDocumento.Ticket && this._Documento._TipoDocumento != eTipoDocumento.AlbaranVenta && this._Documento._TipoDocumento != eTipoDocumento.Factura)
                {
                    this._Documento._Print();
                }
                else
                {
                    DocPrintVentaTicket print_ticket = new DocPrintVentaTicket(this);
                    print_ticket._Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumCopiasTickets;
                    print_ticket._ImprimirDireccionEnvio = EW_GLOBAL._Empresa._ConfigTPV._ImprimirDireccionEnvioTickets;
                    print_ticket._ImprimirFormaCobro = EW_GLOBAL._Empresa._ConfigTPV._ImprimirFormaCobroTickets;
                    print_ticket._ImprimirAgruparArticulo = EW_GLOBAL._Empresa._ConfigTPV._ImprimirAgruparLineasMismoArticuloTickets;
                    print_ticket._ImprimirEntregaCuentaTickets = EW_GLOBAL._Empresa._ConfigTPV._ImprimirEntregaCuentaTickets;
                    // VAT printing defaults to off and changes only when the document's print is
                    // valued.
                    print_ticket._ImprimirIVA = false;
                    if (this._Documento._DocPrint._Valorado)
                    {
                        // A value of 1 prints VAT and 2 omits it; any other value, such as 0,
                        // shows the Yes/No dialog each time, with Yes preselected.
                        int iva_tickets = EW_GLOBAL._Empresa._ConfigTPV._IVAEnTickets;
                        if (iva_tickets == 1)
                        {
                            print_ticket._ImprimirIVA = true;
                        }
                        else if (iva_tickets == 2)
                        {
                            print_ticket._ImprimirIVA = false;
                        }
                        else
                        {
                            DialogResult result = MessageBox.Show("¿ Desea imprimir el IVA al ticket ?", "Imprimir IVA", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                            print_ticket._ImprimirIVA = DialogResult.Yes == result;
                        }
                    }
                    print_ticket._Print();
                    // _Printed is called only on this ticket branch, after the ticket has been
                    // printed.
                    this._Documento._Printed();
                }
            }
            else
            {
                this._DocPrint._Print();
            }
            this._Addons_Print(TipoExecute.After);
        }
    }
}
