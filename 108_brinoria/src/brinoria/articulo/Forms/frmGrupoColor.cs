/*
 * Maintenance form for a colour group. It links the mntGridColores detail grid to the Colores
 * detail of the GrupoColor maintenance held in _ewMante, both on load and after each base binding.
 * It also keeps the grid's read-only state in step with the name textbox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.articulo.Forms
{
    public class frmGrupoColor : FormMante
    {
        private IContainer components;
        private objetos.UserControls.Mantegrid mntGridColores;

        public frmGrupoColor()
        {
            InitializeComponent();
            _Pantalla = "GRUPCOLO";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _Load_Colores();
        }

        protected override void _Binding()
        {
            base._Binding();

            _Load_Colores();
        }

        protected void _Load_Colores()
        {
            // mantengo referenciado el mantenimiento del grupo color a la grid de detalles
            if (_ewMante != null)
            {
                // The cast throws InvalidCastException if _ewMante holds any other maintenance
                // type.
                GrupoColor mantenimiento = (GrupoColor)_ewMante;

                GrupoColor.Colores Colores = mantenimiento._Colores;

                // The grid is attached only while the detail has none, so later bindings keep the
                // existing link.
                if (Colores._Grid == null)
                {
                    Colores._Grid = mntGridColores;
                }

                mntGridColores._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The grid locks and unlocks along with the name field, which the base class sets.
            mntGridColores._ReadOnly = ewtextboxNombre.ReadOnly;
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
            this.mntGridColores = new brinoria.objetos.UserControls.Mantegrid();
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
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(563, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(555, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(561, 229);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.mntGridColores);
            this.tpGeneral.Size = new System.Drawing.Size(553, 200);
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(563, 410);
            this._oToolStripContainer.Size = new System.Drawing.Size(563, 435);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(566, 22);
            this.ewPanelTituloLineaDetalles._Titulo = "Colores";
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(566, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(563, 1);
            // 
            // mntGridColores
            // 
            this.mntGridColores._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mntGridColores._Anadir_Text = "&Añadir";
            this.mntGridColores._Anadir_Visible = true;
            this.mntGridColores._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mntGridColores._Borrar_Text = "&Borrar";
            this.mntGridColores._Borrar_Visible = true;
            this.mntGridColores._CurrentCel = null;
            this.mntGridColores._ManteTRel = null;
            this.mntGridColores._MostrarBrowMante = true;
            this.mntGridColores._ReadOnly = false;
            this.mntGridColores._RecuadroVisible = false;
            this.mntGridColores._Tactil = false;
            this.mntGridColores._Texto_Borrar_Registro = "";
            this.mntGridColores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mntGridColores.Location = new System.Drawing.Point(3, 3);
            this.mntGridColores.Name = "mntGridColores";
            this.mntGridColores.Size = new System.Drawing.Size(547, 194);
            this.mntGridColores.TabIndex = 0;
            // 
            // _TituloCabecera
            // 
            this._TituloCabecera = "Colores";
            // 
            // _TituloMenu
            // 
            this._TituloMenu = "Color";
            // 
            // frmGrupoColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 468);
            this.Name = "frmGrupoColor";
            this.Text = "Colores";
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
