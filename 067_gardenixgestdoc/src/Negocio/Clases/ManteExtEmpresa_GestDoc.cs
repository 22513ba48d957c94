/*
 * Ties the addon's general configuration to the company screen, so it is loaded and saved along
 * with the company record. Only the After phase does any work. _Load refreshes the GESTDOC object
 * and returns the result of the configuration load. _Save saves the configuration and reports a
 * failure in one of two ways: a message box when the screen is linked to a form, or the message
 * copied onto the maintenance object otherwise.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using System.Windows.Forms;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Pantallas de mantenimiento de la empresa
    /// </summary>
    public class ManteExtEmpresa_GestDoc : ManteExtBase_GestDoc
    {
        /// <summary>
        /// If _GetVariable returns null, the ToString call throws during construction.
        /// </summary>
        private string _cAny = EW_GLOBAL._GetVariable("wc_any").ToString();

        public ManteExtEmpresa_GestDoc()
        {
            // The base constructor has already run this same lookup. Running it again overwrites
            // _ogestdoc or _Error_Message with a fresh result.
            object oAddon = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(GESTDOC._NombreAddOn);
            if (oAddon != null)
            {
                _ogestdoc = (gestdoc)oAddon;
            }
            else
            {
                _Error_Message = "Revise los datos de la configuración del addon de gestión documental.";
            }
        }

        public override bool _Save()
        {
            if (_eBeforeAfter == TipoExecute.After)
            {

                bool lReturn = true;

                ////Guardamos la configuraciòn general
                lReturn = _ogestdoc._Configuracion._Save();

                if (!lReturn)
                {
                    string cMenError = _ogestdoc._Configuracion._Error_Message;
                    // If the failed save left no error message, false is returned silently.
                    if (!string.IsNullOrWhiteSpace(cMenError))
                    {
                        // On a linked form the message is shown and false is returned. Otherwise
                        // the message is stored on the maintenance object, and false is returned
                        // below.
                        if (((ewMante)_Mante)._LinkForm)
                        {
                            FUNCTIONS._MessageBox(cMenError, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return lReturn;
                        }
                        else
                        {
                            ((ewMante)_Mante)._Error_Message = cMenError;
                        }
                    }

                }

                return lReturn;
            }

            return true;
        }

        public override bool _Load()
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                // The After phase skips base._Load, so the document-management control lookup does
                // not run for this screen.
                GESTDOC._Get_Objeto_GestDoc(true);
                return _ogestdoc._Configuracion._Load();
            }
            // Returns true even if the base load fails.
            base._Load();
            return true;
        }
    }
}
