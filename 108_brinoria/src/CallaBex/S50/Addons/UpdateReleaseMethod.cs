/*
 * Reloads an addon module from the server library path and runs its release update, reporting
 * failures through OnError rather than throwing.
 */
using brinoria.enumerations;
using brinoria.interficies;


namespace CallaBex.S50.Addons
{
    internal class UpdateReleaseMethod : Command
    {
        /// <summary>
        /// Folder given to every reload as PathServerLib.
        /// </summary>
        private readonly string _pathLibreries;


        public UpdateReleaseMethod(IAddonsManager oAddons, string pathLibreries) :base(oAddons)
        {
            Name = "UpdateRelease";
            _pathLibreries = pathLibreries;
        }

        protected override void CommandModulo(IModulo modulo,params object[] parameters)
        {
            string lcError = "";
            // Copies the module's identity and library fields into an AddonData so the manager can
            // load a fresh instance of the same addon.
            AddonData loAddon = new AddonData() {   Libreria = modulo._Libreria,
                                                    LibreriaModulo = modulo._LibreriaModulo, 
                                                    Nombre = modulo._Nombre,
                                                    Nombre2 = modulo._Nombre2, 
                                                    NombreConex = modulo._NombreConexion,
                                                    Clase = modulo._Clase,                                                     
                                                    Tipo = modulo._Tipo,
                                                    PathServerLib = _pathLibreries};
            // The three true flags are passed as given; lcError receives the load failure text
            // used in the error message below.
            IModulo addon = oAddons._CargarNuevoAddon(loAddon, ref lcError, true, true, true);

            if (addon != null)
            {
                // A false result from _UpdateRelease is reported as an error but does not end the
                // method.
                if(!addon._UpdateRelease())
                    OnError(new CommandErrorEventArgs("UpdateRelease", loAddon.Nombre, $"Ejecutado con errores _UpdateRelease addon {addon._Nombre2}"));
            }
            else
            {
                OnError(new CommandErrorEventArgs("UpdateRelease", loAddon.Nombre, $"Error al cargar el addon {lcError}"));
            }
            /* hemos de nullar _Assembly para que cargue los recursos de los addons */
            if (addon != null)
                addon._Assembly = null;
            addon = null;
        }

        protected override bool Condition(params object[] parameter)
        {
            // Runs only while the manager returns a non-null addon collection;
            // GetExpectedParameters returns null, so no parameter layout is declared.
            return oAddons.GetAddons() != null;
        }
        protected override ExpectedParameters GetExpectedParameters()
        {
            return null;
        }

    }
}
