/*
 * Keeps certified invoices out of a fee-billing deletion form. _Init takes the wrapped form, finds
 * its grid and select-all checkbox, and hooks their events plus the accept button's pre-click
 * check. When a row's selection cell turns on, the grid handler unchecks it again and warns if the
 * row has a certified series, its date falls under FACTUCERT's activation, and its invoice number
 * does not end in "B". Before accepting, _ValidarSeleccion runs the same test on the underlying
 * DataTable, asks once whether to continue, and then either clears those rows or cancels the
 * click.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmEliminarFacturacionCuotasFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Null until _Init casts the base form into it, so every handler below depends on _Init
        /// having run first.
        /// </summary>
        private brinoria.formul.Forms.frmEliminarFacturacionCuotas _oFormMiClase;
        private ewgrid _ewgridResultados;
        private ewcheckbox _chkSeleccionarTodo;
        /// <summary>
        /// Together these limit the warning to once per select-all pass: _esChkSeleccionarTodo
        /// marks that select-all mode is on, and _avisadoChkSeleccionarTodo marks that the warning
        /// has already been shown.
        /// </summary>
        private bool _avisadoChkSeleccionarTodo, _esChkSeleccionarTodo;

        private int _IndexColumnaCliente
        {
            get
            {
                // The index is looked up again on each access, so it follows any column
                // reordering.
                return this._ewgridResultados.Columns["cliente"].Index;
            }
        }

        public frmEliminarFacturacionCuotasFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }

        public override void _Init()
        {
            // A cast, so a base form of another type throws here before any events are hooked.
            this._oFormMiClase = (brinoria.formul.Forms.frmEliminarFacturacionCuotas)this._oForm;

            // Suscripción de eventos:
            SubscripcionEventosInvalidate();

            // TicketBai.
            this._ewgridResultados = (ewgrid)this._oFormMiClase._FindControl("_oGrid");
            this._chkSeleccionarTodo = (ewcheckbox)this._oFormMiClase._FindControl("chkSeleccionarTodo");
            this._chkSeleccionarTodo.CheckStateChanged += new EventHandler(this.EventoSeleccionarTodo_CheckStateChanged);
            this._chkSeleccionarTodo.CheckedChanged += new EventHandler(this.EventoSeleccionarTodo_CheckedChanged);
            this._ewgridResultados.CellValueChanged += new DataGridViewCellEventHandler(this.EwgridResultados_CellValueChanged_TicketBai);
        }

        private void EventoSeleccionarTodo_CheckStateChanged(object sender, EventArgs e)
        {
            // Either change to the checkbox re-arms the warning for the next run of row changes.
            _avisadoChkSeleccionarTodo = false;
            _esChkSeleccionarTodo = false;
        }

        private void EventoSeleccionarTodo_CheckedChanged(object sender, EventArgs e)
        {
            _avisadoChkSeleccionarTodo = false;
            _esChkSeleccionarTodo = true;
        }

        private void EwgridResultados_CellValueChanged_TicketBai(object sender, DataGridViewCellEventArgs e)
        {
            string lsTexto = string.Empty;

            if (e.RowIndex >= 0)
            {
                string lsFactura = Convert.ToString(this._ewgridResultados.Rows[e.RowIndex].Cells["factura"].Value).Trim();
                // The date comes from the bound DataRowView rather than from a grid cell.
                DataRowView loView = (DataRowView)this._ewgridResultados.Rows[e.RowIndex].DataBoundItem;

                if (Convert.ToBoolean(this._ewgridResultados.Rows[e.RowIndex].Cells["seleccionar"].Value)
                    &&
                    !string.IsNullOrWhiteSpace(Convert.ToString(this._ewgridResultados.Rows[e.RowIndex].Cells["serie"].Value))
                    &&
                    !FACTUCERT.SerieNoCertificada(Convert.ToString(this._ewgridResultados.Rows[e.RowIndex].Cells["serie"].Value)))
                {
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(
                            Convert.ToDateTime(loView["fecha"]))
                        &&
                        !string.IsNullOrWhiteSpace(lsFactura)
                        &&
                        lsFactura.Substring(lsFactura.Length - 1) != "B")
                    {
                        // Outside select-all mode the warning is shown for every blocked row. In
                        // select-all mode it is shown only for the first blocked row, until a
                        // checkbox event clears _avisadoChkSeleccionarTodo.
                        if (!_esChkSeleccionarTodo ||
                            (_esChkSeleccionarTodo && !_avisadoChkSeleccionarTodo))
                        {
                            lsTexto = "Factura certificada, no se puede eliminar.";
                            _avisadoChkSeleccionarTodo = true;
                        }

                        // Setting the value raises CellValueChanged again. On that second call
                        // "seleccionar" is false, so the outer test fails and no second message
                        // appears.
                        this._ewgridResultados.Rows[e.RowIndex].Cells["seleccionar"].Value = false;
                    }
                }

                if (!string.IsNullOrWhiteSpace(lsTexto))
                {
                    FUNCTIONS._MessageBox(lsTexto);
                }
            }
        }

        #region > Eventos Invalidate

        private void SubscripcionEventosInvalidate()
        {
            this._oFormMiClase._Aceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(this.ButtonAceptar_OnClickInvalidate);
        }

        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // A false result sets tlCancel, which stops the accept click.
            tlCancel = !this._ValidarSeleccion();
        }

        #endregion

        /// <summary>
        /// Confirma otra vez la eliminación de facturas certificadas.
        /// </summary>
        private bool _ValidarSeleccion()
        {
            bool lbValido = true;
            bool lbMensajeMostrado = false;

            // Select() with no filter returns all rows. Note that the series is read from "letra"
            // here, while the grid handler reads "serie".
            foreach (DataRow loRow in this._oFormMiClase._DataTable.Select())
            {
                string lsFactura = Convert.ToString(loRow["factura"]).Trim();

                if (Convert.ToBoolean(loRow["seleccionar"])
                    &&
                    !string.IsNullOrWhiteSpace(Convert.ToString(loRow["letra"]))
                    &&
                    !FACTUCERT.SerieNoCertificada(Convert.ToString(loRow["letra"])))
                {
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(Convert.ToDateTime(loRow["fecha"]))
                        &&
                        !string.IsNullOrWhiteSpace(lsFactura)
                        &&
                        lsFactura.Substring(lsFactura.Length - 1) != "B")
                    {
                        if (lbValido && !lbMensajeMostrado)
                        {
                            // The default button is Button3, which is Cancel, so pressing Enter
                            // aborts.
                            DialogResult loDialogResult =
                                FUNCTIONS._MessageBox("Existen facturaciones de cuotas que incluyen facturas certificadas. Estas no se eliminarán. ¿Desea continuar?",
                                                        "",
                                                        MessageBoxButtons.YesNoCancel,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button3,
                                                        (brinoria.formul.FormBase)null);
                            if (loDialogResult == System.Windows.Forms.DialogResult.Cancel ||
                                loDialogResult == System.Windows.Forms.DialogResult.No)
                            {
                                lbValido = false;
                                // Leaving the loop here keeps the current row and the remaining
                                // rows selected, and the false result cancels the accept.
                                break;
                            }
                            else
                            {
                                // Once the user has agreed, the later certified rows are cleared
                                // without asking again.
                                lbMensajeMostrado = true;
                            }
                        }

                        // Unchecking the row in the DataTable keeps it out of the deletion that
                        // follows.
                        loRow["seleccionar"] = false;
                    }
                }
            }

            return lbValido;
        }
    }
}
