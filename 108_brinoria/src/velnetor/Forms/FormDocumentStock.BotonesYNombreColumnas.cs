/*
 * Prepares the stock document form's buttons before they act: the colour browser gets the current
 * line's article colours, the labels button gets the document, and the observations button opens
 * the observations on click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using brinoria.formul;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.interficies;
using brinoria.ewbase;
using System.ComponentModel.DataAnnotations;

#pragma warning disable RCS1090, RCS1180, RCS1187

namespace velnetor.Forms
{
    public partial class FormDocumentStock : FormBaseDocumento, IProgresoObserver<ProgresoProceso>
    {
        private void _btBrowColor__Click_Before(ref bool tlOk)
        {
            if (mantegridLinies._Grid.CurrentRow == null)
            {
                tlOk = false;
                return;
            }
            var liIndice = mantegridLinies._Grid.CurrentRow.Index;
            // The grid row index is used directly as the position in _DocumentLineas, so the grid
            // rows and the document lines must stay in the same order.
            if (!Convert.ToBoolean(_oDocumento._DocumentLineas[liIndice]._oArticulo._Campo("lColor")))
            {
                tlOk = false;
                return;
            }

            DataTable dt = new DataTable();

            dt = _oDocumento._DocumentLineas[liIndice]._oArticulo._Colores();
            // Removing the rgb column throws if the article's colour table has no such column.
            dt.Columns.Remove("rgb");
            _btBrowColor._DatatablePersonalizado = dt;
        }

        private void btEtiquetasArt__Click_Before(ref bool tlOk)
        {
            btEtiquetasArt._Documento = _oDocumento;
        }

        protected virtual void btObserva_Click(object sender, EventArgs e)
        {
            _Observaciones_Documento();
        }

        /// <summary>
        /// Empty here; derived forms can override it.
        /// </summary>
        protected internal virtual void _SetNombreColumnas()
        {
        }
    }
}
