/*
 * Extends a browser panel with a read-only grid that lists the components of the formula in the
 * browser's current row. The constructor first builds the label and grid, then defines the grid's
 * columns by hand. When the current cell changes and a row is current, the override takes the
 * formula code and company from that row and loads the detail table through
 * LineasFormula.ObtenerDetalle. It then binds that table to the grid and sets the caption. With no
 * current row, or a blank code, it empties the bound table and the caption.
 */
using static gardenix.trazabilidad.Negocio.Mantes.Formula;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.trazabilidad.Visual.UserControls
{
	public class FormulaBrowserExtension : brinoria.formul.UserControls.BrowserPropiedadesExtendidas
	{
		private brinoria.objetos.ewgrid gridComponentes;
		private brinoria.objetos.ewlabel lblComponente;

		/// <summary>
		/// Starts as the session company from the global "wc_empresa" variable. It is kept when a
		/// row has no EMPRESA column. Once a row supplies a company, that value stays for later
		/// rows that lack the column.
		/// </summary>
		private string empresaActual = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
		/// <summary>
		/// An empty value means no formula is selected; the clearing check in _CurrentCellChanged
		/// relies on this.
		/// </summary>
		private string formulaSeleccionada = "";

		private DataRow previousRow;
		private IContainer components;

		public FormulaBrowserExtension()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because gridComponentes is only created there.
			ConfigurarGrid();
		}

		private void ConfigurarGrid()
		{
			// With auto-generation off, a bound table shows only the columns added below, matched
			// by DataPropertyName. Any other result columns are not displayed.
			gridComponentes.AutoGenerateColumns = false;
			gridComponentes.AllowUserToAddRows = false;
			gridComponentes.AllowUserToResizeColumns = true;
			gridComponentes.AllowUserToOrderColumns = true;
			gridComponentes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			// Company and formula are bound but hidden, since every loaded row belongs to the
			// formula named in the caption.
			gridComponentes.Columns.Add(new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
			{
				Name = "Empresa",
				HeaderText = "Empresa",
				ValueType = typeof(string),
				Visible = false,
				_NoParar = false,
				ReadOnly = true,
				Width = 60,
				DataPropertyName = "EMPRESA"
			});

			gridComponentes.Columns.Add(new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
			{
				Name = "Formula",
				HeaderText = "Fórmula",
				ValueType = typeof(string),
				Visible = false,
				_NoParar = false,
				ReadOnly = true,
				Width = 80,
				DataPropertyName = "FORMULA"
			});

			gridComponentes.Columns.Add(new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
			{
				Name = "Componente",
				HeaderText = "Componente",
				ValueType = typeof(string),
				Visible = true,
				_NoParar = false,
				ReadOnly = true,
				Width = 120,
				DataPropertyName = "ARTICULO"
			});

			gridComponentes.Columns.Add(new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
			{
				Name = "Nombre",
				HeaderText = "Nombre",
				ValueType = typeof(string),
				Visible = true,
				_NoParar = false,
				ReadOnly = true,
				MinimumWidth = 180,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				DataPropertyName = "NOMBRE"
			});

			gridComponentes.Columns.Add(new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn
			{
				Name = "Tipo",
				HeaderText = "Tipo",
				ValueType = typeof(string),
				Visible = true,
				_NoParar = false,
				ReadOnly = true,
				Width = 120,
				DataPropertyName = "TIPO"
			});

			// The format string, decimal places and min/max range of the numeric columns come from
			// these dictionary masks. Quantity uses the units mask; last cost and amount use the
			// sale-price mask.
			brinoria.ewbase.ewMascara mascDecimal = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
			brinoria.ewbase.ewMascara mascEntero = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades);

			gridComponentes.Columns.Add(new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn
			{
				Name = "Cantidad",
				HeaderText = "Cantidad",
				ValueType = typeof(decimal),
				Visible = true,
				_NoParar = false,
				ReadOnly = true,
				Width = 120,
				DefaultCellStyle =
				{
					Alignment = DataGridViewContentAlignment.MiddleRight,
					Format = mascEntero._Mascara_Net
				},
				DecimalPlaces = mascEntero._Num_Decimales,
				Maximum = mascEntero._Rango_Max,
				Minimum = mascEntero._Rango_Min,
				Increment = 1,
				ThousandsSeparator = false,
				DataPropertyName = "CANTIDAD"
			});

			gridComponentes.Columns.Add(new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn
			{
				Name = "UltimoCoste",
				HeaderText = "Último coste",
				ValueType = typeof(decimal),
				Visible = true,
				_NoParar = false,
				ReadOnly = true,
				Width = 120,
				DefaultCellStyle =
				{
					Alignment = DataGridViewContentAlignment.MiddleRight,
					Format = mascDecimal._Mascara_Net
				},
				DecimalPlaces = mascDecimal._Num_Decimales,
				Maximum = mascDecimal._Rango_Max,
				Minimum = mascDecimal._Rango_Min,
				Increment = 1,
				ThousandsSeparator = false,
				DataPropertyName = "COST_ULT1"
			});

			gridComponentes.Columns.Add(new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn
			{
				Name = "Importe",
				HeaderText = "Importe",
				ValueType = typeof(decimal),
				Visible = true,
				_NoParar = false,
				ReadOnly = true,
				Width = 120,
				DefaultCellStyle =
				{
					Alignment = DataGridViewContentAlignment.MiddleRight,
					Format = mascDecimal._Mascara_Net
				},
				DecimalPlaces = mascDecimal._Num_Decimales,
				Maximum = mascDecimal._Rango_Max,
				Minimum = mascDecimal._Rango_Min,
				Increment = 1,
				ThousandsSeparator = false,
				DataPropertyName = "IMPORTE"
			});
		}

		public override void _CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				if (_CurrentRow != null)
				{
					if (previousRow == null || previousRow != _CurrentRow)
					{
						// Reset first, so that a row without an ARTICULO column ends with an empty
						// code and is cleared by the check below.
						formulaSeleccionada = "";

						if (_CurrentRow.Table.Columns.Contains("ARTICULO"))
						{
							formulaSeleccionada = _CurrentRow["ARTICULO"].ToString().Trim();
						}

						if (_CurrentRow.Table.Columns.Contains("EMPRESA"))
						{
							empresaActual = _CurrentRow["EMPRESA"].ToString().Trim();
						}

						DataTable dt = LineasFormula.ObtenerDetalle(empresaActual, formulaSeleccionada);
						gridComponentes.DataSource = dt;

						lblComponente.Text = $"Componentes de la fórmula {formulaSeleccionada}";
					}
				}

				// This also runs right after a load. For example, ARTICULO "   " trims to "", so
				// ObtenerDetalle(empresa, "") is bound, and then its rows and the caption are
				// cleared here.
				if (_CurrentRow == null || string.IsNullOrWhiteSpace(formulaSeleccionada))
				{
					if (gridComponentes.DataSource is DataTable tabla)
					{
						// Empties the bound table rather than unbinding it, so the hand-built
						// columns stay in place.
						tabla.Rows.Clear();
					}

					lblComponente.Text = "";
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown. If the load fails, the grid and caption keep
				// their previous contents.
				brinoria.db.DB.Registrar_Error(ex);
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

		/// <summary>
		/// Places the caption at the top and anchors the grid on all four sides below it, so the
		/// grid resizes with the control. Per-user grid configuration is turned off.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			gridComponentes = new brinoria.objetos.ewgrid();
			lblComponente = new brinoria.objetos.ewlabel();
			((System.ComponentModel.ISupportInitialize)gridComponentes).BeginInit();
			SuspendLayout();
			gridComponentes._BackgroundColor = SystemColors.Window;
			gridComponentes._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			gridComponentes._DescripcionOpcional = null;
			gridComponentes._EditMode = false;
			gridComponentes._EsOpcionalConfigUser = false;
			gridComponentes._PermitirConfigUser = false;
			gridComponentes._UsuarioPermiteConfigUser = false;
			gridComponentes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			gridComponentes.BackgroundColor = SystemColors.Window;
			gridComponentes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Window;
			dataGridViewCellStyle.Font = new Font("Segoe UI", 8.25F);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			gridComponentes.DefaultCellStyle = dataGridViewCellStyle;
			gridComponentes.EnableHeadersVisualStyles = false;
			gridComponentes.Font = new Font("Segoe UI", 9.5F);
			gridComponentes.Location = new Point(3, 26);
			gridComponentes.Name = "gridComponentes";
			gridComponentes.RowHeadersVisible = false;
			gridComponentes.Size = new Size(748, 119);
			gridComponentes.TabIndex = 10;
			lblComponente._Localizacion = brinoria.interficies.LocalizacionOpcion.Top;
			lblComponente.AutoSize = true;
			lblComponente.Font = new Font("Segoe UI", 9.5F);
			lblComponente.Location = new Point(6, 6);
			lblComponente.Margin = new Padding(0);
			lblComponente.Name = "lblComponente";
			lblComponente.Size = new Size(83, 17);
			lblComponente.TabIndex = 9;
			lblComponente.Text = "Componente";
			AutoScaleDimensions = new SizeF(7F, 17F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gridComponentes);
			Controls.Add(lblComponente);
			Name = "FormulaBrowserExtension";
			Size = new Size(754, 148);
			((System.ComponentModel.ISupportInitialize)gridComponentes).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
