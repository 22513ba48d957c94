// Written from its callers (the header setters of obveVanCabFRA.PropiedadesCabecera.cs and the field list of
// obveVanFRA.FacturacionDTS.cs), after the purchase invoice header's _PuedoModificarValor
// (docscompra/ew.doccompracabFACTURA.cs): an invoice made of several delivery notes may only change
// a header field that all of its notes share.
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    public partial class obveVanCabFRA
    {
        /// <summary>
        /// True when the invoice is direct, holds fewer than two delivery notes, the field is not
        /// one of those checked, or every note holds the same value; otherwise false, after a
        /// warning when tlPresentarMensaje is set.
        /// </summary>
        protected internal bool _PuedoModificarValor(CampsDocVentaCab teCampo, bool tlPresentarMensaje = false)
        {
            obveVanFRA loFactura = (obveVanFRA)this._oDocVentaRef;
            if (_FacturaDirecta == false && loFactura._dicAlbaranes.Count >= 2)
            {
                Func<obveVanCabTPV, object> loValor = null;
                string lcMostrar = "";
                string lcModifica = "";
                switch (teCampo)
                {
                    case CampsDocVentaCab.Almacen:
                        loValor = c => c._Almacen.Trim(); lcMostrar = "almacén"; lcModifica = "el almacén"; break;
                    case CampsDocVentaCab.Cambio:
                        loValor = c => c._Cambio; lcMostrar = "cambio"; lcModifica = "el cambio"; break;
                    case CampsDocVentaCab.Operario:
                        loValor = c => c._Operario.Trim(); lcMostrar = "operario"; lcModifica = "el operario"; break;
                    case CampsDocVentaCab.Obra:
                        loValor = c => c._Obra.Trim(); lcMostrar = "obra"; lcModifica = "la obra"; break;
                    case CampsDocVentaCab.Ruta:
                        loValor = c => c._Ruta.Trim(); lcMostrar = "ruta"; lcModifica = "la ruta"; break;
                    case CampsDocVentaCab.Vendedor:
                        loValor = c => c._Vendedor.Trim(); lcMostrar = "vendedor"; lcModifica = "el vendedor"; break;
                    case CampsDocVentaCab.Canal:
                        loValor = c => c._Canal.Trim(); lcMostrar = "canal"; lcModifica = "el canal"; break;
                    case CampsDocVentaCab.Tarifa:
                        loValor = c => c._Tarifa.Trim(); lcMostrar = "tarifa"; lcModifica = "la tarifa"; break;
                }
                bool llUnico = loValor == null || loFactura._dicAlbaranes.GroupBy(alb => loValor(alb.Value._Cabecera)).Count() <= 1;
                if (!llUnico && tlPresentarMensaje)
                {
                    lcModifica = "La factura está formada por albaranes con diferente " + lcMostrar + "." + Environment.NewLine + Environment.NewLine +
                                 "Para modificar " + lcModifica + " deberá borrar la factura y modificarlo desde el albarán.";
                    loFactura._MessageBox(lcModifica, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return llUnico;
            }
            return true;
        }
    }
}
