/*
 * Notifies the module that the ejercicio changed, passing the previous and current values. The
 * flag set by the second constructor switches both GetExpectedParameters and CommandModulo to a
 * leading TipoExecute argument. The arguments MethodManager supplies must therefore match the
 * constructor it chose.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class CambioEjercicioMethod : Command
    {
        /// <summary>
        /// False gives the two-string form; true gives the TipoExecute, string, string form.
        /// </summary>
        private bool _lTipoExecute = false;

        #region Constructores
        public CambioEjercicioMethod(IAddonsManager oAddons)
            : base(oAddons)
        {
            this.Name = "CambioEjercicio";
        }
        public CambioEjercicioMethod(IAddonsManager oAddons, bool tlTipoExecute)
            : base(oAddons)
        {
            this.Name = "CambioEjercicio";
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
            // Arguments are read by position. With the flag, [0] is cast to TipoExecute and [1],
            // [2] hold the old and new ejercicio; without it, [0] and [1] hold them. A null entry
            // throws on ToString.
            if (this._lTipoExecute)
                modulo._CambioEjercicio((TipoExecute)parameters[0], parameters[1].ToString(), parameters[2].ToString());
            else
                modulo._CambioEjercicio(parameters[0].ToString(), parameters[1].ToString());
        }
        #endregion Metodos privados
    }
}
