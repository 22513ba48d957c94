/*
 * Handles screens built on documents. It hides the base _DocumentosGestionDocumental with a
 * version that always looks for a ButtonDocumentoGestDoc and calls it with false, whatever the
 * form type. Its _Load and _Delete follow the same phase and code rules as the base class.
 */
using gardenix.gestdoc.Visual.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using System;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    ///  Clase que extiende de _ExtensionMante,en pantallas compuestas por Documento.
    /// </summary>
    public class ManteExtDocumentoBase_GestDoc : ManteExtBase_GestDoc
    {
        public ManteExtDocumentoBase_GestDoc()
        {
        }

        /// <summary>
        /// Declared with new, not override. Calls made through a ManteExtBase_GestDoc reference,
        /// including those inside the base _Load, reach the base version instead.
        /// </summary>
        public new void _DocumentosGestionDocumental()
        {
            if (_FormMante != null)
            {
                ButtonDocumentoGestDoc oButtonDocumentoGestDoc = null;

                Control[] oControl = _FormMante.Controls.Find("ButtonDocumentoGestDoc", true);

                if (oControl != null && oControl.Count() > 0)
                {
                    oButtonDocumentoGestDoc = (ButtonDocumentoGestDoc)oControl[0];
                }

                if (oButtonDocumentoGestDoc != null) { oButtonDocumentoGestDoc._DocumentosGestionDocumental(false); }
            }
        }

        public override bool _Load()
        {
            // base._Load already performs the base class's own control lookup under the same
            // condition, before this method's lookup runs.
            bool lReturn = base._Load();

            if (_Mante != null)
            {
                if (string.IsNullOrEmpty(_Mante._Codigo) || _eBeforeAfter == brinoria.interficies.TipoExecute.After)
                {
                    _DocumentosGestionDocumental();
                }
            }

            return lReturn;
        }

        public override bool _Delete()
        {
            string cEjercicio = string.Empty;

            // The code is captured only in the After phase, so other phases skip the document
            // cleanup.
            if (_Mante != null && _eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                cEjercicio = _Mante._Codigo;
            }

            bool _lReturn = base._Delete();

            if (_lReturn && !string.IsNullOrWhiteSpace(cEjercicio))
            {
                FunctionsGestDoc._DeleteDocumentos(_Mante, "");
            }

            return _lReturn;
        }
    }
}
