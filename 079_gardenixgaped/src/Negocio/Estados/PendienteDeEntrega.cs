/*
 * Line state for a line linked to a purchase order already sent to the supplier, with code "PE".
 * Cancelling either asks the user or reuses an earlier answer stored in linea._RealizarAccion.
 * That answer decides whether the purchase order line is deleted or only its link is cleared; the
 * line is then unlinked and reported as Anulada. Changing units copies the sales line's units or
 * boxes onto the linked purchase order line and saves it, unless the purchase document is
 * cancelled or transferred. Moving to no state is refused, and serving succeeds with a new
 * Servida.
 */
using System;
using System.Windows.Forms;
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.articulo;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.ewbase;

namespace gardenix.gaped.Negocio.Estados
{
    public class PendienteDeEntrega : EstadoDeLinea
    {
        // The state's code, as GestorDeEstados reads it (written from its callers).
        public const string CODIGO = "PE";
        public PendienteDeEntrega() : base("PE", "Pendiente de entrega")
        {
        }

        public PendienteDeEntrega(Mantes.estados estado)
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

            // The default keeps the purchase order line. Only an explicit Yes, or a stored answer
            // that converts to true, deletes it.
            bool borrarPedidoDeCompra = false;
            if (linea._RealizarAccion == null)
            {
                // The message box is reached through dynamic on the document, so the call binds at
                // run time. The prompt shows the line number and the trimmed number from
                // _Rel_Num_d_pedivees.
                DialogResult respuesta = ((dynamic)linea._Documento)._MessageBox(
                    "La línea " + linea._LineaDocumento._Linea.ToString() + " está relacionada con el pedido de compra " + linea._Rel_Num_d_pedivees.Trim() + " enviado al proveedor (PE)." +
                    Environment.NewLine + "¿Desea borrar el pediddo de compra?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);

                borrarPedidoDeCompra = respuesta == DialogResult.Yes;
            }
            else
            {
                // Si ya se ha preguntado, utilizamos el valor 
                borrarPedidoDeCompra = Convert.ToBoolean(linea._RealizarAccion);
            }

            // A Yes answer calls _BorrarLinea_PedidoDeCompra; any other answer calls
            // _BorrarEnlace_PedidoDeCompra with null.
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

        public override IResultadoCambioEstado _CambiarEstadoA_SinEstado()
        {
            return new ResultadoCambioEstado()
                            {
                                Resultado = false,
                                Motivo =
                                    @"El estado actual de la línea (PE) no permite pasar a sin estado.",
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

        /// <summary>
        /// unidadesDiferencia is not read. The absolute units or boxes of the sales line are copied
        /// onto the purchase line instead.
        /// </summary>
        public override IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
        {
            var resultadoCambioEstado = new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = string.Empty,
                ObjetoResultado = this
            };

            // ¿Hay info de pedido de compra?
            if (string.IsNullOrWhiteSpace(linea._Relacion_d_pedivees))
            {
                // A PE line with blank relation text fails here and keeps this instance.
                resultadoCambioEstado.Resultado = false;
                resultadoCambioEstado.Motivo = "El estado es PE pero no hay vículo con documento de compra";
                return resultadoCambioEstado;
            }

            // Localizamos la línea de pedido de compra
            ewDocCompraPEDIDO documentoDeCompra = null;
            // Besides returning the purchase line, the call fills documentoDeCompra through ref.
            // That document is read below only when a purchase line was found.
            var linPedCompra = GAPED._GetPedCompraExtLin(linea, ref documentoDeCompra);

            // Comprobamos si hay línea relacionada
            if (linPedCompra == null)
            {
                // When no related purchase line is found, the result is a success with no change
                // and no message.
                return resultadoCambioEstado;
            }

            // Controlamos que el documento de compra no sea modificable
            string mensajeError;
            // A cancelled or transferred purchase document blocks the change, and its reason is
            // returned as Motivo.
            if (DocumentoDeCompraNoModificable(documentoDeCompra, out mensajeError))
            {
                resultadoCambioEstado.Resultado = false;
                resultadoCambioEstado.Motivo = mensajeError;
                return resultadoCambioEstado;
            }

            // Actualizamos unidades en Pedido compra
            var linCompra = (ewDocCompraLinPEDIDO)linPedCompra._LineaDocumento;

            // The permission flag is opened only around the assignment and is closed again before
            // saving.
            linPedCompra._PermitirModificarUnidadesCajasPeso = true;
            // Boxes are copied when the article uses boxes and the purchase line already has a
            // nonzero box count; otherwise units are copied. For its box count, the sales line is
            // cast to obveVanLinPED.
            if (linCompra._oArticulo._Con_Cajas && linCompra._Cajas != 0)
            {
                linCompra._Cajas = ((obveVanLinPED)linea._LineaDocumento)._Cajas;
            }
            else
            {
                linPedCompra._LineaDocumento._Unidades = linea._LineaDocumento._Unidades;
            }
            linPedCompra._PermitirModificarUnidadesCajasPeso = false;

            // Only the purchase line is saved here; the sales line is left to the caller.
            linCompra._Save();

            // Resultado stays true, but Motivo carries a warning that the changes must be passed
            // on to the supplier.
            resultadoCambioEstado.Motivo =
                "La modificación de unidades/cajas/peso aplica a las líneas del pedido de compra. El estado del pedido de compra es enviado. Deberá comunicar los cambios al proveedor";

            return resultadoCambioEstado;
        }

        /// <summary>
        /// Returns true with a message when the purchase header is cancelled, which is checked
        /// first, or when it is transferred. Otherwise it returns false with an empty message.
        /// </summary>
        private bool DocumentoDeCompraNoModificable(ewDocCompraPEDIDO documentoDeCompra, out string mensajeError)
        {
            mensajeError = string.Empty;

            // Comprobamos si esta cancelado
            if (documentoDeCompra._Cabecera._Cancelado)
            {
                mensajeError =
                    "La operación no se puede completar, el documento de compra relacionado está cancelado.";
                return true;
            }

            // Comprobamos si esta traspasado
            if (documentoDeCompra._Cabecera._Traspasado)
            {
                mensajeError =
                    "La operación no se puede completar, el documento de compra relacionado está traspasado.";
                return true;
            }

            return false;
        }
    }
}
