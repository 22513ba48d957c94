/*
 * Validates a series entered on a transformation header line. A failed subscription check, or a
 * series that already exists, shows a message and sets the line's SALIDA to 0. A series with no
 * availability value is produced through ProducirSerie and, on success, sets SALIDA to 1 and marks
 * the line as using series. _Unidades keeps the quantity written so the caller can read it
 * afterwards.
 */
using brinoria.interficies;

namespace brinoria.serie
{
    public class _Asignar_Articulos_SerieDocTransformacionCabecera_Behaviour : IValidadorSerie
    {
        public decimal _Unidades { get; set; }
        public _Asignar_Articulos_SerieDocTransformacionCabecera_Behaviour()
        {

        }
        public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            string lcMensaje = string.Empty;
            if (!(toSerie._Suscripcion_Valida(ref lcMensaje)))
            {
                functions.FUNCTIONS._MessageBox(lcMensaje,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.DialogResult.OK,
                    true, "");
                // SALIDA is reset silently and false is returned, the only path here that reports
                // failure.
                Serie._UpdateSilentLinea(toLinea, "SALIDA", 0m, false);
                _Unidades = 0;
                return false;
            }
            // Only null counts as a new series; both true and false reach the else branch as an
            // existing one.
            if (toSerie._Disponible() == null)
            {
                // If production fails, SALIDA and _Unidades are left unchanged and true is still
                // returned.
                if (toSerie.ProducirSerie((IDocLineaFabricacion)toLinea))
                {
                    Serie._UpdateSilentLinea(toLinea, "SALIDA", 1m, false);
                    ((interficies.IDocLineaFabricacion)toLinea)._UsaSeries= true;
                    _Unidades = 1;
                }
            }
            else
            {
                lcMensaje = "La serie ya existe. No se permite operar con ella";
                functions.FUNCTIONS._MessageBox(lcMensaje,
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Asterisk,
                   System.Windows.Forms.MessageBoxDefaultButton.Button1,
                   System.Windows.Forms.DialogResult.None,
                   true, "");
                Serie._UpdateSilentLinea(toLinea, "SALIDA", 0m, false);
                ((interficies.IDocLineaFabricacion)toLinea)._UsaSeries = true;
                _Unidades = 0;
            }
            return true;
        }
    }
}
