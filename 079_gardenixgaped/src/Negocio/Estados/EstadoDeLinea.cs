/*
 * Provides the base for the states of an order line, each identified by a code and a name. Every
 * transition method returns a ResultadoCambioEstado whose ObjetoResultado is the state to move to.
 * By default it refuses with a message and returns the current instance, so callers can assign
 * ObjetoResultado back without losing the state. Only the move to SinEstado succeeds by default,
 * and subclasses override the transitions they allow. Equality compares codes alone, so two
 * separate instances of the same state count as equal.
 */
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using System;

namespace gardenix.gaped.Negocio.Estados
{
    /// <summary>
    /// A value type: a copy taken after unboxing it from IResultadoCambioEstado is independent of
    /// the original.
    /// </summary>
    public struct ResultadoCambioEstado : IResultadoCambioEstado
    {
        public bool Resultado { get; set; }
        public string Motivo { get; set; }

        public object ObjetoResultado { get; set; }
    }

    public abstract class EstadoDeLinea : IEstado, IEquatable<IEstado>
    {
        private readonly string _cCodigo;
        private readonly string _cNombre;
        private Mantes.estados _oManteEstado;

        public string Codigo
        {
            get
            {
                return this._cCodigo;
            }
        }

        public string Nombre
        {
            get
            {
                return this._cNombre;
            }
        }

        /// <summary>
        /// Being private, it keeps derived states from being built without a code and a name.
        /// </summary>
        private EstadoDeLinea()
        {
            
        }

        public EstadoDeLinea(string codigo, string nombre)
        {
            this._cCodigo = codigo;
            this._cNombre = nombre;
        }

        /// <summary>
        /// Code and name come from the maintained record, which is also stored.
        /// </summary>
        public EstadoDeLinea(Mantes.estados estado) : this(estado._Codigo, estado._Nombre)
        {
            this._oManteEstado = estado;
        }

        /// <summary>
        /// Refusal keeps the line in its current state, because ObjetoResultado is this instance.
        /// </summary>
        public virtual IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
        {
            return new ResultadoCambioEstado()
            {
                Resultado=false,
                Motivo="El estado de la línea no permite el cambio de unidades.",
                ObjetoResultado = this,
            };
        }

        /// <summary>
        /// Returns the default struct: Resultado false, Motivo null and ObjetoResultado null, so a
        /// caller that casts ObjetoResultado to IEstado gets null.
        /// </summary>
        public virtual IResultadoCambioEstado _CambiarArticulo(_Extension_Lin_PV linea, string nuevoArticulo)
        {
            return new ResultadoCambioEstado();
        }

        public virtual IResultadoCambioEstado _PuedoCambiarArticulo()
        {
            return new ResultadoCambioEstado()
            {
                Resultado = false,
                Motivo = "El estado de la línea no permite el cambio de artículo.",
                ObjetoResultado = this,
            };
        }

        /// <summary>
        /// This is the only transition the base class allows; it returns a fresh SinEstado.
        /// </summary>
        public virtual IResultadoCambioEstado _CambiarEstadoA_SinEstado()
        {
            return new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = "",
                ObjetoResultado = new SinEstado(),
            };
        }

        public virtual IResultadoCambioEstado _CambiarEstadoA_PedirAlProveedor()
        {
            return this.CrearErrorDeCambioDeEstado("Pedir al proveedor (PP)");
        }
        public virtual IResultadoCambioEstado _CambiarEstadoA_ProductoEnProduccion()
        {
            return this.CrearErrorDeCambioDeEstado("Producto en producción (PR)");
        }
        public virtual IResultadoCambioEstado _CambiarEstadoA_RelacionadoConPedidoDeCompra(_Extension_Lin_PV linea)
        {
            return this.CrearErrorDeCambioDeEstado("Relacionado con pedido de compra (PC)");
        }
        public virtual IResultadoCambioEstado _CambiarEstadoA_PendienteDeEntrega()
        {
            return this.CrearErrorDeCambioDeEstado("Pendiente de entrega (PE)");
        }
        public virtual IResultadoCambioEstado _CambiarEstadoA_StockDisponible()
        {
            return this.CrearErrorDeCambioDeEstado("Disponible (DI)");
        }
        /// <summary>
        /// The line is ignored and the call goes to the parameterless overload, so a subclass that
        /// overrides only that overload changes both.
        /// </summary>
        public virtual IResultadoCambioEstado _CambiarEstadoA_StockDisponible(_Extension_Lin_PV linea)
        {
            return this._CambiarEstadoA_StockDisponible();
        }
        public virtual IResultadoCambioEstado _CambiarEstadoA_StockReservado()
        {
            return this.CrearErrorDeCambioDeEstado("Reservado (RE)");
        }
        public virtual IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
        {
            return this.CrearErrorDeCambioDeEstado("Anulada (AN)");
        }
        public virtual IResultadoCambioEstado _CambiarEstadoA_Servida()
        {
            return this.CrearErrorDeCambioDeEstado("Servida (SV)");
        }
        public virtual IResultadoCambioEstado _CambiarEstadoA_Facturada()
        {
            return this.CrearErrorDeCambioDeEstado("Facturada (FA)");
        }

        public override string ToString()
        {
            // For example, name "Servida" with code "SV" gives "Servida (SV)", while a blank code
            // gives "Servida " with a trailing space.
            var codigo = string.IsNullOrWhiteSpace(this.Codigo)?"": "(" + this.Codigo + ")";
            return this.Nombre + " " + codigo;
        }

        private IResultadoCambioEstado CrearErrorDeCambioDeEstado(string linteralDestino)
        {
            // For example, "No se puede cambiar del estado 'Servida (SV)' al estado 'Anulada
            // (AN)'.", which callers can show directly.
            string motivo = "No se puede cambiar del estado '" + this.ToString() + "' al estado '" + linteralDestino + "'.";
            return new ResultadoCambioEstado()
            {
                Resultado=false,
                Motivo = motivo,
                ObjetoResultado = this,
            };
        }

        public bool Equals(IEstado other)
        {
            if (other == null)
                return false;

            // Ordinal, case-sensitive comparison of codes only; names are ignored, and a null
            // other gives false.
            return StringComparer.Ordinal.Equals(this.Codigo, other.Codigo);
        }
    }
    
}
