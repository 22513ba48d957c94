/*
 * Fills a grid with one row per data type chosen for sending, taken from Selecteds and then
 * SelectedsAddons of the business rule object, and shows whether the "Central" or the "Sucursal"
 * copy wins when the data already exists on receipt. FillData needs _negocioOffline to be set
 * first. It rebuilds the rows of the shared dtPrioridades table, turns stored priority numbers
 * into those two labels, binds the table to the grid and hands the same table back through
 * PrioridadesEnvio. The grid events let users edit only the priority combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using gardenix.offline.Negocio.Clases;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.global;
using brinoria.db;
using brinoria.formul;

namespace gardenix.offline.Visual.UserControls
{
	public class AsistenteOfflineEnvioPaso23 : PaginaManteBase, ITabMante
	{
		public System.Data.DataTable dtPrioridades = new System.Data.DataTable();
		/// <summary>
		/// Index 2 is the prioridad column in the AddRange order id, tipodedato, prioridad; the
		/// hidden id column still counts as index 0.
		/// </summary>
		private int ComboBoxColumnIndex = 2;

		internal AsistenteOffEnvioDatosBizRule _negocioOffline;


		public AsistenteOfflineEnvioPaso23()
		{
			this.InitializeComponent();


		}

		public void FillData()
		{
			Dictionary<int, string> selecteds = _negocioOffline.Selecteds;
			Dictionary<int, string> selectedsAddons = _negocioOffline.SelectedsAddons;
			Dictionary<int, int> prioridades;

			//Armo la DataTable de las prioridades.	
			if (!dtPrioridades.Columns.Contains("id"))
			{
				DataColumn id = new DataColumn("id", typeof(int));
				DataColumn tipo = new DataColumn("tipo", typeof(string));
				DataColumn prioridad = new DataColumn("prioridad", typeof(string));
				dtPrioridades.Columns.Add(id);
				dtPrioridades.Columns.Add(tipo);
				dtPrioridades.Columns.Add(prioridad);
			}

			// Clearing the rows lets FillData run again without duplicating rows.
			dtPrioridades.Rows.Clear();

			//Traigo todas las prioridades de base de datos.
			prioridades = new Dictionary<int, int>();
			prioridades = _negocioOffline.ObtenerPrioridades();

			foreach (KeyValuePair<int, string> item in selecteds)
			{

				DataRow row = dtPrioridades.NewRow();
				row["id"] = item.Key;
				row["tipo"] = item.Value;

				// A key missing from prioridades yields the default pair, so idPrioridad is 0. For
				// example, with idPrioridad 0 a central install shows "Central" and a branch shows
				// "Sucursal".
				int idPrioridad = prioridades.Where(p => p.Key == item.Key).FirstOrDefault().Value;

				// On central only 2 means "Sucursal", and elsewhere only 1 means "Central", so any
				// other value falls to the current install's own side.
				if (_negocioOffline.IsCentral)
				{
					if (idPrioridad == 2)
					{
						row["prioridad"] = "Sucursal";
					}
					else
					{
						row["prioridad"] = "Central";
					}
				}
				else
				{
					if (idPrioridad == 1)
					{
						row["prioridad"] = "Central";
					}
					else
					{
						row["prioridad"] = "Sucursal";
					}
				}

				dtPrioridades.Rows.Add(row);
			}

			// Addon rows are appended after the regular ones with the same mapping; ids are not
			// checked for uniqueness.
			foreach (KeyValuePair<int, string> itemAddons in selectedsAddons)
			{

				DataRow row = dtPrioridades.NewRow();
				row["id"] = itemAddons.Key;
				row["tipo"] = itemAddons.Value;

				int idPrioridad = prioridades.Where(p => p.Key == itemAddons.Key).FirstOrDefault().Value;

				if (_negocioOffline.IsCentral)
				{
					if (idPrioridad == 2)
					{
						row["prioridad"] = "Sucursal";
					}
					else
					{
						row["prioridad"] = "Central";
					}
				}
				else
				{
					if (idPrioridad == 1)
					{
						row["prioridad"] = "Central";
					}
					else
					{
						row["prioridad"] = "Sucursal";
					}
				}

				dtPrioridades.Rows.Add(row);
			}


			// The combo column needs both labels among its items to display the bound values; the
			// Contains checks keep repeated calls from adding them twice.
			if (!prioridad.Items.Contains("Central"))
				prioridad.Items.Add("Central");

			if (!prioridad.Items.Contains("Sucursal"))
				prioridad.Items.Add("Sucursal");

			ewgridPrioridad.DataSource = dtPrioridades;

			((ewDataGridViewComboBoxColumn)ewgridPrioridad.Columns["prioridad"]).FlatStyle = FlatStyle.Flat;

			// The bound instance itself is passed, so priority changes made later in the grid are
			// seen by the business object.
			_negocioOffline.PrioridadesEnvio = dtPrioridades;
		}

		#region Eventos de grid

		private void ewgrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Se cancelan los errores para que no salga el mensaje de "Error al mostrar los datos..."
			e.Cancel = true;
		}

		private void ewgrid1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// RowIndex -1 is the header row, so only data cells of the priority column open an
			// editor.
			if (e.RowIndex >= 0 && e.ColumnIndex == ComboBoxColumnIndex)
			{
				// si edita la columna con editor fijo se asegura que los items estén visibles.
				DataGridViewComboBoxCell combobox = (DataGridViewComboBoxCell)ewgridPrioridad.Rows[e.RowIndex].Cells["prioridad"];
				combobox.Style.Font = ewgridPrioridad.Font;
			}
			else // cancela el editor de las otras celdas
			{
				e.Cancel = true;
			}
		}


		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			ewlblPrioridad = new ewlabel();
			ewgridPrioridad = new ewgrid();
			id = new DataGridViewTextBoxColumn();
			tipodedato = new DataGridViewTextBoxColumn();
			prioridad = new ewDataGridViewComboBoxColumn();
			((ISupportInitialize)ewgridPrioridad).BeginInit();
			SuspendLayout();
			// 
			// ewlblPrioridad
			// 
			ewlblPrioridad._Localizacion = LocalizacionOpcion.System;
			ewlblPrioridad.AutoSize = true;
			ewlblPrioridad.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			ewlblPrioridad.Location = new Point(38, 30);
			ewlblPrioridad.Name = "ewlblPrioridad";
			ewlblPrioridad.Size = new Size(601, 17);
			ewlblPrioridad.TabIndex = 7;
			ewlblPrioridad.Text = "Seleccione prioridad en caso de que al recibir datos en las sucursales ya exista un determinado dato:";
			// 
			// ewgridPrioridad
			// 
			ewgridPrioridad._BackgroundColor = SystemColors.Window;
			ewgridPrioridad._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			ewgridPrioridad._DescripcionOpcional = null;
			ewgridPrioridad._EditMode = false;
			ewgridPrioridad._EsOpcionalConfigUser = false;
			ewgridPrioridad._PermitirConfigUser = false;
			ewgridPrioridad._UsuarioPermiteConfigUser = false;
			ewgridPrioridad.AllowUserToAddRows = false;
			ewgridPrioridad.AllowUserToResizeRows = false;
			ewgridPrioridad.BackgroundColor = SystemColors.Window;
			ewgridPrioridad.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			ewgridPrioridad.Columns.AddRange(new DataGridViewColumn[] { id, tipodedato, prioridad });
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Window;
			dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
			ewgridPrioridad.DefaultCellStyle = dataGridViewCellStyle1;
			ewgridPrioridad.EnableHeadersVisualStyles = false;
			ewgridPrioridad.Font = new Font("Segoe UI", 9.5F);
			ewgridPrioridad.Location = new Point(41, 69);
			ewgridPrioridad.Name = "ewgridPrioridad";
			ewgridPrioridad.RowHeadersVisible = false;
			ewgridPrioridad.Size = new Size(668, 466);
			ewgridPrioridad.TabIndex = 8;
			ewgridPrioridad.CellBeginEdit += ewgrid1_CellBeginEdit;
			ewgridPrioridad.DataError += ewgrid1_DataError;
			// 
			// id
			// 
			id.DataPropertyName = "id";
			id.HeaderText = "Id";
			id.Name = "id";
			id.Visible = false;
			// 
			// tipodedato
			// 
			tipodedato.DataPropertyName = "tipo";
			tipodedato.HeaderText = "Tipo de dato";
			tipodedato.Name = "tipodedato";
			tipodedato.Width = 500;
			// 
			// prioridad
			// 
			prioridad._ColumnHeaderImage = null;
			prioridad._ColumnHeaderImageAlign = HorizontalAlignment.Left;
			prioridad._NoMover = false;
			prioridad._NoParar = false;
			prioridad._ShowGlifoOrder = SortOrder.None;
			prioridad.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			prioridad.DataPropertyName = "prioridad";
			prioridad.HeaderText = "Prioridad";
			prioridad.Name = "prioridad";
			// 
			// AsistenteOfflineEnvioPaso23
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(ewgridPrioridad);
			Controls.Add(ewlblPrioridad);
			Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = "AsistenteOfflineEnvioPaso23";
			Size = new Size(927, 620);
			((ISupportInitialize)ewgridPrioridad).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		private ewlabel ewlblPrioridad;
		private ewgrid ewgridPrioridad;
		private DataGridViewTextBoxColumn id;
		private DataGridViewTextBoxColumn tipodedato;
		private ewDataGridViewComboBoxColumn prioridad;
	}
}
