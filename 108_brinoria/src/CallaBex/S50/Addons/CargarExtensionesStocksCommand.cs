/*
 * Gives an IStock one extension per module: for each module the base Command loop visits, the
 * module's stock extension, if there is one, is linked back to the stock and stored in its _Addons
 * under the module's name.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesStocksCommand : Command
    {
        public CargarExtensionesStocksCommand(IAddonsManager addons) : base(addons)
        {
            this.Name = "CargarExtensionesStocks";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var oExtension = modulo._ExtensionStock();
            var stock = (IStock)parameters[0];

            if (oExtension != null)
            {
                oExtension._oStock = stock;
                stock._Addons.Add(modulo._Nombre, oExtension);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            IStock stock = (IStock)parameters[0];

            // intentamos que no busque addons si previamente se han ejecutado
            var stocktipo = stock.GetType().Name.ToLower();

            // The search runs only while the stock has no addons yet, so loading happens once per
            // stock; a non-blank class name is also required.
            return base.Condition(parameters) && !String.IsNullOrWhiteSpace(stocktipo) && stock._Addons.Count == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(new Type[]
            {
                typeof(IStock)
            });
        }
    }
}
