/*
 * Adds document-management behaviour to maintenance screens. The constructor looks up the addon
 * and keeps it in _ogestdoc, or sets _Error_Message if no addon is found. On load, the code finds
 * the screen's document-management control and calls its _DocumentosGestionDocumental. On
 * FormBaseDocumento forms that control is a ButtonDocumentoGestDoc. On other forms it is a
 * ToolStripButtonMantegGestDoc item inside "btToolStripMantenimientos". _Delete reads the record
 * code before the base delete. It then removes the record's linked documents only if the delete
 * succeeds and the code is not blank.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using System.Windows.Forms;
using System.Linq;
using brinoria.formul;
using gardenix.gestdoc.Visual.UserControls;
using CallaBex.S50.Addons;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Pantallas con procesos de mantenimiento (BaseMante)
    /// </summary>
    public class ManteExtBase_GestDoc : _ExtensionMante
    {
        public gestdoc _ogestdoc;

        /// <summary>
        /// Caches the toolstrip item after the first successful search. It stays null on
        /// FormBaseDocumento forms, so those forms search for their button on every call.
        /// </summary>
        private ToolStripButtonMantegGestDoc _oToolStripButtonManteGestDoc;

        public ManteExtBase_GestDoc()
        {
            object oAddon = AddonsController.Instance.AddonsManager.GetAddon(GESTDOC._NombreAddOn);
            if (oAddon != null)
            {
                _ogestdoc = (gestdoc)oAddon;
            }
            else
            {
                _Error_Message = "Revise los datos de la configuración del addon de gestión documental.";
            }
        }

        public void _DocumentosGestionDocumental()
        {
            if (_FormMante != null)
            {
                // The control search runs only while nothing is cached.
                if (_oToolStripButtonManteGestDoc == null)
                {
                    if (_FormMante is FormBaseDocumento)
                    {
                        _DocumentosGestionDocumentalFormBaseDocumento();
                    }
                    else
                    {
                        _DocumentosGestionDocumentalFormMante();
                    }
                }

                // Checked again because the search above may have found no item.
                if (_oToolStripButtonManteGestDoc != null)
                {
                    _oToolStripButtonManteGestDoc._DocumentosGestionDocumental();
                }

            }
        }

        private void _DocumentosGestionDocumentalFormMante()
        {
            Control[] oControl = _FormMante.Controls.Find("btToolStripMantenimientos", true);

            if (oControl != null && oControl.Count() > 0)
            {
                // The found control is accessed through dynamic, so its Items collection is read
                // without a compile-time type.
                _oToolStripButtonManteGestDoc = (ToolStripButtonMantegGestDoc)((dynamic)oControl[0]).Items["ToolStripButtonMantegGestDoc"];
            }
        }

        private void _DocumentosGestionDocumentalFormBaseDocumento()
        {
            ButtonDocumentoGestDoc oButtonDocumentoGestDoc = null;

            Control[] oControl = _FormMante.Controls.Find("ButtonDocumentoGestDoc", true);

            if (oControl != null && oControl.Count() > 0)
            {
                oButtonDocumentoGestDoc = (ButtonDocumentoGestDoc)oControl[0];
            }

            if (oButtonDocumentoGestDoc != null) { oButtonDocumentoGestDoc._DocumentosGestionDocumental(false); }

        }

        public override bool _Load()
        {
            bool lReturn = base._Load();

            if (_Mante != null)
            {
                // Runs for a new record (empty code) in any phase, and for any record in the After
                // phase.
                if (string.IsNullOrEmpty(_Mante._Codigo) || _eBeforeAfter == TipoExecute.After)
                {
                    _DocumentosGestionDocumental();
                }
            }

            return lReturn;
        }

        public override bool _Delete()
        {
            string cEjercicio = string.Empty;

            // The code is captured only in the After phase. In other phases cEjercicio stays
            // empty, so no documents are deleted.
            if (_Mante != null && _eBeforeAfter == TipoExecute.After)
            {
                cEjercicio = _Mante._Codigo;
            }

            // The code is read before the base delete runs, so it is still available for the
            // document cleanup afterwards.
            bool _lReturn = base._Delete();

            if (_lReturn && !string.IsNullOrWhiteSpace(cEjercicio))
            {
                FunctionsGestDoc._DeleteDocumentos(_Mante, "");
            }

            return _lReturn;
        }
    }
}
