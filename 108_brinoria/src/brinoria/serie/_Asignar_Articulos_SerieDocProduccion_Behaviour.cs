/*
 * Handles a serial entered on a production line. It checks the serial's subscription first, then
 * consumes a serial that is still available or cancels the consumption of one that is not,
 * silently adjusting the line's units. It records the direction of the change in _Unidades, and it
 * shows problems in message boxes.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System.Windows.Forms;
 

namespace brinoria.serie
{
    public class _Asignar_Articulos_SerieDocProduccion_Behaviour : IValidadorSerie
    {
        /// <summary>
        /// Each call sets this to -1 after consuming, 1 after cancelling and 0 for an invalid
        /// subscription or an unknown state. It stays unchanged when the warehouse check or the
        /// consume or cancel call fails.
        /// </summary>
        public decimal _Unidades { get; set; }
        public _Asignar_Articulos_SerieDocProduccion_Behaviour() { }

        public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            string lcMesajeSuscripcion = string.Empty;
            // An invalid subscription zeroes the line's units, and the method returns false.
            if (!toSerie._Suscripcion_Valida(ref lcMesajeSuscripcion))
            {
                functions.FUNCTIONS._MessageBox(lcMesajeSuscripcion, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                Serie._UpdateSilentLinea(toLinea, "_privateUnidades", 0m, false); 
                this._Unidades = 0;
                return false;
            }


            // _Disponible returns an object; only an actual bool chooses one of the first two
            // branches, and anything else falls to the final else.
            if (toSerie._Disponible() is bool && ((bool)toSerie._Disponible()))
            {
                // The serial's stored ALMACEN must match the line's warehouse as text; a mismatch
                // stops here without changing the units.
                if (toSerie._Campo("ALMACEN").ToString() != toLinea._Almacen)
                {
                    functions.FUNCTIONS._MessageBox("El almacén donde se encuentra la serie no corresponde al almacén actual.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;

                }


                using (SerieDocProduccion loSerieConsumo = new SerieDocProduccion(toSerie._Codigo, toLinea))
                {
                    loSerieConsumo._Obtener_Articulo();

                    if (loSerieConsumo.ConsumirSerieEnProduccion(toLinea))
                    {
                        Serie._UpdateSilentLinea(toLinea, "_nUnidades", 1);
                        this._Unidades = -1;
                    }
                        
                }
            }

            else if (toSerie._Disponible() is bool && (!(bool)toSerie._Disponible()))
            {
                // A serial that is no longer available is treated as already consumed, so entering
                // it again cancels that consumption.
                using (SerieDocProduccion loSerieElimConsumo = new SerieDocProduccion(toSerie._Codigo, toLinea))
                {
                    loSerieElimConsumo._Obtener_Articulo();

                    if (loSerieElimConsumo.CancelarConsumirSerieEnProduccion(toLinea))
                    {
                         Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0m, true);
                        this._Unidades = 1;
                    }
                }
            }
            else
            {
                // When availability is unknown, the line's units are zeroed, yet the method still
                // returns true.
                Serie._UpdateSilentLinea(toLinea, "_privateUnidades", 0, false);
                this._Unidades = 0;
            }

            return true;
        }
    }
}
