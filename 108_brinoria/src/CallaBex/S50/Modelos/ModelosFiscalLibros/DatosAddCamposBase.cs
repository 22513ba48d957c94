using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros
{
    /// <summary>
    /// Implementación base de los campos, uniones y condiciones a añadir a una consulta
    /// </summary>
    public class DatosAddCamposBase : IDatosAddCampos, IDisposable
    {
        #region Variables privadas
        /// <summary>
        /// These lists are created lazily on first read, so the properties never return null.
        /// </summary>
        private List<string> lstCampos;
        private List<string> lstTablaJoins;
        private List<string> lstWhere;
        private List<string> lstGroup;
        #endregion

        #region Atributos públicos

        /// <summary>
        /// Lista que contendrá los campos a añadir
        /// </summary>
        public List<string> _Campos
        {
            get
            {
                if (lstCampos == null)
                { 
                    lstCampos = new List<string>(); 
                }
                return lstCampos;
            }

            set
            {
                lstCampos = value;
            }
        }

        /// <summary>
        /// Lista que contendrá las uniones de tablas
        /// </summary>
        public List<string> _TablaJoins
        {
            get
            {
                if (lstTablaJoins == null)
                {
                    lstTablaJoins = new List<string>();
                }
                return lstTablaJoins;
            }

            set
            {
                lstTablaJoins = value;
            }
        }
        /// <summary>
        /// Lista que contendrá las condiciones where
        /// </summary>
        public List<string> _Where
        {
            get
            {
                if (lstWhere == null)
                {
                    lstWhere = new List<string>();
                }
                return lstWhere;
            }

            set
            {
                lstWhere = value;
            }
        }
        /// <summary>
        /// Lista que contendrá las condiciones group by
        /// </summary>
        public List<string> _Group
        {
            get
            {
                if (lstGroup == null)
                {
                    lstGroup = new List<string>();
                }
                return lstGroup;
            }

            set
            {
                lstGroup = value;
            }
        }

        /// <summary>
        /// Indica si los recursos ya se han liberado.
        /// </summary>
        private bool disposedValue = false;
        #endregion Fin de Atributos públicos

        #region Métodos Publicos

        /// <summary>
        /// Libera los recursos usados, solo en caso necesario.
        /// </summary>
        /// <param name="disposing">Valor true si se deben liberar los recursos administrados.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first one.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Subclasses release their own data by overriding _LiberarMemoria; it runs
                    // only when disposing is true, not from a finalizer.
                    _LiberarMemoria();
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Libera los recursos usados, solo en caso necesario.
        /// </summary>
        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método Dispose (bool disposing) anterior.
            Dispose(true);
            // The class has no finalizer; this still stops one in any subclass from running after
            // an explicit Dispose.
            GC.SuppressFinalize(this);
        }
        #endregion Fin de Métodos públicos

        #region Métodos protected

        /// <summary>
        /// Libera los recursos de memoria.
        /// </summary>
        protected virtual void _LiberarMemoria()
        {

        }
        #endregion Fin de Métodos Protected
    }
}
