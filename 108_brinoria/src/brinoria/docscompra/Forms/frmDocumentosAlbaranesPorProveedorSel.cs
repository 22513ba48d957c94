/*
 * Turns the delivery-note form into a selection dialog that closes with OK when navigation is
 * confirmed. The parent constructor runs first, and the settings here then overwrite its title and
 * panel choices. Callers can fill _Exclude_Documents and set _ExcluirNoFacturables before data
 * loads. These drop header rows by document and by the facturable column, and _SuprimirDatos also
 * deletes rows whose factura is filled. After each refresh, the facturable columns are hidden and
 * the select-all state is copied to every row again.
 */
using brinoria.botones.Clases;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;


namespace brinoria.docscompra.Forms
{
    public class frmDocumentosAlbaranesPorProveedorSel : frmDocumentosAlbaranesPorProveedor
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewcheckbox ewcheckbox1;

        public frmDocumentosAlbaranesPorProveedorSel()
        {
            // InitializeComponent runs before the settings below. As a result, the title set here
            // replaces the designer title at run time, and _ShowFacturados(false) undoes the
            // parent's _ShowFacturados(true).
            this.InitializeComponent();
            if (this.DesignMode) return;

            this._Pantalla = "ALB_PRO";
            this.Text = "Albaranes de compra del proveedor";
            this.btListar.Text = "&Listado de albaranes";
            this.btListar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btListar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // The supplier field is disabled, so the supplier cannot be changed from this dialog.
            this.txtProveedor.Enabled = false;
            _Seleccion_Multiple_Campos = new List<string> { "documento", };
            this._ShowTraspasados(false);
            this._ShowCancelados(false);
            this._ShowFacturados(false);
        }

        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);
            // Assigned by key rather than added, because the parent override has already added
            // lMostrarlineas and may have added lFacturados. Either way, both end up false.
            toList._Opciones["lMostrarlineas"] = false;
            toList._Opciones["lFacturados"] = false;
            return toList;
        }

        /// <summary>
        /// Document values whose header rows _FiltrarDataTableCabeceras removes; an empty list
        /// removes nothing.
        /// </summary>
        public List<String> _Exclude_Documents = new List<String>();             // Documentos a no mostrar.

        protected override DataTable _FiltrarDataTableCabeceras(DataTable toDatos)
        {
            if (this._Exclude_Documents.Count > 0)
            {
                foreach (string _Element in this._Exclude_Documents)
                {
                    // Each excluded value is quoted with its apostrophes doubled, so a null entry
                    // becomes '' and O'Brien becomes 'O''Brien'. Select returns an array, so
                    // removing its rows from the table does not disturb the inner loop.
                    DataRow[] _Rows = toDatos.Select("documento = '" + (_Element ?? string.Empty).Replace("'", "''") + "'");
                    if (_Rows.Length > 0)
                    {
                        foreach (DataRow _Row in _Rows)
                        {
                            toDatos.Rows.Remove(_Row);
                        }
                    }
                }
            }

            if (this._ExcluirNoFacturables)
            {
                // Walks backwards so that removing row i does not shift the rows still to visit.
                // The column check sits inside the loop, so a table without facturable keeps every
                // row.
                for (int i = toDatos.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow _Row = toDatos.Rows[i];
                    if (toDatos.Columns.Contains("facturable") && !Convert.ToBoolean(_Row["facturable"]))
                    {
                        toDatos.Rows.Remove(_Row);
                    }
                }
            }


            return toDatos;
        }

        /// <summary>
        /// False by default; when set to true, header rows whose facturable value converts to false
        /// are dropped.
        /// </summary>
        public bool _ExcluirNoFacturables = false;

        protected override void _SuprimirDatos(ref System.Data.DataTable tdtDatos)
        {
            base._SuprimirDatos(ref tdtDatos);

            // ToList materialises the matches before Delete runs, because Delete takes newly added
            // rows out of the collection being enumerated. Other rows are only marked as deleted.
            if (tdtDatos.Columns.Contains("factura"))
            {
                tdtDatos
                .AsEnumerable()
                .Where(myRow => !String.IsNullOrWhiteSpace(Convert.ToString(myRow.Field<string>("factura"))))
                .ToList()
                .ForEach(row => row.Delete());
            }
        }

        protected override void BtNavegar_Click(object sender, EventArgs e)
        {
            base.BtNavegar_Click(sender, e);
            // Setting DialogResult closes a form that was shown modally and reports OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void ewcheckbox1_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the checkbox state into cell 0 of every grid row.
            bool _Seleccionado = ((brinoria.objetos.ewcheckbox)sender).Checked;
            foreach (DataGridViewRow _Row in this.ewgridDatos.Rows)
            {
                _Row.Cells[0].Value = _Seleccionado;
            }
        }

        protected override void _Refrescar_Datos()
        {
            base._Refrescar_Datos();

            // facturable stays in the data for filtering but is hidden in both grids.
            if (this.ewgridDatos.Columns.Contains("facturable")) this.ewgridDatos.Columns["facturable"].Visible = false;
            if (this.ewgridDetalle.Columns.Contains("facturable")) this.ewgridDetalle.Columns["facturable"].Visible = false;

            // Reapplies the select-all state to the freshly loaded rows. Null event args are fine
            // because the handler reads only sender.
            this.ewcheckbox1_CheckedChanged(this.ewcheckbox1, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentosAlbaranesPorProveedorSel));
            this.ewcheckbox1 = new brinoria.objetos.ewcheckbox();
            this.panelFacturados.SuspendLayout();
            this.panelTrasp.SuspendLayout();
            this.panelCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btNavegar
            // 
            this.btNavegar.Image = ((System.Drawing.Image)(resources.GetObject("btNavegar.Image")));
            this.btNavegar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btListar
            // 
            this.btListar.Image = ((System.Drawing.Image)(resources.GetObject("btListar.Image")));
            this.btListar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btRefrescar
            // 
            this.btRefrescar.Image = ((System.Drawing.Image)(resources.GetObject("btRefrescar.Image")));
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            // 
            // ewcheckbox1
            // 
            this.ewcheckbox1._GuardarEnSettings = false;
            this.ewcheckbox1._OpcionConfiguracion = "";
            this.ewcheckbox1.AutoSize = true;
            this.ewcheckbox1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckbox1.Location = new System.Drawing.Point(160, 41);
            this.ewcheckbox1.Name = "ewcheckbox1";
            this.ewcheckbox1.Size = new System.Drawing.Size(124, 20);
            this.ewcheckbox1.TabIndex = 23;
            this.ewcheckbox1.Text = "Seleccionar todo";
            this.ewcheckbox1.UseVisualStyleBackColor = true;
            this.ewcheckbox1.CheckedChanged += new System.EventHandler(this.ewcheckbox1_CheckedChanged);
            // 
            // frmDocumentosAlbaranesPorProveedorSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1013, 726);
            this.Name = "frmDocumentosAlbaranesPorProveedorSel";
            this.Text = "Selección de albaranes de compra por proveedor";
            this.Controls.SetChildIndex(this.btVerAlbaran, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btListar, 0);
            this.Controls.SetChildIndex(this.btNavegar, 0);
            this.panelFacturados.ResumeLayout(false);
            this.panelFacturados.PerformLayout();
            this.panelTrasp.ResumeLayout(false);
            this.panelTrasp.PerformLayout();
            this.panelCancel.ResumeLayout(false);
            this.panelCancel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
