/*
 * Keeps the current state of one sales-order line and forwards each operation to that state
 * object. It then stores the state object returned in ObjetoResultado. Every change goes through a
 * private setter, which compares old and new states. On a real change it may move the line
 * automatically to RelacionadoConPedidoDeCompra when the configuration is automatic and the line
 * is in PedirAlProveedor. _Calcular_Estado recomputes the state from units, and the relation and
 * stock-available transitions also write the new code into the line and save its document. _Linia
 * must be set before calculating or running automatic operations, because those paths read it.
 */
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using System;

namespace gardenix.gaped.Negocio.Estados
{
    public class GestorDeEstados
    {
        /// <summary>
        /// Estado del gaped
        /// </summary>
        private IEstado _oEstadoActual = new SinEstado();

        /// <summary>
        /// Linia del gaped asociada
        /// </summary>
        Clases._Extension_Lin_PV linia;

        public _Extension_Lin_PV _Linia 
        { 
            get 
            { 
                return this.linia; 
            } 
            set 
            { 
                this.linia = value; 
            } 
        }

        /// <summary>
        /// Gestiona el estado
        /// </summary>
        private IEstado _EstadoActual
        {
            get
            {
                return this._oEstadoActual;
            }
            set
            {
                // Si el estado actual era el mismo no se ha producido ninguna alteración
                bool changed = !this._oEstadoActual.Equals(value);
                this._oEstadoActual = value;

                // Se pueden ejecutar operaciones automáticas si cambiamos de estado
                EjecutarOperacionesAutomaticas(changed);
            }
        }

        /// <summary>
        /// estamos borrando a conciencia una relacion para estar en stock disponible (despues de ejecuta save de linka y la evento de al gaped temrina borrando una relacion)
        /// </summary>
        internal bool _borrandoRelacion=false;

        /// <summary>
        /// Ejecuta operaciones automáticas depen en funcion de los parámatros
        /// </summary>
        /// <param name="changed"> En caso de haber cambiado de estado</param>
        private void EjecutarOperacionesAutomaticas(bool changed)
        {
            // Short-circuit order matters: TengoLinea runs before the checks that read _Linia, so
            // a missing line stops evaluation before any of them is reached.
            if (changed && this.TrabajoEnAutomatico() && this.TengoLinea() && this.EstadoPP() && this.NoEstamosCargandoElDocumento() && this.NoEsUnArticuloEscandallo())
            {
                // While states are being checked, the relation runs even if a relation is being
                // deleted.
                if (GAPED.ComprobandoEstados)
                    _CambiarEstadoA_RelacionadoConPedidoDeCompra(this.linia);
                else
                    if(!_borrandoRelacion)
                        _CambiarEstadoA_RelacionadoConPedidoDeCompra(this.linia);
            }
        }
        /// <summary>
        /// Si es obveVanLinPED y tiene articulo de escandallo no toca nada de estados, simplemente dejamos el estado que viene.
        /// </summary>
        /// <returns></returns>
        private bool NoEsUnArticuloEscandallo()
        {
            bool noEsEscandallo = true;
            // Lines whose document is not an obveVanLinPED always count as not being escandallo.
            var linDocVenta = this._Linia._LineaDocumento as brinoria.docsven.obveVanLinPED;
            if (linDocVenta != null)
            {
                // A code ending in "TYC", or starting or ending with "AMP", leaves the result
                // true; any other code counts as escandallo unless it is blank, so "XYZ" blocks
                // automation and "ABCTYC" does not.
                if (!(linDocVenta._Escandal.TrimEnd().EndsWith("TYC") || linDocVenta._Escandal.TrimEnd().StartsWith("AMP") || linDocVenta._Escandal.TrimEnd().EndsWith("AMP")))
                    noEsEscandallo = string.IsNullOrWhiteSpace(linDocVenta._Escandal);
            }
            return noEsEscandallo;
        }

        private bool NoEstamosCargandoElDocumento()
        {
            // Automation is suppressed while the parent document is loading.
            return _Linia._Parent._bIsLoading == false;
        }

        /// <summary>
        /// Son Operaciones que solo pueden ejecutarse en automático
        /// </summary>
        /// <returns></returns>
        private bool TrabajoEnAutomatico()
        {
            return GAPED._GAPedConfig._TipoRelacion == Enums.FormaRelacion.Automatica;
        }

        /// <summary>
        /// Estado pedir al proveedor
        /// </summary>
        /// <returns></returns>
        private bool EstadoPP()
        {
            // Compares with ==, which is ordinal and case-sensitive for strings.
            return this._EstadoActual.Codigo == PedirAlProveedor.CODIGO;
        }


        /// <summary>
        /// La línea no está en el aire
        /// </summary>
        /// <returns></returns>
        private bool TengoLinea()
        {
            return (this.linia != null);
        }

        /// <summary>
        /// Codigo del estado actual
        /// </summary>
        public string CodigoEstado
        {
            get
            {
                return this._EstadoActual.Codigo;
            }
        }
        public IEstado _AsignarUnidades(decimal nuevasUnidades)
        {
            // The new units are passed as the difference argument of _Calcular_Estado.
            this._Calcular_Estado(nuevasUnidades);
            return this._EstadoActual;
        }

        /// <summary>
        /// Asigna el Articulo a la palabra que corresponda y retorna el estado actual.
        /// </summary>
        /// <param name="articulo"></param>
        /// <returns></returns>
        public IEstado _AsignarArticulo(string articulo)
        {
            // The state is recomputed from the line's current unit count through the parameterless
            // _Calcular_Estado.
            this._Calcular_Estado();
            return this._EstadoActual;
        }

        /// <summary>
        /// Determina si puedo cambiar de artículo
        /// </summary>
        public IResultadoCambioEstado _PuedoCambiarArticulo()
        {
            return this._EstadoActual._PuedoCambiarArticulo();
        }

        /// <summary>
        /// Pedir producto a proveedor sin cegar ECDESTO
        /// </summary>
        public IResultadoCambioEstado _GenerarPedidoCompra()
        {
            // The result is returned but not stored, so the manager's state stays unchanged; the
            // cast throws if the current state does not derive from EstadoDeLinea.
            return ((EstadoDeLinea)this._EstadoActual)._CambiarEstadoA_PendienteDeEntrega();
        }

        public IEstado _Calcular_Estado()
        {
            // The line's whole unit count is used as the difference.
            var unidades = linia._LineaDocumento._Unidades;
            return _Calcular_Estado(unidades);
        }


        public IEstado _Calcular_Estado(decimal unitatsDiferencia)
        {
            

            // Checks run in order: a line that cannot be calculated goes to StockDisponible, a
            // blank article goes to SinEstado, and only otherwise does the state decide.
            if (!_Linia._PuedoCalcularEstado())
            {
                _EstadoActual = new StockDisponible();
            }
            else if (String.IsNullOrWhiteSpace(_Linia._LineaDocumento._Articulo))
            {
                _EstadoActual = new SinEstado();
            }
            else
            {
                // Unboxing throws InvalidCastException if a state returns a different
                // IResultadoCambioEstado implementation.
                var resultadoCambioEstado = (ResultadoCambioEstado)_EstadoActual._CambiarUnidades(_Linia, unitatsDiferencia);

                // A refused change keeps the current state.
                if (resultadoCambioEstado.Resultado)
                    _EstadoActual = (IEstado)resultadoCambioEstado.ObjetoResultado;

                // Any non-blank message, even after success, goes to the parent's _Mensaje_Error;
                // a blank message leaves an earlier message in place.
                if (!String.IsNullOrWhiteSpace(resultadoCambioEstado.Motivo))
                    _Linia._Parent._Mensaje_Error = resultadoCambioEstado.Motivo;

            }

            return _EstadoActual;
        }

        /// <summary>
        /// Retorna un nuevo estado a partir de un código
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        private IEstado GetEstadoPorCodigo(string codigo)
        {
            // Builds a fresh instance for a code; unlike _SetEstadoPorCodigo it has no "NA" case,
            // so "NA" maps to SinEstado here.
            IEstado estado = null;

            switch (codigo)
            {
                case PedirAlProveedor.CODIGO:
                    estado = new PedirAlProveedor();
                    break;
                case ProductoEnProduccion.CODIGO:
                    estado = new ProductoEnProduccion();
                    break;
                case RelacionadoConPedidoDeCompra.CODIGO:
                    estado = new RelacionadoConPedidoDeCompra();
                    break;
                case PendienteDeEntrega.CODIGO:
                    estado = new PendienteDeEntrega();
                    break;
                case StockDisponible.CODIGO:
                    estado = new StockDisponible();
                    break;
                case StockReservado.CODIGO:
                    estado = new StockReservado();
                    break;
                case "AN":
                    estado = new Anulada();
                    break;
                case Servida.CODIGO:
                    estado = new Servida();
                    break;
                case Facturada.CODIGO:
                    estado = new Facturada();
                    break;
                default:
                    estado = new SinEstado();
                    break;
            }

            return estado;
        }

        /// <summary>
        /// Selecciona el estado de la linia a partir del código que se le pase por parámetros
        /// </summary>
        /// <param name="codigo"></param>
        public void _SetEstadoPorCodigo(string codigo)
        {
            
            // Every branch assigns through the setter, so setting "PP" can start the automatic
            // relation at once; null or unknown codes fall to SinEstado.
            switch (codigo)
            {
                case PedirAlProveedor.CODIGO:

                    this._EstadoActual = new PedirAlProveedor();
                    break;
                case ProductoEnProduccion.CODIGO:

                    this._EstadoActual = new ProductoEnProduccion();
                    break;
                case RelacionadoConPedidoDeCompra.CODIGO:

                    this._EstadoActual = new RelacionadoConPedidoDeCompra();
                    break;
                case PendienteDeEntrega.CODIGO:

                    this._EstadoActual = new PendienteDeEntrega();
                    break;
                case StockDisponible.CODIGO:

                    this._EstadoActual = new StockDisponible();
                    break;
                case StockReservado.CODIGO:

                    this._EstadoActual = new StockReservado();
                    break;
                case "AN":

                    this._EstadoActual = new Anulada();
                    break;
                case Servida.CODIGO:

                    this._EstadoActual = new Servida();
                    break;
                case Facturada.CODIGO:

                    this._EstadoActual = new Facturada();
                    break;
                // "NA" selects NoCalcularEstado.
                case "NA":

                    this._EstadoActual = new NoCalcularEstado();
                    break;
                default:

                    this._EstadoActual = new SinEstado();
                    break;
                    
            }
        }

        public IResultadoCambioEstado _CambiarEstadoA_Servida()
        {
            var resultado = this._EstadoActual._CambiarEstadoA_Servida();
            // Assigned without checking Resultado; a refusal returns the same state, so the setter
            // sees no change.
            this._EstadoActual = (IEstado)resultado.ObjetoResultado;
            return resultado;
        }

        public IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
        {
            var resultado = this._EstadoActual._CambiarEstadoA_Anulada(linea);
            this._EstadoActual = (IEstado)resultado.ObjetoResultado;
            return resultado;
        }

        public IResultadoCambioEstado _CambiarEstadoA_RelacionadoConPedidoDeCompra(_Extension_Lin_PV linea)
        {
            var resultado = this._EstadoActual._CambiarEstadoA_RelacionadoConPedidoDeCompra(linea);
            var newEstado = (IEstado)resultado.ObjetoResultado;
            // Only a real change is stored, copied into _Estado_d_pedivees and saved; the cast
            // throws if the line document is not an obveVanLinPED.
            if (!newEstado.Equals(this._EstadoActual))
            {
                this._EstadoActual = newEstado;
                // The code is copied after the setter runs, so the saved code is the state the
                // line holds once any automatic operations have run.
                linea._Estado_d_pedivees = this._EstadoActual.Codigo;
                ((brinoria.docsven.obveVanLinPED)linea._LineaDocumento)._Save();
            }
            return resultado;
        }

        public IResultadoCambioEstado _CambiarEstadoA_StockDisponible(_Extension_Lin_PV linea)
        {
            var resultado = this._EstadoActual._CambiarEstadoA_StockDisponible(linea);
            var newEstado = (IEstado)resultado.ObjetoResultado;
            // Same store, copy and save sequence as the relation transition, and it has the same
            // document-type requirement.
            if (!newEstado.Equals(this._EstadoActual))
            {
                this._EstadoActual = newEstado;
                linea._Estado_d_pedivees = this._EstadoActual.Codigo;
                ((brinoria.docsven.obveVanLinPED)linea._LineaDocumento)._Save();
            }
            return resultado;
        }


        /// <summary>
        /// Cambia de estado forzadamente
        /// </summary>
        /// <param name="nuevoEstado"></param>
        public IEstado _CambiarEstadoA(string nuevoEstado)
        {
            // Codes other than blank, "SV" and "DI" keep this default result, so the state does
            // not change.
            var resultado = new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = "",
                ObjetoResultado = this._EstadoActual,
            };

            if (string.IsNullOrWhiteSpace(nuevoEstado))
            {
                resultado = (ResultadoCambioEstado)this._EstadoActual._CambiarEstadoA_SinEstado();
            }

            if (nuevoEstado == Servida.CODIGO)
            {
                resultado = (ResultadoCambioEstado)this._EstadoActual._CambiarEstadoA_Servida();
            }

            if (nuevoEstado == StockDisponible.CODIGO)
            {
                // Calls the parameterless transition, so states that override only the line
                // overload do not take part here.
                resultado = (ResultadoCambioEstado)this._EstadoActual._CambiarEstadoA_StockDisponible();
            }

            
            // Refused transitions return the current state, so the assignment then reports no
            // change.
            this._EstadoActual = (IEstado)resultado.ObjetoResultado;
            return this._EstadoActual;

        }

        public virtual IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
        {
            var resultado = (ResultadoCambioEstado)this._EstadoActual._CambiarUnidades(linea, unidadesDiferencia);
            this._EstadoActual = (IEstado)resultado.ObjetoResultado;
            // resultado is a local copy of the struct, so this sets ObjetoResultado only in the
            // returned copy, which is boxed again for the interface.
            resultado.ObjetoResultado = this._EstadoActual;

            return resultado;
        }


    }
}
