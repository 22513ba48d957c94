/*
 * Abstract base for operations on a Montaje: it keeps the assembly passed to the constructor for
 * subclasses, which supply _Execute and _GetQuery, and implements the dispose pattern.
 */
using System;
using brinoria.interficies;

namespace brinoria.serie.Clases
{
    public abstract class OperacionDeMontajes : IOperacion
    {
        protected Montaje _oMontaje;

        protected OperacionDeMontajes() {}

        protected OperacionDeMontajes(Montaje toMontaje) : this()
        {
            _oMontaje = toMontaje;
        }

        #region IOperacion Members

        public abstract bool _Execute();
        public abstract string _GetQuery();

        #endregion

        #region IDisposable Members

        private bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose clears _oMontaje; the finalizer passes false and touches
        /// nothing, and disposed is set either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    _oMontaje = null;
                }
            }
            disposed = true;
        }

        ~OperacionDeMontajes()
        {
            Dispose(false);
        }

        #endregion
    }
}
