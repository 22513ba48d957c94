/*
 * Validates a document before a line is added to its article grid: it needs a document number, and
 * a customer code for sales documents or a supplier code for all others. On failure it shows an
 * error box and returns false.
 */
using brinoria.formul;
using brinoria.@global;
using brinoria.images;
using brinoria.perfiles.Forms;
using brinoria.reports;
using CallaBex.Controls;
using System.Net.Mime;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {

        private bool Documento_Valido(string tcTipo, object toControlGridArtDoc)
        {
            string lcError = string.Empty;
            bool llResultado = true;
            dynamic gdArtDoc = null;

            // When no grid is passed in, the form's own grid is looked up instead.
            if (toControlGridArtDoc == null)
                gdArtDoc = Devolver_Control_GridArtDoc();
            else
                gdArtDoc = toControlGridArtDoc;

            // If no grid is found, no check runs and the method returns true.
            if (gdArtDoc != null)
            {
                if (string.IsNullOrWhiteSpace(gdArtDoc._Documento._Numero))
                {
                    lcError = "Para añadir una línea debe haber un número de documento en pantalla.";
                    // Moves focus to the number field so the user can type the missing number.
                    _Pasar_Foco_Numero();
                }
                else
                {
                    // Any general type other than sales is checked for a supplier.
                    if (gdArtDoc._Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
                    {
                        if (string.IsNullOrWhiteSpace(gdArtDoc._Documento._Cabecera._Cliente))
                            lcError = "Para añadir una línea debe haber código de cliente.";
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(gdArtDoc._Documento._Cabecera._Proveedor))
                            lcError = "Para añadir una línea debe haber código de proveedor.";
                    }
                }

                // The checks are exclusive, so at most one message is shown.
                if (!string.IsNullOrWhiteSpace(lcError))
                {
                    llResultado = false;
                    gdArtDoc._Documento._MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                }
            }

            return llResultado;
        }
    }
}
