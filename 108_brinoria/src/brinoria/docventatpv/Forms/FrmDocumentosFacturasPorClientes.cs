/*
 * Invoice list screen per customer, built on frmDocumentosPorCliente with a grouped header listing
 * and a detail listing. The options override always sends lDesglosado2 = false and passes the
 * comments checkbox as a filter. It adds the transfer flag only when a specific transfer option is
 * chosen. The capture button opens the sales invoice listing.
 */
using System;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.docsven;
using brinoria.functions;
using brinoria.listados;
using brinoria.listados.Clases;

using brinoria.@global;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosFacturasPorCliente : frmDocumentosPorCliente
    {

        private static Listados GetCabecerasInstance()
        {
            return new brinoria.listados.Listados.FacturasClienteAgrupado();
        }

        private static Listados GetDetallesInstance()
        {
            return new brinoria.listados.Listados.FacturasClienteDetalle();
        }

        public frmDocumentosFacturasPorCliente()
            : base(GetCabecerasInstance(), GetDetallesInstance())
        {
            this.InitializeComponent();

            btImprimir1._Report = "list_facturas_cliente.report";

            this._Pantalla = "FACTCLI";
            this.Text = "Facturas por cliente";

            this.btListar.Text = "        &Listado de facturas";

            // All optional filter groups are hidden here, though the options override still reads
            // the transfer radio buttons.
            _ShowTraspasados(false);
            _ShowCancelados(false);
            _ShowTipoDoc(false);
            _ShowReservas(false);
        }

        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);

            toList._Opciones.Add("lDesglosado2", false);
            toList._Filtros.Add("ComentariosUnico", chkComentarios.Checked);

            // Traspasados
            if (!rbTrasp3.Checked)
            {
                toList._Opciones.Add("lTraspasados", rbTrasp2.Checked);
            }
            return toList;
        }

        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            // Unlike the other customer screens, no customer code is passed on; the invoice
            // listing button is only told its type.
            brinoria.botones.btListadoFacturas toClick = new brinoria.botones.btListadoFacturas();
            toClick._Tipo = brinoria.botones.btListadoFacturas.TipoListadoFacturas.V;

            toClick.PerformClick();
        }
    }
}
