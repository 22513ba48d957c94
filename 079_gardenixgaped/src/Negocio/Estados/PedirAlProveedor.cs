/*
 * Line state for a line that must be ordered from the supplier, with code "PP". Changing units
 * re-derives the state from the line's current quantity, and cancelling or serving always succeed
 * with a new Anulada or Servida. Linking to a purchase order rejects articles typed Ventas, then
 * hands the work to LocalizadorPedidosCompra and wraps its reason when it fails. Moving to
 * available stock compares the article's stock with linea._Unidades_d_pedivees.
 */
using System;
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.articulo;

namespace gardenix.gaped.Negocio.Estados
{
    public class PedirAlProveedor : EstadoDeLinea
    {
        // The state's code, as GestorDeEstados reads it (written from its callers).
        public const string CODIGO = "PP";
        public PedirAlProveedor() : base("PP", "Perdir a proveedor")
        {
        }

        public PedirAlProveedor(Mantes.estados estado)
            : base(estado)
        {
        }

        /// <summary>
        /// The new state comes from the line's current units, and unidadesDiferencia is not read.
        /// For example, -3 units give StockDisponible, 0 gives SinEstado and 4 keeps this state.
        /// Resultado is true in every branch.
        /// </summary>
        public override IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
        {
            var resultado = new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = string.Empty,
                ObjetoResultado = this
            };

            if (Convert.ToDecimal(linea._LineaDocumento._Unidades) < 0)
            {
                resultado.ObjetoResultado = new StockDisponible();
                return resultado;
            }

            // Only zero reaches this point as a change: negative values have already returned
            // above, and positive values fall through and keep this instance.
            if (linea._LineaDocumento._Unidades == 0)
            {
                resultado.ObjetoResultado = new SinEstado();
            }

            return resultado;
        }

        public override IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
        {
            return new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = string.Empty,
                ObjetoResultado = new Anulada()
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

        public override IResultadoCambioEstado _CambiarEstadoA_RelacionadoConPedidoDeCompra(_Extension_Lin_PV linea)
        {
            IResultadoCambioEstado resultado;

            // The localizer is created before the article check, so it exists even when that check
            // rejects the line.
            var localizador = new LocalizadorPedidosCompra();

            // Comprobar que el tipo de artículo no sea SERVICIO
            if (linea._oArticulo._TipoArticulo == Articulo.TipoArticulo.Ventas)
            {
                // A Ventas article is refused before any link is attempted. The line stays on this
                // instance, and Motivo explains the refusal.
                resultado = new ResultadoCambioEstado()
                            {
                                Resultado = false,
                                Motivo = "No se puede relacionar con un pedido de compra." +
                                         Environment.NewLine + "El artículo está definido para usarse solo en ventas.",
                                ObjetoResultado = this
                            };

                return resultado;
            }

            // The localizer performs the actual link to a purchase order line. Only its Resultado
            // and Motivo are read here.
            var enlace = localizador.RelacionarConLineaDeCompra(linea);

            if (enlace.Resultado)
            {
                resultado =
                    new ResultadoCambioEstado()
                    {
                        Resultado = true,
                        Motivo = string.Empty,
                        ObjetoResultado = new RelacionadoConPedidoDeCompra()
                    };
            }
            else
            {
                // On failure the state is unchanged, and the localizer's reason is appended after
                // a header line and a blank line.
                resultado =
                    new ResultadoCambioEstado()
                    {
                        Resultado = false,
                        Motivo =
                            @"No se ha podido realizar el cambio de estado" + Environment.NewLine + Environment.NewLine +
                            enlace.Motivo,
                        ObjetoResultado = this
                    };
            }

            return resultado;
        }


        public override IResultadoCambioEstado _CambiarEstadoA_StockDisponible(_Extension_Lin_PV linea)
        {
            ResultadoCambioEstado resultado;
            // Equal values count as enough stock. For example, stock 10 against 8 units succeeds
            // with StockDisponible, while stock 5 against 8 fails with "Sin stock".
            if (linea._Get_Stock_Articulo_Linea() >= linea._Unidades_d_pedivees)
            {
                resultado = new ResultadoCambioEstado()
                            {
                                Resultado = true,
                                Motivo = string.Empty,
                                ObjetoResultado = new StockDisponible()
                            };
            }
            else
            {
                // On failure the result holds a new PedirAlProveedor rather than this instance, so
                // the state stays the same kind but is a fresh object.
                resultado = new ResultadoCambioEstado()
                            {
                                Resultado = false,
                                Motivo = @"Sin stock",
                                ObjetoResultado = new PedirAlProveedor()
                            };
            }

            return resultado;
        }
    }
}
