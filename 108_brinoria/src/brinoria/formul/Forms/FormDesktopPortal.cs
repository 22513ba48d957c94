/*
 * Hosts a single DesktopPortal control that fills the whole form. The constructor builds the
 * layout, turns off three inherited flags and, outside design mode, adds the portal to the
 * fill-docked panel. The portal's content is loaded later, in OnShown, once the form is visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Form Desktop Portal: formulario que aloja el portal de escritorio (DesktopPortal)
    /// ocupando todo el área del formulario.
    /// </summary>
    public class FormDesktopPortal : FormBase
    {
        private brinoria.objetos.DesktopPortal _oDesktopPortal;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel ewpanelDesktopPortal;

        public FormDesktopPortal()
        {
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
                this.AddWidgetDesktopPortal();
            }
                
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Rellenar el portal cuando el formulario ya está visible.
            if (!this.DesignMode && _oDesktopPortal != null)
            {
                // Loading is left until the form is on screen. The null check covers design mode,
                // where the constructor never creates the portal.
                _oDesktopPortal._OnRefresh();
            }
        }

        private void AddWidgetDesktopPortal()
        {
            // The portal is created only when none exists, so a repeated call cannot add a second
            // copy to the panel.
            if (_oDesktopPortal == null)
            {
                _oDesktopPortal = new DesktopPortal();
                _oDesktopPortal.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ewpanelDesktopPortal.Controls.Add(_oDesktopPortal);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewpanelDesktopPortal = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // ewpanelDesktopPortal
            //
            this.ewpanelDesktopPortal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDesktopPortal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDesktopPortal.Location = new System.Drawing.Point(0, 0);
            this.ewpanelDesktopPortal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDesktopPortal.Name = "ewpanelDesktopPortal";
            this.ewpanelDesktopPortal.Size = new System.Drawing.Size(989, 701);
            this.ewpanelDesktopPortal.TabIndex = 2;
            //
            // FormDesktopPortal
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(989, 701);
            this.Controls.Add(this.ewpanelDesktopPortal);
            this.ShowIcon = false;
            this.Name = "FormDesktopPortal";
            this.Text = "Mi Asesoría";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
