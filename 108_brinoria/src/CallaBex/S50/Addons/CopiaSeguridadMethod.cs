/*
 * Asks the module to run a backup or restore, given an int mode and a local path. A false return
 * raises OnError with this command's Name, the module's _Nombre and its _Error_Message.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.Addons
{
    internal class CopiaSeguridadMethod : Command
    {
        public CopiaSeguridadMethod(IAddonsManager oAddons)
            : base(oAddons)
        {
            this.Name = "CopiasSeguridad";
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(Int32), typeof(string));
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            if (!modulo._CopiaSeguridad(Convert.ToInt32(parameters[0]), parameters[1].ToString()))
                OnError(new CommandErrorEventArgs(this.Name, modulo._Nombre, modulo._Error_Message));
        }
    }
}
