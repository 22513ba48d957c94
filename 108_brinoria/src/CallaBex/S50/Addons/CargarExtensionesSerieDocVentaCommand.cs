using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    /// <summary>
    /// Command para hacer "carga-suscripción" de los addons que correspondan a la extensión
    /// de series de ventas.
    /// </summary>
    internal class CargarExtensionesSerieDocVentaCommand : Command
    {
        public CargarExtensionesSerieDocVentaCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesSerieDocVenta";
        }

        protected override void CommandModulo(IModulo modulo,params object[] parameters)
        {
            // The IAddons passed in collects the results; its _Addons is keyed by each add-on's
            // Nombre2.
            IAddons oAddons = (IAddons)parameters[0];

            IExtensionesAddonsSerieDocVenta extensionesAddonsSerieDocVenta = (IExtensionesAddonsSerieDocVenta)modulo
                ._Extension("extensionesseriedocventa");

            if (extensionesAddonsSerieDocVenta != null)
                //La clave sería el nombre del addon
                oAddons._Addons.Add(modulo._Nombre2, extensionesAddonsSerieDocVenta);
        }

        /// <summary>
        /// Loading runs only while the collection is empty, so a second call does not add keys
        /// twice.
        /// </summary>
        protected override bool Condition(params object[] parameters)
        {
            IAddons oAddons = (IAddons)parameters[0];

            //Debemos inicializarlos una vez;
            return base.Condition(parameters) 
                && oAddons._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new[] { typeof(IAddons) });
        }
    }
}
