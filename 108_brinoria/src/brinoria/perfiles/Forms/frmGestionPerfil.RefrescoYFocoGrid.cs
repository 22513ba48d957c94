/*
 * Refreshes the profile form's document controls and article grid when a refresh event fires, and
 * moves grid focus to the last row. Both methods get the grid from Devolver_Control_GridArtDoc and
 * use it as dynamic, so its members are resolved at run time.
 */
using System;
using System.Data.OleDb;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using brinoria.formul;
using brinoria.images;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;

// ***************AVISO********************
// FORMULACIÓN BASICA PERFILES CABECERAS ...
// ****************************************
namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        protected virtual void _Events_DocVen__Event_Refrescar_Form(object sender, EventArgs e)
        {
            dynamic loGridArtDoc = Devolver_Control_GridArtDoc();

            // Without a grid control the handler does nothing, so the document controls are not
            // refreshed either.
            if (loGridArtDoc != null)
            {
                _Refrescar_Controles_Documento();

                loGridArtDoc.Refresh();

                // Line-dependent controls are refreshed last, after the grid redraw, using
                // whichever row is current.
                _Refrescar_Controles_Cambio_Linea_GridArtDocVenta(loGridArtDoc._Grid.CurrentRow);
            }
        }

        /// <summary>
        /// Targets the last row, index 4 when the grid holds 5 rows, in the column that
        /// _ProperaColumnaVisible returns.
        /// </summary>
        public void _Focus_gridArtDocVenta()
        {
            dynamic loGridArtDoc = Devolver_Control_GridArtDoc();

            // Focus moves to the last row only when the grid exists and has rows.
            if (loGridArtDoc != null && loGridArtDoc._Grid.Rows.Count > 0)
                loGridArtDoc._Grid.CurrentCell = loGridArtDoc._Grid.Rows[loGridArtDoc._Grid.Rows.Count - 1].Cells[loGridArtDoc._ProperaColumnaVisible()];
        }
    }
}
