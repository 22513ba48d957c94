/*
 * Queries a validation module through _Es_Version_Evaluacion, given a TipoExecute, a table string
 * and a record count passed by ref. The updated count is written back to parameters[2] for
 * MethodManager to read. GetAddons narrows the add-ons to IModuloValidacion, and Condition refuses
 * more than one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class EsVersionEvaluacionMethod : Command
    {
        /// <summary>
        /// Defaults to false, which Return yields if no module sets it.
        /// </summary>
        private bool ret;

        public EsVersionEvaluacionMethod(IAddonsManager addons) : base(addons)
        {
            this.Name = "EsVersionEvaluacion";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var tipoExecute = (TipoExecute)parameters[0];
            var tablas = parameters[1].ToString();
            var registros = Convert.ToInt32(parameters[2]);
            // The cast holds because GetAddons admits only IModuloValidacion modules.
            ret = ((IModuloValidacion)modulo)._Es_Version_Evaluacion(tipoExecute, tablas, ref registros);
            // The boxed int in the array cannot be passed by ref, so the updated count is copied
            // back into the slot.
            parameters[2] = registros;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(TipoExecute), typeof(string), typeof(int));
        }

        protected override object Return(params object[] parameters)
        {
            return this.ret;
        }

        protected override bool Condition(params object[] parameters)
        {
            // Two or more validation add-ons throw NotSupportedException rather than picking one;
            // zero or one falls through to the base check.
            if(GetAddons().Count() > 1)
            {
                throw new NotSupportedException("No se permite que haya varios tipos de validadores");
            }

            return base.Condition(parameters);
        }

        protected override List<KeyValuePair<string, object>> GetAddons()
        {
            return base.GetAddons().Where(a => a.Value is IModuloValidacion).ToList();
        }
    }
}
