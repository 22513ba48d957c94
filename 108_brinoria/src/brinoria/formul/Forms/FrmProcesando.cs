/*
 * Shows a window with a process icon and a message while other work runs. The caller sets Titulo
 * and Mensaje, directly or through the two-argument constructor, before showing it. OnShown then
 * copies them into the caption and label and lets the form size itself to the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tools;

namespace brinoria.formul.Forms
{
    #region CLASE PÚBLICA

    /// <summary>
    /// Form that is shown while a long process is performed in the background.
    /// </summary>
    public class FrmProcesando : FormBase
    {
        #region DECLARACIONES

        private System.ComponentModel.IContainer components;
        private ewtablelayoutpanel tablaPpal;
        private ewpicturebox _oPictureBox;
        private ewlabel lblMensaje;
        #endregion

        #region CONSTRUCTORES

        /// <summary>
        /// Both values are read only once, in OnShown, so changes made after the form has been
        /// shown are not displayed.
        /// </summary>
        public string Titulo { get; set; } = "Título del formulario";
        public string Mensaje { get; set; } = "Mensaje a mostrar al usuario.";

        public FrmProcesando()
        {
            InitializeComponent();
            _TrianguloPantallaActivo = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            _oPictureBox.Image = images.Properties.Resources.offline_process;
            this._oPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls, icon and base-form flags
        /// are set up exactly as for the default form.
        /// </summary>
        public FrmProcesando(string titulo, string mensaje): this()
        {
            this.Titulo = titulo;
            this.Mensaje = mensaje;
        }
        #endregion

        #region EVENTOS PRIVADOS

        #endregion

        #region EVENTOS - FORMULARIO

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Text = this.Titulo;
            this.lblMensaje.Text = this.Mensaje;
            // Autosizing grows or shrinks the form around the message, but not below the 400 by 85
            // MinimumSize set in InitializeComponent.
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }


        #endregion

        #region MÉTODOS PÚBLICOS
        #endregion

        #region MÉTODOS PRIVADOS

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null here and only
            // the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tablaPpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPictureBox = new brinoria.objetos.ewpicturebox();
            this.lblMensaje = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tablaPpal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tablaPpal
            // 
            this.tablaPpal.AutoSize = true;
            this.tablaPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tablaPpal.ColumnCount = 2;
            this.tablaPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tablaPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablaPpal.Controls.Add(this._oPictureBox, 0, 0);
            this.tablaPpal.Controls.Add(this.lblMensaje, 1, 0);
            this.tablaPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablaPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tablaPpal.Location = new System.Drawing.Point(5, 5);
            this.tablaPpal.Name = "tablaPpal";
            this.tablaPpal.RowCount = 1;
            this.tablaPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablaPpal.Size = new System.Drawing.Size(429, 37);
            this.tablaPpal.TabIndex = 2;
            // 
            // _oPictureBox
            // 
            this._oPictureBox.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPictureBox.Location = new System.Drawing.Point(3, 3);
            this._oPictureBox.Name = "_oPictureBox";
            this._oPictureBox.Size = new System.Drawing.Size(32, 30);
            this._oPictureBox.TabIndex = 0;
            this._oPictureBox.TabStop = false;
            // 
            // lblMensaje
            // 
            this.lblMensaje.AutoSize = true;
            this.lblMensaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMensaje.Location = new System.Drawing.Point(41, 9);
            this.lblMensaje.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(39, 17);
            this.lblMensaje.TabIndex = 1;
            this.lblMensaje.Text = "Texto";
            // 
            // FrmProcesando
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(439, 47);
            this.Controls.Add(this.tablaPpal);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 85);
            this.Name = "FrmProcesando";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.Text = "Título del formulario";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tablaPpal.ResumeLayout(false);
            this.tablaPpal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
    #endregion
}
