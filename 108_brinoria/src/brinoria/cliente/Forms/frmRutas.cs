/*
 * Maintenance form for routes, built on FormMante, that adds a zone grid on the general tab. On
 * load and on every rebinding it links the bound route's zone list to that grid and sizes the zone
 * and name columns to fill the grid's width. Locking the form also locks the grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.cliente.Forms
{
    public class frmRutas : brinoria.formul.Forms.FormMante
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.Mantegrid mntGridZonas;

        public frmRutas()
        {
            InitializeComponent();
            if (this.DesignMode)
            {
                return;
            }
            _Pantalla = "RUTAS";
            _Relleno = '0';
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
            {
                return;
            }
            _Load_ZonasRuta();
        }

        protected override void _Binding()
        {
            base._Binding();
            _Load_ZonasRuta();
        }

        protected void _Load_ZonasRuta()
        {
            // Does nothing until a record is bound; the cast below requires the bound object to be
            // a Ruta.
            if (_ewMante != null)
            {
                brinoria.cliente.Ruta.ZonasRuta oZonasRuta = ((brinoria.cliente.Ruta)_ewMante)._ZonasRuta;
                // The grid is attached only once, so a rebinding keeps an existing link.
                if (oZonasRuta._Grid == null)
                {
                    oZonasRuta._Grid = mntGridZonas;
                }

                if (mntGridZonas._Grid.Columns.Contains("_Zona"))
                {
                    mntGridZonas._Grid.Columns["_Zona"].Width = 100;
                    if (mntGridZonas._Grid.Columns.Contains("_Nombre"))
                    {
                        // With a grid width of 625, the name column gets 625 - 100, minus padding,
                        // margin and the resize border width.
                        mntGridZonas._Grid.Columns["_Nombre"].Width = mntGridZonas.Size.Width - mntGridZonas._Grid.Columns["_Zona"].Width - mntGridZonas.Padding.Horizontal - mntGridZonas.Margin.Horizontal - SystemInformation.HorizontalResizeBorderThickness;
                    }
                }
            }
        }
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The grid's read-only state copies the name box's, so both lock and unlock together.
            mntGridZonas._ReadOnly = ewtextboxNombre.ReadOnly;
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
            mntGridZonas = new brinoria.objetos.UserControls.Mantegrid();
            ewtcCodigoNombre.SuspendLayout();
            tabPageCodigoNombre.SuspendLayout();
            ewtcPaginas.SuspendLayout();
            tpGeneral.SuspendLayout();
            _oToolStripContainer.SuspendLayout();
            ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
            SuspendLayout();
            // 
            // _btBrowser
            // 
            _btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            _btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            ewtextboxNombre.Size = new System.Drawing.Size(527, 24);
            // 
            // ewtcCodigoNombre
            // 
            ewtcCodigoNombre.Size = new System.Drawing.Size(642, 120);
            // 
            // tabPageCodigoNombre
            // 
            tabPageCodigoNombre.BackColor = System.Drawing.SystemColors.Control;
            tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            tabPageCodigoNombre.Size = new System.Drawing.Size(634, 91);
            // 
            // tabPageAdicional
            // 
            tabPageAdicional.BackColor = System.Drawing.SystemColors.Control;
            // 
            // ewtcPaginas
            // 
            ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            ewtcPaginas.Size = new System.Drawing.Size(638, 276);
            // 
            // tpGeneral
            // 
            tpGeneral.BackColor = System.Drawing.SystemColors.Control;
            tpGeneral.Controls.Add(mntGridZonas);
            tpGeneral.Size = new System.Drawing.Size(630, 247);
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            _oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(642, 446);
            _oToolStripContainer.Size = new System.Drawing.Size(642, 471);
            _oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(628, 22);
            ewPanelTituloLineaDetalles._Titulo = "Zonas";
            ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(628, 22);
            // 
            // ewLinea1
            // 
            ewLinea1.Size = new System.Drawing.Size(468, 1);
            // 
            // mntGridZonas
            // 
            // 
            // mntGridZonas._Anadir
            // 
            mntGridZonas._Anadir_Location = new System.Drawing.Point(0, 0);
            mntGridZonas._Anadir_Text = "&Añadir";
            mntGridZonas._Anadir_Visible = true;
            // 
            // mntGridZonas._Borrar
            // 
            mntGridZonas._Borrar_Location = new System.Drawing.Point(82, 221);
            mntGridZonas._Borrar_Text = "&Borrar";
            mntGridZonas._Borrar_Visible = true;
            mntGridZonas._CurrentCel = null;
            mntGridZonas._ManteTRel = null;
            mntGridZonas._MostrarBrowMante = true;
            mntGridZonas._ReadOnly = false;
            mntGridZonas._RecuadroVisible = false;
            mntGridZonas._Tactil = false;
            mntGridZonas._Texto_Borrar_Registro = "¿ Desea borrar el registro de zona ?";
            mntGridZonas.Location = new System.Drawing.Point(6, 6);
            mntGridZonas.Name = "mntGridZonas";
            mntGridZonas.Size = new System.Drawing.Size(625, 238);
            mntGridZonas.TabIndex = 0;
            // 
            // _TituloCabecera
            // 
            _TituloCabecera = "Zonas";
            // 
            // _TituloMenu
            // 
            _TituloMenu = "Zona";
            // 
            // frmRutas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(642, 504);
            this.Name = "frmRutas";
            this.Text = "Rutas";
            this.Controls.SetChildIndex(_oToolStripContainer, 0);
            ewtcCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.PerformLayout();
            ewtcPaginas.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            _oToolStripContainer.ResumeLayout(false);
            _oToolStripContainer.PerformLayout();
            ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
            ResumeLayout(false);
        }
    }
}
