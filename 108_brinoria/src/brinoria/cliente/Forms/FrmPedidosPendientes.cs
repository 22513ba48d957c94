/*
 * Shows a read-only grid of pending orders taken from a DataTable that the caller hands over
 * through _Datos before the form loads, with a running total and an optional second currency. The
 * constructor only stores the currency settings. Load then adds a computed converted-amount column
 * if needed, builds every grid column by hand, sums the totals, preselects the first row and binds
 * the table. Cell clicks and the current grid row keep _oSelecteRow up to date, and the button
 * opens that order through btNavegarPedido.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.images;

namespace brinoria.cliente.Forms
{
    public class frmPedidosPendientes : FormSalir
    {
        /// <summary>
        /// Must be set through _Datos before the form loads and must hold at least one row, because
        /// Load reads its columns and Rows[0] without checks.
        /// </summary>
        private DataTable _oDatos;
        /// <summary>
        /// Row that the go-to-document button opens. Load sets it to the first table row, and cell
        /// clicks or the grid's current row replace it later.
        /// </summary>
        private DataRow _oSelecteRow;
        private bool _esMultidivisa;
        private string _simboloMultidivisa;
        /// <summary>
        /// Divisor for the converted amount. For example, importeivapte 120 with a rate of 1.2
        /// shows 100 in the second column.
        /// </summary>
        private decimal _cambioMultidivisa;

        private IContainer components;
        private ewgrid ewGrid;
        private ewpanel ewpanel1;
        private ewtextbox txtTotal;
        private ewlabel ewlabel1;
        private ewbutton ewIrA;
        private ewtextbox txtTotalDiv;

        #region Propiedades
        /// <summary>
        /// Write-only, so the form never hands the table back. The caller keeps its reference, and
        /// Load may add a column to that same table.
        /// </summary>
        public DataTable _Datos { set { _oDatos = value; } }
        #endregion Propiedades

        #region Constructores
        public frmPedidosPendientes(bool lMostrarMultidivisa, string simboloMultidivisa = "", decimal cambioMultidivisa = 1)
        {
            InitializeComponent();

            // Definimos el nombre de la pantalla
            _Pantalla = "PEDALB";
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;

            _esMultidivisa = lMostrarMultidivisa;
            _simboloMultidivisa = simboloMultidivisa;
            _cambioMultidivisa = cambioMultidivisa;
        }
        #endregion

        #region Eventos
        private void frmMostrarRegistros_Load(object sender, System.EventArgs e)
        {
            // The contains check lets the same table be shown again without a duplicate-column
            // exception on the second load.
            if (_esMultidivisa && !_oDatos.Columns.Contains("importeivapteDivisa"))
            {
                // DataColumn expressions need a dot as the decimal separator, so a rate that
                // prints as "1,2" in a comma culture becomes "1.2". The column is computed by the
                // DataTable, not stored.
                _oDatos.Columns.Add("importeivapteDivisa", typeof(decimal), "importeivapte / " + _cambioMultidivisa.ToString().Replace(',', '.'));
            }

            ewGrid.Columns.Clear();
            ewGrid.AutoGenerateColumns = false;
            // This one cell instance is the template for the four text columns. The amount columns
            // get fresh instances, so setting their right alignment does not change the shared
            // one.
            DataGridViewCell oCell = new ewDataGridViewTextBoxPasteCell();

            // Columna de Empresa
            DataGridViewColumn Col = new DataGridViewColumn();
            Col.DataPropertyName = "empresa";
            Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Col.HeaderText = "Empresa";
            Col.CellTemplate = oCell;
            // The company column is hidden whenever the global variable wl_normal converts to
            // true.
            Col.Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
            ewGrid.Columns.Add(Col);

            // Columna de letra
            Col = new DataGridViewColumn();
            Col.DataPropertyName = "letra";
            Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Col.HeaderText = "Serie";
            Col.CellTemplate = oCell;
            ewGrid.Columns.Add(Col);

            // Columna de documento
            Col = new DataGridViewColumn();
            Col.DataPropertyName = "DOCUMENTO";
            Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Col.HeaderText = "Número";
            Col.CellTemplate = oCell;
            ewGrid.Columns.Add(Col);

            // Columna de Fecha
            Col = new DataGridViewColumn();
            Col.DataPropertyName = "FECHA";
            Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Col.HeaderText = "Fecha";
            Col.CellTemplate = oCell;
            ewGrid.Columns.Add(Col);

            // Columna de Importe
            ewMascara mWc_NumeroTotalDecimales = new ewMascara(KeyDiccionarioMascara.wc_total);
            Col = new DataGridViewColumn();
            Col.DataPropertyName = "importeivapte";
            Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            if (_esMultidivisa)
            {
                Col.HeaderText = "Importe €";
            }
            else
            {
                Col.HeaderText = "Importe";
            }
            Col.DefaultCellStyle.Format = mWc_NumeroTotalDecimales._Mascara_Net;

            oCell = new ewDataGridViewTextBoxPasteCell();
            Col.CellTemplate = oCell;
            oCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewGrid.Columns.Add(Col);

            if (_esMultidivisa)
            {
                // Columna de Importe multidivisa
                Col = new DataGridViewColumn();
                Col.DataPropertyName = "importeivapteDivisa";
                Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                Col.HeaderText = "Importe " + _simboloMultidivisa;
                Col.DefaultCellStyle.Format = mWc_NumeroTotalDecimales._Mascara_Net;

                oCell = new ewDataGridViewTextBoxPasteCell();
                Col.CellTemplate = oCell;
                oCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewGrid.Columns.Add(Col);
            }

            // Ponemos el título
            this.Text = "Pedidos pendientes";

            // Mostramos el total de la columna del importe
            var oTotal = _oDatos.AsEnumerable().Select(r => r.IsNull("importeivapte") ? 0m : r.Field<decimal>("importeivapte")).Sum();
            ewMascara mWc_Total = new ewMascara(KeyDiccionarioMascara.wc_grantotal);
            txtTotal.Text = string.Format("{0:" + mWc_Total._Mascara_Net + "}", oTotal);
            if (_esMultidivisa)
            {
                var oTotalDivisa = _oDatos.AsEnumerable().Select(r => r.IsNull("importeivapteDivisa") ? 0m : r.Field<decimal>("importeivapteDivisa")).Sum();
                txtTotalDiv.Text = string.Format("{0:" + mWc_Total._Mascara_Net + "}", oTotalDivisa);
            }
            else
            {
                txtTotalDiv.Visible = false;
                // With only one total shown, its box grows from 79 to 163 pixels to fill about the
                // space of both boxes and the gap between them.
                txtTotal.Size = new Size((txtTotal.Size.Width * 2) + 5, txtTotal.Size.Height);
            }
            ewIrA.Image = brinoria.images.Properties.Resources.doc_navigate;
            ewIrA.ImageAlign = ContentAlignment.MiddleLeft;

            // Seleccionamos el primer registro.
            _oSelecteRow = _oDatos.Rows[0];

            // Carga los datos en el grid
            ewGrid.DataSource = _oDatos;
        }

        private void ewIrA_Click(object sender, System.EventArgs e)
        {
            // The grid's current row is preferred because it follows keyboard moves and column
            // sorting. The row saved by the last click is used only when there is no bound current
            // row.
            DataRowView oActual = ewGrid.CurrentRow == null ? null : ewGrid.CurrentRow.DataBoundItem as DataRowView;
            if (oActual != null)
                _oSelecteRow = oActual.Row;
            // The order is found by its document number and series letter. The third argument is
            // passed empty.
            btNavegarPedido oNavegar = new btNavegarPedido(Convert.ToString(_oSelecteRow["documento"]), Convert.ToString(_oSelecteRow["letra"]), "");
            oNavegar.PerformClick();
        }

        private void ewGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header reports row index -1, and that has no bound row.
            if (e.RowIndex == -1)
                return;

            DataRowView row = (DataRowView)ewGrid.Rows[e.RowIndex].DataBoundItem;
            _oSelecteRow = row.Row;
        }
        #endregion

        #region Metodes privats
        /// <summary>
        /// Allibera els recursos que s'estan utilitzant.
        /// </summary>
        /// <param name="disposing">true si els recursos administrats s'han d'alliberar; false en el cas contrari.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and the call comes from Dispose
            // rather than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codi generat pel Dissenyador de Windows Forms

        /// <summary>
        /// Mètode necessari per a la compatibilitat amb el dissenyador.
        /// No es pot modificar el contingut d'aquest mètode amb l'editor de codi.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPedidosPendientes));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewGrid = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new ewpanel();
            this.txtTotalDiv = new ewtextbox();
            this.ewIrA = new ewbutton();
            this.txtTotal = new ewtextbox();
            this.ewlabel1 = new ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(346, 333);
            // 
            // ewGrid
            // 
            this.ewGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.AllowUserToAddRows = false;
            this.ewGrid.AllowUserToDeleteRows = false;
            this.ewGrid.AllowUserToOrderColumns = true;
            this.ewGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGrid.EnableHeadersVisualStyles = false;
            this.ewGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewGrid.Location = new System.Drawing.Point(15, 15);
            this.ewGrid.MultiSelect = false;
            this.ewGrid.Name = "ewGrid";
            this.ewGrid.ReadOnly = true;
            this.ewGrid.RowHeadersVisible = false;
            this.ewGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewGrid.Size = new System.Drawing.Size(418, 270);
            this.ewGrid.TabIndex = 1;
            this.ewGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewGrid_CellClick);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewGrid);
            this.ewpanel1.Controls.Add(this.txtTotalDiv);
            this.ewpanel1.Controls.Add(this.ewIrA);
            this.ewpanel1.Controls.Add(this.txtTotal);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.MinimumSize = new System.Drawing.Size(448, 385);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(15, 15, 15, 100);
            this.ewpanel1.Size = new System.Drawing.Size(448, 385);
            this.ewpanel1.TabIndex = 2;
            // 
            // txtTotalDiv
            // 
            this.txtTotalDiv._CanChangeStyle = false;
            this.txtTotalDiv._NoMostrarTecladoTactil = false;
            this.txtTotalDiv._PasswordChar = '\0';
            this.txtTotalDiv._SoloNumeros = false;
            this.txtTotalDiv._Tactil_Teclat_Numeric = false;
            this.txtTotalDiv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalDiv.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotalDiv.Location = new System.Drawing.Point(354, 298);
            this.txtTotalDiv.Name = "txtTotalDiv";
            this.txtTotalDiv.ReadOnly = true;
            this.txtTotalDiv.Size = new System.Drawing.Size(79, 22);
            this.txtTotalDiv.TabIndex = 10;
            this.txtTotalDiv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewIrA
            // 
            this.ewIrA._Tooltip = "";
            this.ewIrA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewIrA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewIrA.Location = new System.Drawing.Point(15, 333);
            this.ewIrA.Name = "ewIrA";
            this.ewIrA.Size = new System.Drawing.Size(148, 40);
            this.ewIrA.TabIndex = 6;
            this.ewIrA.Text = "&Ir al documento";
            this.ewIrA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewIrA.UseVisualStyleBackColor = true;
            this.ewIrA.Click += new System.EventHandler(this.ewIrA_Click);
            // 
            // txtTotal
            // 
            this.txtTotal._CanChangeStyle = false;
            this.txtTotal._NoMostrarTecladoTactil = false;
            this.txtTotal._PasswordChar = '\0';
            this.txtTotal._SoloNumeros = false;
            this.txtTotal._Tactil_Teclat_Numeric = false;
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotal.Location = new System.Drawing.Point(269, 298);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(79, 22);
            this.txtTotal.TabIndex = 4;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(177, 301);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(86, 16);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Total importe:";
            // 
            // frmPedidosPendientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 385);
            this.Controls.Add(this.ewpanel1);
            this.MinimumSize = new System.Drawing.Size(464, 423);
            this.Name = "frmPedidosPendientes";
            this.Text = "frmMostrarRegistros";
            this.Load += new System.EventHandler(this.frmMostrarRegistros_Load);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }
}
