/*
 * Shows the users of a document-management object in an editable grid with user, name and level
 * columns. Assigning _ObjetoGestDoc drives the setup: it binds the grid to the object's _Usuarios,
 * rebuilds the columns, links F4 and F5 on the user column to a lookup button and a maintenance
 * button, and configures both buttons. Adding or deleting a grid row is forwarded to the object's
 * _AddUsuario or _DeleteUsuario through Mantegrid events. The layout places a title panel above
 * the grid, and _Titulo keeps the stored title and the panel's caption in step.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Interfices;
using brinoria.botones;
using brinoria.db;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace gardenix.gestdoc.Visual.UserControls
{
    public class gridUsuarios : UserControl
    {
        #region Variables

        /// <summary>
        /// Source of the grid rows and target of add and delete requests; it stays null until
        /// _ObjetoGestDoc is set.
        /// </summary>
        private IObjetoGestDoc _oObjetoGestDoc = null;

        /// <summary>
        /// Only the getter reports this initial value; the title panel starts as "Usuarios" from
        /// InitializeComponent, so the two differ until _Titulo is assigned.
        /// </summary>
        private string titulo = "Propiedades";
        /// <summary>
        /// Lookup button opened with F4 on the user column; ConfigurarBrowMante sets its query.
        /// </summary>
        private btBrowser _btBrowUsuario = new btBrowser();
        /// <summary>
        /// Maintenance button opened with F5 on the user column.
        /// </summary>
        private btMante _btManteUsuario = new btMante();
        private IContainer components;
        private ewpanel ewpanel1;
        private Mantegrid mtgUsuarios;
        private ewPanelTitulo ewPanelTituloUsuarios;

        #endregion

        #region Propiedades

        public string _Titulo
        {
            get { return titulo; }
            set { titulo = value; ewPanelTituloUsuarios._Titulo = value; }
        }

        public Mantegrid _Mantegrid
        {
            get { return mtgUsuarios; }
        }

        /// <summary>
        /// Hidden keeps the designer from writing this runtime object into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IObjetoGestDoc _ObjetoGestDoc
        {
            set
            {
                _oObjetoGestDoc = value;

                // The grid is configured before the buttons it references are set up. Setting the
                // property again rebuilds the columns from scratch, because ConfigurarGrid clears
                // them first.
                ConfigurarGrid();
                ConfigurarBrowMante();
            }
            get
            {
                return _oObjetoGestDoc;
            }
        }

        #endregion

        #region Constructor y destructor

        public gridUsuarios()
        {
            InitializeComponent();
        }

        #endregion        

        #region Métodos privados

        private void ConfigurarGrid()
        {
            // Columnas
            this.mtgUsuarios._Grid.Columns.Clear();

            // Evitamos generar las columnas automaticamente
            this.mtgUsuarios._Grid.AutoGenerateColumns = false;

            // No permite ajustar el tamaño de las filas
            this.mtgUsuarios._Grid.AllowUserToResizeRows = false;

            // No permite drag and drop de columnas
            this.mtgUsuarios._Grid.AllowUserToOrderColumns = false;

            // Generamos el Source de datos para el grid
            this.mtgUsuarios._Grid.DataSource = _oObjetoGestDoc._Usuarios;

            // Mostramos los botones de browser y mante.
            this.mtgUsuarios._MostrarBrowMante = true;

            // Generamos las columnas           
            using (Mantegrid.ewDataGridViewTextBoxColumn column = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                // With Fill mode, Width 100 is only a starting value; the three columns share the
                // available width.
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                column.Name = "Usuario";
                column.DataPropertyName = "_Usuario";
                column.HeaderText = "Usuario";
                column.ValueType = typeof(string);
                column.Width = 100;
                column.DisplayIndex = 1;
                column.ToolTipText = "Usuario";
                column.Resizable = DataGridViewTriState.True;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.mtgUsuarios._Grid.Columns.Add(column);

                // Both keys are bound to the "Usuario" column name given above, so they must come
                // after the column exists.
                mtgUsuarios._TeclaF4("Usuario", _btBrowUsuario);
                mtgUsuarios._TeclaF5("Usuario", _btManteUsuario);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn column = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                column.Name = "Nombre";
                column.DataPropertyName = "_Nombre";
                column.HeaderText = "Nombre";
                column.ValueType = typeof(string);
                column.Width = 100;
                column.DisplayIndex = 2;
                column.ToolTipText = "Nombre";
                column.Resizable = DataGridViewTriState.True;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.mtgUsuarios._Grid.Columns.Add(column);
            }

            using (Mantegrid.ewDataGridViewComboBoxColumn column = new Mantegrid.ewDataGridViewComboBoxColumn())
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                column.Name = "Nivel";
                column.DataPropertyName = "_Nivel";
                column.HeaderText = "Nivel";
                // Int matches the type of the codigo column in Niveles, so a bound _Nivel value
                // can be matched to its text.
                column.ValueType = typeof(int);
                column.Width = 100;
                column.DisplayIndex = 3;
                column.ToolTipText = "Nivel";
                column.Resizable = DataGridViewTriState.True;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.FlatStyle = FlatStyle.Flat;

                // For example, a user whose _Nivel is 2 shows "Total" and one with 1 shows "Sólo
                // lectura".
                column.DisplayMember = "nombre";
                column.ValueMember = "codigo";
                column.DataSource = Niveles();
                column.DropDownWidth = 80;

                this.mtgUsuarios._Grid.Columns.Add(column);
            }

            SubscripcionEventosMantegridUsuarios();
        }

        private void ConfigurarBrowMante()
        {
            _btBrowUsuario._Clave = "codigo";
            _btBrowUsuario._DataBase = "comunes";
            _btBrowUsuario._Tabla = "usuarios";
            _btBrowUsuario._Campos = "Codigo,Nombre";
            _btBrowUsuario._Campo_Predet = "Nombre";
            _btBrowUsuario._Titulo = "Listado de usuarios";
            _btBrowUsuario._Titulos_Campos = "Código,Nombre";
            // Excludes hidden users and the SUPERVISOR code; DB.SQLTrue and DB.SQLString supply
            // the literal forms for the database in use.
            _btBrowUsuario._Condicion = "visible = " + DB.SQLTrue() + " and codigo != " + DB.SQLString("SUPERVISOR");

            _btManteUsuario._NombreManteNet = "USUARIOS";
        }

        /// <summary>
        /// Builds a new two-row code and text table on each call to feed the level combo column.
        /// </summary>
        private DataTable Niveles()
        {
            DataTable dtNiveles = new DataTable();
            dtNiveles.Columns.Add("codigo", typeof(int));
            dtNiveles.Columns.Add("nombre");

            dtNiveles.Rows.Add(1, "Sólo lectura");
            dtNiveles.Rows.Add(2, "Total");

            return dtNiveles;

        }

        #endregion

        #region Eventos mantegrid usuarios

        /// <summary>
        /// Removing each handler before adding it keeps a single subscription when _ObjetoGestDoc
        /// is assigned more than once.
        /// </summary>
        private void SubscripcionEventosMantegridUsuarios()
        {
            this.mtgUsuarios._DataSource_Row_New_Event -= _MantegridUsuarios__DataSource_Row_New_Event;
            this.mtgUsuarios._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(_MantegridUsuarios__DataSource_Row_New_Event);

            this.mtgUsuarios._DataSource_Row_Delete_Event -= _MantegridUsuarios__DataSource_Row_Delete_Event;
            this.mtgUsuarios._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(_MantegridUsuarios__DataSource_Row_Delete_Event);
        }

        /// <summary>
        /// Takes the data-bound item from the row of the current cell and casts it to IUsuario;
        /// returns null when there is no current row or cell.
        /// </summary>
        private IUsuario ObtenerUsuario()
        {
            IUsuario election = null;

            if (mtgUsuarios._Grid.CurrentRow != null)
            {
                DataGridViewCell trCel = this.mtgUsuarios._Grid.CurrentCell;
                if (trCel != null)
                {
                    DataGridViewRow trRow = trCel.OwningRow;
                    election = (IUsuario)trRow.DataBoundItem;
                }
            }
            return election;
        }

        /// <summary>
        /// The user comes from the current cell through ObtenerUsuario rather than from
        /// trRowDelete; nothing is deleted when no user is found.
        /// </summary>
        private void _MantegridUsuarios__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            IUsuario usuario = ObtenerUsuario();
            if (usuario != null)
                _oObjetoGestDoc._DeleteUsuario(usuario);
        }

        /// <summary>
        /// The object adds the user itself; tnInsertLinea is not passed on.
        /// </summary>
        private void _MantegridUsuarios__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _oObjetoGestDoc._AddUsuario();
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 30-pixel title panel at the top and the grid from y = 30 down, anchored to
        /// resize with the control; browser and maintenance buttons start hidden until
        /// ConfigurarGrid shows them.
        /// </summary>
        private void InitializeComponent()
        {
            ewpanel1 = new brinoria.objetos.ewpanel();
            ewPanelTituloUsuarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            mtgUsuarios = new brinoria.objetos.UserControls.Mantegrid();
            ewpanel1.SuspendLayout();
            ewPanelTituloUsuarios.SuspendLayout();
            SuspendLayout();
            // 
            // ewpanel1
            // 
            ewpanel1.Controls.Add(ewPanelTituloUsuarios);
            ewpanel1.Controls.Add(mtgUsuarios);
            ewpanel1.Dock = DockStyle.Fill;
            ewpanel1.Font = new Font("Arial", 9.5F);
            ewpanel1.Location = new Point(0, 0);
            ewpanel1.Name = "ewpanel1";
            ewpanel1.Size = new Size(368, 328);
            ewpanel1.TabIndex = 0;
            // 
            // ewPanelTituloUsuarios
            // 
            // 
            // ewPanelTituloUsuarios._Panel
            // 
            ewPanelTituloUsuarios._Panel.Location = new Point(0, 0);
            ewPanelTituloUsuarios._Panel.Name = "_Panel";
            ewPanelTituloUsuarios._Panel.Size = new Size(200, 208);
            ewPanelTituloUsuarios._Panel.TabIndex = 1;
            ewPanelTituloUsuarios._Titulo = "Usuarios";
            ewPanelTituloUsuarios.AllowDrop = true;
            ewPanelTituloUsuarios.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTituloUsuarios.BackColor = SystemColors.Control;
            ewPanelTituloUsuarios.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewPanelTituloUsuarios.Location = new Point(0, 0);
            ewPanelTituloUsuarios.Margin = new Padding(0);
            ewPanelTituloUsuarios.Name = "ewPanelTituloUsuarios";
            ewPanelTituloUsuarios.Size = new Size(367, 30);
            ewPanelTituloUsuarios.TabIndex = 29;
            // 
            // mtgUsuarios
            // 
            mtgUsuarios._Anadir_Location = new Point(0, 0);
            mtgUsuarios._Anadir_Text = "Añadir";
            mtgUsuarios._Anadir_Tooltip = "Añadir usuario";
            mtgUsuarios._Borrar_Location = new Point(82, 221);
            mtgUsuarios._Borrar_Text = "Borrar ";
            mtgUsuarios._Borrar_Tooltip = "Borrar usuario";
            mtgUsuarios._CurrentCel = null;
            mtgUsuarios._Insertar_Text = "Insertar";
            mtgUsuarios._Insertar_Tooltip = "";
            mtgUsuarios._InsertarConIntro = true;
            mtgUsuarios._ManteTRel = null;
            mtgUsuarios._MostrarBrowMante = false;
            mtgUsuarios._ReadOnly = false;
            mtgUsuarios._RecuadroVisible = false;
            mtgUsuarios._Tactil = false;
            mtgUsuarios._Texto_Borrar_Registro = "¿ Desea eliminar el usuario seleccionado ?";
            mtgUsuarios.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            mtgUsuarios.Location = new Point(0, 30);
            mtgUsuarios.Name = "mtgUsuarios";
            mtgUsuarios.Size = new Size(367, 295);
            mtgUsuarios.TabIndex = 0;
            // 
            // gridUsuarios
            // 
            Controls.Add(ewpanel1);
            Name = "gridUsuarios";
            Size = new Size(368, 328);
            ewpanel1.ResumeLayout(false);
            ewPanelTituloUsuarios.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
