/*
 * Gives an ITiposModelo one extension per module: each module the base Command loop visits builds
 * its extension from the object, and any non-null result is stored in the object's _Addons under
 * the module's name.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesTiposModelo : Command
    {
        public CargarExtensionesTiposModelo(IAddonsManager addons) : base(addons)
        {
            this.Name = "CargarExtensionesTiposModelo";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var oTiposModelo = parameters[0] as ITiposModelo;
            var oExtension = modulo._ExtensionTiposModelo(oTiposModelo);

            if(oExtension != null)
            {
                oTiposModelo._Addons.Add(modulo._Nombre, oExtension);
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[] {
               typeof(ITiposModelo)
            });
        }

        protected override bool Condition(params object[] parameters)
        {
            var oTiposModelo = parameters[0] as ITiposModelo;

            // intentamos que no busque addons si previamente se han ejecutado
            var oTiposModeloType = oTiposModelo.GetType().Name.ToLower();

            // Skips the whole search once the object already holds any addon, so extensions are
            // loaded at most once while its _Addons stays filled.
            return base.Condition(parameters) 
                   && !String.IsNullOrWhiteSpace(oTiposModeloType) 
                   && oTiposModelo._Addons.Count == 0;
        }
    }
}
