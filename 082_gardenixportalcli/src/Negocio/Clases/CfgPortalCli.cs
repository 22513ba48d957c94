/*
 * Groups the configuration objects behind lazily created properties. Each getter builds its
 * instance on first access and returns the same one afterwards. EmpConnect and Alvilia receive
 * this container in their constructors. _Delete runs three deletions in a fixed order and then
 * drops the cached CfgConnect, CfgUser and Alvilia references, so the next access builds and loads
 * new instances.
 */
using System;

namespace gardenix.portalcli.Negocio.Clases
{
    /// <summary>
    /// Clase para controlar todas las instancias relacionadas con el control de configuración
    /// </summary>
    public class CfgPortalCli : IDisposable
    {
        private CfgConnect _oCfgConnect;
        private CfgUser _oCfgUser;
        private EmpConnect _oEmpConnect;
        private Alvilia _oAlvilia;
        private string _lcUsuario = "";

        public CfgConnect _CfgConnect
        {
            get
            {
                if (this._oCfgConnect == null)
                {
                    this._oCfgConnect = new CfgConnect();
                }
                return this._oCfgConnect;
            }
        }

        public CfgUser _CfgUser
        {
            get
            {
                if (this._oCfgUser == null)
                {
                    // The user passed to the constructor selects which CFG_USER row is loaded.
                    // Without one, the parameterless CfgUser constructor loads the row for
                    // PORTALCLI._Usuario.
                    if (!string.IsNullOrEmpty(_lcUsuario))
                    {
                        this._oCfgUser = new CfgUser(_lcUsuario);
                    }
                    else
                    {
                        this._oCfgUser = new CfgUser();
                    }
                }
                return this._oCfgUser;
            }
        }

        public EmpConnect _EmpConnect
        {
            get
            {
                if (_oEmpConnect == null)
                {
                    _oEmpConnect = new EmpConnect(this);
                }
                return _oEmpConnect;
            }
        }

        public Alvilia _Alvilia
        {
            get
            {
                if (_oAlvilia == null)
                {
                    _oAlvilia = new Alvilia(this);
                }
                return _oAlvilia;
            }
        }

        public CfgPortalCli() { }
        public CfgPortalCli(string tcUsuario)
        {
            _lcUsuario = tcUsuario;
        }

        #region Métodos

        private void ClearInstancias()
        {
            this._oCfgConnect = null;
            this._oCfgUser = null;
            this._oAlvilia = null;
        }

        /// <summary>
        /// Esta es la función de borrado completo de la conexión.
        /// Debe usarse con mucho cuidado ya que BORRA TODO lo relacionado
        /// con la conexión y los datos de los usuarios.
        /// </summary>
        public bool _Delete()
        {
            // The && operator short-circuits: a failed EmpConnect deletion skips both CfgUser and
            // CfgConnect, and a failed CfgUser deletion skips CfgConnect. CfgUser._Delete() with
            // no argument removes every row of CFG_USER, not just this user's row.
            bool lbEliminacionExitosa = _EmpConnect._Delete() &&
                                        _CfgUser._Delete() &&
                                        _CfgConnect._Delete();

            // The cached references are cleared even when one of the deletions failed.
            ClearInstancias();

            return lbEliminacionExitosa;
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            // Only drops the cached references; nothing is called on the objects themselves.
            ClearInstancias();
        }
        #endregion
    }
}
