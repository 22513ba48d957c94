/*
 * Attaches to an IManteTRel one extension per module, found by its _Tabla, and stores each one in
 * its _Addons under the module's name. For each module the base Command loop visits, the lookup is
 * tried first with the object and a rising order number, then with the object only, then with the
 * table alone. Nothing is looked up when _Tabla is blank.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.Addons
{
   internal class CargarExtensionesManteTRelCommand : Command
    {
        /// <summary>
        /// Grows by 1000 on each CommandModulo call and is kept on the instance, so the first
        /// module gets 1000 and the second 2000; later Execute calls on the same command carry on
        /// from there.
        /// </summary>
        private int ordenaddon = 0;
  
        public CargarExtensionesManteTRelCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "CargarExtensionesManteTRel";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            object? oExtension = null;

            // aumentamos el nº de orden, para cadena de herencia
            this.ordenaddon += 1000;

            var oManteTRel = parameters[0] as IManteTRel;
            
            if (!String.IsNullOrWhiteSpace(oManteTRel._Tabla))
            {
                // en modulo
                oExtension = modulo._ExtensionManteTRel(oManteTRel._Tabla, oManteTRel, this.ordenaddon);

                // en el padre
                if (oExtension == null || oExtension == default)
                {
                    oExtension = modulo._ExtensionManteTRel(oManteTRel._Tabla, oManteTRel);
                }

                // en el padre
                if (oExtension == null || oExtension == default)
                {
                    oExtension = modulo._ExtensionManteTRel(oManteTRel._Tabla);
                }
            }

            // si existe y no es nulo
            if (oExtension != default && oExtension != null)
            {
                oManteTRel._Addons.Add(modulo._Nombre, oExtension);
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[]
            {
                typeof(IManteTRel) 
            });
        }

        protected override bool Condition(params object[] parameters)
        {
            return base.Condition(parameters)
                   && ((IManteTRel)parameters[0])._Addons.Count == 0;
        }

    }
}
