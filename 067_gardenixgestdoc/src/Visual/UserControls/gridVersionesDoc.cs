/*
 * A document-version list: a grid bound to the document object's _Versiones, with a read-only box
 * below that shows the observations of the selected version. Assigning _ObjetoDocumento runs
 * ConfigurarGrid, which detaches the grid events, rebuilds the columns, binds the data and
 * reattaches the events. When the selected row changes, the observations box is rebound to that
 * version. Clicking the button column opens a context menu whose items view or delete the selected
 * version through the document object. A successful delete rebuilds the grid and refreshes the
 * observations, and the handlers find the selected version through ObtenerVersion.
 */
using gardenix.gestdoc.Negocio.Interfices;
using brinoria.ewbase;
using brinoria.functions;

using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class gridVersionesDoc : UserControl
    {
        #region VARIABLES DE CLASE
        /// <summary>
        /// Created empty in the constructor; MenuContextual fills it on the first button click and
        /// reuses it on later clicks.
        /// </summary>
        private ewcontextmenustrip _ewcontextmenustrip;

        /// <summary>
        /// Obtener el objeto documento perteneciente a la ventana de tipos.
        /// </summary>
        private IDocumento _oObjetoDocumento = null;
        /// <summary>
        /// Same text as the title the designer sets on ewPanelTituloVersiones, so the field and the
        /// panel agree until _Titulo is assigned.
        /// </summary>
        private string titulo = "Versiones del documento";
        #endregion VARIABLES DE CLASE


        #region CONSTRUCTOR DE CLASE
        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public gridVersionesDoc()
        {
            InitializeComponent();
            _ewcontextmenustrip = new ewcontextmenustrip();
        }
        #endregion CONSTRUCTOR DE CLASE

        #region CONFIGURACION DEL GRID
        /// <summary>
        /// Configurar las columnas del grid
        /// </summary>
        private void ConfigurarGrid()
        {
            // ConfigurarGrid runs on every _ObjetoDocumento assignment and after every successful
            // delete, so handlers are detached first; reattaching them at the end would otherwise
            // add them again and make each event fire its handler several times.
            CancelarSubscripcionEventosMantegridVersionesDoc();

            // Clearing the columns and turning off auto-generation means only the columns added
            // below appear, and rebuilding does not duplicate them.
            _Mantegrid._Grid.Columns.Clear();
            _Mantegrid._Grid.AutoGenerateColumns = false;
            _Mantegrid._Grid.AllowUserToResizeRows = false;
            _Mantegrid._Grid.AllowUserToOrderColumns = false;

            // The document object must already be assigned, because its _Versiones becomes the
            // data source; each column then binds to a property through its DataPropertyName.
            _Mantegrid._Grid.DataSource = _oObjetoDocumento._Versiones;

            //no queremos si se desea podremos añadirlo.
            _Mantegrid._MostrarBrowMante = false;

            // Read-only numeric column for _Version, shown with no decimals and with a thousands
            // separator, right-aligned.
            Mantegrid.DataGridViewNumericUpDownColumn oColumnVersion = new Mantegrid.DataGridViewNumericUpDownColumn();
            oColumnVersion.Name = "Version";
            oColumnVersion.DataPropertyName = "_Version";
            oColumnVersion.HeaderText = "Versión ";
            oColumnVersion.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            oColumnVersion.Width = 70;
            oColumnVersion.Visible = true;
            oColumnVersion._NoParar = false;
            oColumnVersion.ValueType = typeof(Int32);
            oColumnVersion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oColumnVersion.DefaultCellStyle.Format = new ewMascara("9,999")._Mascara_Net;
            oColumnVersion.DecimalPlaces = 0;
            oColumnVersion.ReadOnly = true;
            oColumnVersion.ThousandsSeparator = true;
            oColumnVersion.Resizable = DataGridViewTriState.True;
            _Mantegrid._Grid.Columns.Add(oColumnVersion);

            // The last-read date is typed as DateTime?, so a version that has no read date can
            // show an empty cell.
            using (Mantegrid.ewDataGridViewTextBoxColumn oColumnFechaLectura = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oColumnFechaLectura.Name = "UltLectura";
                oColumnFechaLectura.DataPropertyName = "_UltLecturaDate";
                oColumnFechaLectura.HeaderText = "Últ.Lectura";
                oColumnFechaLectura.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                oColumnFechaLectura.ValueType = typeof(DateTime?);
                oColumnFechaLectura.Width = 150;
                oColumnFechaLectura.Visible = true;
                oColumnFechaLectura._NoParar = false;
                oColumnFechaLectura.ReadOnly = true;
                oColumnFechaLectura.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                oColumnFechaLectura.Resizable = DataGridViewTriState.True;
                _Mantegrid._Grid.Columns.Add(oColumnFechaLectura);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oColumnUserLectura = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oColumnUserLectura.Name = "UserLectura";
                oColumnUserLectura.DataPropertyName = "_NombreUltUserLectura";
                oColumnUserLectura.HeaderText = "Usuario";
                oColumnUserLectura.ValueType = typeof(string);
                oColumnUserLectura.Width = 210;
                oColumnUserLectura.Visible = true;
                oColumnUserLectura._NoParar = false;
                oColumnUserLectura.ReadOnly = true;
                oColumnUserLectura.Resizable = DataGridViewTriState.True;
                // Both user-name columns use Fill, so any width left over by the fixed-width
                // columns is split between them.
                oColumnUserLectura.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _Mantegrid._Grid.Columns.Add(oColumnUserLectura);
            }
            using (Mantegrid.ewDataGridViewTextBoxColumn oColumnFechaEscritura = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oColumnFechaEscritura.Name = "UltEscritura";
                oColumnFechaEscritura.DataPropertyName = "_UltWriteDate";
                oColumnFechaEscritura.HeaderText = "Últ.Escritura";
                oColumnFechaEscritura.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                oColumnFechaEscritura.ValueType = typeof(DateTime?);
                oColumnFechaEscritura.Width = 150;
                oColumnFechaEscritura.Visible = true;
                oColumnFechaEscritura._NoParar = false;
                oColumnFechaEscritura.ReadOnly = true;
                oColumnFechaEscritura.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                oColumnFechaEscritura.Resizable = DataGridViewTriState.True;
                _Mantegrid._Grid.Columns.Add(oColumnFechaEscritura);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn oColumnUserEscritura = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oColumnUserEscritura.Name = "UserEscritura";
                oColumnUserEscritura.DataPropertyName = "_NombreUltUserWrite";
                oColumnUserEscritura.HeaderText = "Usuario";
                oColumnUserEscritura.ValueType = typeof(string);
                oColumnUserEscritura.Width = 210;
                oColumnUserEscritura.Visible = true;
                oColumnUserEscritura._NoParar = false;
                oColumnUserEscritura.ReadOnly = true;
                oColumnUserEscritura.Resizable = DataGridViewTriState.True;
                oColumnUserEscritura.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _Mantegrid._Grid.Columns.Add(oColumnUserEscritura);
            }


            //botones
            using (Mantegrid.ewDataGridViewButtonColumn oColumnButton = new Mantegrid.ewDataGridViewButtonColumn())
            {
                // CellFormatting finds this column by the name "OptionsDocumento", so renaming it
                // here means changing that lookup too; the column has no DataPropertyName and is
                // not bound to data.
                oColumnButton.Name = "OptionsDocumento";
                oColumnButton.HeaderText = "";
                oColumnButton.Text = "";
                oColumnButton.Width = 35;
                oColumnButton.UseColumnTextForButtonValue = true;
                oColumnButton.Visible = true;
                oColumnButton._NoParar = false;
                oColumnButton.ToolTipText = "Ver/borrar versión de documento";
                oColumnButton.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                oColumnButton.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                _Mantegrid._Grid.Columns.Add(oColumnButton);
            }

            // Handlers are attached only after the columns exist, because CellFormatting looks up
            // the "OptionsDocumento" column as soon as the grid formats a cell.
            SubscripcionEventosMantegridVersionesDoc();
        }
        #endregion CONFIGURACION DEL GRID

        #region EVENTOS
        //eventos relacionados con el grid.
        #region GESTION EVENTOS MANTEGRID VersionesDoc
        /// <summary>
        /// Cancelar subspcripcion a eventos del mantegrid de VersionesDoc.
        /// </summary>
        private void CancelarSubscripcionEventosMantegridVersionesDoc()
        {
            _Mantegrid._DataSource_Row_New_Event -= _MantegridVersionesDoc__DataSource_Row_New_Event;
            _Mantegrid._DataSource_Row_Delete_Event -= _MantegridVersionesDoc__DataSource_Row_Delete_Event;
            _Mantegrid._RowChange -= mtgVersionesDoc__RowChange;
            this._Mantegrid._Grid.CellContentClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgVersionesDoc__CellContentClick);
            this._Mantegrid._Grid.CellFormatting -= this.mtgVersionesDoc__CellFormatting;
        }
        /// <summary>
        /// Subscripcion a eventos del mantegrid VersionesDoc.
        /// </summary>
        private void SubscripcionEventosMantegridVersionesDoc()
        {
            _Mantegrid._DataSource_Row_New_Event += _MantegridVersionesDoc__DataSource_Row_New_Event;
            _Mantegrid._DataSource_Row_Delete_Event += _MantegridVersionesDoc__DataSource_Row_Delete_Event;
            _Mantegrid._RowChange += mtgVersionesDoc__RowChange;
            this._Mantegrid._Grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgVersionesDoc__CellContentClick);
            this._Mantegrid._Grid.CellFormatting += this.mtgVersionesDoc__CellFormatting;
        }
        /// <summary>
        /// Control de formateo para añadir Tooltip 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtgVersionesDoc__CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            // Runs for every cell the grid formats; only cells in the button column get the
            // tooltip, and the tooltip is set again on each pass.
            if (e.ColumnIndex == this._Mantegrid._Grid.Columns["OptionsDocumento"].Index)
            {
                this._Mantegrid._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Ver/borrar versión de documento";
            }
        }

        /// <summary>
        /// Evento que ocurre cuando se cambia la celda seleccionada del grid.
        /// </summary>
        private void mtgVersionesDoc__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            // A null row comes when there is no current row, for example while the grid is empty;
            // the observations box is then left as it was.
            if (tdgvCurrentRow == null)
                return;

            RefrescarObservacionesVersion();
        }

        /// <summary>
        /// Personalizar las observaciones de la versión seleccionada en el grid.
        /// </summary>
        private void RefrescarObservacionesVersion()
        {
            IVersion oVersionDoc = ObtenerVersion();
            // Only one binding is ever added to this box, by this method, so removing index 0
            // clears it; WinForms throws if a second binding is added to the same Text property.
            if (ewtxtVersionObserv.DataBindings.Count > 0)
                ewtxtVersionObserv.DataBindings.RemoveAt(0);
            // With no selected version the old binding is still removed, but the panel title keeps
            // the number of the version shown last.
            if (oVersionDoc == null)
                return;
            // The binding is two-way on _Observacion with formatting enabled; for version 3 the
            // title reads "Observaciones de la versión 3 del documento".
            ewtxtVersionObserv.DataBindings.Add(new Binding("Text", oVersionDoc, "_Observacion", true));
            ewPanelTituloObservVersion._Titulo = "Observaciones de la versión " + oVersionDoc._Version.ToString() + " del documento";
        }

        /// <summary>
        /// Msotrar el menu contextual de la version del documento si pulsamos sobre el botón.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtgVersionesDoc__CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Clicks on data cells are ignored; only the button column opens the menu.
            if (!(dgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn))
                return;
            MenuContextual();
        }
        /// <summary>
        /// Cargar opciones en el menu contextual.
        /// </summary>
        private void MenuContextual()
        {
            // Items and their Click handlers are added only while the menu is empty, so each later
            // click reuses them and each menu choice runs its handler once.
            if (_ewcontextmenustrip.Items.Count == 0)
            {
                _ewcontextmenustrip.Items.Add("Ver versión del documento");
                _ewcontextmenustrip.Items[_ewcontextmenustrip.Items.Count - 1].Name = "verversion";
                _ewcontextmenustrip.Items[_ewcontextmenustrip.Items.Count - 1].Click += new EventHandler(ToolStripButtoView_Click);

                _ewcontextmenustrip.Items.Add(new ToolStripSeparator());

                _ewcontextmenustrip.Items.Add("Borrar versión del documento");
                _ewcontextmenustrip.Items[_ewcontextmenustrip.Items.Count - 1].Name = "borrarversion";
                _ewcontextmenustrip.Items[_ewcontextmenustrip.Items.Count - 1].Click += new EventHandler(ToolStripButtoDelete_Click);

            }
            // Cursor.Position is in screen coordinates, so the menu opens at the mouse pointer.
            _ewcontextmenustrip.Show(Cursor.Position.X, Cursor.Position.Y);
        }
        /// <summary>
        /// si borramos una versión tenemos que avisar al objeto documento.
        /// </summary>
        /// <param name="trRowDelete"></param>
        private void _MantegridVersionesDoc__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            IVersion oVersionDoc = ObtenerVersion();
        }

        private void _MantegridVersionesDoc__DataSource_Row_New_Event(int tnInsertLinea)
        {
            //no controlamos este ewento como añadir.
            return;
        }
        #endregion GESTION EVENTOS MANTEGRID VersionesDoc

        #region TOOLS STRIP MENU
        /// <summary>
        /// Evento que ocurre cuando pulsamos se quiere ver la versión seleccionada en el grid.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void ToolStripButtoView_Click(object sender, EventArgs e)
        {
            // On failure the message gives the version number, the trimmed document name and the
            // document's _Error_message.
            IVersion oVersionDoc = ObtenerVersion();
            if (!_oObjetoDocumento._View(oVersionDoc._Version))
                FUNCTIONS._MessageBox("No se ha podido abrir la versión " + oVersionDoc._Version.ToString() + " del documento '" +
                            _oObjetoDocumento._Nombre.Trim() + "'." + Environment.NewLine + Environment.NewLine +
                          _oObjetoDocumento._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
        }

        /// <summary>
        /// Evento que ocurre cuando pulsamos se quiere borrar la versión seleccionada en el grid.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void ToolStripButtoDelete_Click(object sender, EventArgs e)
        {
            IVersion oVersionDoc = ObtenerVersion();
            // After a successful delete the grid is rebuilt from _Versiones so the removed row
            // disappears, and then the observations are rebound to whatever row is current; on
            // failure only the document's error message is shown.
            if (_oObjetoDocumento._Delete(oVersionDoc._Version))
            {
                //montamos el grid
                ConfigurarGrid();

                //información de la version seleccionada
                RefrescarObservacionesVersion();
            }
            else
                FUNCTIONS._MessageBox(_oObjetoDocumento._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
        }
        #endregion TOOLS STRIP MENU

        #endregion EVENTOS

        #region FUNCTIONS
        /// <summary>
        /// Obtener la versión 
        /// </summary>
        /// <returns></returns>
        private IVersion ObtenerVersion()
        {
            // Returns null when the grid has no current row or no current cell; otherwise it
            // returns the item bound to the row that owns the current cell, cast to IVersion.
            IVersion oVersionDoc = null;
            if (_Mantegrid._Grid.CurrentRow != null)
            {
                DataGridViewCell oCurrentRow = this._Mantegrid._Grid.CurrentCell;
                if (oCurrentRow != null)
                {
                    oVersionDoc = (IVersion)oCurrentRow.OwningRow.DataBoundItem;
                }
            }
            return oVersionDoc;
        }
        #endregion FUNCTIONS

        #region PROPIEDADES
        /// <summary>
        /// Obtener o asignar el título del grid
        /// </summary>
        public string _Titulo
        {
            get { return titulo; }
            // Setting the title updates both the field and the header panel; the getter returns
            // only the field.
            set
            {
                titulo = value;
                ewPanelTituloVersiones._Titulo = value;
            }
        }
        /// <summary>
        /// The inner Mantegrid is exposed here, and the class reaches its own grid through this
        /// property as well.
        /// </summary>
        public Mantegrid _Mantegrid
        {
            get { return mtgVersionesDoc; }
        }

        /// <summary>
        /// Objeto documento que utiliza el control gridVersionesDoc.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDocumento _ObjetoDocumento
        {
            get { return _oObjetoDocumento; }
            // Every assignment rebuilds the whole grid, and the value must not be null because
            // ConfigurarGrid reads its _Versiones at once.
            set
            {
                _oObjetoDocumento = value;
                ConfigurarGrid();
            }
        }
        #endregion PROPIEDADES
    }
}
