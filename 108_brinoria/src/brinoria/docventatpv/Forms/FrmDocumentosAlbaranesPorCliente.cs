/*
 * Delivery-note list screen per customer, built on frmDocumentosPorCliente with a grouped header
 * listing and a per-customer detail listing. The constructor sets up the shared base form: report,
 * screen key, captions and which filter groups are visible. The options override adds reservation
 * and document-type filters on top of whatever the base collects. The capture button opens the
 * general delivery-note listing, prefilled with the chosen customer when there is one.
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
    public partial class frmDocumentosAlbaranesPorCliente : frmDocumentosPorCliente
    {

        /// <summary>
        /// Static so it can be evaluated inside the base-constructor call, before the instance
        /// exists.
        /// </summary>
        private static Listados GetCabecerasInstance()
        {
            return new brinoria.listados.Listados.VentasClientesAgrupado();
        }

        private static Listados GetDetallesInstance()
        {
            return new brinoria.listados.Listados.VentasClientesDetalle();
        }

        public frmDocumentosAlbaranesPorCliente()
            : base(GetCabecerasInstance(), GetDetallesInstance())
        {
            this.InitializeComponent();

            btImprimir1._Report = "list_ventas_cliente.report";

            this._Pantalla = "ALB_CLI";
            this.Text = "Albaranes por cliente";

            this.btListar.Text = "        &Listado de albaranes";

            _ShowTraspasados(false);
            _ShowCancelados(false);
            _ShowTipoDoc(true);
            // The reservation filter group is shown only while the TPV module is active.
            _ShowReservas((EW_GLOBAL._ModuloActivo("TPV") == true) ? true : false);
        }

        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);

            // The third option means no restriction. Otherwise the first option sends true and any
            // other option sends false.
            if (!rbReservas3.Checked)
            {
                toList._Filtros.Add("ReservaUnico", rbReservas1.Checked);
            }

            if (!rbTipoDoc3.Checked)
            {
                // Tipo Documento
                int ITipoDoc = 0;  // Cualquiera
                // The mapping runs against the control names: option 2 gives 1, option 1 gives 2,
                // and the combined delivery-note/invoice option gives 3. With none of them checked
                // the value stays 0 and no filter is added.
                if (rbTipoDoc2.Checked) ITipoDoc = 1;
                if (rbTipoDoc1.Checked) ITipoDoc = 2;
                if (rbTipoDocAlbFact.Checked) ITipoDoc = 3;

                if (ITipoDoc > 0)
                {
                    toList._Filtros.Add("TipoDocumentoUnico", ITipoDoc);
                }
            }
            
            return toList;
        }

        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            btListados toClick = new btListados();
            toClick._NombreListado = "ALBA_LIS";

            // A blank or whitespace customer code opens the listing with no preset customer range.
            // Otherwise the range is preset to that single code.
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                ConfiguradorFiltroVisual toFiltro = new ConfiguradorFiltroVisual();
                toFiltro._Unico = txtCliente._Codigo;

                toClick._DefaultValues.Add("txtClienteDesdeHasta", toFiltro);
            }

            toClick.PerformClick();            
        }
    }
}
