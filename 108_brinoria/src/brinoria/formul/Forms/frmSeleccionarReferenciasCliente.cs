/*
 * A dialog that shows a sales document's customer references in an editable grid, lets the user
 * keep or discard the edits, and opens the source order of a selected reference. Load reads the
 * document passed to the second constructor, attaches the grid to the document's reference
 * collection, and works out read-only state. Clicking a row, or the first row once the form is
 * shown, enables "Ver documento" only for order references in an editable context. Accept calls
 * _Save, Cancel calls _Load, and closing detaches the grid from the collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class frmSeleccionarReferenciasCliente : FormDialog
    {
        /// <summary>
        /// Declared dynamic, so _ReferenciasCliente, _TipoDocumento and _Solo_Lectura are resolved
        /// at run time. Load uses it, so the dialog needs the constructor that takes a document.
        /// </summary>
        private dynamic _oDocument;
        private brinoria.docsven.Docsven.ReferenciasCliente _oReferenciasCliente;
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.Mantegrid mtgReferencias;
        private brinoria.objetos.ewbutton ewVerDoc;
        /// <summary>
        /// Not placed on the form. _ClickReferencia fills in its target order, and ewVerDoc_Click
        /// triggers it.
        /// </summary>
        private brinoria.botones.Clases.btNavegarPedido _obtNavegarPedido = new brinoria.botones.Clases.btNavegarPedido();


        public frmSeleccionarReferenciasCliente()
        {
            InitializeComponent();
            _Pantalla = "REFALBCLI";
        }

        public frmSeleccionarReferenciasCliente(Object toDocument)
        {
            InitializeComponent();
            _Pantalla = "REFALBCLI";
            _oDocument = toDocument;
        }


        private void frmSeleccionarReferenciasCliente_Load(object sender, EventArgs e)
        {
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;

            // The cast throws if the document's collection is of another type.
            _oReferenciasCliente = (brinoria.docsven.Docsven.ReferenciasCliente)_oDocument._ReferenciasCliente;

            // An existing grid is left in place. FormClosing sets this back to null so that the
            // next dialog can attach its own grid.
            if (_oReferenciasCliente._Grid == null)
            {
                _oReferenciasCliente._Grid = mtgReferencias;
            }

            mtgReferencias._Grid.Columns["_Referencia"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // Both calls give the same value, because the form's _ReadOnly has not been changed
            // yet when they run.
            mtgReferencias._ReadOnly = EvaluarReadOnly();
            _ReadOnly = EvaluarReadOnly();

            // Gives the button the same height, row and colours as the accept button. It stays
            // disabled until an order reference is clicked.
            ewVerDoc.Top = btDocAceptar1.Top;
            ewVerDoc.FlatAppearance.BorderSize = 0;
            ewVerDoc.Height = btDocAceptar1.Height;
            ewVerDoc._PropiedadesDeEstilos._ColorFondoClaro = btDocAceptar1._PropiedadesDeEstilos._ColorFondoClaro;
            ewVerDoc._PropiedadesDeEstilos._ColorFondoOscuro = btDocAceptar1._PropiedadesDeEstilos._ColorFondoOscuro;
            ewVerDoc._PropiedadesDeEstilos._ColorFuente = btDocAceptar1._PropiedadesDeEstilos._ColorFuente;
            ewVerDoc._PropiedadesDeEstilos._ColorBorde = btDocAceptar1._PropiedadesDeEstilos._ColorBorde;
            ewVerDoc._PropiedadesDeEstilos._EstiloDeBorde = btDocAceptar1._PropiedadesDeEstilos._EstiloDeBorde;
            ewVerDoc._PropiedadesDeEstilos._ColorFondoClaroMouseDown = btDocAceptar1._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
            ewVerDoc._PropiedadesDeEstilos._ColorFondoClaroMouseMove = btDocAceptar1._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            ewVerDoc._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = btDocAceptar1._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
            ewVerDoc._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = btDocAceptar1._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            ewVerDoc.Enabled = false;
        }

        /// <summary>
        /// Read-only if the form is already read-only, the document is read-only, or the document
        /// is an invoice type. For example, an editable FacturaVenta still gives true.
        /// </summary>
        private bool EvaluarReadOnly()
        {
            bool llFactura = _oDocument._TipoDocumento == brinoria.docsven.eTipoDocumento.Factura ||
                             _oDocument._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta;

            return _ReadOnly ||
                    _oDocument._Solo_Lectura ||
                    llFactura;
        }

        private void ewVerDoc_Click(object sender, EventArgs e)
        {
            // Only forwards the click when the navigation button is enabled. Its company, number
            // and letter were set by the last order row clicked.
            if (_obtNavegarPedido.Enabled)
            {
                _obtNavegarPedido.PerformClick();
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _oReferenciasCliente._Save();
        }

        private void mtgReferencias__CellClick(DataGridViewCell tdgvCurrentCel)
        {
            // Each grid row is bound to one ReferenciaCliente, so the clicked row's item is cast
            // directly.
            brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente loRef = (brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente)mtgReferencias._Grid.Rows[tdgvCurrentCel.RowIndex].DataBoundItem;

            _ClickReferencia(loRef);
        }

        private void _ClickReferencia(brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente toReferenciaCliente)
        {
            // In a read-only context the button state is not touched. If no order row was clicked
            // before, it stays disabled from Load.
            if (!_oDocument._Solo_Lectura && !_ReadOnly)
            {
                // Only order references have a source document to open. For any other type, the
                // previous target is kept but the button is disabled.
                if (toReferenciaCliente._Tipo == brinoria.docsven.Docsven.ReferenciasCliente.TipoDocumento.Pedido)
                {
                    ewVerDoc.Enabled = true;
                    _obtNavegarPedido._Empresa = toReferenciaCliente._EmpresaOri;
                    _obtNavegarPedido._Numero = toReferenciaCliente._NumeroOri;
                    _obtNavegarPedido._Letra = toReferenciaCliente._LetraOri;
                }
                else
                {
                    ewVerDoc.Enabled = false;
                }
            }
        }

        /// <summary>
        /// A veto hook: deletion goes ahead only for Albaran references. An order reference sets
        /// tlOk to false and shows a message. A null row or other bound item leaves tlOk as the
        /// grid passed it.
        /// </summary>
        private void mtgReferencias__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk )
        {
            if (tdgvRowDelete != null && tdgvRowDelete.DataBoundItem is brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente)
            {
                brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente loReferenciaCliente = (brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente)tdgvRowDelete.DataBoundItem;
                tlOk = loReferenciaCliente._Tipo == brinoria.docsven.Docsven.ReferenciasCliente.TipoDocumento.Albaran;
                if (!tlOk)
                {
                    _MessageBox("No se puede eliminar una referencia de un pedido", 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, 
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }       
        }

        private void frmSeleccionarReferenciasCliente_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_oReferenciasCliente != null)
            {
                _oReferenciasCliente._Grid = null;
            }
        }

        /// <summary>
        /// Selects the first reference once the form is visible, so the button state matches the
        /// initial row.
        /// </summary>
        private void frmSeleccionarReferenciasCliente_Shown(object sender, EventArgs e)
        {
            if (_oReferenciasCliente.Count() > 0)
            {
                _ClickReferencia((brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente)(object)_oReferenciasCliente.First());
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Reloads the collection, which discards edits made in the grid.
            _oReferenciasCliente._Load();
        }

        /// <summary>
        /// Runs on every formatting pass, keeping the reference cell of order rows read-only while
        /// other rows stay editable.
        /// </summary>
        private void mtgReferencias__CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (mtgReferencias._Grid.Columns[e.ColumnIndex].Name == "_Referencia")
            {
                brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente loReferenciaCliente = (brinoria.docsven.Docsven.ReferenciasCliente.ReferenciaCliente)mtgReferencias._Grid.Rows[e.RowIndex].DataBoundItem;
                mtgReferencias._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = (loReferenciaCliente._Tipo == brinoria.docsven.Docsven.ReferenciasCliente.TipoDocumento.Pedido);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Repositions the inherited accept, cancel and exit buttons and wires the grid and form
        /// events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.mtgReferencias = new brinoria.objetos.UserControls.Mantegrid();
            this.ewVerDoc = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.AutoSize = true;
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(585, 365);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(609, 366);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.AutoSize = true;
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(461, 365);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // mtgReferencias
            // 
            this.mtgReferencias._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgReferencias._Anadir_Text = "Añadir";
            this.mtgReferencias._Anadir_Tooltip = "";
            this.mtgReferencias._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgReferencias._Borrar_Text = "Borrar";
            this.mtgReferencias._Borrar_Tooltip = "";
            this.mtgReferencias._CurrentCel = null;
            this.mtgReferencias._Insertar_Text = "Insertar";
            this.mtgReferencias._Insertar_Tooltip = "";
            this.mtgReferencias._InsertarConIntro = true;
            this.mtgReferencias._ManteTRel = null;
            this.mtgReferencias._MostrarBrowMante = false;
            this.mtgReferencias._ReadOnly = false;
            this.mtgReferencias._RecuadroVisible = false;
            this.mtgReferencias._Tactil = false;
            this.mtgReferencias._Texto_Borrar_Registro = "";
            this.mtgReferencias.Location = new System.Drawing.Point(6, 21);
            this.mtgReferencias.Name = "mtgReferencias";
            this.mtgReferencias.Size = new System.Drawing.Size(703, 340);
            this.mtgReferencias.TabIndex = 4;
            this.mtgReferencias._Row_Delete_Before += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(this.mtgReferencias__Row_Delete_Before);
            this.mtgReferencias._CellClick += new brinoria.objetos.UserControls.Mantegrid._CellClick_Handler(this.mtgReferencias__CellClick);
            this.mtgReferencias._CellFormatting += new brinoria.objetos.UserControls.Mantegrid._CellFormatting_Handler(this.mtgReferencias__CellFormatting);
            // 
            // ewVerDoc
            // 
            this.ewVerDoc._Tooltip = "";
            this.ewVerDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewVerDoc.Location = new System.Drawing.Point(9, 365);
            this.ewVerDoc.Name = "ewVerDoc";
            this.ewVerDoc.Size = new System.Drawing.Size(123, 44);
            this.ewVerDoc.TabIndex = 5;
            this.ewVerDoc.Text = "Ver documento";
            this.ewVerDoc.UseVisualStyleBackColor = true;
            this.ewVerDoc.Click += new System.EventHandler(this.ewVerDoc_Click);
            // 
            // frmSeleccionarReferenciasCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 414);
            this.Controls.Add(this.ewVerDoc);
            this.Controls.Add(this.mtgReferencias);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSeleccionarReferenciasCliente";
            this.Text = "Referencias de cliente";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSeleccionarReferenciasCliente_FormClosing);
            this.Load += new System.EventHandler(this.frmSeleccionarReferenciasCliente_Load);
            this.Shown += new System.EventHandler(this.frmSeleccionarReferenciasCliente_Shown);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.mtgReferencias, 0);
            this.Controls.SetChildIndex(this.ewVerDoc, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
