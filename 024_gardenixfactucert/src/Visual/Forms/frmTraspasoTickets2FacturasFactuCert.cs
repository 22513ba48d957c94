/*
 * Adds certification checks to the grid form that turns tickets into invoices. Clicking the
 * selection or client cell of a row deselects that row and shows a warning when all of these hold:
 * the row is selected, its date counts as certified, its series is certifiable, and it has an
 * invoice number. Accepting is cancelled with a warning whenever the _No_cert configuration flag
 * is false, whatever rows are chosen.
 */
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmTraspasoTickets2FacturasFactuCert : frmBaseFactuCert
    {
        private frmTraspasoTickets2Facturas _oFormMiClase;
        private ewgrid _ewgridResultados;
        /// <summary>
        /// The column is looked up by name on every access, so _ewgridResultados must be assigned
        /// before any click reaches the handler.
        /// </summary>
        private int _IndexColumnaCliente => _ewgridResultados.Columns["cliente"].Index;
        /// <summary>
        /// The selection column index is fixed at 1, while the client column index is resolved by
        /// name.
        /// </summary>
        private int _IndexColumnaSel = 1;

        public frmTraspasoTickets2FacturasFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
        }

        public override void _Init()
        {
            //Obtenemos los formularios y controles
            _oFormMiClase = (frmTraspasoTickets2Facturas)_oForm;

            //Nos subscribimos a los eventos
            SubscripcionEventosInvalidate();

            _ewgridResultados = (ewgrid)_oFormMiClase._FindControl("ewgridResultados");
            _ewgridResultados.CellClick += EwgridResultados_CellClick_TicketBai;
        }

        private void EwgridResultados_CellClick_TicketBai(object sender, DataGridViewCellEventArgs e)
        {
            string msgError = string.Empty;
            // Clicks on the header row give a RowIndex of -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == _IndexColumnaSel || e.ColumnIndex == _IndexColumnaCliente)
                {
                    // The row's own date decides whether certification applies, so a row whose
                    // date FACTUCERT does not consider active stays selectable. The conditions are
                    // checked left to right and stop at the first false one.
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(Convert.ToDateTime(_ewgridResultados.Rows[e.RowIndex].Cells["fecha"].Value)) &&
                        Convert.ToBoolean(_ewgridResultados.Rows[e.RowIndex].Cells["SEL"].Value) &&
                        !string.IsNullOrWhiteSpace(Convert.ToString(_ewgridResultados.Rows[e.RowIndex].Cells["letra"].Value)) && 
                        !FACTUCERT.SerieNoCertificada(Convert.ToString(_ewgridResultados.Rows[e.RowIndex].Cells["letra"].Value)) &&
                        !string.IsNullOrWhiteSpace(Convert.ToString(_ewgridResultados.Rows[e.RowIndex].Cells["numfra"].Value)))
                    {
                        msgError = "Ticket certificado, no se puede modificar, si quiere crear albarán o factura de dicho ticket debería abonarlo y crear el albarán o factura manualmente.";
                        // Writing false back to the SEL cell removes the ticket from the selection
                        // before the warning appears.
                        _ewgridResultados.Rows[e.RowIndex].Cells["SEL"].Value = false;
                    }

                    // msgError stays empty unless the row was just deselected.
                    if (!string.IsNullOrWhiteSpace(msgError))
                    {
                        FUNCTIONS._MessageBox(msgError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                }
            }
        }

        private void SubscripcionEventosInvalidate()
        {
            _oFormMiClase._Aceptar.OnClickInvalidate += ButtonAceptar_OnClickInvalidate;
        }

        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // tlCancel becomes true exactly when _SerieValida returns false.
            tlCancel = !_SerieValida();
        }

        /// <summary>
        /// Checks only the _No_cert configuration flag; when that flag is false, it shows the
        /// warning and returns false.
        /// </summary>
        private bool _SerieValida()
        {
            bool lbRet = true;

            if (!FACTUCERT._FactuCertConfig._No_cert)
            {
                FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Para poder crear facturas en contabilidad deberá activar la opción 'Permitir crear facturas/tickets no certificados' de configuración del Add-on Facturación certificada",
                MessageBoxButtons.OK, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1, DialogResult.OK);

                lbRet = false;
            }

            return lbRet;
        }
    }
}
