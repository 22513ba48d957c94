/*
 * Opens the form designer dialog for a form and returns the configuration to apply once it closes.
 * Both ShowInDesign overloads show the dialog only when access isn't denied; otherwise they return
 * null. After the dialog they resolve the result through RefreshFormConfig, and both dispose the
 * dialog in either case.
 */
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using System;
using System.Linq;

namespace brinoria.formul.Clases
{
    public class ConfigurationDesignManager
    {
        public static ConfigUserForm ShowInDesign(FormBase toForm, ConfigUserForm toConfigUserForm)
        {
            ConfigUserForm loConfigRet = null;
            FormDesignerConfigurations loFormDesignerCol = new FormDesignerConfigurations();
            if (loFormDesignerCol._NivelAcceso != _TiposAccesosPantalla.Denegado)
            {
                // The dialog starts from the caller's configuration. Its RefreshConfigUserForm
                // replaces that configuration only if the dialog leaves it non-null.
                loFormDesignerCol.RefreshConfigUserForm = toConfigUserForm;
                loFormDesignerCol.FormMdi = toForm;

                loFormDesignerCol.ShowDialog();
                if (loFormDesignerCol.RefreshConfigUserForm != null)
                {
                    toConfigUserForm = loFormDesignerCol.RefreshConfigUserForm;
                }

                loConfigRet = RefreshFormConfig(toForm, toConfigUserForm);
            }
            loFormDesignerCol.Dispose();
            loFormDesignerCol = null;
            return loConfigRet;
        }

        public static ConfigUserForm ShowInDesign(FormBase toForm)
        {
            ConfigUserForm loConfigRet = null;
            FormDesignerConfigurations loFormDesignerCol = new FormDesignerConfigurations();
            if (loFormDesignerCol._NivelAcceso != _TiposAccesosPantalla.Denegado)
            {
                loFormDesignerCol.FormMdi = toForm;

                loFormDesignerCol.ShowDialog();

                loConfigRet = RefreshFormConfig(toForm, loFormDesignerCol.RefreshConfigUserForm);
            }
            loFormDesignerCol.Dispose();
            loFormDesignerCol = null;
            return loConfigRet;
        }

        private static ConfigUserForm RefreshFormConfig(FormBase toForm, ConfigUserForm toConfigUserForm = null)
        {
            ConfigUserForm loConfigRet = null;
            if (toConfigUserForm != null)
            {
                // Looks up, in toConfigUserForm's _ListaConfiguraciones(), the entry whose trimmed
                // _Config matches.
                loConfigRet = toConfigUserForm._ListaConfiguraciones().Where(loConfig => loConfig._Config.Trim() == toConfigUserForm._Config.Trim()).FirstOrDefault();
            }

            if (loConfigRet == null)
            {
                // With no match, or no configuration, it builds a new one from the current user's
                // code, the form's _Pantalla and an empty name.
                loConfigRet = new ConfigUserForm(usuario.Usuario._This._Codigo, toForm._Pantalla, "");
            }

            return loConfigRet;
        }
    }
}
