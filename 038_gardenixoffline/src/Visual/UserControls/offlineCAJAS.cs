/*
 * A user control that edits a branch record's list of TPV tills in a grid. The second constructor
 * stores that record as _ewMante. _Binding then attaches the grid to the record's _SucursalCajas
 * and loads it, and every row added in the grid is stamped with the record's _Codigo.
 * _BloquearControles switches the grid between editable and read-only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.empresa;
using brinoria.formul;
using brinoria.global;
using brinoria.interficies;
using gardenix.offline.Negocio;

namespace gardenix.offline.Visual.UserControls
{
    public class offlineCAJAS : UserControl, ITabMante
    {
        private bool _lBajaSuscripcion;
        private brinoria.objetos.ewlabel ewlblSucursal;
        private brinoria.botones.UserControls.btInfo btInfoSucursalCajas;

        string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        
        private Empresa _oEmpresa;
        private brinoria.objetos.UserControls.ewPanelTitulo panelPreventa;
        public brinoria.objetos.UserControls.Mantegrid mantegrid_cajas;
        
        private Negocio.Clases.BotonesInformacion oBotonesInfo = new Negocio.Clases.BotonesInformacion();

        public offlineCAJAS()
        {
            InitializeComponent();

            // The handler reads _ewMante, so with this constructor rows can only be added once
            // _ewMante has been assigned.
            mantegrid_cajas._Row_New_After += Mantegrid_cajas__Row_New_After;
            PrepararBotonesInfo();
        }

        public offlineCAJAS(brinoria.ewbase.ewMante toSucursal, FormBase loForm = null)
        {
            InitializeComponent();
            this._ewMante = toSucursal;
            
            mantegrid_cajas._Row_New_After += Mantegrid_cajas__Row_New_After;

            this._oEmpresa = EW_GLOBAL._Empresa;
            PrepararBotonesInfo();
        }

        /// <summary>
        /// Links each new line to the owning branch by copying its code. The row's bound item must
        /// be a Linia or the cast throws.
        /// </summary>
        private void Mantegrid_cajas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            ((Negocio.Mantes.SucursalesOff.SucursalCajas.Linia)tdgvRowLastInsert.DataBoundItem)._Sucursal = this._ewMante._Codigo;
        }

        public void _Binding()
        {
            // Column 1 takes the remaining width, so the grid must already have at least two
            // columns.
            this.mantegrid_cajas._Grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Only attaches this grid if none is set yet, so repeated calls keep the first grid.
            if(((Negocio.Mantes.SucursalesOff)this._ewMante)._SucursalCajas._Grid == null)
            { ((Negocio.Mantes.SucursalesOff)this._ewMante)._SucursalCajas._Grid = this.mantegrid_cajas; }
            ((Negocio.Mantes.SucursalesOff)this._ewMante)._SucursalCajas._Load();
        }

        public void _BloquearControles(bool tlReadOnly)
        {
            // When _lBajaSuscripcion is true, the grid stays read-only whatever the caller passes.
            if (_lBajaSuscripcion)
            {
                tlReadOnly = true;
            }
            this.mantegrid_cajas._ReadOnly = tlReadOnly;
        }

        public brinoria.ewbase.ewMante _ewMante
        { get; set; }

        private void InitializeComponent()
        {
            this.mantegrid_cajas = new brinoria.objetos.UserControls.Mantegrid();
            this.panelPreventa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblSucursal = new brinoria.objetos.ewlabel();
            this.btInfoSucursalCajas = new brinoria.botones.UserControls.btInfo();
            this.panelPreventa.SuspendLayout();
            this.SuspendLayout();
            // 
            // mantegrid_cajas
            // 
            this.mantegrid_cajas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid_cajas._Anadir_Text = "Añadir";
            this.mantegrid_cajas._Anadir_Tooltip = "";
            this.mantegrid_cajas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid_cajas._Borrar_Text = "Borrar";
            this.mantegrid_cajas._Borrar_Tooltip = "";
            this.mantegrid_cajas._CurrentCel = null;
            this.mantegrid_cajas._Insertar_Text = "Insertar";
            this.mantegrid_cajas._Insertar_Tooltip = "";
            this.mantegrid_cajas._InsertarConIntro = true;
            this.mantegrid_cajas._ManteTRel = null;
            this.mantegrid_cajas._MostrarBrowMante = true;
            this.mantegrid_cajas._PrintTitle = null;
            this.mantegrid_cajas._ReadOnly = false;
            this.mantegrid_cajas._RecuadroVisible = true;
            this.mantegrid_cajas._Tactil = false;
            this.mantegrid_cajas._Texto_Borrar_Registro = "";
            this.mantegrid_cajas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegrid_cajas.Location = new System.Drawing.Point(11, 69);
            this.mantegrid_cajas.Name = "mantegrid_cajas";
            this.mantegrid_cajas.Size = new System.Drawing.Size(843, 235);
            this.mantegrid_cajas.TabIndex = 0;
            // 
            // panelPreventa._Panel
            // 
            this.panelPreventa._Panel.AllowDrop = true;
            this.panelPreventa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreventa._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelPreventa._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPreventa._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelPreventa._Panel.Name = "_Panel";
            this.panelPreventa._Panel.Size = new System.Drawing.Size(956, 25);
            this.panelPreventa._Panel.TabIndex = 1;
            this.panelPreventa._Titulo = "Cajas de TPV de la sucursal";
            // 
            // panelPreventa
            // 
            this.panelPreventa.AllowDrop = true;
            this.panelPreventa.BackColor = System.Drawing.SystemColors.Control;
            this.panelPreventa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.panelPreventa.Location = new System.Drawing.Point(5, 6);
            this.panelPreventa.Margin = new System.Windows.Forms.Padding(0);
            this.panelPreventa.Name = "panelPreventa";
            this.panelPreventa.Size = new System.Drawing.Size(956, 25);
            this.panelPreventa.TabIndex = 7;
            // 
            // ewlblSucursal
            // 
            this.ewlblSucursal._Localizacion = brinoria.interficies.LocalizacionOpcion.Arriba;
            this.ewlblSucursal.AutoSize = true;
            this.ewlblSucursal.Enabled = false;
            this.ewlblSucursal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSucursal.Location = new System.Drawing.Point(15, 41);
            this.ewlblSucursal.Name = "ewlblSucursal";
            this.ewlblSucursal.Size = new System.Drawing.Size(292, 17);
            this.ewlblSucursal.TabIndex = 73;
            this.ewlblSucursal.Text = "Seleccione que cajas de TPV usará en la sucursal";
            // 
            // btInfoSucursalCajas
            // 
            this.btInfoSucursalCajas._NavegadorExterno = false;
            this.btInfoSucursalCajas._UrlMasInformacion = null;
            this.btInfoSucursalCajas._UrlWeb = null;
            this.btInfoSucursalCajas.Location = new System.Drawing.Point(365, 37);
            this.btInfoSucursalCajas.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoSucursalCajas.Name = "btInfoSucursalCajas";
            this.btInfoSucursalCajas.Size = new System.Drawing.Size(27, 27);
            this.btInfoSucursalCajas.TabIndex = 74;
            // 
            // offlineCAJAS
            // 
            this.Controls.Add(this.btInfoSucursalCajas);
            this.Controls.Add(this.ewlblSucursal);
            this.Controls.Add(this.mantegrid_cajas);
            this.Controls.Add(this.panelPreventa);
            this.Name = "offlineCAJAS";
            this.Size = new System.Drawing.Size(864, 315);
            this.panelPreventa.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void PrepararBotonesInfo()
        {
            // The info button's text comes from the shared BotonesInformacion helper.
            this.btInfoSucursalCajas._TextoInformacion = oBotonesInfo.BotonInfoSucursalesCajas();
        }
    }
}
