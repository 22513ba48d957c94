/*
 * Renders a category header: a bold description label on a tinted panel with a one-pixel separator
 * along its bottom edge. Colours, font size and text all come from the constructor arguments and
 * are applied once, after InitializeComponent has built the child controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.UserControls
{
    public class UserCategoria : UserControl
    {
        #region Attributes

        private ICategoria _oCategoria;

        #endregion

        #region Constructor

        public UserCategoria(ICategoria toCategoria, Color toForeColorCategorias,
                                    Color toBackColorCategorias, Font toFontCategoria = null)
        {
            InitializeComponent();

            if (DesignMode == false)
            {
                _oCategoria = toCategoria;

                // Colours equal to the designer defaults, black text and the 230,235,237 panel,
                // are skipped, so passing them leaves the designer values in place.
                if (toForeColorCategorias != Color.Black)
                {
                    labelDescripcion.ForeColor = toForeColorCategorias;
                }
                if (toBackColorCategorias != Color.FromArgb(230, 235, 237))
                {
                    panelCategoria.BackColor = toBackColorCategorias;
                }

                // Only the size of the given font is used; the family stays the label's Segoe UI
                // and the style is forced to bold. A 12-point regular Arial therefore yields
                // 12-point bold Segoe UI, and a font of the same size as the label's is ignored.
                if (toFontCategoria != null && toFontCategoria.Size != labelDescripcion.Font.Size)
                {
                    labelDescripcion.Font = new Font(labelDescripcion.Font.FontFamily, toFontCategoria.Size, FontStyle.Bold);
                }

                ConfigurarCategoria();
            }
        }
        #endregion

        #region Métodos Privados

        private void ConfigurarCategoria()
        {
            // TrimEnd with an empty array removes trailing white space, so "Ventas  " is shown as
            // "Ventas".
            labelDescripcion.Text = _oCategoria._Descripcion.TrimEnd(Array.Empty<char>());
        }

        #endregion

        #region Designer generated code

        protected System.Windows.Forms.Label labelDescripcion;
        protected System.Windows.Forms.Panel panelCategoria;
        protected System.Windows.Forms.Panel panelSeparador;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDescripcion = new System.Windows.Forms.Label();
            this.panelCategoria = new System.Windows.Forms.Panel();
            this.panelSeparador = new System.Windows.Forms.Panel();
            this.panelCategoria.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDescripcion
            // 
            this.labelDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.labelDescripcion.Location = new System.Drawing.Point(9, 12);
            this.labelDescripcion.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.labelDescripcion.Name = "labelDescripcion";
            this.labelDescripcion.Size = new System.Drawing.Size(182, 17);
            this.labelDescripcion.TabIndex = 0;
            this.labelDescripcion.Text = "Categoría";
            // 
            // panelCategoria
            // 
            this.panelCategoria.BackColor = System.Drawing.Color.FromArgb(230, 235, 237);
            this.panelCategoria.Controls.Add(this.panelSeparador);
            this.panelCategoria.Controls.Add(this.labelDescripcion);
            this.panelCategoria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCategoria.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.panelCategoria.Location = new System.Drawing.Point(0, 0);
            this.panelCategoria.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelCategoria.Name = "panelCategoria";
            this.panelCategoria.Size = new System.Drawing.Size(200, 38);
            this.panelCategoria.TabIndex = 1;
            // 
            // panelSeparador
            // 
            this.panelSeparador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSeparador.BackColor = System.Drawing.Color.FromArgb(204, 214, 219);
            this.panelSeparador.Location = new System.Drawing.Point(0, 37);
            this.panelSeparador.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelSeparador.Name = "panelSeparador";
            this.panelSeparador.Size = new System.Drawing.Size(200, 1);
            this.panelSeparador.TabIndex = 1;
            // 
            // UserCategoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelCategoria);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Name = "UserCategoria";
            this.Size = new System.Drawing.Size(200, 38);
            this.panelCategoria.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
