/*
 * Binds browser extensions supplied by modules to an IBrowserAddons. Each module's browser for the
 * named extension shares the add-on's document and is stored in _Extensiones under _Nombre2. It is
 * then handed to the callback in the fourth parameter, and its grids are wired to the focus
 * handler in the third.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesBrowserCommand : Command
    {
        public CargarExtensionesBrowserCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesBrowser";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var addonBrowser = (IBrowserAddons)parameters[0];
            var nombreExtension = parameters[1].ToString();
            var gotFocusHandler = parameters[2] as EventHandler;
            var DataGridViewColumn = (Action<IBrowserPropiedadesExtendidas>)parameters[3];
            var browser = modulo._BindBrowser(nombreExtension);
            if (browser != null)
            {
                browser._Documento = addonBrowser._Documento;
                addonBrowser._Extensiones.Add(modulo._Nombre2, browser);
                DataGridViewColumn(browser);

                // The browser must be a UserControl. Only its direct child controls are scanned,
                // so a DataGridView nested inside a panel gets no GotFocus handler.
                foreach (var control in ((UserControl)browser).Controls)
                {
                    if (control is DataGridView datagrid)
                        datagrid.GotFocus += gotFocusHandler;
                }
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IBrowserAddons), typeof(string), typeof(EventHandler), typeof(Action<IBrowserPropiedadesExtendidas>));
        }
    }
}
