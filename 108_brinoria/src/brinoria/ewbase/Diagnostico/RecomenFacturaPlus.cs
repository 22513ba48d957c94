/*
 * Runs a fixed set of configuration checks and reports, for each one, whether a setting is
 * switched on. Ejecutar calls the private check methods in a fixed order and gathers what they
 * return into one list. Every check method reads either a named variable through
 * EW_GLOBAL._GetVariable, converted with Convert.ToBoolean, or a boolean property of
 * EW_GLOBAL._Empresa. It then builds a ResultadoPruebaDiagnostica with the Configuracion category
 * and a shared Nombre. A true value yields Correcto and false yields Warning, and no check
 * produces any other outcome. The checks hold no state in this class, so they do not depend on one
 * another.
 */
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.global;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.ewbase.Diagnostico
{
    /// <summary>
    /// Derives from PruebaDiagnostica, hands it the test's category, title and description through
    /// the base constructor, and overrides Ejecutar to supply the individual results.
    /// </summary>
    public class RecomenFacturaPlus : PruebaDiagnostica
    {
        /// <summary>
        /// Builds the result list eagerly: every listed check runs as soon as Ejecutar is called,
        /// in the order written, and the list keeps that order. Settings are read afresh on each
        /// call, and nothing is cached between calls. If any conversion throws, the exception
        /// leaves Ejecutar and no list is returned at all.
        /// </summary>
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            // Each entry is a direct method call, so the entry's position here is its position in
            // the output. CrearFacturaEntregaACuentaClientes comes last even though its method
            // sits among the delivery-on-account checks.
            return new List<IResultadoPruebaDiagnostica>
            {
                ListasPreviasActivadasMantenimientos(),
                ListasPreviasActivadasDocumentos(), TrabajarConSeriesDocumentos(), PesentarDireccionDocumentoVenta(),
                PreciosAPartirDescuentosEscalados(), EntregaACuentaClientes(), EntregaACuentaProveedores(),
                VisualizarExistenciasStock(), InsertarNumPedidoYFechaEnComentarioAlTraspasar(),
                EnviarUnEmailImpresionMasivaCliente(), CuadrarFacturasCompra(),
                EnviarUnEmailImpresionMasivaProveedor(), PermitirContadorFacturasCompra(), PararEnColumnaDefinicion(),
                Poner1UnidadDefectoEnUnidadesCajas(), PararEnCantidadPrecioYDescuento(),
                TraspasarPortesEnTraspasosDocumentos(),CrearFacturaEntregaACuentaClientes()
            };
        }

        /// <summary>
        /// The category, title and description given here describe the test as a whole to the base
        /// class. The results built below set their own Categoria, Nombre and Descripcion on each
        /// item.
        /// </summary>
        public RecomenFacturaPlus() : base(TipoCategoriaPruebaDiagnostica.Configuracion,
            "Recomendación para usuarios origen FacturaPlus ",
            "Se realizan comprobaciones para verificar las recomendaciones de uso en "+ "FacturaPlus.")
        {
        }

        /// <summary>
        /// Shared shape of every check: read one setting, wrap it in a result whose Descripcion
        /// states what is checked, then set Resultado from the setting.
        /// </summary>
        private IResultadoPruebaDiagnostica ListasPreviasActivadasMantenimientos()
        {
            // Convert.ToBoolean returns false for null and accepts "true" or "false" in any letter
            // case. Any other text throws FormatException, which nothing here catches, so it ends
            // the whole Ejecutar call. Unlike most checks, this one passes a second argument,
            // false, to _GetVariable, and its effect is decided inside that method.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con listas previas en mantenimientos."
            };
            // Only two outcomes are possible: a setting that is switched off is reported as
            // Warning and never as an error, so the result is purely advisory.
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;

            return resultado;
        }
        private IResultadoPruebaDiagnostica ListasPreviasActivadasDocumentos()
        {
            // Reads the document-side counterpart of the maintenance setting above. It passes the
            // same second argument and follows the same null and text conversion rules.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVD", false));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con listas previas en documentos."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica TrabajarConSeriesDocumentos()
        {
            // Both variables must be true. Because && stops at the first false operand, wl_Serfact
            // is not read when wl_Factser is false. Example: wl_Factser true and wl_Serfact false
            // gives Warning, and both true gives Correcto.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) &&
                       Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con series en documentos (Albaranes y/o Facturas)."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica PesentarDireccionDocumentoVenta()
        {
            // No second argument is passed here. The value still goes through Convert.ToBoolean,
            // so a null result reads as false and is reported as Warning.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albenv"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con presentar direcciones en documentos de venta."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica PreciosAPartirDescuentosEscalados()
        {
            // The same conversion rules apply as in the other variable-based checks. A stored
            // boolean true, or the text "True", gives Correcto.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escalado"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que aplica precios a partir de descuentos escalados."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica EntregaACuentaClientes()
        {
            // Customer-side setting. Its supplier counterpart, wl_entfacp, is read separately in
            // EntregaACuentaProveedores, so the two can report different outcomes.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con entregas a cuenta desde ficha de clientes."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica EntregaACuentaProveedores()
        {
            // Supplier-side mirror of EntregaACuentaClientes. Only the variable name and the
            // Descripcion differ, so a change to one should usually be matched in the other.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con entregas a cuenta desde ficha de proveedores."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }
        private IResultadoPruebaDiagnostica CrearFacturaEntregaACuentaClientes()
        {
            // Reads wl_fac_ent_cli independently of wl_entfac. Delivery on account can therefore
            // be reported as on while invoice creation for it is reported as off, or the other way
            // round.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fac_ent_cli"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que pueda crear facturas de gestión para entregas a cuenta desde la ficha del cliente."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica VisualizarExistenciasStock()
        {
            // The single variable covers both sales and purchases, as the Descripcion says. One
            // result reports both sides, and there is no separate check for each.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_exis"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con visualizar existencias/stock en ventas y compras."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica OrdenarFacturaVentaPorFechaAlbaran()
        {
            // Same pattern with wl_fimpfe. Correcto here means the setting reads true. The
            // Descripcion ties that to ordering general invoicing of delivery notes by
            // delivery-note date.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fimpfe"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que el orden de la facturación general de albaranes es por fecha de albarán."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica InsertarNumPedidoYFechaEnComentarioAlTraspasar()
        {
            // A true wl_coment gives Correcto. Like every variable read here, a value that cannot
            // be converted to a boolean throws instead of producing a result.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_coment"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que trabaje con insertar Nº Pedido y Fecha como comentario al traspasar."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica EnviarUnEmailImpresionMasivaCliente()
        {
            // Customer half of a pair with EnviarUnEmailImpresionMasivaProveedor. Each half reads
            // its own variable, wl_envmailcl here and wl_envmailpr there, and yields its own
            // result.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_envmailcl"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que trabaje con envío de un solo email por cliente en impresión masiva de documentos."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica PreguntarParaActualizarTarifasProveedor()
        {
            // Reads wl_actrefl under the same conversion rules. Null counts as off and gives
            // Warning.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_actrefl"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con pregunta para actualizar tarifas de proveedor."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }
        private IResultadoPruebaDiagnostica CuadrarFacturasCompra()
        {
            // Correcto when wl_factcom is true. The Descripcion presents that as manual balancing
            // of purchase invoices.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factcom"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que trabaje con cuadre manual de facturas de compra."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }
        private IResultadoPruebaDiagnostica EnviarUnEmailImpresionMasivaProveedor()
        {
            // Supplier half of the single-email pair. If customers and suppliers should share one
            // rule, both variables have to be set.
            var flag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_envmailpr"));
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que trabaje con envío de un solo email por proveedor en impresión masiva de documentos."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica PermitirContadorFacturasCompra()
        {
            // From here on, values come from properties of EW_GLOBAL._Empresa and are used
            // directly as booleans. No Convert.ToBoolean step is involved, so these checks cannot
            // raise a FormatException from conversion.
            var flag = EW_GLOBAL._Empresa._FlagFactuCom;
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion = "Comprueba que trabaje con contador en facturas de compras."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }

        private IResultadoPruebaDiagnostica PararEnColumnaDefinicion()
        {
            // The property read is _FlagsPrecios, while the Descripcion speaks of stopping at the
            // definition column. Correcto follows that property alone.
            var flag = EW_GLOBAL._Empresa._FlagsPrecios;
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que trabaje con parada en la columna definición de las líneas de documentos."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }
        private IResultadoPruebaDiagnostica Poner1UnidadDefectoEnUnidadesCajas()
        {
            // Correcto when _InformarUnidadesDefecto is true. Per the Descripcion, document lines
            // then start with one unit in the units or boxes column.
            var flag = EW_GLOBAL._Empresa._InformarUnidadesDefecto;
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que en las líneas de documentos se ponga 1 unidad para la columna unidades/cajas."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }
        private IResultadoPruebaDiagnostica PararEnCantidadPrecioYDescuento()
        {
            // All three TPV stop flags must be true, and && stops reading at the first false one.
            // Example: cantidad true, precio true, descuento false gives Warning, and only true,
            // true, true gives Correcto. A single combined result cannot show which of the three
            // is off.
            var flag = EW_GLOBAL._Empresa._ConfigTPV._PararEnCantidad &&
                       EW_GLOBAL._Empresa._ConfigTPV._PararEnPrecio &&
                       EW_GLOBAL._Empresa._ConfigTPV._PararEnDescuento;
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que trabaje con parada en cantidad, precio y en descuento."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }
        private IResultadoPruebaDiagnostica TraspasarPortesEnTraspasosDocumentos()
        {
            // Reads _TraspasarPortes straight from the company object. True means carriage charges
            // go along when documents are transferred, and it gives Correcto. False gives Warning.
            var flag = EW_GLOBAL._Empresa._TraspasarPortes;
            IResultadoPruebaDiagnostica resultado = new ResultadoPruebaDiagnostica
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen FacturaPlus",
                Descripcion =
                    "Comprueba que trabaje con traspaso de los portes al traspasar los documentos."
            };
            if (flag)
            {
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            return resultado;
        }
    }
}
