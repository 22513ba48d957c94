/*
 * Base dialog with Aceptar, Cancelar and Salir buttons anchored to the bottom-right corner.
 * Aceptar and Cancelar carry DialogResult OK and Cancel and are the form's AcceptButton and
 * CancelButton, so Enter and Esc close a modal dialog with those results. The inherited _ReadOnly
 * flag decides which buttons show: Aceptar and Cancelar when editable, Salir alone when read-only.
 * On Load this visibility is applied and the buttons are resized. Subclasses can call
 * EvaluarVisibilidadBotones again after changing _ReadOnly.
 */
using System;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class FormDialog : FormBase
    {
        private System.ComponentModel.IContainer components;
        protected brinoria.botones.btDocCancelar btDocCancelar1;
        protected brinoria.botones.btSalir btSalir1;
        protected brinoria.botones.btDocAceptar btDocAceptar1;

        #region propiedades

        public ewbutton _Aceptar
        {
            get { return this.btDocAceptar1; }
        }

        public ewbutton _Cancelar
        {
            get { return this.btDocCancelar1; }
        }

        public ewbutton _Salir
        {
            get { return this.btSalir1; }
        }

        #endregion

        public FormDialog()
        {
            InitializeComponent();
            this.Load += new EventHandler(FormDialog_Load);
        }

        #region Eventos

        protected override void OnCreateControl()
        {
            // The images are set again when the control is created, after the constructor has run,
            // so any image put on these protected buttons in between is replaced.
            this.btDocAceptar1.Image = brinoria.images.Properties.Resources.mant_accept;
            this.btDocCancelar1.Image = brinoria.images.Properties.Resources.cancel_32x32;
            this.btSalir1.Image = brinoria.images.Properties.Resources.salir;

            base.OnCreateControl();
        }

        private void FormDialog_Load(object sender, EventArgs e)
        {
            this.EvaluarVisibilidadBotones();

            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btDocCancelar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // Salir is right-aligned with Cancelar on the same row. With the designer values,
            // Cancelar sits at X 161 with width 120, so Salir (width 99) goes to X 161 + (120 -
            // 99) = 182.
            this.btSalir1.Location = new System.Drawing.Point(this.btDocCancelar1.Location.X + (this.btDocCancelar1.Width - this.btSalir1.Width), this.btDocCancelar1.Location.Y);
            this.btSalir1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        #endregion

        #region Métodos

        protected void EvaluarVisibilidadBotones(bool habilitarBotones = false)
        {
            this.btDocAceptar1.Visible = !this._ReadOnly;
            this.btDocCancelar1.Visible = !this._ReadOnly;
            this.btSalir1.Visible = this._ReadOnly;

            // Enabling only happens when asked for; the call from Load only sets visibility. When
            // it is requested, the parent of the buttons that will be active is re-enabled first,
            // but only if that parent is a disabled Panel. In this form's own layout the parent is
            // the form itself, so that branch acts only when the buttons sit inside a panel.
            if (habilitarBotones)
            {
                bool readonlyEvaluado = !this._ReadOnly;
                if (readonlyEvaluado)
                {
                    //Rehabilitar el panel de los botones de aceptar y cancelar.
                    if (btDocAceptar1.Parent != null && btDocAceptar1.Parent is System.Windows.Forms.Panel && !btDocAceptar1.Parent.Enabled)
                    {
                        btDocAceptar1.Parent.Enabled = true;
                    }
                }
                else
                {
                    //Rehabilitar el panel del botón de salir.
                    if (btSalir1.Parent != null && btSalir1.Parent is System.Windows.Forms.Panel && !btSalir1.Parent.Enabled)
                    {
                        btSalir1.Parent.Enabled = true;
                    }
                }

                btDocAceptar1.Enabled = readonlyEvaluado;
                btDocCancelar1.Enabled = readonlyEvaluado;
                btSalir1.Enabled = !readonlyEvaluado;
            }
        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDialog));
            this.btDocAceptar1 = new brinoria.botones.btDocAceptar();
            this.btDocCancelar1 = new brinoria.botones.btDocCancelar();
            this.btSalir1 = new brinoria.botones.btSalir();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._Tooltip = "";
            this.btDocAceptar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btDocAceptar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDocAceptar1.Image = brinoria.images.Properties.Resources.mant_accept;
            this.btDocAceptar1.Location = new System.Drawing.Point(36, 220);
            this.btDocAceptar1.Name = "btDocAceptar1";
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 0;
            this.btDocAceptar1.Text = "&Aceptar";
            this.btDocAceptar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocAceptar1.UseVisualStyleBackColor = true;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._Tooltip = "";
            this.btDocCancelar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocCancelar1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btDocCancelar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDocCancelar1.Image = brinoria.images.Properties.Resources.cancel_32x32;
            this.btDocCancelar1.Location = new System.Drawing.Point(161, 220);
            this.btDocCancelar1.Name = "btDocCancelar1";
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 1;
            this.btDocCancelar1.Text = "&Cancelar";
            this.btDocCancelar1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDocCancelar1.UseVisualStyleBackColor = true;
            // 
            // btSalir1
            // 
            this.btSalir1._Tooltip = "";
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btSalir1.Image = brinoria.images.Properties.Resources.exit;
            this.btSalir1.Location = new System.Drawing.Point(161, 220);
            this.btSalir1.Name = "btSalir1";
            this.btSalir1.Size = new System.Drawing.Size(120, 44);
            this.btSalir1.TabIndex = 2;
            this.btSalir1.Text = "     &Salir";
            this.btSalir1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSalir1.UseVisualStyleBackColor = true;
            this.btSalir1.Visible = false;
            // 
            // FormDialog
            // 
            this.AcceptButton = this.btDocAceptar1;
            this.CancelButton = this.btDocCancelar1;
            this.ClientSize = new System.Drawing.Size(290, 273);
            this.Controls.Add(this.btDocAceptar1);
            this.Controls.Add(this.btDocCancelar1);
            this.Controls.Add(this.btSalir1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDialog";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
