/*
 * Runs the document-selection opening step on an addon module and merges each module's answer into
 * one result held by the command instance. CommandModulo casts the single parameter to
 * IAperturaDocSeleccionarParams and passes it to the module's _AperturaDocSeleccionar. It then
 * appends any blocked documents and log messages from the answer to the lists in loResult. Return
 * hands back that merged object.
 */
using brinoria.interficies;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace CallaBex.S50.Addons
{
    [ExcludeFromCodeCoverage]
    internal class AperturaDocSeleccionarMethod : Command
    {
        /// <summary>
        /// This field lasts as long as the instance, so every module this command runs on adds to
        /// it; both lists start null and are created on first need.
        /// </summary>
        IAperturaDocSeleccionarParams loResult = new NuevoEjercicio.Clases.AperturaDocSeleccionarParams();
        public AperturaDocSeleccionarMethod(IAddonsManager oAddons) : base (oAddons)
        {
            Name = "Apertura Documento Seleccionar";
        }

        protected override void CommandModulo(IModulo modulo,params object[] parameters)
        {
            var loRetorno = modulo._AperturaDocSeleccionar((IAperturaDocSeleccionarParams)parameters[0]);
            if (loRetorno != null && loRetorno._listDocBloqueados != null && loRetorno._listDocBloqueados.Any())
            {
                if (loResult._listDocBloqueados == null)
                    loResult._listDocBloqueados = new List<IAperturaDocSeleccionar>();

                loResult._listDocBloqueados.AddRange(loRetorno._listDocBloqueados);
            }
            if (loRetorno != null && loRetorno._listMsgLog != null && loRetorno._listMsgLog.Any())
            {
                if (loResult._listMsgLog == null)
                    loResult._listMsgLog = new List<string>();

                loResult._listMsgLog.AddRange(loRetorno._listMsgLog);
            }
        }
        protected override object Return(params object[] parameters)
        {
            return loResult;
        }
        protected override bool Condition(KeyValuePair<string,object> addon)
        {
            //Retorna false si el addon es nulo
            return ((IModulo)addon.Value) != null;
        }
        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new[] { typeof(IAperturaDocSeleccionarParams) });
        }
    }
}
