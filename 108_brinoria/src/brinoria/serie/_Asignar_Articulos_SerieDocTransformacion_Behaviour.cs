using System.Collections.Generic;
using brinoria.docventatpv;

namespace brinoria.serie
{
    /// <summary>
    /// Validates a serial scanned against a consumed-item line of a transformation and reserves or
    /// releases it; _Unidades reports the net change to the caller.
    /// </summary>
    public class _Asignar_Articulos_SerieDocTransformacion_Behaviour : IValidadorSerie
    {
        public decimal _Unidades { get; set; }
        public _Asignar_Articulos_SerieDocTransformacion_Behaviour()
        {

        }
        public bool _Asignar_Articulos_Serie(Serie toSerie, interficies.IDocumentLinea toLinea)
        {
            string lcMensaje = string.Empty;
            // An invalid subscription aborts before any stock change and resets the line's private
            // units to zero.
            if (!(toSerie._Suscripcion_Valida(ref lcMensaje)))
            {
                functions.FUNCTIONS._MessageBox(lcMensaje,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.DialogResult.OK,
                    true, "");
                _Unidades = 0;
                Serie._UpdateSilentLinea(toLinea, "_privateUnidades", 0m, false);
                return false;
            }
            // _Disponible is tri-state: true means free to consume, false means already in use,
            // null falls to the last branch.
            if (toSerie._Disponible().GetValueOrDefault())
            {
                //Solo serán válidos los Artículos cuyo Almacén coincida con el Almacén actual de la Transformación.
                if (toSerie._Campo("ALMACEN").ToString() != toLinea._Almacen)
                {

                    functions.FUNCTIONS._MessageBox(
                       "El almacén donde se encuentra la serie no corresponde al almacén actual."
                       , System.Windows.Forms.MessageBoxButtons.OK,
                       System.Windows.Forms.MessageBoxIcon.Exclamation,
                       System.Windows.Forms.MessageBoxDefaultButton.Button1,
                       System.Windows.Forms.DialogResult.OK, true, "");

                    // A serial from another warehouse is rejected without touching the line or
                    // _Unidades.
                    return false;
                }
                using (SerieDocTransformacion loSerieDocTransformacion = new SerieDocTransformacion(toSerie._Codigo, toLinea))
                {
                    loSerieDocTransformacion._Obtener_Articulo();
                    //Grabamos la linea asociada a la Serie, y ponemos esta como EnUso = 'S' y la Cantidad = 1 
                    if (loSerieDocTransformacion.ConsumirSerieEnTransformacion(toLinea))
                    {
                        //ACTUALIZAMOS LA LINEA(PESTAÑA DE ARTÍCULOS) CON LA CANTIDAD DE LA SERIE
                        Serie._UpdateSilentLinea(toLinea, "_privateUnidades", 1, false);
                        // Consuming reserves the serial, so _Unidades goes negative by one.
                        _Unidades = -1;
                    }
                }
            }
            else if (toSerie._Disponible() == false)
            {
                //Si la Serie NO está disponible, solo será válida si coincide con la serie de la linea (en caso de borrar series en lote)
                using (SerieDocTransformacion loSerieDocTransformacion = new SerieDocTransformacion(toSerie._Codigo, toLinea))
                {
                    loSerieDocTransformacion._Obtener_Articulo();
                    // A serial already in use is released instead, which is how batch deletion of
                    // serials reaches this path.
                    if (loSerieDocTransformacion.CancelarConsumirSerieEnTransformacion(toLinea))
                    {
                        //ACTUALIZAMOS LA LINEA(PESTAÑA DE ARTÍCULOS) CON LA CANTIDAD DE LA SERIE
                        Serie._UpdateSilentLinea(toLinea, "_privateUnidades", 0m, true);
                        // Releasing returns one unit, so _Unidades is positive by one.
                        _Unidades = 1;
                    }
                }
            }
            else
            {
                // Indistintamente de si la Serie esta o no disponible.
                Serie._UpdateSilentLinea(toLinea, "_privateUnidades", 0, false);
                // With no availability state the line units are reset and nothing is reserved or
                // released.
                _Unidades = 0;
            }
            return true;
        }
    }
}
