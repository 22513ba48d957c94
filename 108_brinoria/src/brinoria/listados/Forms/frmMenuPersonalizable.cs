// Written from its caller (Editor_ListadoMenuPersonalizable in listados/Clases/PropiedadesEditables.cs,
// the editor of a custom report's "Menú de visualización") and the classes beside it
// (ListadoMenuPersonalizable, ListadoMenuPersonalizableTreeView): the management of the custom
// reports submenus. It shows the folders and reports of a module's menu (LIST_MENU, or the add-on's
// MENU50), adds folders, places the report being edited (_NombreInformesPersonalizables, _Formul)
// in the chosen folder and removes entries; each change is saved at once, because a new entry
// takes the next free id of the module from the table. _Modulo goes back to the caller with the
// module chosen, which the caller turns into the report's menu location; cancelling keeps the
// module it came with.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using brinoria.objetos;

namespace brinoria.listados.Forms
{
    public class frmMenuPersonalizable : FormDialog
    {
        public string _NombreInformesPersonalizables = "";
        public string _Formul = "";
        public bool _IsAddon;
        public string _Modulo = "";

        private string _cModuloInicial = "";
        private ewcombobox cmbModulo;
        private ListadoMenuPersonalizableTreeView treeMenu;
        private ewtextbox txtCarpeta;
        private ewbutton btNuevaCarpeta;
        private ewbutton btAnadirInforme;
        private ewbutton btQuitar;

        public frmMenuPersonalizable()
        {
            InitializeComponent();
            Text = "Gestión de submenús";
            Load += frmMenuPersonalizable_Load;
        }

        private void frmMenuPersonalizable_Load(object sender, EventArgs e)
        {
            _cModuloInicial = _Modulo;
            foreach (string lcModulo in Enum.GetNames(typeof(UbicacionEnMenu)))
            {
                if (lcModulo != UbicacionEnMenu.Addon.ToString())
                    cmbModulo.Items.Add(lcModulo.ToUpper());
            }
            // An add-on's alias stands in the list as one more module.
            if (_IsAddon && !cmbModulo.Items.Contains(_Modulo))
                cmbModulo.Items.Add(_Modulo);
            cmbModulo.SelectedIndexChanged += cmbModulo_SelectedIndexChanged;
            cmbModulo.SelectedItem = _Modulo;
            if (cmbModulo.SelectedIndex < 0)
                cmbModulo.SelectedIndex = 0;
        }

        private void cmbModulo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Modulo = Convert.ToString(cmbModulo.SelectedItem);
            _Recargar();
        }

        /// <summary>
        /// The tree of "TODOS" is shown disabled: reports shown in every menu have no submenus.
        /// </summary>
        private void _Recargar()
        {
            treeMenu._Modulo = _Modulo;
            treeMenu._CargarArbolInformesPersonalizables();
            bool llEditable = treeMenu.Enabled;
            txtCarpeta.Enabled = llEditable;
            btNuevaCarpeta.Enabled = llEditable;
            btAnadirInforme.Enabled = llEditable && !string.IsNullOrWhiteSpace(_Formul);
            btQuitar.Enabled = llEditable;
        }

        /// <summary>
        /// The parent of a new entry is the selected folder, the folder of the selected report, or
        /// the root (0; for add-ons the ListadoMenuPersonalizable puts it under "Listados").
        /// </summary>
        private int _IdCarpetaSeleccionada()
        {
            TreeNode loNodo = treeMenu.SelectedNode;
            if (loNodo != null && loNodo.Tag is ListadoMenuPersonalizable loEntrada)
                return loEntrada._Tipo == ListadoMenuPersonalizable.TipoRegistroMenuPersonalizable.Carpeta ? loEntrada._Id : loEntrada._IdParent;
            return 0;
        }

        private ListadoMenuPersonalizable _BuscarInforme(TreeNodeCollection toNodos)
        {
            foreach (TreeNode loNodo in toNodos)
            {
                if (loNodo.Tag is ListadoMenuPersonalizable loEntrada && loEntrada._Tipo == ListadoMenuPersonalizable.TipoRegistroMenuPersonalizable.Pantalla
                    && loEntrada._Formul == _Formul.Trim() && loEntrada._Nombre == _NombreInformesPersonalizables.Trim())
                    return loEntrada;
                ListadoMenuPersonalizable loHijo = _BuscarInforme(loNodo.Nodes);
                if (loHijo != null)
                    return loHijo;
            }
            return null;
        }

        private void btNuevaCarpeta_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCarpeta.Text))
                return;
            ListadoMenuPersonalizable loCarpeta = new ListadoMenuPersonalizable(_IdCarpetaSeleccionada(), _Modulo);
            loCarpeta._Nombre = txtCarpeta.Text.Trim();
            loCarpeta._Formul = "";
            loCarpeta._Tipo = ListadoMenuPersonalizable.TipoRegistroMenuPersonalizable.Carpeta;
            loCarpeta._InformesPersonalizables = new System.Collections.Generic.List<ListadoMenuPersonalizable>();
            loCarpeta._Save();
            txtCarpeta.Text = "";
            _Recargar();
        }

        /// <summary>
        /// The report already in this module's menu is moved to the chosen folder instead of being
        /// added twice.
        /// </summary>
        private void btAnadirInforme_Click(object sender, EventArgs e)
        {
            int lnPadre = _IdCarpetaSeleccionada();
            ListadoMenuPersonalizable loInforme = _BuscarInforme(treeMenu.Nodes);
            if (loInforme == null)
            {
                loInforme = new ListadoMenuPersonalizable(lnPadre, _Modulo);
                loInforme._Nombre = _NombreInformesPersonalizables.Trim();
                loInforme._Formul = _Formul.Trim();
                loInforme._Tipo = ListadoMenuPersonalizable.TipoRegistroMenuPersonalizable.Pantalla;
            }
            else
                loInforme._IdParent = lnPadre != 0 ? lnPadre : ListadoMenuPersonalizable._GetIdListados(_Modulo);
            loInforme._InformesPersonalizables = new System.Collections.Generic.List<ListadoMenuPersonalizable>();
            loInforme._Save();
            _Recargar();
        }

        private void btQuitar_Click(object sender, EventArgs e)
        {
            if (treeMenu.SelectedNode != null && treeMenu.SelectedNode.Tag is ListadoMenuPersonalizable loEntrada)
            {
                loEntrada._Delete();
                _Recargar();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                _Modulo = _cModuloInicial;
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.cmbModulo = new ewcombobox();
            this.treeMenu = new ListadoMenuPersonalizableTreeView();
            this.txtCarpeta = new ewtextbox();
            this.btNuevaCarpeta = new ewbutton();
            this.btAnadirInforme = new ewbutton();
            this.btQuitar = new ewbutton();
            this.SuspendLayout();
            // 
            // cmbModulo
            // 
            this.cmbModulo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbModulo.Location = new Point(12, 12);
            this.cmbModulo.Name = "cmbModulo";
            this.cmbModulo.Size = new Size(260, 21);
            // 
            // treeMenu
            // 
            this.treeMenu.HideSelection = false;
            this.treeMenu.Location = new Point(12, 42);
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.Size = new Size(400, 300);
            // 
            // txtCarpeta
            // 
            this.txtCarpeta.Location = new Point(420, 42);
            this.txtCarpeta.Name = "txtCarpeta";
            this.txtCarpeta.Size = new Size(160, 21);
            // 
            // btNuevaCarpeta
            // 
            this.btNuevaCarpeta.Location = new Point(420, 70);
            this.btNuevaCarpeta.Name = "btNuevaCarpeta";
            this.btNuevaCarpeta.Size = new Size(160, 30);
            this.btNuevaCarpeta.Text = "Nueva carpeta";
            this.btNuevaCarpeta.Click += new EventHandler(this.btNuevaCarpeta_Click);
            // 
            // btAnadirInforme
            // 
            this.btAnadirInforme.Location = new Point(420, 110);
            this.btAnadirInforme.Name = "btAnadirInforme";
            this.btAnadirInforme.Size = new Size(160, 30);
            this.btAnadirInforme.Text = "Añadir informe";
            this.btAnadirInforme.Click += new EventHandler(this.btAnadirInforme_Click);
            // 
            // btQuitar
            // 
            this.btQuitar.Location = new Point(420, 150);
            this.btQuitar.Name = "btQuitar";
            this.btQuitar.Size = new Size(160, 30);
            this.btQuitar.Text = "Quitar";
            this.btQuitar.Click += new EventHandler(this.btQuitar_Click);
            // 
            // frmMenuPersonalizable
            // 
            this.ClientSize = new Size(600, 420);
            this.btDocAceptar1.Location = new Point(330, 360);
            this.btDocCancelar1.Location = new Point(460, 360);
            this.Controls.Add(this.cmbModulo);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.txtCarpeta);
            this.Controls.Add(this.btNuevaCarpeta);
            this.Controls.Add(this.btAnadirInforme);
            this.Controls.Add(this.btQuitar);
            this.Name = "frmMenuPersonalizable";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
