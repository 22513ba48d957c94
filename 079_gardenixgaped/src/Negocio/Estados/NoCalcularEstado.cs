/*
 * A line state with empty code and name that accepts every transition request, always with
 * Resultado true and an empty Motivo. Nearly every request leaves the line on this same object
 * through one private helper, and none of them reads the line or the arguments passed in. The move
 * to served is the only exception: it produces a new Servida.
 */
using System;
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.articulo;
using brinoria.ewbase;

namespace gardenix.gaped.Negocio.Estados
{
    public class NoCalcularEstado : IEstado, IEquatable<IEstado>
    {
        public string Codigo
        {
            get { return string.Empty; }
        }

        public string Nombre
        {
            get { return string.Empty; }
        }

        public IResultadoCambioEstado _CambiarArticulo(_Extension_Lin_PV linea, string nuevoArticulo)
        {
            return ResultadoCambiEstado();
        }

        public IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
        {
            return ResultadoCambiEstado();
        }

        public IResultadoCambioEstado _CambiarEstadoA_RelacionadoConPedidoDeCompra(_Extension_Lin_PV linea)
        {
            return ResultadoCambiEstado();
        }

        /// <summary>
        /// This is the only transition that changes the state: serving the line switches it to a
        /// fresh Servida.
        /// </summary>
        public IResultadoCambioEstado _CambiarEstadoA_Servida()
        {
            return new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = string.Empty,
                ObjetoResultado = new Servida()
            };
        }

        public IResultadoCambioEstado _CambiarEstadoA_SinEstado()
        {
            return ResultadoCambiEstado();
        }

        public IResultadoCambioEstado _CambiarEstadoA_StockDisponible()
        {
            return ResultadoCambiEstado();
        }

        public IResultadoCambioEstado _CambiarEstadoA_StockDisponible(_Extension_Lin_PV linea)
        {
            return ResultadoCambiEstado();
        }

        public IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
        {
            return ResultadoCambiEstado();
        }

        public IResultadoCambioEstado _PuedoCambiarArticulo()
        {
            return ResultadoCambiEstado();
        }

        public IResultadoCambioEstado _CambiarEstadoA_PendienteDeEntrega()
        {
            return ResultadoCambiEstado();
        }

        /// <summary>
        /// This is the shared success result. It carries no reason and returns this instance as the
        /// resulting state, so the line keeps this state.
        /// </summary>
        private IResultadoCambioEstado ResultadoCambiEstado()
        {
            return new ResultadoCambioEstado()
            {
                Resultado = true,
                Motivo = string.Empty,
                ObjetoResultado = this
            };
        }

        /// <summary>
        /// Equality compares Codigo with a case-sensitive ordinal comparison, and a null other is
        /// never equal.
        /// </summary>
        public bool Equals(IEstado other)
        {
            if (other == null) return false;

            return StringComparer.Ordinal.Equals(Codigo, other.Codigo);
        }
    }
}
