/*
 * Loads the document's default rate from the linked form, and recomputes the document's points
 * when the client changes, updating the previous and the new client.
 */
using System;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.cliente;

namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : Docsven.obveVanCab, IMarcaFacturable
    {
        protected internal int _Cargar_Tarifa_Defecto(bool tlRecalcular = false, bool tlMessagebox = false)
        {
            string tlTarifa = "";

            if (_oDocVentaRef._LinkForm == true && _oForm != null)
            {
                object _oTarifa = ((dynamic)_oForm)._Obtener_Valor_Defecto_CampoCap("_Tarifa");
                if (_oTarifa != null)
                    tlTarifa = Convert.ToString(_oTarifa);
            }

            // A blank value or the literal "tari_cli" both become an empty string before the rate
            // is loaded.
            tlTarifa = (!string.IsNullOrWhiteSpace(tlTarifa) && tlTarifa != "tari_cli") ? tlTarifa : "";
            return _Cargar_Tarifa_Documento((tlTarifa == null ? "" : tlTarifa), tlRecalcular, tlMessagebox);
        }

        private void _Actualizar_Puntos_Cliente(cliente.Cliente toClienteAnterior, cliente.Cliente toCliente)
        {
            // Runs before _Puntos is overwritten, so the previous client is updated with the
            // points the document held until now.
            toClienteAnterior._Actualizar_Puntos(0, this._Puntos);

            this._Cot_punt = Convert.ToDecimal(toCliente._Campo("val_punt"));

            decimal lnImportePuntualizable = 0;
            decimal lnPuntos = 0;
            decimal lnPuntosCalculados = 0;

            foreach (obveVanLinTPV loLinea in _oDocVentaRef._Lineas)
            {
                lnImportePuntualizable += loLinea._Importe;
                lnPuntos += loLinea._Puntos;
            }

            // A zero val_punt rate would divide by zero, so only line points count then. Example:
            // amount 125, rate 10, line points 3 gives truncate(12.5) + 3 = 15.
            if (this._Cot_punt != 0)
                lnPuntosCalculados = Math.Truncate(lnImportePuntualizable / this._Cot_punt) + lnPuntos;
            else
                lnPuntosCalculados = lnPuntos;

            this._Puntos = lnPuntosCalculados;

            toCliente._Actualizar_Puntos(this._Puntos, 0);
        }

    }
}
