/*
 * Looks up an IExtensionMante for the IMante in the first parameter and attaches it. Each module
 * is tried with _Pantalla, then _Tabla, then _ManteAdic, skipping blank names and stopping at the
 * first hit. Every name is asked for first together with the mante and then on its own.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesCommand : Command
    {
        public CargarExtensionesCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensiones";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var mante = parameters[0] as IMante;
            IExtensionMante extension = null;
            if (!string.IsNullOrWhiteSpace(mante._Pantalla)) {
                extension = (IExtensionMante)modulo._Extension(mante._Pantalla, mante);
                if (extension == null) {
                    extension = (IExtensionMante)modulo._Extension(mante._Pantalla);
                }
            }
            // Example: with a blank _Pantalla and _Tabla "clientes", this calls
            // _Extension("clientes", mante) and, if that gives null, _Extension("clientes").
            if (extension == null && !string.IsNullOrWhiteSpace(mante._Tabla)) {
                extension = (IExtensionMante)modulo._Extension(mante._Tabla, mante);
                if (extension == null) {
                    extension = (IExtensionMante)modulo._Extension(mante._Tabla);
                }
            }
            if (extension == null && !string.IsNullOrWhiteSpace(mante._ManteAdic)) {
                extension = (IExtensionMante)modulo._Extension(mante._ManteAdic, mante);
                if (extension == null) {
                    extension = (IExtensionMante)modulo._Extension(mante._ManteAdic);
                }
            }
            if (extension != null) {
                extension._Mante = mante;
                mante._Addons.Add(modulo._Nombre, extension);
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IMante));
        }

        protected override bool Condition(params object[] parameters)
        {
            // The int count is promoted to float and compared with 0f, which is the same as a test
            // for zero. A first parameter that is not an IMante makes this throw
            // NullReferenceException.
            return base.Condition(parameters) && (parameters[0] as IMante)._Addons.Count == 0f;
        }
    }
}
