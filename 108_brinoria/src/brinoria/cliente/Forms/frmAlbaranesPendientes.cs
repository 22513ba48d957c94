/*
 * Shows the rows of a DataTable in a read-only grid, sums their amounts, and opens the document of
 * the chosen row. The table is handed in through _Datos before the form is shown. The Load handler
 * does several things in order: in multi-currency mode it adds a computed converted-amount column,
 * builds the grid columns by hand, fills the total boxes, and only then binds the grid. Row clicks
 * and the button share _oSelecteRow. The button first re-reads the grid's current row, then passes
 * documento and serie to a btNavegarAlbaran and clicks it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.Forms
{
	public class frmAlbaranesPendientes : FormSalir
	{
		private DataTable _oDatos;

		private DataRow _oSelecteRow;

		private bool _esMultidivisa;

		private string _simboloMultidivisa;

		private decimal _cambioMultidivisa;

		private IContainer components;

		private ewgrid ewGrid;

		private ewpanel ewpanel1;

		private ewtextbox txtTotal;

		private ewlabel ewlabel1;

		private ewbutton ewIrA;

		private ewtextbox txtTotalDiv;

		/// <summary>
		/// Write-only. It must be set before the form loads, because Load reads the table without a
		/// null check and reads Rows[0], so it needs at least one row.
		/// </summary>
		public DataTable _Datos
		{
			set
			{
				_oDatos = value;
			}
		}

		/// <summary>
		/// When lMostrarMultidivisa is false the symbol and rate are ignored. With the default rate
		/// of 1 the converted column would equal totaldoc.
		/// </summary>
		public frmAlbaranesPendientes(bool lMostrarMultidivisa, string simboloMultidivisa = "", decimal cambioMultidivisa = 1m)
		{
			InitializeComponent();
			_Pantalla = "PEDALB";
			_MostrarAccesoFavoritos = false;
			_MostrarCrearAccesoDirecto = false;
			_esMultidivisa = lMostrarMultidivisa;
			_simboloMultidivisa = simboloMultidivisa;
			_cambioMultidivisa = cambioMultidivisa;
		}

		private void frmMostrarRegistros_Load(object sender, EventArgs e)
		{
			// The Contains check lets the same table be shown again without adding the column
			// twice, which DataColumnCollection.Add would reject as a duplicate name.
			if (_esMultidivisa && !_oDatos.Columns.Contains("totaldocDivisa"))
			{
				// ToString follows the current culture and may write a comma, while DataColumn
				// expressions need a dot. A rate of 1,25 becomes "totaldoc / 1.25", so a totaldoc
				// of 100 shows 80.
				_oDatos.Columns.Add("totaldocDivisa", typeof(decimal), "totaldoc / " + _cambioMultidivisa.ToString().Replace(',', '.'));
			}
			ewGrid.Columns.Clear();
			ewGrid.AutoGenerateColumns = false;
			// One cell template is shared by the four text columns that follow.
			DataGridViewCell dataGridViewCell = new ewDataGridViewTextBoxPasteCell();
			DataGridViewColumn item = new DataGridViewColumn
			{
				DataPropertyName = "empresa",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				HeaderText = "Empresa",
				CellTemplate = dataGridViewCell,
				Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"))
			};
			ewGrid.Columns.Add(item);
			item = new DataGridViewColumn
			{
				DataPropertyName = "serie",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				HeaderText = "Serie",
				CellTemplate = dataGridViewCell
			};
			ewGrid.Columns.Add(item);
			item = new DataGridViewColumn
			{
				DataPropertyName = "documento",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				HeaderText = "Número",
				CellTemplate = dataGridViewCell
			};
			ewGrid.Columns.Add(item);
			item = new DataGridViewColumn
			{
				DataPropertyName = "FECHA",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				HeaderText = "Fecha",
				CellTemplate = dataGridViewCell
			};
			ewGrid.Columns.Add(item);
			ewMascara ewMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
			item = new DataGridViewColumn
			{
				DataPropertyName = "totaldoc",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				HeaderText = (_esMultidivisa ? "Importe €" : "Importe"),
				DefaultCellStyle = 
				{
					Format = ewMascara._Mascara_Net
				}
			};
			// Each amount column gets its own template, so right alignment does not reach the
			// shared text template.
			dataGridViewCell = (item.CellTemplate = new ewDataGridViewTextBoxPasteCell());
			dataGridViewCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			ewGrid.Columns.Add(item);
			if (_esMultidivisa)
			{
				item = new DataGridViewColumn
				{
					DataPropertyName = "totaldocDivisa",
					AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
					HeaderText = "Importe " + _simboloMultidivisa,
					DefaultCellStyle = 
					{
						Format = ewMascara._Mascara_Net
					}
				};
				dataGridViewCell = (item.CellTemplate = new ewDataGridViewTextBoxPasteCell());
				dataGridViewCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
				ewGrid.Columns.Add(item);
			}
			Text = "Albaranes pendientes de facturar";
			// Null totals count as zero, because Field<decimal> throws on DBNull. An empty table
			// sums to 0.
			decimal d = (from r in _oDatos.AsEnumerable()
				select (!r.IsNull("totaldoc")) ? r.Field<decimal>("totaldoc") : 0m).Sum();
			// Totals use the wc_grantotal mask, while the grid cells use wc_total.
			ewMascara ewMascara2 = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
			txtTotal.Text = string.Format("{0:" + ewMascara2._Mascara_Net + "}", d);
			if (_esMultidivisa)
			{
				decimal d2 = (from r in _oDatos.AsEnumerable()
					select (!r.IsNull("totaldocDivisa")) ? r.Field<decimal>("totaldocDivisa") : 0m).Sum();
				txtTotalDiv.Text = string.Format("{0:" + ewMascara2._Mascara_Net + "}", d2);
			}
			else
			{
				txtTotalDiv.Visible = false;
				// The widened box fills the hidden box's space. Width 79 * 2 + 5 = 163, so
				// starting at 269 it ends at 432, next to where txtTotalDiv ended at 433.
				txtTotal.Size = new Size(txtTotal.Size.Width * 2 + 5, txtTotal.Size.Height);
			}
			ewIrA.Image = Resources.doc_navigate;
			ewIrA.ImageAlign = ContentAlignment.MiddleLeft;
			// Preselects the first row, so the button works before any click.
			_oSelecteRow = _oDatos.Rows[0];
			// Binding last means the grid uses only the columns built above, since
			// AutoGenerateColumns is false.
			ewGrid.DataSource = _oDatos;
		}

		private void ewIrA_Click(object sender, EventArgs e)
		{
			// The current row covers keyboard moves that CellClick never sees. If it is missing,
			// the last clicked or preselected row is used.
			if (ewGrid.CurrentRow != null && ewGrid.CurrentRow.DataBoundItem is DataRowView)
			{
				_oSelecteRow = ((DataRowView)ewGrid.CurrentRow.DataBoundItem).Row;
			}
			btNavegarAlbaran btNavegarAlbaran = new btNavegarAlbaran(Convert.ToString(_oSelecteRow["documento"]), Convert.ToString(_oSelecteRow["serie"]), "", "");
			btNavegarAlbaran.PerformClick();
		}

		private void ewGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks arrive with RowIndex -1 and leave the selection unchanged.
			if (e.RowIndex >= 0)
			{
				DataRowView dataRowView = (DataRowView)ewGrid.Rows[e.RowIndex].DataBoundItem;
				_oSelecteRow = dataRowView.Row;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmAlbaranesPendientes));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.ewGrid = new brinoria.objetos.ewgrid();
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.ewIrA = new brinoria.objetos.ewbutton();
			this.txtTotal = new brinoria.objetos.ewtextbox();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this.txtTotalDiv = new brinoria.objetos.ewtextbox();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
			this.ewpanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btSalir1
			// 
			this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btSalir1.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btSalir1.Image")));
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
			this.ewpanel1.Controls.Add(this.txtTotalDiv);
			this.ewpanel1.Controls.Add(this.ewGrid);
			this.ewpanel1.Controls.Add(this.ewIrA);
			this.ewpanel1.Controls.Add(this.txtTotal);
			this.ewpanel1.Controls.Add(this.ewlabel1);
			this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Padding = new System.Windows.Forms.Padding(15, 15, 15, 100);
			this.ewpanel1.Size = new System.Drawing.Size(448, 385);
			this.ewpanel1.TabIndex = 2;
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
			// frmAlbaranesPendientes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(448, 385);
			this.Controls.Add(this.ewpanel1);
			this.MinimumSize = new System.Drawing.Size(464, 423);
			this.Name = "frmAlbaranesPendientes";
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
	}
}
