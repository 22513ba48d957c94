/*
 * Closing and seller rules for a TPV sales document header, working through the linked document
 * `_oDocVentaRef`. Company variables read via `EW_GLOBAL` decide whether edits are blocked by a
 * closed period. A customer's holiday range triggers a warning, and the header seller is pushed
 * onto the document lines.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms.DataVisualization.Charting;
using System.CodeDom;
using System.Runtime.Serialization.Json;
using System.Web;
using brinoria.interficies;
using brinoria.cliente;
using System.Net.Mail;
using brinoria.@global;
using brinoria.functions;
using Ew = brinoria;


namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, IMarcaFacturable
    {
        /// <summary>
        /// Returns true when edits are blocked and leaves the reason in `_Mensaje_Error`. The
        /// dialog appears only when `tlPresentarMensaje` is true.
        /// </summary>
        protected internal bool _Control_Mes_Cerrado(DateTime tdtFecha, bool tlPresentarMensaje = false)
        {
            bool llAlbaranesCerrados = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albaven"));
            bool llMesCerradoTPV;

            // When `wl_albtan` is true, the closed-month check is skipped entirely.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albtan")))
                llMesCerradoTPV = false;
            else
                llMesCerradoTPV = !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero) && FUNCTIONS._Comprovar_Mes_Cerrado(tdtFecha);

            if (llAlbaranesCerrados || llMesCerradoTPV)
            {
                // If both conditions hold, the closed-month message wins.
                if (llMesCerradoTPV)
                    _oDocVentaRef._Mensaje_Error = "El mes actual está cerrado.";
                else
                    _oDocVentaRef._Mensaje_Error = "Está activado Albaranes Cerrados en la configuración de empresa.";

                if (tlPresentarMensaje)
                    _oDocVentaRef._MessageBox(_oDocVentaRef._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);

            }

            return (llAlbaranesCerrados || llMesCerradoTPV);
        }


        protected internal void VacacionesCliente(Cliente toCliente)
        {
            // A null customer or a blank code returns without any warning.
            if (toCliente == null || String.IsNullOrWhiteSpace(toCliente._Codigo))
                return;

            DateTime ldtDesde = new DateTime(1900, 1, 1);
            DateTime ldtHasta = new DateTime(1900, 1, 1);

            // `_Vacaciones` fills the range through the ref arguments, and the message shows those
            // returned dates.
            if (toCliente._Vacaciones(_Fecha, ref ldtDesde, ref ldtHasta))
            {
                _oDocVentaRef._MessageBox("El cliente de este albarán está en periodo de vacaciones del " + ldtDesde.ToString(EW_GLOBAL._CustomFormatDate) +
                    " al " + ldtHasta.ToString(EW_GLOBAL._CustomFormatDate) + Environment.NewLine + Environment.NewLine +
                    "Compruebe la entrega de este género.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        protected internal void _Asignar_Vendedor(String tcVendedor)
        {
            Boolean llNoAsignarVendedorCab = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencap"));

            foreach (docventatpv.obveVanLinTPV oDocVentaLin in _oDocVentaRef._Lineas)
            {
                // If `wl_vencap` is false, every line takes `tcVendedor`. If it is true, only
                // lines with a blank `_Vendedor` do: lines "A" and "" become "A" and `tcVendedor`.
                if (!llNoAsignarVendedorCab || String.IsNullOrWhiteSpace(oDocVentaLin._Vendedor))
                {
                    // Commission fields are zeroed on each reassigned line, so none are carried
                    // over from the previous seller.
                    oDocVentaLin._Comision = 0.0m;
                    oDocVentaLin._ImpCom = 0.0m;
                    oDocVentaLin._Vendedor = tcVendedor;
                }
            }
        }
    }
}
