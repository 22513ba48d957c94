/*
 * Edits the warehouse list of one branch through a Mantegrid. The constructor that takes the
 * branch record stores it and hooks the new-row event, which stamps each new line with that
 * branch's code. _Binding must run after _ewMante is set: it hands the grid to the branch's
 * warehouse collection and then loads the collection. _BloquearControles switches the grid to
 * read-only, and _lBajaSuscripcion forces read-only when set.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos.UserControls;
using brinoria.@global;

namespace gardenix.offline.Visual.UserControls
{
    public class offlineALMACENES : UserControl, brinoria.interficies.ITabMante
    {

        public brinoria.ewbase._ExtensionMante extensionMante;
        string cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

        private bool _lBajaSuscripcion = false;
        private brinoria.empresa.Empresa _oEmpresa;

        private ewPanelTitulo panelPreventa;
        public Mantegrid mantegrid_almacenes;

        public brinoria.ewbase.ewMante _ewMante { get; set; }

        public offlineALMACENES()
        {
            InitializeComponent();





            mantegrid_almacenes._Row_New_After += Mantegrid_almacenes__Row_New_After;

        }

        /// <summary>
        /// The bound item must be a Linia, or the cast throws. The code comes from _ewMante, so
        /// _ewMante must be assigned before a row is added.
        /// </summary>
        private void Mantegrid_almacenes__Row_New_After(System.Windows.Forms.DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            ((gardenix.offline.Negocio.Mantes.SucursalesOff.SucursalAlmacenes.Linia)tdgvRowLastInsert.DataBoundItem)._Sucursal = _ewMante._Codigo;
        }

        public offlineALMACENES(brinoria.ewbase.ewMante toSucursal, FormBase loForm = null)
        {
            InitializeComponent();

            _ewMante = toSucursal;
            mantegrid_almacenes._Row_New_After += Mantegrid_almacenes__Row_New_After;

            _oEmpresa = EW_GLOBAL._Empresa;

        }

        public void _Binding()
        {
            // Column 1 takes up the width left over by the other columns.
            mantegrid_almacenes._Grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The grid is attached only when none is set yet, so later _Binding calls keep the
            // first grid and just reload.
            if (((gardenix.offline.Negocio.Mantes.SucursalesOff)_ewMante)._SucursalAlmacenes._Grid == null)
                ((gardenix.offline.Negocio.Mantes.SucursalesOff)_ewMante)._SucursalAlmacenes._Grid = mantegrid_almacenes;

            ((gardenix.offline.Negocio.Mantes.SucursalesOff)_ewMante)._SucursalAlmacenes._Load();


        }
        public void _BloquearControles(bool tlReadOnly)
        {
            // When the flag is set, it overrides the caller and forces read-only.
            if (_lBajaSuscripcion)
                tlReadOnly = true;

            mantegrid_almacenes._ReadOnly = tlReadOnly;
        }

        private void InitializeComponent()
        {
            this.mantegrid_almacenes = new Mantegrid();
            this.panelPreventa = new ewPanelTitulo();
            this.panelPreventa.SuspendLayout();
            this.SuspendLayout();
            // 
            // mantegrid_almacenes
            // 
            this.mantegrid_almacenes._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid_almacenes._Anadir_Text = "Añadir";
            this.mantegrid_almacenes._Anadir_Tooltip = "";
            this.mantegrid_almacenes._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid_almacenes._Borrar_Text = "Borrar";
            this.mantegrid_almacenes._Borrar_Tooltip = "";
            this.mantegrid_almacenes._CurrentCel = null;
            this.mantegrid_almacenes._Insertar_Text = "Insertar";
            this.mantegrid_almacenes._Insertar_Tooltip = "";
            this.mantegrid_almacenes._InsertarConIntro = true;
            this.mantegrid_almacenes._ManteTRel = null;
            this.mantegrid_almacenes._MostrarBrowMante = false;
            this.mantegrid_almacenes._PrintTitle = null;
            this.mantegrid_almacenes._ReadOnly = false;
            this.mantegrid_almacenes._RecuadroVisible = true;
            this.mantegrid_almacenes._Tactil = false;
            this.mantegrid_almacenes._Texto_Borrar_Registro = "";
            this.mantegrid_almacenes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegrid_almacenes.Location = new System.Drawing.Point(11, 37);
            this.mantegrid_almacenes.Name = "mantegrid_almacenes";
            this.mantegrid_almacenes.Size = new System.Drawing.Size(843, 267);
            this.mantegrid_almacenes.TabIndex = 0;
            // 
            // panelPreventa
            // 
            this.panelPreventa._Panel.AllowDrop = true;
            this.panelPreventa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreventa._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelPreventa._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPreventa._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelPreventa._Panel.Name = "_Panel";
            this.panelPreventa._Panel.Size = new System.Drawing.Size(956, 25);
            this.panelPreventa._Panel.TabIndex = 1;
            this.panelPreventa._Titulo = "Almacenes de la sucursal";
            this.panelPreventa.AllowDrop = true;
            this.panelPreventa.BackColor = System.Drawing.SystemColors.Control;
            this.panelPreventa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPreventa.Location = new System.Drawing.Point(5, 6);
            this.panelPreventa.Margin = new System.Windows.Forms.Padding(0);
            this.panelPreventa.Name = "panelPreventa";
            this.panelPreventa.Size = new System.Drawing.Size(956, 25);
            this.panelPreventa.TabIndex = 7;
            // 
            // offlineALMACENES
            // 
            this.Controls.Add(this.mantegrid_almacenes);
            this.Controls.Add(this.panelPreventa);
            this.Name = "offlineALMACENES";
            this.Size = new System.Drawing.Size(864, 315);
            this.panelPreventa.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
