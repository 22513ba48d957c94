// Written from its callers (frmPropCarpeta, frmPropDocumento: _Titulo, _Mantegrid, _ObjetoGestDoc),
// in the style of its siblings gridUsuarios and gridPropiedades: the labels (_Tags) of a folder or
// document.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Interfices;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace gardenix.gestdoc.Visual.UserControls
{
    /// <summary>
    /// Panel listing the labels of a document item. It does nothing until _ObjetoGestDoc is
    /// assigned.
    /// </summary>
    public class gridEtiquetas : UserControl
    {
        #region Variables

        private IObjetoGestDoc _oObjetoGestDoc = null;

        private string titulo = "Etiquetas";
        private IContainer components;
        private ewpanel ewpanel1;
        private Mantegrid mtgEtiquetas;
        private ewPanelTitulo ewPanelTituloEtiquetas;

        #endregion

        #region Propiedades

        public string _Titulo
        {
            get { return titulo; }
            set { titulo = value; ewPanelTituloEtiquetas._Titulo = value; }
        }

        public Mantegrid _Mantegrid
        {
            get { return mtgEtiquetas; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IObjetoGestDoc _ObjetoGestDoc
        {
            set
            {
                _oObjetoGestDoc = value;
                ConfigurarGrid();
            }
            get
            {
                return _oObjetoGestDoc;
            }
        }

        #endregion

        #region Constructor y destructor

        public gridEtiquetas()
        {
            InitializeComponent();
        }

        #endregion

        #region Métodos privados

        private void ConfigurarGrid()
        {
            // Columnas
            this.mtgEtiquetas._Grid.Columns.Clear();

            // Evitamos generar las columnas automaticamente
            this.mtgEtiquetas._Grid.AutoGenerateColumns = false;

            // No permite ajustar el tamaño de las filas
            this.mtgEtiquetas._Grid.AllowUserToResizeRows = false;

            // No permite drag and drop de columnas
            this.mtgEtiquetas._Grid.AllowUserToOrderColumns = false;

            // Generamos el Source de datos para el grid
            this.mtgEtiquetas._Grid.DataSource = _oObjetoGestDoc._Tags;

            using (Mantegrid.ewDataGridViewTextBoxColumn column = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                column.Name = "Etiqueta";
                column.DataPropertyName = "_Cadena";
                column.HeaderText = "Etiqueta";
                column.ValueType = typeof(string);
                column.Width = 100;
                column.DisplayIndex = 0;
                column.ToolTipText = "Etiqueta";
                column.MaxInputLength = 100;
                column.Resizable = DataGridViewTriState.True;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.mtgEtiquetas._Grid.Columns.Add(column);
            }

            SubscripcionEventosMantegridEtiquetas();
        }

        #endregion

        #region Eventos mantegrid etiquetas

        private void SubscripcionEventosMantegridEtiquetas()
        {
            this.mtgEtiquetas._DataSource_Row_New_Event -= _MantegridEtiquetas__DataSource_Row_New_Event;
            this.mtgEtiquetas._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(_MantegridEtiquetas__DataSource_Row_New_Event);

            this.mtgEtiquetas._DataSource_Row_Delete_Event -= _MantegridEtiquetas__DataSource_Row_Delete_Event;
            this.mtgEtiquetas._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(_MantegridEtiquetas__DataSource_Row_Delete_Event);
        }

        private ITag ObtenerEtiqueta()
        {
            ITag election = null;

            if (mtgEtiquetas._Grid.CurrentRow != null)
            {
                DataGridViewCell trCel = this.mtgEtiquetas._Grid.CurrentCell;
                if (trCel != null)
                {
                    election = (ITag)trCel.OwningRow.DataBoundItem;
                }
            }
            return election;
        }

        private void _MantegridEtiquetas__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            ITag etiqueta = ObtenerEtiqueta();
            if (etiqueta != null)
                _oObjetoGestDoc._DeleteTag(etiqueta);
        }

        private void _MantegridEtiquetas__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _oObjetoGestDoc._AddTag();
        }

        #endregion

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
            ewpanel1 = new brinoria.objetos.ewpanel();
            ewPanelTituloEtiquetas = new brinoria.objetos.UserControls.ewPanelTitulo();
            mtgEtiquetas = new brinoria.objetos.UserControls.Mantegrid();
            ewpanel1.SuspendLayout();
            ewPanelTituloEtiquetas.SuspendLayout();
            SuspendLayout();
            // 
            // ewpanel1
            // 
            ewpanel1.Controls.Add(ewPanelTituloEtiquetas);
            ewpanel1.Controls.Add(mtgEtiquetas);
            ewpanel1.Dock = DockStyle.Fill;
            ewpanel1.Font = new Font("Arial", 9.5F);
            ewpanel1.Location = new Point(0, 0);
            ewpanel1.Name = "ewpanel1";
            ewpanel1.Size = new Size(368, 328);
            ewpanel1.TabIndex = 0;
            // 
            // ewPanelTituloEtiquetas
            // 
            ewPanelTituloEtiquetas._Titulo = "Etiquetas";
            ewPanelTituloEtiquetas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTituloEtiquetas.BackColor = SystemColors.Control;
            ewPanelTituloEtiquetas.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewPanelTituloEtiquetas.Location = new Point(0, 0);
            ewPanelTituloEtiquetas.Margin = new Padding(0);
            ewPanelTituloEtiquetas.Name = "ewPanelTituloEtiquetas";
            ewPanelTituloEtiquetas.Size = new Size(367, 30);
            ewPanelTituloEtiquetas.TabIndex = 29;
            // 
            // mtgEtiquetas
            // 
            mtgEtiquetas._Anadir_Text = "Añadir";
            mtgEtiquetas._Anadir_Tooltip = "Añadir etiqueta";
            mtgEtiquetas._Borrar_Text = "Borrar ";
            mtgEtiquetas._Borrar_Tooltip = "Borrar etiqueta";
            mtgEtiquetas._Insertar_Text = "Insertar";
            mtgEtiquetas._InsertarConIntro = true;
            mtgEtiquetas._MostrarBrowMante = false;
            mtgEtiquetas._ReadOnly = false;
            mtgEtiquetas._RecuadroVisible = false;
            mtgEtiquetas._Texto_Borrar_Registro = "¿ Desea eliminar la etiqueta seleccionada ?";
            mtgEtiquetas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            mtgEtiquetas.Location = new Point(0, 30);
            mtgEtiquetas.Name = "mtgEtiquetas";
            mtgEtiquetas.Size = new Size(367, 295);
            mtgEtiquetas.TabIndex = 0;
            // 
            // gridEtiquetas
            // 
            Controls.Add(ewpanel1);
            Name = "gridEtiquetas";
            Size = new Size(368, 328);
            ewpanel1.ResumeLayout(false);
            ewPanelTituloEtiquetas.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
