/*
 * Abstract base for operations on one Serie: derived classes implement _Execute and _GetQuery, and
 * pass the Serie to the protected constructor, which keeps it in _oSerie for them.
 */
using System;
using brinoria.db;
using brinoria.functions;
using brinoria.global;

// U-SERIES

namespace brinoria.serie.Clases
{
    /// <summary>
    /// Atencion: Si creas una clase derivada de esta, hazlo en dat. En el constructor debes especificar la serie
    /// </summary>
    public abstract class OperacionDeSeries : brinoria.interficies.IOperacion, brinoria.interficies.IQueryOperacion, IDisposable
    {    
        protected Serie _oSerie;

        public abstract bool _Execute();

        public abstract string _GetQuery();

        protected OperacionDeSeries()
        {

        }
        
        protected OperacionDeSeries(Serie toSerie)
            : this()
        {
            this._oSerie = toSerie;
        }

        #region Liberar recursos
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;

        /// <summary>
        /// Drops the Serie reference only on an explicit Dispose. The disposed flag makes repeat
        /// calls do nothing, and the finalizer passes false so it never touches _oSerie.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    _oSerie = null;
                }
            }
            disposed = true;
        }

        ~OperacionDeSeries()
        {
            Dispose(false);
        }
        #endregion
    }
}
