/*
 * Draws a title label followed by a thin horizontal rule that fills the rest of the control's
 * width. ResizeLineaTitulo recomputes the rule's position and width whenever the title is set to a
 * non-null value. It also runs whenever the top panel is resized, which its left-right anchoring
 * makes happen as the control's width changes. Runtime colours and the rule's visibility are
 * applied once in the constructor, after InitializeComponent has created the child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.UserControls
{
    /// <summary>
    /// Control para mostrar un panel con un título.
    /// </summary>
    public class PanelTituloOnBoarding : UserControl
    {
        private System.ComponentModel.IContainer components;
        #region Properties

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Título")]
        [DefaultValue("Título")]
        [Description("Texto que actuará como título del control")]
        [Localizable(false)]
        [Browsable(true)]
        public string _Titulo
        {
            get
            {
                return lblTitulo.Text;
            }
            set
            {
                lblTitulo.Text = value;
                // A null title skips the resize, so the rule keeps its previous position and
                // width.
                if (value != null)
                {
                    ResizeLineaTitulo();
                }
            }
        }

        #endregion

        #region Constructor

        public PanelTituloOnBoarding()
        {
            InitializeComponent();

            ConstructorPrivado();
        }

        #endregion

        #region Metodos

        private void ConstructorPrivado()
        {
            // Outside the designer the background becomes white, the title green, and the rule
            // that InitializeComponent left hidden is shown.
            if (this.DesignMode == false)
            {
                BackColor = Color.FromArgb(255, 255, 255);
                lblTitulo.ForeColor = Color.FromArgb(0, 127, 100);
                panelSuperior.BackColor = BackColor;
                Line1.Visible = true;
            }
        }

        private void ResizeLineaTitulo()
        {
            // The rule starts where the label ends and stops 10 pixels short of the control's
            // right edge. For example, a label at Left 5 with Width 40 gives libre 45, and a
            // control Width of 255 then gives a rule 200 pixels wide.
            int libre = lblTitulo.Left + lblTitulo.Width;
            int tamañorecto = this.Width - libre - 10;
            Line1.Left = libre;
            Line1.Width = tamañorecto;
        }

        #endregion

        #region Eventos

        private void panelSuperior_Resize(object sender, EventArgs e)
        {
            ResizeLineaTitulo();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Panel panelSuperior;
        private System.Windows.Forms.Panel Line1;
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
            this.lblTitulo = new System.Windows.Forms.Label();
            this.panelSuperior = new System.Windows.Forms.Panel();
            this.Line1 = new System.Windows.Forms.Panel();
            this.panelSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblTitulo.Location = new System.Drawing.Point(5, 0);
            this.lblTitulo.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(40, 17);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Título";
            // 
            // panelSuperior
            // 
            this.panelSuperior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSuperior.Controls.Add(this.Line1);
            this.panelSuperior.Controls.Add(this.lblTitulo);
            this.panelSuperior.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelSuperior.Location = new System.Drawing.Point(-1, -1);
            this.panelSuperior.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelSuperior.Name = "panelSuperior";
            this.panelSuperior.Size = new System.Drawing.Size(256, 26);
            this.panelSuperior.TabIndex = 2;
            this.panelSuperior.Resize += new System.EventHandler(this.panelSuperior_Resize);
            // 
            // Line1
            // 
            this.Line1.BackColor = System.Drawing.Color.Gainsboro;
            this.Line1.Location = new System.Drawing.Point(48, 10);
            this.Line1.Name = "Line1";
            this.Line1.Size = new System.Drawing.Size(201, 1);
            this.Line1.TabIndex = 6;
            this.Line1.Visible = false;
            // 
            // PanelTituloOnBoarding
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSuperior);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PanelTitulo";
            this.Size = new System.Drawing.Size(255, 21);
            this.panelSuperior.ResumeLayout(false);
            this.panelSuperior.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
