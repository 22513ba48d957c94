// Written from its callers (FormBase, 045's FormHandler): hands out the one title-bar menu of
// each form, made on first request and forgotten when the form is disposed.
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.formul.ButtonTittle
{
    public static class ActiveMenu
    {
        private static readonly Dictionary<Form, ActiveMenuImpl> menus = new Dictionary<Form, ActiveMenuImpl>();

        public static IActiveMenu GetInstance(Form form)
        {
            ActiveMenuImpl menu;
            if (!menus.TryGetValue(form, out menu))
            {
                menu = new ActiveMenuImpl(form);
                menus.Add(form, menu);
                form.Disposed += (sender, e) =>
                {
                    menus.Remove(form);
                    menu.Dispose();
                };
            }

            return menu;
        }
    }
}
