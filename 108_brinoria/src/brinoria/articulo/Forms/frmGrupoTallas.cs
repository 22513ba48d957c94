/*
 * Maintenance form for a size group. It links the mntGridTallas detail grid to the Tallas detail
 * of the GrupoTalla maintenance held in _ewMante, both on load and after each base binding. It
 * also keeps the grid's read-only state in step with the name textbox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.formul.Forms;

namespace brinoria.articulo.Forms
{
    public class frmGrupoTallas : FormMante
    {

        private IContainer components;
        private objetos.UserControls.Mantegrid mntGridTallas;

        public frmGrupoTallas()
        {
            InitializeComponent();
            _Pantalla = "GRUPTALL";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _Load_Tallas();
        }

        protected override void _Binding()
        {
            base._Binding();

            _Load_Tallas();
        }

        protected void _Load_Tallas()
        {
            // mantengo referenciado el mantenimiento del grupo talla a la grid de detalles
            if (_ewMante != null)
            {
                // The cast throws InvalidCastException if _ewMante holds any other maintenance
                // type.
                GrupoTalla mantenimiento = (GrupoTalla)_ewMante;

                GrupoTalla.Tallas Tallas = mantenimiento._Tallas;

                // The grid is attached only while the detail has none, so repeated loads keep the
                // first link.
                if (Tallas._Grid == null)
                {
                    Tallas._Grid = mntGridTallas;
                }

                mntGridTallas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The grid follows the name field's lock state once the base class has applied it.
            mntGridTallas._ReadOnly = ewtextboxNombre.ReadOnly;
        }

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
            this.mntGridTallas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(581, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(573, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(582, 227);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.mntGridTallas);
            this.tpGeneral.Size = new System.Drawing.Size(574, 198);
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(581, 408);
            this._oToolStripContainer.Size = new System.Drawing.Size(581, 433);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(567, 22);
            this.ewPanelTituloLineaDetalles._Titulo = "Tallas";
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(567, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(581, 1);
            // 
            // mntGridTallas
            // 
            this.mntGridTallas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mntGridTallas._Anadir_Text = "&Añadir";
            this.mntGridTallas._Anadir_Visible = true;
            this.mntGridTallas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mntGridTallas._Borrar_Text = "&Borrar";
            this.mntGridTallas._Borrar_Visible = true;
            this.mntGridTallas._CurrentCel = null;
            this.mntGridTallas._ManteTRel = null;
            this.mntGridTallas._MostrarBrowMante = true;
            this.mntGridTallas._ReadOnly = false;
            this.mntGridTallas._RecuadroVisible = false;
            this.mntGridTallas._Tactil = false;
            this.mntGridTallas._Texto_Borrar_Registro = "";
            this.mntGridTallas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mntGridTallas.Location = new System.Drawing.Point(3, 3);
            this.mntGridTallas.Name = "mntGridTallas";
            this.mntGridTallas.Size = new System.Drawing.Size(568, 192);
            this.mntGridTallas.TabIndex = 0;
            // 
            // _TituloCabecera
            // 
            this._TituloCabecera = "Tallas";
            // 
            // _TituloMenu
            // 
            this._TituloMenu = "Talla";
            // 
            // frmGrupoTallas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 466);
            this.Name = "frmGrupoTallas";
            this.Text = "Tallas";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
