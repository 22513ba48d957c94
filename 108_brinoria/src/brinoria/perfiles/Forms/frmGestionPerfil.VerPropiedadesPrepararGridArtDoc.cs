/*
 * Fills a properties control from a grid: column titles, row height and scroll-bar setting are
 * copied across in one pass.
 */
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {

        private bool Ver_Propiedades_Preparar_GridArtDoc(string tcTipo, EWPropiedades_Perfil_GridArtDocVenta toCtrlPropiedades_gridArtDoc, dynamic toGridArtDoc, System.Data.DataTable tdtOpciones_GridArtDoc)
        {
            {
                var withBlock = toGridArtDoc;
                int lnFilas = default(int);
                // The options table goes by ref, so Pasar_Datos receives it only after this call
                // may have updated or replaced it.
                Buscar_Ordenacion_Visibilidad_Columnas("Ver_Propiedades_Preparar_GridArtDoc", withBlock, ref tdtOpciones_GridArtDoc);
                toCtrlPropiedades_gridArtDoc.Pasar_Datos("Titulos", tdtOpciones_GridArtDoc);
                lnFilas = withBlock._Alto_Filas;
                // A row height of 0 counts as unset and falls back to
                // Devolver_Alto_Filas_txtGridArtDoc.
                if (lnFilas == 0)
                {
                    lnFilas = Devolver_Alto_Filas_txtGridArtDoc();
                }

                toCtrlPropiedades_gridArtDoc._Alto_Filas = lnFilas;
                toCtrlPropiedades_gridArtDoc._TipoScrollBars = withBlock._Grid._ewGridScrollBars;
            }
            // Every path returns true.
            return true;
        }
    }
}
