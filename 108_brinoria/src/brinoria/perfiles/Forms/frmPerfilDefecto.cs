/*
 * Edits the default value of each profile field in a grid, with a list of preset options beside
 * it. The constructor binds the grid to a private copy of PROFILES.dtDefecto sorted by Nombre,
 * with only Nombre and the editable Defecto column visible. It then fills the preset list for the
 * first row's class. Entering a cell saves the current Defecto value in the cell's Tag and refills
 * the list for the current row's class, and picking a list item writes that text into Defecto. A
 * value typed by hand is looked up in the database table for the row's class and restored from Tag
 * when no match is found. Aceptar replaces PROFILES.dtDefecto with the edited copy; Cancelar
 * discards it.
 */
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public class frmPerfilDefecto : FormBase
    {
        private System.ComponentModel.IContainer components;

        private String _cValor_Defecto = "";

        /// <summary>
        /// Backing store for _Aceptar; only cmdAceptar_Click sets it to true.
        /// </summary>
        private bool _lAceptar = false;

        internal System.Windows.Forms.Button cmdCancelar;
        internal System.Windows.Forms.Button cmdAceptar;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
        private brinoria.objetos.ewgrid grManteGrid;
        private Label label1;
        private ListBox listBoxDefecto;
        /// <summary>
        /// Replaced in Configurar_Grid by a copy of PROFILES.dtDefecto, so grid edits reach
        /// PROFILES only through cmdAceptar_Click.
        /// </summary>
        private DataTable _dtDefecto = new DataTable();
        private Label label2;

        //Funcion para devolver o establecer el valor boleano de si el usuario ha
        // pulsado el boton de aceptar para disponer de los valores
        public bool _Aceptar
        {
            get
            {
                return this._lAceptar;
            }
            set
            {
                this._lAceptar = value;
            }
        }

        // Creación de la instancia al Constructor
        public frmPerfilDefecto()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;
            // Must run before the list refresh, which reads _dtDefecto.Rows[0] when called with
            // "frmPerfilDefecto".
            Configurar_Grid();
            Refrescar_Valores_Defecto_Listbox("frmPerfilDefecto");

            grManteGrid.Focus();
        }

        /// <summary>
        /// The class is read from the data row bound to the grid's current row, so it holds even
        /// when the grid view is sorted; with no current row it returns an
        /// empty string. tcTipo is not used.
        /// </summary>
        private string Devolver_Nombre_Clase(string tcTipo)
        {
            //Para conocer de que tipo son los valores que estoy listando
            string cClase = "";

            DataGridViewRow oCurrent_Row = grManteGrid.CurrentRow;

            if (oCurrent_Row != null)
            {
                int nIndex = oCurrent_Row.Index;

                // The grid is bound to a DataTable, so each bound item is a DataRowView whose Row
                // holds the hidden Clase column.
                cClase = Convert.ToString(((DataRowView)oCurrent_Row.DataBoundItem).Row["Clase"]);
            }

            return cClase;
        }

        /// <summary>
        /// Fills the preset choices for the field's class. Options tied to the till ("caja") are
        /// offered only for albaran documents, and for almacen also for pedido when wl_torbetro is set;
        /// unknown classes leave the list empty.
        /// </summary>
        private void Refrescar_Valores_Defecto_Listbox(string tcTipo = "")
        {
            string cClase = string.Empty;

            // At construction the preset list is built from the first row of the Nombre-sorted
            // copy, which is the row shown first in the grid.
            if (tcTipo == "frmPerfilDefecto")
            {
                cClase = Convert.ToString(_dtDefecto.Rows[0]["Clase"]);
            }
            else
            {
                cClase = Devolver_Nombre_Clase("Refrescar_Valores_Defecto_Listbox");
            }

            listBoxDefecto.Items.Clear();

            switch (cClase)
            {
                case "txtCliente":
                case "txtClienteDocVen":
                    // Example: for txtVendedor an albaran document gets three options, and any
                    // other kind gets two without "Vendedor de la caja".
                    if (PROFILES._Tipodoc == (int)Devolver_TipoDoc.Albaran)
                        listBoxDefecto.Items.Add("Cliente de la caja");
                    break;
                case "txtOperario":
                    if (PROFILES._Tipodoc == (int)Devolver_TipoDoc.Albaran)
                        listBoxDefecto.Items.Add("Operario de la caja");
                    break;
                case "txtVendedor":
                    if (PROFILES._Tipodoc == (int)Devolver_TipoDoc.Albaran)
                    {
                        listBoxDefecto.Items.AddRange(new object[] { "Vendedor del cliente", "Vendedor de la caja", "Vendedor de la empresa" });
                    }
                    else
                    {
                        listBoxDefecto.Items.AddRange(new object[] { "Vendedor del cliente", "Vendedor de la empresa" });
                    }
                    break;
                case "txtAlmacen":
                    // The "wl_torbetro" global is converted to bool, so pedido documents also get
                    // the till option only when that value is true.
                    if (PROFILES._Tipodoc == (int)Devolver_TipoDoc.Albaran || (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) && PROFILES._Tipodoc == (int)Devolver_TipoDoc.Pedido))
                    {
                        listBoxDefecto.Items.AddRange(new object[] { "Almacén de la caja", "Almacén de la empresa" });
                    }
                    else
                    {
                        listBoxDefecto.Items.AddRange(new object[] { "Almacén de la empresa" });
                    }
                    break;
                case "txtFormaPago":
                    // Offered for every document kind.
                    listBoxDefecto.Items.Add("Forma de pago del cliente");
                    break;
                case "txtTarifa":
                    if (PROFILES._Tipodoc == (int)Devolver_TipoDoc.Albaran)
                    {
                        listBoxDefecto.Items.AddRange(new object[] { "Tarifa del cliente", "Tarifa de la caja", "Tarifa de la empresa" });
                    }
                    else
                    {
                        listBoxDefecto.Items.AddRange(new object[] { "Tarifa del cliente", "Tarifa de la empresa" });
                    }
                    break;
                default:
                    break;
            }
        }

        private void Configurar_Grid()
        {
            // Clone copies only the schema; the rows are then imported in Nombre order, and
            // AcceptChanges marks them unchanged.
            _dtDefecto = PROFILES.dtDefecto.Clone();
            foreach (DataRow oRow in PROFILES.dtDefecto.Select("", "Nombre Asc"))
            {
                _dtDefecto.ImportRow(oRow);
            }
            _dtDefecto.AcceptChanges();

            grManteGrid.AllowUserToOrderColumns = false;
            grManteGrid.DataSource = _dtDefecto;

            // Hidden columns stay in _dtDefecto and are written back to PROFILES with it.
            grManteGrid.Columns["PropDoc"].Visible = false;
            grManteGrid.Columns["Clave"].Visible = false;
            grManteGrid.Columns["Clase"].Visible = false;
            grManteGrid.Columns["Definicion"].Visible = false;
            grManteGrid.Columns["Incluido"].Visible = false;

            // Only Defecto can be edited in the grid.
            grManteGrid.Columns["Nombre"].ReadOnly = true;
            grManteGrid.Columns["Nombre"].DataPropertyName = "Nombre";
            grManteGrid.Columns["Nombre"].HeaderText = "Nombre";
            grManteGrid.Columns["Nombre"].Width = 100;

            grManteGrid.Columns["Defecto"].ReadOnly = false;
            grManteGrid.Columns["Defecto"].DataPropertyName = "Defecto";
            grManteGrid.Columns["Defecto"].HeaderText = "Valor por defecto";
            grManteGrid.Columns["Defecto"].Width = 135;
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            // Devolvemos true
            // y cerramos el formulario
            _Aceptar = true;

            // Passes this form's table itself to PROFILES, including values from the preset list
            // and typed values that passed the lookup.
            PROFILES.dtDefecto = _dtDefecto;
            this.Hide();
        }

        private void cmdCancelar_Click(object sender, EventArgs e)
        {
            // Also triggered by Esc, since cmdCancelar is the form's CancelButton;
            // PROFILES.dtDefecto is left as it was.
            this.Hide();
        }

        private void listBoxDefecto_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get the currently selected row from the DataGridView control
            int nIndex = grManteGrid.CurrentRow.Index;

            if (nIndex == -1 || listBoxDefecto.SelectedItem == null) return;

            // Setting the cell raises CellValueChanged, which returns early because the text is
            // one of the list items.
            grManteGrid.Rows[nIndex].Cells["Defecto"].Value = listBoxDefecto.SelectedItem.ToString();
        }

        private void grManteGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            //Guardamos el valor del campo defecto para controlar si es correcto o no si lo introducen manualmente
            grManteGrid.Rows[e.RowIndex].Cells["Defecto"].Tag = grManteGrid.Rows[e.RowIndex].Cells["Defecto"].Value;

            Refrescar_Valores_Defecto_Listbox("grManteGrid_CellEnter");
        }

        private void grManteGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string cClase = string.Empty;
            string cEtiqueta = string.Empty;
            string cTabla = string.Empty;
            string cModulo = string.Empty;
            string cCampo = string.Empty;
            string cOrden = string.Empty;
            string cCodigo_Defecto = string.Empty;

            //Comprobamos que el código introducido como valor por defecto exista en la tabla del campo correspondiente
            if (e.RowIndex == -1) return;

            // The argument is ignored; the class comes from the grid's current row.
            cClase = Devolver_Nombre_Clase("Refrescar_Valores_Defecto_Listbox");

            if (String.IsNullOrWhiteSpace(cClase)) return;

            cCodigo_Defecto = Convert.ToString(grManteGrid.Rows[e.RowIndex].Cells["Defecto"].Value);

            // A blank value is accepted without a lookup, so a default can be cleared.
            if (String.IsNullOrWhiteSpace(cCodigo_Defecto)) return;

            //Comprobamos que no lo hayan seleccionado de las opciones predefinidas
            if (listBoxDefecto.Items.Contains(cCodigo_Defecto)) return;

            // cCampo also works as a flag: it is cleared for classes with no lookup table, and the
            // method then returns. For example, txtClienteDocVen has a preset option here but no
            // case below, so codes typed for it are kept without a check.
            cCampo = "CODIGO";

            switch (cClase)
            {
                case "txtCliente":
                    cEtiqueta = "cliente";
                    cTabla = "CLIENTES";
                    cModulo = "GESTION";
                    break;
                case "txtOperario":
                    cEtiqueta = cClase.ToLower();
                    cTabla = "OPERARIO";
                    cModulo = "COMUNES";
                    break;
                case "txtVendedor":
                    cEtiqueta = cClase.ToLower();
                    cTabla = "VENDEDOR";
                    cModulo = "GESTION";
                    break;
                case "txtAlmacen":
                    cEtiqueta = "almacén";
                    cTabla = "ALMACEN";
                    cModulo = "GESTION";
                    break;
                case "txtFormaPago":
                    cEtiqueta = "forma de pago";
                    cTabla = "FPAG";
                    cModulo = "GESTION";
                    break;
                case "txtTarifa":
                    cEtiqueta = cClase.ToLower();
                    cTabla = "TARIFAS";
                    cModulo = "GESTION";
                    break;
                default:
                    cCampo = "";
                    break;
            }

            if (String.IsNullOrWhiteSpace(cCampo)) return;

            // A non-blank result from SQLValor counts as the code existing. The accepted value
            // then becomes the new Tag, so a later rejection reverts to it.
            if (!String.IsNullOrWhiteSpace(Convert.ToString(brinoria.db.DB.SQLValor(cTabla, cCampo, cCodigo_Defecto, cCampo, cModulo))))
            {
                grManteGrid.Rows[e.RowIndex].Cells["Defecto"].Tag = grManteGrid.Rows[e.RowIndex].Cells["Defecto"].Value;
            }
            else
            {
                FUNCTIONS._MessageBox("El código de " + cEtiqueta + " indicado no existe."
                                                   , "Valores por defecto del perfil"
                                                   , MessageBoxButtons.OK
                                                   , MessageBoxIcon.Warning
                                                   , this);

                // This assignment raises this handler again with the restored value.
                grManteGrid.Rows[e.RowIndex].Cells["Defecto"].Value = grManteGrid.Rows[e.RowIndex].Cells["Defecto"].Tag;

            }
        }

        #region Código generado por el Diseñador de Windows Forms

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; cmdCancelar returns DialogResult.Cancel and is the CancelButton, and
        /// CellEnter and CellValueChanged are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmdCancelar = new System.Windows.Forms.Button();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxDefecto = new System.Windows.Forms.ListBox();
            this.grManteGrid = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grManteGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancelar
            // 
            this.cmdCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancelar.Location = new System.Drawing.Point(387, 196);
            this.cmdCancelar.Name = "cmdCancelar";
            this.cmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.cmdCancelar.TabIndex = 37;
            this.cmdCancelar.Text = "&Cancelar";
            this.cmdCancelar.UseVisualStyleBackColor = true;
            this.cmdCancelar.Click += new System.EventHandler(this.cmdCancelar_Click);
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Location = new System.Drawing.Point(306, 196);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(75, 23);
            this.cmdAceptar.TabIndex = 36;
            this.cmdAceptar.Text = "&Aceptar";
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.grManteGrid);
            this.ewRecuadro2.Controls.Add(this.label2);
            this.ewRecuadro2.Controls.Add(this.label1);
            this.ewRecuadro2.Controls.Add(this.listBoxDefecto);
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(6, 8);
            this.ewRecuadro2.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Size = new System.Drawing.Size(458, 183);
            this.ewRecuadro2.TabIndex = 41;
            this.ewRecuadro2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(248, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 15);
            this.label2.TabIndex = 43;
            this.label2.Text = "Valores Disponibles:";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(358, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(9, 19);
            this.label1.TabIndex = 42;
            // 
            // listBoxDefecto
            // 
            this.listBoxDefecto.FormattingEnabled = true;
            this.listBoxDefecto.ItemHeight = 16;
            this.listBoxDefecto.Location = new System.Drawing.Point(249, 32);
            this.listBoxDefecto.Name = "listBoxDefecto";
            this.listBoxDefecto.Size = new System.Drawing.Size(207, 132);
            this.listBoxDefecto.TabIndex = 3;
            this.listBoxDefecto.SelectedIndexChanged += new System.EventHandler(this.listBoxDefecto_SelectedIndexChanged);
            // 
            // grManteGrid
            // 
            this.grManteGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.grManteGrid.AllowUserToAddRows = false;
            this.grManteGrid.AllowUserToDeleteRows = false;
            this.grManteGrid.AllowUserToResizeColumns = false;
            this.grManteGrid.AllowUserToResizeRows = false;
            this.grManteGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grManteGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grManteGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.grManteGrid.EnableHeadersVisualStyles = false;
            this.grManteGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.grManteGrid.Location = new System.Drawing.Point(2, 7);
            this.grManteGrid.MultiSelect = false;
            this.grManteGrid.Name = "grManteGrid";
            this.grManteGrid.RowHeadersVisible = false;
            this.grManteGrid.Size = new System.Drawing.Size(240, 173);
            this.grManteGrid.TabIndex = 2;
            this.grManteGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grManteGrid_CellEnter);
            this.grManteGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grManteGrid_CellValueChanged);
            // 
            // frmPerfilDefecto
            // 
            this._AplicarEstilos = false;
            this.CancelButton = this.cmdCancelar;
            this.ClientSize = new System.Drawing.Size(470, 221);
            this.Controls.Add(this.ewRecuadro2);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.cmdCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPerfilDefecto";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Valores por defecto";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro2.ResumeLayout(false);
            this.ewRecuadro2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grManteGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
