using System;
using System.Diagnostics.CodeAnalysis;
using CallaBex.S50.TalteTix.DataAccess;

namespace CallaBex.S50.TalteTix.Negocio
{
    /// <summary>
    /// Thin wrapper over SXPSincroDA for sinclog records. Dispose it to release the data-access
    /// object.
    /// </summary>
    public class SXPSincroBU : IDisposable
    {
        private SXPSincroDA _oSincroDA;

        public SXPSincroBU()
        {
            _oSincroDA = new SXPSincroDA();
        }

        /// <summary>
        /// The finalizer passes false, so the managed data-access object is not touched from the
        /// finalizer thread.
        /// </summary>
        ~SXPSincroBU()
        {
            Dispose(false);
        }

        #region Métodos para gestionar el registro de sinclog
        /// <summary>
        /// Crea un registro en la tabla sinclog y devuelve su GUID
        /// </summary>
        public string CrearRegistroSinclog(ResultadoSincronizacion resultado, string codigoEmpresa, string descripcion)
        {
            // The returned GUID is the key that the later update, state and hash calls expect.
            return _oSincroDA.CrearRegistroSinclog(resultado, codigoEmpresa, descripcion);
        }

        /// <summary>
        /// Actualiza un registro en la tabla sinclog y recoge los campos recibidos en la respuesta
        /// </summary>
        public void ActualizarRegistroSinclog(string guidRegistro, string attachmentId, string synctaskId)
        {
            _oSincroDA.ActualizarRegistroSinclog(guidRegistro, attachmentId, synctaskId);
        }

        public void ActualizarEstadoRegistroSinclog(string guidRegistro, int estado, string responseJson)
        {
            _oSincroDA.ActualizarEstadoRegistroSinclog(guidRegistro, estado, responseJson);
        }

        public void InsertarHashEnSinclog(string guidRegistro, string hash)
        {
            _oSincroDA.InsertarHashEnSinclog(guidRegistro, hash);
        }
        
        public string LeerHashDeSinclog(string guidRegistro)
        {
            return _oSincroDA.LeerHashDeSinclog(guidRegistro);
        }
        #endregion

        /// <summary>
        /// Devuelve el código del usuario administrador si existe, en caso de no existir devuelve null
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string GetAdmin(string empresa = null)
        {
            return _oSincroDA.GetAdmin(empresa);
        }

        #region IDisposable
        private bool _disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls harmless.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Liberar recursos administrados
                    if (_oSincroDA != null)
                    {
                        _oSincroDA.Dispose();
                        _oSincroDA = null;
                    }
                }
                _disposedValue = true;
            }
        }
        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método "Dispose(bool disposing)".
            Dispose(disposing: true);
            // Cleanup is already done, so finalization is skipped.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
