/*
 * Maintenance screen for a second-level record that behaves like the first-level form. It has a
 * description box bound to _Descripcion that is read-only whenever the name box is, plus a
 * context-menu entry that opens the accounting statistics dialog for the trimmed current code.
 * Unlike that form, its constructor also sets _Relleno to '0'.
 */
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    public class frmNivel2 : brinoria.formul.Forms.FormMante
    {
        private IContainer components;
        private ewlabel ewDescripcion;
        private ewtextbox txtDescripcion;

        public frmNivel2()
        {
            InitializeComponent();
            _Relleno = '0';
            _Pantalla = "NIVEL2";
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            toMenuStrip.Items.Add("Presentar estadística contable");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "btEstCuenta";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += btEstCuenta_Click;
        }

        protected override void _Binding()
        {
            base._Binding();
            // The first call adds the binding with formatting enabled; later calls only re-read
            // the bound value, because WinForms rejects a second binding to Text.
            if (txtDescripcion.DataBindings["Text"] != null)
                txtDescripcion.DataBindings[0].ReadValue();

            else
                txtDescripcion.DataBindings.Add("Text", _ewMante, "_Descripcion", true);
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // This runs after the base call, so the description copies whatever lock state the
            // base has just applied to the name box.
            txtDescripcion.ReadOnly = ewtextboxNombre.ReadOnly;
        }

        private void btEstCuenta_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this._ewMante._Codigo))
            {
                _MessageBox("Debe estar situado en la ficha de un nivel 2 concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            using (frmListEstCuentaContables frm = new frmListEstCuentaContables())
            {
                frm._CuentaNivel = this._ewMante._Codigo.Trim();
                frm._DescripCuenta = this._ewMante._Nombre;
                // The dialog runs modally and the using block disposes of it once it closes; the
                // code is trimmed but the name is passed as it stands.
                frm._ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewDescripcion = new ewlabel();
            this.txtDescripcion = new ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new Size(593, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new Size(585, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewtcPaginas.Dock = DockStyle.None;
            this.ewtcPaginas.Size = new Size(505, 231);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewDescripcion);
            this.tpGeneral.Controls.Add(this.txtDescripcion);
            this.tpGeneral.Size = new Size(497, 202);
            this.tpGeneral.Text = "Descripción";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new Size(593, 381);
            this._oToolStripContainer.Size = new Size(593, 428);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new Size(579, 22);
            this.ewPanelTituloLineaDetalles.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.ewPanelTituloLineaDetalles.Dock = DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new Size(579, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new Size(0, 1);
            // 
            // ewDescripcion
            // 
            this.ewDescripcion.AutoSize = true;
            this.ewDescripcion.Font = new Font("Segoe UI", 9.5F);
            this.ewDescripcion.Location = new Point(37, 3);
            this.ewDescripcion.Name = "ewDescripcion";
            this.ewDescripcion.Size = new Size(79, 17);
            this.ewDescripcion.TabIndex = 6;
            this.ewDescripcion.Text = "Descripción:";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion._CanChangeStyle = false;
            this.txtDescripcion._NoMostrarTecladoTactil = false;
            this.txtDescripcion._PasswordChar = '\0';
            this.txtDescripcion._SoloNumeros = false;
            this.txtDescripcion._Tactil_Teclat_Numeric = false;
            this.txtDescripcion._Tooltip = "";
            this.txtDescripcion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDescripcion.Font = new Font("Segoe UI", 9.5F);
            this.txtDescripcion.Location = new Point(37, 23);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.ScrollBars = ScrollBars.Both;
            this.txtDescripcion.Size = new Size(422, 171);
            this.txtDescripcion.TabIndex = 5;
            // 
            // frmNivel2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(593, 461);
            this.Name = "frmNivel2";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
