/*
 * Handles saving and resetting the certificate document, connects the form's event handlers, and
 * builds the one-row totals grid with headers that shorten to fit. SuscripcionEventos attaches
 * handlers to the number box, buttons, line grid, form lifecycle and the customer control nested
 * in txtClienteDocVen1. The before-maintenance handler can cancel a customer edit through its ref
 * flag, and the after handler locks the control again. CrearColumnasGridTotales adds four pairs of
 * read-only numeric columns and then truncates their headers. Each column's Tag keeps the full
 * label, so RightTruncateHeaderText can rebuild the header from it whenever a column width
 * changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace brinoria.docsven.Forms
{
    public partial class frmCertifObra : brinoria.formul.FormBaseDocumento
    {

        #region MANTENIMIENTOS

        /// <summary>
        /// Saving counts as successful when there is no Documento; otherwise the result is whatever
        /// Documento._Save returns.
        /// </summary>
        private bool Save()
        {
            bool Guardado = true;
            if (Documento != null) Guardado = Documento._Save();
            return Guardado;
        }

        /// <summary>
        /// The document is reset before _ComprobarDocumentos and RefreshPantalla run. The number
        /// box and info label are cleared after the refresh, and focus then moves to txtObra.
        /// </summary>
        private void New()
        {
            if (Documento != null) Documento._New();
            _ComprobarDocumentos();
            RefreshPantalla();
            ewtextboxNumero.Text = "";
            ewlabelInfoCertificado.Text = "";
            //Focus
            txtObra.Focus();
        }

        #endregion MANTENIMIENTOS

        #region SUSCRIPCION EVENTOS

        /// <summary>
        /// Every handler is added with +=, so each call to this method adds one more subscription
        /// to every event listed here.
        /// </summary>
        private void SuscripcionEventos()
        {
            //cambio del numero del documento
            ewtextboxNumero.KeyPress += ewtextboxNumero_KeyPress;
            ewtextboxNumero.TextChanged += ewtextboxNumero_TextChanged;
            ewtextboxNumero.Enter += EwtextboxNumero_Enter;
            ewtextboxNumero.Leave += EwtextboxNumero_Leave;
            //Boton nuevo e Imprimir para certificaciones de obra
            btNuevo.Click += btNuevo_Click;
            btOpciones.Click += BtOpciones_Click;
            //lineas
            mantegridLinies._RowPrePaint += MantegridLinies__RowPrePaint;
            //Shown
            Shown += FrmCertifObra_Shown;
            //resize formulario
            this.Resize += FrmCertifObra_Resize;
            //antes de cerrarse el formulario
            this.FormClosing += FrmCertifObra_FormClosing;
            ewgridTotals.ColumnWidthChanged += EwgridTotals_ColumnWidthChanged;
            //Ampliar el comportamiento del txtClientePresupuesto

            foreach (Control oControl in txtClienteDocVen1.Controls)
            {
                // Only direct children of txtClienteDocVen1 are searched, and only those that are
                // txtCliente get the before and after maintenance hooks.
                if (oControl is brinoria.txtbox.UserControls.txtCliente)
                {
                    ((brinoria.txtbox.UserControls.txtCliente)oControl)._Mante_Click_Before
                        += FrmCertifObra__Mante_Click_Before;
                    ((brinoria.txtbox.UserControls.txtCliente)oControl)._Mante_Click_After
                        += txtCliente__Mante_Click_After;
                }
            }
        }

        /// <summary>
        /// tlOk is passed by reference, so setting it to false here is seen by the txtCliente
        /// control that raised the event.
        /// </summary>
        private void FrmCertifObra__Mante_Click_Before(ref bool tlOk)
        {
            //si el mantenimiento proviene de un presupuesto se anula y se mostrará sólo si el documento está vacío
            if (txtClienteDocVen1._Documento == null || ((obveVanPRESUP)txtClienteDocVen1._Documento)._Cabecera._Cliente == "")
            {
                // The message is shown either when no document is loaded or when the document,
                // cast to obveVanPRESUP, has an empty customer code.
                _MessageBox("No se está mostrando ningún documento.",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }
        }

        private void txtCliente__Mante_Click_After()
        {
            //Mostrar siempre bloqueado el txtClientePresupuesto
            txtClienteDocVen1._ReadOnly = true;
            // This runs after the maintenance action and sets both _ReadOnly and _Bloqueado back
            // to true, whatever state the action left them in.
            txtClienteDocVen1._Bloqueado = true;
        }

        /// <summary>
        /// Only the resized column's header is recomputed, starting from the full label kept in
        /// that column's Tag.
        /// </summary>
        private void EwgridTotals_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            RightTruncateHeaderText(e.Column.HeaderCell);
        }

        #endregion SUSCRIPCION EVENTOS

        #region Totales AUTOFACTURA

        /// <summary>
        /// The columns come in pairs: a visible column and a hidden twin whose name ends in "Div",
        /// with the same header text and Tag. DisableResizing stops the header row's height from
        /// sizing itself to the header text.
        /// </summary>
        private void CrearColumnasGridTotales()
        {
            ewgridTotals.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            //TOTAL ORIGINAL
            var clnTotPres = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            clnTotPres.Name = "TotalPrsupuesto";
            clnTotPres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clnTotPres.HeaderText = "Total presupuesto";
            // Tag holds the full header text. RightTruncateHeaderText measures it and writes it
            // back when the column is wide enough.
            clnTotPres.Tag = "Total presupuesto";
            clnTotPres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            clnTotPres.ReadOnly = true;
            clnTotPres.Visible = true;
            ewgridTotals.Columns.Add(clnTotPres);

            // The same variable is reused for the hidden twin. Each twin is a new column object,
            // so every pair adds two separate columns.
            clnTotPres = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            clnTotPres.Name = "TotalPrsupuestoDiv";
            clnTotPres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clnTotPres.HeaderText = "Total presupuesto";
            clnTotPres.Tag = "Total presupuesto";
            clnTotPres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            clnTotPres.ReadOnly = true;
            clnTotPres.Visible = false;
            ewgridTotals.Columns.Add(clnTotPres);

            //TOTAL ANTERIOR
            clnTotPres = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            clnTotPres.Name = "TotalAnterior";
            clnTotPres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clnTotPres.HeaderText = "Total anterior";
            clnTotPres.Tag = "Total anterior";
            clnTotPres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            clnTotPres.ReadOnly = true;
            clnTotPres.Visible = true;
            ewgridTotals.Columns.Add(clnTotPres);

            clnTotPres = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            clnTotPres.Name = "TotalAnteriorDiv";
            clnTotPres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clnTotPres.HeaderText = "Total anterior";
            clnTotPres.Tag = "Total anterior";
            clnTotPres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            clnTotPres.ReadOnly = true;
            clnTotPres.Visible = false;
            ewgridTotals.Columns.Add(clnTotPres);

            //TOTAL PARCIAL
            clnTotPres = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            clnTotPres.Name = "TotalActual";
            clnTotPres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clnTotPres.HeaderText = "Total actual";
            clnTotPres.Tag = "Total actual";
            clnTotPres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            clnTotPres.ReadOnly = true;
            clnTotPres.Visible = true;
            ewgridTotals.Columns.Add(clnTotPres);

            clnTotPres = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            clnTotPres.Name = "TotalActualDiv";
            clnTotPres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clnTotPres.HeaderText = "Total actual";
            clnTotPres.Tag = "Total actual";
            clnTotPres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            clnTotPres.ReadOnly = true;
            clnTotPres.Visible = false;
            ewgridTotals.Columns.Add(clnTotPres);

            //TOTAL A FACTURAR
            clnTotPres = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            clnTotPres.Name = "TotalCertificado";
            clnTotPres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clnTotPres.HeaderText = "Total certificado";
            clnTotPres.Tag = "Total certificado";
            clnTotPres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            clnTotPres.ReadOnly = true;
            clnTotPres.Visible = true;
            ewgridTotals.Columns.Add(clnTotPres);

            clnTotPres = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            clnTotPres.Name = "TotalCertificadoDiv";
            clnTotPres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clnTotPres.HeaderText = "Total certificado";
            clnTotPres.Tag = "Total certificado";
            clnTotPres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            clnTotPres.ReadOnly = true;
            clnTotPres.Visible = false;
            ewgridTotals.Columns.Add(clnTotPres);

            // The totals row is added only when the grid is empty, so the grid keeps a single row;
            // its height is set to 30 in either case.
            if (ewgridTotals.Rows.Count == 0) ewgridTotals.Rows.Add();
            ewgridTotals.Rows[0].Height = 30;
            // This runs once all eight columns exist, so every header starts out fitted to its
            // initial width.
            RightTruncateHeaderTextAllColumns();
        }

        void RightTruncateHeaderTextAllColumns()
        {
            foreach (DataGridViewColumn oColumn in ewgridTotals.Columns)
            {
                DataGridViewCell cell = oColumn.HeaderCell;
                RightTruncateHeaderText(cell);
            }
        }

        void RightTruncateHeaderText(DataGridViewCell cell)
        {
            // The Graphics object comes from the form's window handle and is disposed at the end
            // of the using block. Text is measured in the grid's font.
            using (var gr = Graphics.FromHwnd(this.Handle))
            {
                SizeF textSize = gr.MeasureString((string)cell.OwningColumn.Tag, ewgridTotals.Font);
                // 12 pixels are reserved for padding. Example: a label measuring 100 in a cell 105
                // wide gives 112 > 105, so the label is truncated.
                if (textSize.Width + 12 > cell.Size.Width)
                {
                    // "..." is put in front of the label, and the loop then deletes the character
                    // at index 3 each time. This removes characters from the start of the label
                    // and keeps its end, for example "Total actual" becomes "...otal actual", then
                    // "...tal actual".
                    StringBuilder text = new StringBuilder((string)cell.OwningColumn.Tag);
                    text.Insert(0, "...");
                    // On the first pass textSize still holds the measurement of the untruncated
                    // label, so at least one character is removed before the text is measured
                    // again. The loop stops at plain "..." even if that still does not fit.
                    while (textSize.Width + 12f > cell.Size.Width && text.Length > 3)
                    {
                        text.Remove(3, 1);
                        textSize = gr.MeasureString(text.ToString(), ewgridTotals.Font);
                    }
                    cell.Value = text.ToString();
                }
                else
                {
                    // The full label is restored when it fits, which undoes an earlier truncation
                    // after the column is widened.
                    cell.Value = cell.OwningColumn.Tag;
                }
            }
        }
        #endregion Totales AUTOFACTURA
    }
}
