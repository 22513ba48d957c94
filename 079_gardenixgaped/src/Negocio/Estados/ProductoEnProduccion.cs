/*
 * Line state for a line placed in a production delivery note, with code "PR". Cancelling follows
 * an ask-or-reuse flow: the user's answer, or the stored linea._RealizarAccion, decides whether
 * _BorrarLinea_PedidoDeCompra or _BorrarEnlace_PedidoDeCompra runs. The line is then unlinked and
 * reported as Anulada. Moving to no state is refused, and serving gives a new Servida.
 */
using System;
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.ewbase;

namespace gardenix.gaped.Negocio.Estados
{
    public class ProductoEnProduccion : EstadoDeLinea
    {
        // The state's code, as GestorDeEstados reads it (written from its callers).
        public const string CODIGO = "PR";
        public ProductoEnProduccion() : base("PR", "Producto en producción")
        {
        }

        public ProductoEnProduccion(Mantes.estados estado)
            : base(estado)
        {
        }

        public override IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
        {
            ResultadoCambioEstado resultado = new ResultadoCambioEstado()
                                              {
                                                  Resultado = true,
                                                  Motivo = string.Empty,
                                                  ObjetoResultado = new Anulada()
                                              };

            // The default is the non-deleting branch. Only an explicit Yes, or a stored value that
            // converts to true, picks the deleting call.
            bool borrarPedidoDeCompra = false;
            if (linea._RealizarAccion == null)
            {
                // The call goes through dynamic on the document, so it binds at run time. The
                // prompt shows the line number and the trimmed number from _Rel_Num_d_pedivees.
                System.Windows.Forms.DialogResult respuesta = ((dynamic)linea._Documento)._MessageBox(
                    "La línea " + linea._LineaDocumento._Linea.ToString() + " está en el albarán de producción " + linea._Rel_Num_d_pedivees.Trim() + @" (PR)." +
                    Environment.NewLine + "¿Desea borrar el albarán de producción?",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.DialogResult.OK);

                borrarPedidoDeCompra = respuesta == System.Windows.Forms.DialogResult.Yes;
            }
            else
            {
                // Si ya se ha preguntado, utilizamos el valor 
                borrarPedidoDeCompra = Convert.ToBoolean(linea._RealizarAccion);
            }

            // A true answer calls _BorrarLinea_PedidoDeCompra; otherwise
            // _BorrarEnlace_PedidoDeCompra is called with null.
            if (borrarPedidoDeCompra)
            {
                linea._BorrarLinea_PedidoDeCompra();
            }
            else
            {
                linea._BorrarEnlace_PedidoDeCompra(null);
            }
            // This runs after either branch, so _DesenlazarLinea is called whatever the answer
            // was.
            linea._DesenlazarLinea();

            return resultado;
        }

        /// <summary>
        /// The refusal names the state's code in its message, and the line keeps this instance.
        /// </summary>
        public override IResultadoCambioEstado _CambiarEstadoA_SinEstado()
        {
            return new ResultadoCambioEstado()
            {
                Resultado = false,
                Motivo =
                    @"El estado actual de la línea (PR) no permite pasar a sin estado.",
                ObjetoResultado = this
            };
        }

        public override IResultadoCambioEstado _CambiarEstadoA_Servida()
        {
            return new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = string.Empty,
                ObjetoResultado = new Servida()
            };
        }
    }
}
