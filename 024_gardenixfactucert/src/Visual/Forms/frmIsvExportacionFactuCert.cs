/*
 * Warns the user, on an export form, that certified sales invoice data is left out of the export.
 * When _AddonActivado returns true, _Init finds the information text box by name and puts the
 * notice in front of its current text.
 */
using System;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;


namespace gardenix.factucert.Visual.Forms
{
    public class frmIsvExportacionFactuCert : frmBaseFactuCert
    {
        #region Constructores de la clase

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="_toFormBase"> Formulario que lo instancia</param>
        public frmIsvExportacionFactuCert(IFormBase _toFormBase)
            : base(_toFormBase)
        {

        }

        #endregion

        public override void _Init()
        {
            // Comprobamos si el addon está activado
            if (_AddonActivado())
            {
                // The explicit cast throws if a control of another type has this name; a null
                // result is skipped by the check below.
                var ctrewtextboxInformacion = (ewtextbox)_FindControl("ewtextboxInformacion");

                if (ctrewtextboxInformacion != null)
                {
                    // The notice goes before the existing text, followed by a blank line, so the
                    // original information is kept; each call to _Init adds the notice again.
                    ctrewtextboxInformacion.Text = "NOTA IMPORTANTE:" +
                                                   Environment.NewLine + 
                                                   "En el proceso de exportación que está a punto de ejecutar no se incluirá información específica de facturas de venta certificadas, como por ejemplo: Identificativo TBAI, firma de la factura, fichero XML de la factura, etc... " +
                                                   Environment.NewLine +
                                                   Environment.NewLine +
                                                   ctrewtextboxInformacion.Text;
                }
            }
        }
    }
}
