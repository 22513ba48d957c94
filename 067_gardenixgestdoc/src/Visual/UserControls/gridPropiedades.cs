/*
 * Shows and edits the extra properties of a document object in a Mantegrid with three columns:
 * code, name and value. Assigning _ObjetoGestDoc rebuilds the columns, binds the object's
 * _Propiedades list and hooks the grid events. After each binding, and before each value edit,
 * every row's value cell is replaced with a cell type that matches the property's type (numeric,
 * date, checkbox, list or text). The edit handlers copy the edited cell back into the bound
 * property as a string. Row add and delete requests from the Mantegrid are passed to the object's
 * _AddPropiedad and _DeletePropiedad.
 */
using brinoria.global;
using brinoria.objetos;
using gardenix.gestdoc;
using gardenix.gestdoc.Negocio.Clases;
using gardenix.gestdoc.Negocio.Interfices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using ServiceGestDoc = gardenix.gestdoc.Negocio.Clases;

namespace gardenix.gestdoc.Visual.UserControls
{
	public class gridPropiedades : UserControl
	{		
//VARIABLES INTERNAS DE TITULO		
		string titulo = "Propiedades";
		
        //OBJETOS GLOBALES INTERNOS
        /// <summary> Objeto de la capa de servicios "ServiceGestDoc" </summary>
        private IObjetoGestDoc _oObjetoGestDoc;

        #region propiedades Internas

		/// <summary>		
		///  Propiedad que informa u obtiene el título principal de la pestaña
		/// </summary>
		public string _Titulo
		{
			get { return titulo; }
			set 
			{ 
				this.titulo = value;
				// Until this setter runs, the getter returns the field default while the panel
				// shows the title set in InitializeComponent.
				ewPanelTituloPropiedades._Titulo = value;				
			}			
		}

        /// <summary>
        /// Obtiene el Objeto Mantegrid de la pestaña de propiedades
        /// </summary>
        public brinoria.objetos.UserControls.Mantegrid _Mantegrid
        {
			get 
			{ 
				return mtgPropiedades; 
			}
        }

        /// <summary>
        /// Objeto de la capa de servicios "ServiceGestDoc" 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IObjetoGestDoc _ObjetoGestDoc
        {
            get
            {
                return _oObjetoGestDoc;
            }

            set
            {
                _oObjetoGestDoc = value;
				// The assigned object must not be null, because ConfigurarGrid reads its
				// _Propiedades straight away.
				ConfigurarGrid();                   
            }
        }

        #endregion

        #region Métodos internos

		public gridPropiedades()
		{
			InitializeComponent();
		}

		/// <summary>
		/// These button objects are attached to the code column as its F4 and F5 actions in
		/// ConfigurarGrid.
		/// </summary>
		private btBrowPropiedad _btBrowPropiedad = new btBrowPropiedad();
		private btMantePropiedad _btMantePropiedad = new btMantePropiedad();
		/// <summary>
		/// Holds the property type seen when an edit of the code column starts, and -1 before any
		/// such edit. CellEndEdit compares against it to tell whether the type changed.
		/// </summary>
		private int _nTipoPropiedadEdicion = -1;

		private void ConfigurarGrid()
		{            
            //Creamos las columnas necesarias
            mtgPropiedades._Grid.Columns.Clear();            
            // Columns are cleared and auto-generation is off, so repeated assignments of
            // _ObjetoGestDoc leave only these three columns rather than adding copies.
            mtgPropiedades._Grid.AutoGenerateColumns = false;
			mtgPropiedades._Grid.AllowUserToResizeRows = false;	
			mtgPropiedades._Grid.AllowUserToOrderColumns = false;
            mtgPropiedades._MostrarBrowMante = true;
	
            using (var tnCol = new Mantegrid.ewDataGridViewTextBoxColumn())
			{			  
				tnCol.Name = "Propiedad";
				tnCol.DataPropertyName = "_Propiedad";
                tnCol.HeaderText = "Propiedad";
                tnCol.ValueType = typeof(string);
				tnCol.Width = 100;
				tnCol.DisplayIndex = 1;
				tnCol.ToolTipText = "Código de propiedad";
				tnCol.Resizable = DataGridViewTriState.True;
				tnCol.SortMode = DataGridViewColumnSortMode.NotSortable;	
                // Property codes are limited to four characters.
                tnCol.MaxInputLength = 4;
                mtgPropiedades._Grid.Columns.Add(tnCol);
				// Añadir F4/F5 en la columna donde corresponda
				mtgPropiedades._TeclaF4("Propiedad", _btBrowPropiedad);
				mtgPropiedades._TeclaF5("Propiedad", _btMantePropiedad);
			}
			using (var tnCol = new Mantegrid.ewDataGridViewTextBoxColumn())
			{		
				tnCol.Name = "Nombre";
				tnCol.DataPropertyName = "_Nombre";
                tnCol.HeaderText = "Nombre";
                tnCol.ValueType = typeof(string);
				tnCol.Width = 200;
				tnCol.DisplayIndex = 2;
				tnCol.ToolTipText = "Nombre de la propiedad";
				tnCol.Resizable = DataGridViewTriState.True;
				tnCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The name is shown from the bound property and cannot be typed into.
                tnCol.ReadOnly = true;
                mtgPropiedades._Grid.Columns.Add(tnCol);               
			}
			using (var tnCol = new Mantegrid.ewDataGridViewTextBoxColumn())
			{
                tnCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // "_Valor" is the key that every handler below uses through Cells["_Valor"] and
                // Columns["_Valor"], so renaming it breaks them all.
                tnCol.Name = "_Valor";                
                tnCol.DataPropertyName = "_Valor";
                tnCol.HeaderText = "Valor";
                tnCol.ValueType = typeof(string);
				tnCol.DisplayIndex = 3;
				tnCol.ToolTipText = "Valor de la propiedad";
				tnCol.Resizable = DataGridViewTriState.True;
				tnCol.SortMode = DataGridViewColumnSortMode.NotSortable;                
                mtgPropiedades._Grid.Columns.Add(tnCol);
            }
			// When the list is null, the grid keeps its columns but gets no data source.
			if (_oObjetoGestDoc._Propiedades!= null)
                mtgPropiedades._Grid.DataSource = _oObjetoGestDoc._Propiedades;

            SubscripcionEventosMantegridPropiedades();            
		}
							
		#region Subscripción eventos
		private void SubscripcionEventosMantegridPropiedades()
		{

            // Removing each handler before adding it keeps a single subscription to these two
            // events when the object is assigned more than once.
            mtgPropiedades._DataSource_Row_New_Event -= _MantegridPropiedades__DataSource_Row_New_Event;
            mtgPropiedades._DataSource_Row_New_Event += _MantegridPropiedades__DataSource_Row_New_Event;
            mtgPropiedades._DataSource_Row_Delete_Event -= _MantegridPropiedades__DataSource_Row_Delete_Event;
            mtgPropiedades._DataSource_Row_Delete_Event += _MantegridPropiedades__DataSource_Row_Delete_Event;

			mtgPropiedades._Grid.DataBindingComplete += _Grid_DataBindingComplete;
			mtgPropiedades._Grid.CellBeginEdit += _Grid_CellBeginEdit;
			mtgPropiedades._Grid.CellEndEdit += _Grid_CellEndEdit;
			mtgPropiedades._Grid.KeyDown += _Grid_KeyDown;

		}
		/// <summary>
		/// Also called with null event arguments by the edit handlers, so it must not read e. It
		/// walks every row and rebuilds its value cell from the bound property's type.
		/// </summary>
		private void _Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			foreach (DataGridViewRow record in mtgPropiedades._Grid.Rows)
			{
				// Obtener la propiedad desde DataBoundItem
				var propiedad = (gardenix.gestdoc.Negocio.Clases.Propiedad) record.DataBoundItem;
                // Obtener el tipo numérico del enum
                int nTipoPropiedad = Convert.ToInt16(propiedad._oPropiedad._Tipo);
                switch (nTipoPropiedad)
				{ 			
                    case (int)ServiceGestDoc.eTipoPropiedad.Numeric:
                        var tc2 = new Mantegrid.DataGridViewNumericUpDownCell();
						var sNumDecimals="";
						var sMascara = propiedad._oPropiedad._Mascara;
						// Decimal places come from the text after the mask's last '.'. For
						// example, the mask "#,##0.00" has its last dot at index 5, so "00" gives
						// 2 places. A mask with no dot, or a dot only at index 0, gives 0.
						int nUltimoPunto= sMascara.LastIndexOf('.');
						if (nUltimoPunto>0)
							sNumDecimals = sMascara.Substring(nUltimoPunto+1);

						// The full decimal range is allowed, so the cell does not clamp stored
						// values.
						tc2.Maximum = decimal.MaxValue;

						tc2.Minimum = decimal.MinValue;


						tc2.DecimalPlaces = sNumDecimals.Length;
						// The cell is swapped in before the value is set, so the value lands in
						// the new cell.
						record.Cells["_Valor"] = tc2;

						record.Cells["_Valor"].Value = propiedad._Valor;
                        break;
                    case (int)ServiceGestDoc.eTipoPropiedad.Date:
                        var tc1 = new Mantegrid.CalendarCell();
						record.Cells["_Valor"] = tc1;
						// When the calendar cell raises a null-date event, _Evento_fecha_a_null
						// supplies the current date.
						tc1.Event_Data_a_Null += this._Evento_fecha_a_null;
						record.Cells["_Valor"].Value = propiedad._Valor;
						break;
					case (int)ServiceGestDoc.eTipoPropiedad.CheckBox:
                        bool bValor;
                        var tc = new DataGridViewCheckBoxCell();
                        tc.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
						record.Cells["_Valor"] = tc;

                        // Only strings that bool.TryParse accepts, such as "True" or "true", check
                        // the box. Null, empty or any other text shows unchecked.
                        record.Cells["_Valor"].Value=(bool.TryParse(propiedad._Valor, out bValor) ? bValor:false);
                        break;
                    case (int)ServiceGestDoc.eTipoPropiedad.List:
						// A list property with no lines keeps whatever cell the row already has.
						if (propiedad._oPropiedad._Lineas.Count() > 0)
						{		
                            string sValor;
                            var tc11 = new DataGridViewComboBoxCell();
                            // Here the combo holds only the current value so it can display it. A
                            // DataGridViewComboBoxCell reports a data error for values that are
                            // not in its Items. The full option list is loaded in CellBeginEdit.
                            tc11.DisplayStyle= DataGridViewComboBoxDisplayStyle.Nothing;
                            sValor = propiedad._Valor;
                            if (!string.IsNullOrWhiteSpace(sValor))
                            {                                            
							    tc11.Items.Add(sValor);
                            }
							tc11.Style.Font = mtgPropiedades._Grid.Font;
							tc11.FlatStyle= FlatStyle.Flat;

							record.Cells["_Valor"] = tc11;
                            if (!string.IsNullOrEmpty(sValor))
                            {
                                record.Cells["_Valor"].Value= sValor;
                            }
						}
                        break;
                    default:
						var tc4 = new DataGridViewTextBoxCell();
						// Plain text values are limited to 100 characters.
						tc4.MaxInputLength = 100;  // Establece la longitud máxima
						record.Cells["_Valor"] = tc4;
						record.Cells["_Valor"].Value = propiedad._Valor;
						break;


				}
			}
		}

	

        #region Edición
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
			// Obtener la propiedad desde DataBoundItem
			var record = mtgPropiedades._Grid.Rows[e.RowIndex] as DataGridViewRow;
            var propiedad = (gardenix.gestdoc.Negocio.Clases.Propiedad)record.DataBoundItem;
            int nTipoPropiedad = Convert.ToInt16(propiedad._oPropiedad._Tipo);

            if (e.ColumnIndex == mtgPropiedades._Grid.Columns["_Valor"].Index)
            {
				// All value cells are rebuilt first, so the cell being edited has the right type
				// before it is cast to a combo cell below.
				_Grid_DataBindingComplete(sender, null);

                if (nTipoPropiedad == (int)ServiceGestDoc.eTipoPropiedad.List && propiedad._oPropiedad._Lineas.Count() > 0)
				{
					// Forzar repoblación de opciones del combo justo antes de editar
					var comboCell = (DataGridViewComboBoxCell)record.Cells["_Valor"];
					comboCell.Items.Clear();
					// Each line's _Texto becomes one option.
					foreach (Negocio.Mantes.MantePropiedad.LineasPropiedadLista.LineaPropiedadLista linea in propiedad._oPropiedad._Lineas)
					{
						comboCell.Items.Add(linea._Texto);
					}
					// The current value stays selected only if it is still one of the options.
					if (!string.IsNullOrEmpty(propiedad._Valor) && comboCell.Items.Contains(propiedad._Valor))
					{
						comboCell.Value = propiedad._Valor;
					}
					comboCell.Style.Font = mtgPropiedades._Grid.Font;
					comboCell.FlatStyle = FlatStyle.Flat;


				}


				// An empty date starts the edit at today's date, formatted with
				// EW_GLOBAL._CustomFormatDate.
				if (nTipoPropiedad==(int)ServiceGestDoc.eTipoPropiedad.Date && string.IsNullOrWhiteSpace(propiedad._Valor))
					record.Cells["_Valor"].Value = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
			}
            else if (e.ColumnIndex == mtgPropiedades._Grid.Columns["Propiedad"].Index)
            {
                // Saves the type at the start of a code edit so CellEndEdit can detect a change.
                _nTipoPropiedadEdicion = nTipoPropiedad;
            }
        }
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Obtener la propiedad desde DataBoundItem
            var record = mtgPropiedades._Grid.Rows[e.RowIndex] as DataGridViewRow;
            var propiedad = (gardenix.gestdoc.Negocio.Clases.Propiedad)record.DataBoundItem;
            int nTipoPropiedad = Convert.ToInt16(propiedad._oPropiedad._Tipo);
            
            // Index 0 is the first column added, the code column. After a code edit on a checkbox
            // property, the cells are rebuilt.
            if (nTipoPropiedad==(int)ServiceGestDoc.eTipoPropiedad.CheckBox && e.ColumnIndex==0)
            {
                _Grid_DataBindingComplete(sender, null);
            }

            if (e.ColumnIndex == mtgPropiedades._Grid.Columns["_Valor"].Index)
            {
                // Convert.ToString stores every type as text. A checked box becomes "True", which
                // DataBindingComplete parses back, and a null cell value becomes "".
                propiedad._Valor= Convert.ToString(record.Cells["_Valor"].Value);

                // Forzar la actualización del valor mostrado
                if (nTipoPropiedad == (int)ServiceGestDoc.eTipoPropiedad.Date)
                {
					// An empty date leaves the cell as it is.
					if (string.IsNullOrWhiteSpace(propiedad._Valor))
						return;
                    record.Cells["_Valor"].Value = propiedad._Valor;
                }
                else if (nTipoPropiedad == (int)ServiceGestDoc.eTipoPropiedad.List)
                {
                    // Forzar repoblación del combo antes de mostrar el valor
                    var comboCell = (DataGridViewComboBoxCell)record.Cells["_Valor"];
                    // Reduces the combo to the chosen value only, matching what
                    // DataBindingComplete builds for display.
                    comboCell.Items.Clear();
                    var sTexto = propiedad._Valor;
					if (!string.IsNullOrEmpty(sTexto))
					{
						comboCell.Items.Add(sTexto);                        
					}
					record.Cells["_Valor"].Value = string.IsNullOrEmpty(sTexto) ? null : sTexto;
				}
                else
                {
                    record.Cells["_Valor"].Value = propiedad._Valor;
                }


            }
            else if (e.ColumnIndex == mtgPropiedades._Grid.Columns["Propiedad"].Index)
            {
                // Si el tipo cambia, resetear el valor
                if (nTipoPropiedad != _nTipoPropiedadEdicion)
                {
                    record.Cells["_Valor"].Value = "";
                }
            }
        }
		/// <summary>
		/// Delete or Backspace on a value cell clears it while the grid is editable. If the grid is
		/// not an ewgrid, the cast yields null.
		/// </summary>
		private void _Grid_KeyDown(object sender, KeyEventArgs e)
		{
			var grid = mtgPropiedades._Grid as ewgrid;
			if ((!grid.ReadOnly)&& ((e.KeyCode == Keys.Delete)||(e.KeyCode == Keys.Back)))
            {
				// Verificar si hay una celda activa y si pertenece a la columna "_Valor"
				if ((grid.CurrentCell != null)&&(grid.CurrentCell.RowIndex >= 0)&&(grid.Columns["_Valor"] != null)&&(grid.CurrentCell.ColumnIndex == grid.Columns["_Valor"].Index))
				{					
					var record = grid.Rows[grid.CurrentCell.RowIndex] as DataGridViewRow;
					var propiedad = record.DataBoundItem as Negocio.Clases.Propiedad;			
					int nTipoPropiedad = Convert.ToInt16(propiedad._oPropiedad._Tipo);

					// A checkbox gets a fresh unchecked cell. The bound _Valor is not changed
					// here.
					if (nTipoPropiedad == (int)ServiceGestDoc.eTipoPropiedad.CheckBox)
					{
						var tc = new DataGridViewCheckBoxCell();
						tc.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
						record.Cells["_Valor"] = tc;
						record.Cells["_Valor"].Value = false;
					}
					else
					{
						// Other types clear both the bound value and the displayed cell.
						propiedad._Valor = "";
						record.Cells["_Valor"].Value = "";
					}					
				}
			}
		}
		protected void _Evento_fecha_a_null(ref DateTime tdData)
		{
			// Replaces a null date coming from a calendar cell with the current date and time.
			tdData = DateTime.Now;
		}
		#endregion

		#region Eventos Añadir/Borrar Filas
		private void _MantegridPropiedades__DataSource_Row_Delete_Event(System.Windows.Forms.DataGridViewRow trRowDelete)
		{
			// The property removed is the one in the current cell's row; the row passed in as
			// trRowDelete is not used.
			var tIPropiedad = ObtenerPropiedad();

			// When there is no current row or cell, nothing is deleted.
			if (tIPropiedad != null)
				_oObjetoGestDoc._DeletePropiedad(tIPropiedad);
		}
		private void _MantegridPropiedades__DataSource_Row_New_Event(int tnInsertLinea)
		{
			// The insert position is not used; adding the row is left entirely to the business
			// object.
			_oObjetoGestDoc._AddPropiedad();
		}
        #endregion
		#endregion
		#endregion

		#region Métodos de utilidad		
        /// <summary>
        /// Returns the bound item of the current cell's row as an IPropiedad, or null when there is
        /// no current row or current cell.
        /// </summary>
        private IPropiedad ObtenerPropiedad()
        {
            IPropiedad IPropiedad = null;

            if (mtgPropiedades._Grid.CurrentRow != null)
            {
                DataGridViewCell tCelda = mtgPropiedades._Grid.CurrentCell;

                if (tCelda != null)
                {
                    IPropiedad = (IPropiedad)tCelda.OwningRow.DataBoundItem;
                }
            }
            return IPropiedad;
        }
		#endregion		

		#region Código generado por el Diseñador de componentes

		private System.ComponentModel.IContainer components = null;
		private brinoria.objetos.ewpanel ewpanel1;
		private brinoria.objetos.UserControls.Mantegrid mtgPropiedades;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPropiedades;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Frees the components container's resources only on an explicit dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the 30-pixel-high title panel at the top and the grid at y = 30 below it.
		/// _MostrarBrowMante is false here, and ConfigurarGrid turns it on.
		/// </summary>
		private void InitializeComponent()
		{
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.ewPanelTituloPropiedades = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.mtgPropiedades = new brinoria.objetos.UserControls.Mantegrid();
			this.ewpanel1.SuspendLayout();
			this.ewPanelTituloPropiedades.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewpanel1
			// 
			this.ewpanel1.Controls.Add(this.ewPanelTituloPropiedades);
			this.ewpanel1.Controls.Add(this.mtgPropiedades);
			this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(368, 328);
			this.ewpanel1.TabIndex = 0;
			// 
			// ewPanelTituloPropiedades
			// 
			this.ewPanelTituloPropiedades._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloPropiedades._Panel.Name = "_Panel";
			this.ewPanelTituloPropiedades._Panel.Size = new System.Drawing.Size(200, 208);
			this.ewPanelTituloPropiedades._Panel.TabIndex = 1;
			this.ewPanelTituloPropiedades._Titulo = "Propiedades adicionales";
			this.ewPanelTituloPropiedades.AllowDrop = true;
			this.ewPanelTituloPropiedades.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelTituloPropiedades.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloPropiedades.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloPropiedades.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloPropiedades.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloPropiedades.Name = "ewPanelTituloPropiedades";
			this.ewPanelTituloPropiedades.Size = new System.Drawing.Size(367, 30);
			this.ewPanelTituloPropiedades.TabIndex = 29;
			// 
			// mtgPropiedades
			// 
			this.mtgPropiedades._Anadir_Location = new System.Drawing.Point(0, 0);
			this.mtgPropiedades._Anadir_Text = "Añadir";
			this.mtgPropiedades._Anadir_Tooltip = "Añadir propiedad";
			this.mtgPropiedades._Borrar_Location = new System.Drawing.Point(82, 221);
			this.mtgPropiedades._Borrar_Text = "Borrar ";
			this.mtgPropiedades._Borrar_Tooltip = "Borrar propiedad";
			this.mtgPropiedades._CurrentCel = null;
			this.mtgPropiedades._Insertar_Text = "Insertar";
			this.mtgPropiedades._Insertar_Tooltip = "";
			this.mtgPropiedades._InsertarConIntro = true;
			this.mtgPropiedades._ManteTRel = null;
			this.mtgPropiedades._MostrarBrowMante = false;
			this.mtgPropiedades._ReadOnly = false;
			this.mtgPropiedades._RecuadroVisible = false;
			this.mtgPropiedades._Tactil = false;
			this.mtgPropiedades._Texto_Borrar_Registro = "¿ Desea eliminar la propiedad seleccionada ?";
			this.mtgPropiedades.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mtgPropiedades.Location = new System.Drawing.Point(0, 30);
			this.mtgPropiedades.Name = "mtgPropiedades";
			this.mtgPropiedades.Size = new System.Drawing.Size(367, 295);
			this.mtgPropiedades.TabIndex = 0;
			// 
			// gridPropiedades
			// 
			this.Controls.Add(this.ewpanel1);
			this.Name = "gridPropiedades";
			this.Size = new System.Drawing.Size(368, 328);
			this.ewpanel1.ResumeLayout(false);
			this.ewPanelTituloPropiedades.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	} // clase
}
