/*
 * Implements ITabMante around a single Mantegrid, mantegridserv_mat, which InitializeComponent
 * creates and anchors to all four edges. _ReadOnly and _BloquearControles both pass straight
 * through to the grid's _ReadOnly, and _Binding does nothing. The second constructor also keeps
 * the _ExtensionMante it receives. A click in a column named _Coste shows a warning when
 * SERVICES._ServicesConfig._PermitirModificarCosteMaterial is false.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.ewbase;
using gardenix.services.Negocio.Clases;
using brinoria.objetos.UserControls;


namespace gardenix.services.Visual.UserControls
{
    public class manteServiceMateriales : UserControl, ITabMante
    {
        public _ExtensionMante extensionMante;
        public Mantegrid mantegridserv_mat;

        public manteServiceMateriales()
            : base()
        {

            InitializeComponent();
        }


        public manteServiceMateriales(_ExtensionMante _extensionMante)
        {

            InitializeComponent();

            extensionMante = _extensionMante;

        }


        public void _Binding()
        {

        }
        public Boolean _ReadOnly { get { return mantegridserv_mat._ReadOnly; } set { mantegridserv_mat._ReadOnly = value; } }

        public void _BloquearControles(Boolean tlReadOnly)
        {


            mantegridserv_mat._ReadOnly = tlReadOnly;

        }

		public ewMante _ewMante { get; set; }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mantegridserv_mat = new brinoria.objetos.UserControls.Mantegrid();

            this.SuspendLayout();

            this.mantegridserv_mat.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));

            this.mantegridserv_mat.Location = new Point(0, 0);
            this.mantegridserv_mat.Name = "mantegridserv_mat";
            this.mantegridserv_mat.Size = new Size(511, 294);
            this.mantegridserv_mat.TabIndex = 0;
            this.mantegridserv_mat._Grid.CellClick += new DataGridViewCellEventHandler(this.mantegridserv_matGridClick);

            this.Name = "servicesserv_mat";
            this.Size = new Size(514, 297);
            this.Controls.Add(this.mantegridserv_mat);
            this.ResumeLayout(false);

        }

        void mantegridserv_matGridClick(object sender, DataGridViewCellEventArgs e)
        {
            // Runs on CellClick, so it only warns and does not itself lock the cell. The
            // e.ColumnIndex >= 0 test skips row-header clicks, whose index is -1, before the name
            // lookup.
            if (e.ColumnIndex >= 0 && ((ewgrid)sender).Columns[e.ColumnIndex].Name == "_Coste" && !SERVICES._ServicesConfig._PermitirModificarCosteMaterial)
                FUNCTIONS._MessageBox("No puedes modificar el coste del material.\n" +
                    "Si quieres modificar el coste debes establecer el permiso en la configuración del add-on en la empresa."
                    , "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
    }
}
