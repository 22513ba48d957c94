/*
 * Provides a base dialog form that shows Aceptar and Cancelar buttons in edit mode and a single
 * Salir button in read-only mode, chosen by the public _ReadOnly flag. The constructor builds the
 * three buttons and hooks Load. Load first sets button visibility from _ReadOnly, then applies
 * sizes, flat styling and colors. Derived forms can call EvaluarVisibilidadBotones again with
 * habilitarBotones true to also set the buttons' Enabled state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.Forms
{
    public class FormDialog : Form
    {
        /// <summary>
        /// Read on Load and on each EvaluarVisibilidadBotones call, so it must be set before the
        /// form loads or be followed by another call.
        /// </summary>
        public bool _ReadOnly = false;
        private System.ComponentModel.IContainer components = null;
        protected Button btDocCancelar1;
        protected Button btSalir1;
        protected Button btDocAceptar1;
        public Button _Aceptar { get { return this.btDocAceptar1; } }
        public Button _Cancelar { get { return this.btDocCancelar1; } }
        public Button _Salir { get { return this.btSalir1; } }
        public FormDialog()
        {
            InitializeComponent();
            this.Load += FormDialog_Load;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }
        private void FormDialog_Load(object sender, EventArgs e)
        {
            this.EvaluarVisibilidadBotones();
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.MaximizeBox = false;
            this.BackColor = Color.White;
            btDocAceptar1.Size = new Size(120,42);
            btDocAceptar1.TextAlign = ContentAlignment.MiddleCenter;
            btDocCancelar1.Size = new Size(120, 42);
            btDocCancelar1.ImageAlign = ContentAlignment.MiddleCenter;
            btDocCancelar1.TextAlign = ContentAlignment.MiddleCenter;

            btDocAceptar1.FlatStyle = FlatStyle.Flat;
            btDocAceptar1.BackColor = Color.FromArgb(65, 169, 64);
            btDocAceptar1.ForeColor = Color.FromArgb(255, 255, 255);
            btDocAceptar1.FlatAppearance.BorderSize = 0;

            btDocCancelar1.FlatStyle = FlatStyle.Flat;
            btDocCancelar1.BackColor = Color.FromArgb(224, 224, 224);
            btDocCancelar1.FlatAppearance.BorderSize = 0;

            btSalir1.Size = new Size(99, 44);
            // Right-aligns btSalir1 with the cancel button. For example, with cancel at X 161 and
            // width 120, the exit width of 99 gives X 161 + 21 = 182 at the same Y.
            btSalir1.Location = new Point(btDocCancelar1.Location.X+(btDocCancelar1.Width-btSalir1.Width), btDocCancelar1.Location.Y);
            btSalir1.ImageAlign = ContentAlignment.MiddleCenter;
            btSalir1.TextAlign = ContentAlignment.MiddleCenter;
        }
        protected void EvaluarVisibilidadBotones(bool habilitarBotones = false)
        {
            btDocAceptar1.Visible = !this._ReadOnly;
            btDocCancelar1.Visible = !this._ReadOnly;
            btSalir1.Visible = this._ReadOnly;

            // When this is false only visibility changes, and Enabled states are left as they
            // were.
            if (habilitarBotones)
            {
                bool _habilitar = !this._ReadOnly;
                if (_habilitar)
                {
                    // Only a direct Panel parent that is disabled gets enabled, so the button
                    // about to be enabled is not blocked by its container. Other parent types are
                    // not touched.
                    if (btDocAceptar1.Parent != null)
                    {
                        if (btDocAceptar1.Parent is Panel)
                        {
                            if (!btDocAceptar1.Parent.Enabled)
                            {
                                btDocAceptar1.Parent.Enabled = true;
                            }
                        }
                    }
                }
                else
                {
                    if (btSalir1.Parent != null)
                    {
                        if (btSalir1.Parent is Panel)
                        {
                            if (!btSalir1.Parent.Enabled)
                            {
                                btSalir1.Parent.Enabled = true;
                            }
                        }
                    }
                }

                // The two modes are exclusive: OK and Cancel are enabled in edit mode, and Salir
                // is enabled in read-only mode.
                btDocAceptar1.Enabled = _habilitar;
                btDocCancelar1.Enabled = _habilitar;
                btSalir1.Enabled = !_habilitar;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel carry DialogResult OK and Cancel and are the form's AcceptButton and
        /// CancelButton, so Enter or Esc closes a modal dialog with that result. btSalir1 starts
        /// hidden and has no DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.btDocAceptar1 = new Button();
            this.btDocCancelar1 = new Button();
            this.btSalir1 = new Button();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocAceptar1.DialogResult = DialogResult.OK;
            this.btDocAceptar1.Font = new Font("Arial", 9.5F);
            this.btDocAceptar1.Location = new Point(36, 220);
            this.btDocAceptar1.Name = "btDocAceptar1";
            this.btDocAceptar1.Size = new Size(120, 44);
            this.btDocAceptar1.TabIndex = 0;
            this.btDocAceptar1.Text = "&Aceptar";
            this.btDocAceptar1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btDocAceptar1.UseVisualStyleBackColor = true;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btDocCancelar1.DialogResult = DialogResult.Cancel;
            this.btDocCancelar1.Font = new Font("Arial", 9.5F);
            this.btDocCancelar1.Location = new Point(161, 220);
            this.btDocCancelar1.Name = "btDocCancelar1";
            this.btDocCancelar1.Size = new Size(120, 44);
            this.btDocCancelar1.TabIndex = 1;
            this.btDocCancelar1.Text = "&Cancelar";
            this.btDocCancelar1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btDocCancelar1.UseVisualStyleBackColor = true;
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btSalir1.Font = new Font("Arial", 9.5F);
            this.btSalir1.Location = new Point(161, 220);
            this.btSalir1.Name = "btSalir1";
            this.btSalir1.Size = new Size(120, 44);
            this.btSalir1.TabIndex = 2;
            this.btSalir1.Text = "     &Salir";
            this.btSalir1.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btSalir1.UseVisualStyleBackColor = true;
            this.btSalir1.Visible = false;
            // 
            // FormDialog
            // 
            this.AcceptButton = this.btDocAceptar1;
            this.CancelButton = this.btDocCancelar1;
            this.ClientSize = new Size(290, 273);
            this.Controls.Add(this.btDocAceptar1);
            this.Controls.Add(this.btDocCancelar1);
            this.Controls.Add(this.btSalir1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDialog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
