/*
 * Runs a document counter operation on the module. Six positional values go to _Contador, and the
 * counter string it updates by ref is written back into parameters[5] for the caller to read. The
 * boolean result is stored in llRet, which is both returned and used for Exit.
 */
using brinoria.interficies;
using brinoria.enumerations;
using System;


namespace CallaBex.S50.Addons
{
    #pragma warning disable
    internal class ContadorMethod : Command
    {
        /// <summary>
        /// Starts true, so Return yields true when no module has set it. Each call overwrites it,
        /// so it holds the latest module's result.
        /// </summary>
        private bool llRet = true;

        #region Constructores

        internal ContadorMethod(IAddonsManager oAddons)
            : base(oAddons)
        {
            this.Name = "Contador";
        }

        #endregion

        #region Metodos privados

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(TipoExecute), typeof(eTipoContadorDocumentos), typeof(eTipoOperacion), typeof(string), typeof(string), typeof(string));
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            TipoExecute tTipoEjecucion = (TipoExecute)parameters[0];
            eTipoContadorDocumentos tTipoContador = (eTipoContadorDocumentos)parameters[1];
            eTipoOperacion tOperacion = (eTipoOperacion)parameters[2];
            string tcEmpresa = Convert.ToString(parameters[3]);
            string tcSerie = Convert.ToString(parameters[4]);
            string tcContador = Convert.ToString(parameters[5]);

            llRet = modulo._Contador(tTipoEjecucion, tTipoContador, tOperacion, tcEmpresa, tcSerie, ref tcContador);

            // A ref value cannot pass through an object array, so the new counter is copied into
            // the slot. MethodManager.Contador then reads it from the same array.
            parameters[5] = tcContador;
        }

        protected override object Return(params object[] parameters)
        {
            return llRet;
        }

        /// <summary>
        /// True exactly when the latest stored result was false.
        /// </summary>
        protected override bool Exit()
        {
            return !llRet;
        }

        #endregion
    }
    #pragma warning restore
}
