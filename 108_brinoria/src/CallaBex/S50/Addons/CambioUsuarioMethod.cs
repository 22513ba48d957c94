/*
 * Notifies the module of a change of usuario, passing the previous and current values. When the
 * second constructor sets _lTipoExecute, a TipoExecute value comes first, and the module receives
 * the three-argument overload of _CambioUsuario.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class CambioUsuarioMethod : Command
    {
        /// <summary>
        /// Selects between the two declared signatures; default false means the plain two-string
        /// form.
        /// </summary>
        private bool _lTipoExecute = false;

        #region Constructores
        public CambioUsuarioMethod(IAddonsManager oAddons)
            : base(oAddons)
        {
            this.Name = "CambioUsuario";
        }
        public CambioUsuarioMethod(IAddonsManager oAddons, bool tlTipoExecute)
            : base(oAddons)
        {
            this.Name = "CambioUsuario";
            this._lTipoExecute = true;
        }
        #endregion Constructores

        #region Metodos privados
        protected override ExpectedParameters GetExpectedParameters()
        {
            if (_lTipoExecute)
                return new ExpectedParameters(typeof(TipoExecute), typeof(string), typeof(string));
            else
                return new ExpectedParameters(typeof(string), typeof(string));
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            // Both branches convert the names with ToString, so any non-null value is accepted
            // there, but a null entry throws NullReferenceException.
            if (this._lTipoExecute)
                modulo._CambioUsuario((TipoExecute)parameters[0], parameters[1].ToString(), parameters[2].ToString());
            else
                modulo._CambioUsuario(parameters[0].ToString(), parameters[1].ToString());
        }
        #endregion Metodos privados
    }
}
