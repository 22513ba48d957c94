/*
 * Drives the line grid and observations of a document form. Observations stored as RTF are turned
 * into plain text for the text box, and the button icon shows whether any text exists. Leaving a
 * column recomputes the row's start, end and duration so they stay consistent, and a validation
 * step checks the typed time text. The _Albaran cell is made editable or read-only on click
 * according to the row's _TipoCombo value, and the same value picks the browser F4 opens. These
 * handlers all work on the current cell of mantegridLinies and on _oDocumento, and deleting a row
 * reruns the document's line and total recalculations.
 */
using CallaBex.S50.Fabricacion.Negocio;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Negocio.Mantes;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.botones;
using brinoria.db;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;


namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmPartesCostes : brinoria.formul.FormBaseDocumento
    {

        #region "Observaciones"

        /// <summary>
        /// Builds the plain text of the observations and a flag saying whether they hold any text;
        /// the text fills the text box and the flag picks the icon. RTF whose visible text is empty
        /// leaves the flag false even when the raw string is long.
        /// </summary>
        protected override void _Refrescar_Observaciones()
        {
            Boolean llTieneObserva = false;
            string lcObserva = _oDocumento._Observacio.ToString();
            // Only text containing the RTF marker is parsed; anything else is shown as stored and
            // counts as present when not blank.
            if (_oDocumento._Observacio.Contains("\\rtf"))
            {
                // The using block disposes the temporary control right after its Text has been
                // read.
                using (System.Windows.Forms.RichTextBox lrtRtfMaster = new System.Windows.Forms.RichTextBox())
                {
                    lrtRtfMaster.Rtf = (string)_oDocumento._Observacio;
                    lcObserva = lrtRtfMaster.Text;
                    if (lrtRtfMaster.TextLength > 0)
                        llTieneObserva = true;
                }
            }
            else if (!String.IsNullOrWhiteSpace(_oDocumento._Observacio))
                llTieneObserva = true;

            btObserva.Image = (System.Drawing.Image)(llTieneObserva ?
                                        brinoria.images.Properties.Resources.doc_observa_2 :
                                        brinoria.images.Properties.Resources.doc_observa_1);

            ewtextboxObserv.Text = lcObserva;

            refrescarTraspasado();

        }

        #endregion
        /// <summary>
        /// Returns early when the grid or its current row is missing, because the row index is
        /// needed below. Otherwise it sets fill mode and gives the start, end and duration columns
        /// the same display format.
        /// </summary>
        protected override void _Configurar_Columnas()
        {
            if (mantegridLinies == null || mantegridLinies._Grid.CurrentRow == null) return;

            mantegridLinies._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // The grid row index is used directly as an index into _oDocumento._Items, so grid
            // rows and document items must stay in the same order.
            var tIndex = mantegridLinies._Grid.CurrentRow.Index;
            if (new TipoOpera(_oDocumento._Items[tIndex]._Detalle._Operacion) == null) return;
            mantegridLinies._Grid.Columns["_Hora_Ini"].DefaultCellStyle.Format = "99:99";
            mantegridLinies._Grid.Columns["_Hora_Fin"].DefaultCellStyle.Format = "99:99";
            mantegridLinies._Grid.Columns["_Horas"].DefaultCellStyle.Format = "99:99";

        }


        /// <summary>
        /// Runs before the F4 browser opens. Only when the current cell is in _Albaran does it
        /// replace toBrowser; otherwise the caller's value is left as passed.
        /// </summary>
        private void Evento_oManteGrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            if (sender != null && sender is Mantegrid &&
                ((Mantegrid)sender)._CurrentCel.ColumnIndex == mantegridLinies._Grid.Columns.IndexOf(mantegridLinies._Grid.Columns["_Albaran"]))
            {
                // Fuerza que el control de mostrar el distintivo de modificación
                // compruebe si el contenido de la celda ha cambiado o no.
                if (((Mantegrid)sender)._CurrentCel.IsInEditMode && ((Mantegrid)sender)._Grid.IsCurrentCellDirty)
                    ((Mantegrid)sender)._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // comprobar si en la línea del mantegrid estaba marcado como Producción o Transformación
                Int32 tIndex = mantegridLinies._Grid.CurrentCell.RowIndex;
                // The type is read from the _TipoCombo cell of the current row and trimmed, so
                // surrounding spaces still match.
                Int32 cbTipoCell = mantegridLinies._Grid.Columns["_TipoCombo"].Index;
                string teTipoCombo = Convert.ToString(mantegridLinies._Grid.Rows[tIndex].Cells[cbTipoCell].Value).Trim();
                // Only the exact texts "Producción" and "Transformación" get a browser; any other
                // value, including empty, sets toBrowser to null.
                switch (teTipoCombo)
                {
                    case "Producción":
                        toBrowser = _btBrowseProduc;
                        break;
                    case "Transformación":
                        toBrowser = _btBrowseTransf;
                        break;
                    default:
                        toBrowser = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Recomputes the current row's times whenever the user leaves a column. Start, end and
        /// duration are read once before the loop, so each branch works from the values as they
        /// were on entry.
        /// </summary>
        protected override void _MantegridLinies__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            _Configurar_Columnas();

            Int32 tIndex = mantegridLinies._Grid.CurrentCell.RowIndex;
            String teHora_Inicio = Convert.ToString(mantegridLinies._Grid["_Hora_Ini", tIndex].Value);
            String teHora_Fin = Convert.ToString(mantegridLinies._Grid["_Hora_Fin", tIndex].Value);
            String teTiempo = Convert.ToString(mantegridLinies._Grid["_Horas", tIndex].Value);
            String teName = "";
            Boolean llRevision = false;
            // Columns are visited in grid order. The end-time branch sets llRevision so a later
            // _Horas column does not recompute the end from the old duration. If _Horas comes
            // before _Hora_Fin, its branch runs before the flag is set.
            foreach (DataGridViewColumn loColumn in mantegridLinies._Grid.Columns)
            {
                teName = loColumn.Name;
                if (teName == "_Hora_Fin" && !String.IsNullOrEmpty(teHora_Fin) && !String.IsNullOrEmpty(teHora_Inicio))
                {
                    DateTime dtTime1 = Convert.ToDateTime(teHora_Inicio);
                    TimeSpan tsResult = Convert.ToDateTime(teHora_Fin) - dtTime1;
                    // A negative difference means the span crosses midnight, so one day is added:
                    // start 22:30 and end 01:15 give -21:15, plus 24:00 gives 03:45.
                    if (tsResult < TimeSpan.Zero)
                        tsResult = tsResult.Add(TimeSpan.FromDays(1));
                    mantegridLinies._Grid["_Horas", tIndex].Value = tsResult.ToString(@"hh\:mm");
                    llRevision = true;
                }
                // Start 08:00 with duration 02:30 writes an end of 10:30. Start 23:00 plus 02:00
                // writes 01:00, because only hours and minutes are kept.
                if (!llRevision && teName == "_Horas" && !String.IsNullOrEmpty(teTiempo) && !String.IsNullOrEmpty(teHora_Inicio))
                {
                    DateTime dtTime1 = Convert.ToDateTime(teHora_Inicio);
                    TimeSpan timeDur = TimeSpan.Parse(teTiempo);
                    DateTime dtres = dtTime1.Add(timeDur);
                    mantegridLinies._Grid["_Hora_Fin", tIndex].Value = dtres.ToString("HH:mm");
                }
            }
            teName = tdgvCurrentCol.Name;
        }

        /// <summary>
        /// On a click in _Albaran, locks or unlocks that column according to whether the row has a
        /// type. The change is made both on the grid column and on the field definition in
        /// _ListDefCampos.
        /// </summary>
        private void MantegridLinies__CellClick(DataGridViewCell tdgvCurrentCel)
        {
            if (mantegridLinies._Grid.Columns["_Albaran"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex) //nombre de la columna que coninicira con el objeto
            {
                Int32 tIndex = mantegridLinies._Grid.CurrentCell.RowIndex;
                Int32 cbTipoCell = mantegridLinies._Grid.Columns["_TipoCombo"].Index;
                string teTipoCombo = Convert.ToString(mantegridLinies._Grid.Rows[tIndex].Cells[cbTipoCell].Value).Trim();
                if (String.IsNullOrEmpty(teTipoCombo))
                {
                    //comprueba si esta marcada la linea como producción o transformación y en funcion puede seleccionar albarán o no
                    mantegridLinies._Grid.Columns["_Albaran"].ReadOnly = true;
                    // desabilitar click para consultar
                    ((PartesCostes.PartesCostesDetalle)mantegridLinies._ManteTRel)._ListDefCampos["_Albaran"]._Editable = false;
                    ((PartesCostes.PartesCostesDetalle)mantegridLinies._ManteTRel)._ListDefCampos["_Albaran"]._Browser = null;
                }
                else
                {
                    // With a type present the field gets _btBrowseProduc here; the F4 handler
                    // above then chooses between the production and transformation browsers when
                    // the key is pressed.
                    mantegridLinies._Grid.Columns["_Albaran"].ReadOnly = false;
                    ((PartesCostes.PartesCostesDetalle)mantegridLinies._ManteTRel)._ListDefCampos["_Albaran"]._Editable = true;
                    ((PartesCostes.PartesCostesDetalle)mantegridLinies._ManteTRel)._ListDefCampos["_Albaran"]._Browser = _btBrowseProduc;
                    ((PartesCostes.PartesCostesDetalle)mantegridLinies._ManteTRel)._ListDefCampos["_Albaran"]._Browser.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Only end-time and duration cells are passed to SeleccionarHoraRaiz; other columns are
        /// not checked here.
        /// </summary>
        private void _MantegridLinies__CellValidating(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
        {
            if ((tdgvCurrentCel.ColumnIndex == mantegridLinies._Grid.Columns["_Hora_Fin"].Index)
                || (tdgvCurrentCel.ColumnIndex == mantegridLinies._Grid.Columns["_Horas"].Index))
            {
                SeleccionarHoraRaiz(tdgvCurrentCel, ref tlOk);
            }
        }

        /// <summary>
        /// Selecciona el valor del CellEdit de la celda activa
        /// </summary>
        private void SeleccionarHoraRaiz(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
        {

            Int32 tIndex = mantegridLinies._Grid.CurrentCell.RowIndex;
            // Column index 4 is taken as the end-time column; any other column reads the duration
            // cell's edited text.
            String llValueHora = (tdgvCurrentCel.ColumnIndex == 4) ?
                mantegridLinies._Grid["_Hora_Fin", tIndex].EditedFormattedValue.ToString() :
                mantegridLinies._Grid["_Horas", tIndex].EditedFormattedValue.ToString();

            // Text shorter than five characters is written straight into the cell, and so is
            // five-character text whose fourth character is not a colon. For example, "0930" and
            // "09:30" (fourth character '3') both take this path.
            if (llValueHora.Length < 5 || (llValueHora.Length == 5 && llValueHora.Substring(3, 1) != ":"))
            {
                tdgvCurrentCel.Value = llValueHora;
            }
            else
                if (llValueHora != tdgvCurrentCel.EditedFormattedValue.ToString())
            {
                // Cancelling and restarting the edit, with all text selected, drops the editor's
                // pending text so the value assigned next is what the cell holds.
                mantegridLinies._Grid.CancelEdit();
                mantegridLinies._Grid.BeginEdit(true);
                tdgvCurrentCel.Value = llValueHora;
                // Validation fails only when the text is blank.
                tlOk = !String.IsNullOrWhiteSpace(llValueHora);
            }
        }



        /// <summary>
        /// After a row is deleted, the operation-type lines are cleared and rebuilt. Line totals
        /// and the bound totals are then updated in that order, so the totals reflect the rebuilt
        /// lines.
        /// </summary>
        private void _MantegridLinies__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            partesCostes._BorrarLineasTipoOperacion();
            partesCostes._LineasTipoOperacion();
            partesCostes._ActualizarTotalLinea();
            _ActualizarBindingTotales();
        }
    }
}
