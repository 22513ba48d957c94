/*
 * Small modal form in which the user types a path. OK stores the text lowercased in Path and
 * closes with DialogResult.OK; Cancel closes with DialogResult.Cancel. Both buttons dispose the
 * form themselves, so the caller reads Path from the form object after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using Sage.FileDialog.Helpers;

namespace Sage.FileDialog
{
    public class SeekPathForm
        : Form
    {
        #region private fields

        /// <summary>
        /// Reset to empty when the form loads, so a value set before showing is discarded.
        /// </summary>
        private string _Path;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox TxtPath;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnOk;

        #endregion

        #region constructor

        public SeekPathForm()
        {

            InitializeComponent();
        }

        #endregion

        #region public properties

        /// <summary>
        /// After OK, holds the typed text in lowercase; after Cancel or any other close, it stays
        /// empty from the load reset.
        /// </summary>
        internal string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
            }
        }

        #endregion

        #region event handlers

        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The invariant-culture lowercasing means the stored path can differ in case from
                // what was typed.
                _Path = TxtPath.Text.ToLowerInvariant();
                this.DialogResult = DialogResult.OK;
                // Disposing right after setting DialogResult closes the form and ends ShowDialog.
                this.Dispose();
            }
            catch (Exception Err)
            {

                MessageBox.Show(Err.Message);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Dispose();
            }
            catch (Exception Err)
            {

                MessageBox.Show(Err.Message);
            }
        }

        private void SeekPath_Load(object sender, EventArgs e)
        {
            try
            {
                // Captions are loaded from StaticResources when the form loads and replace the
                // texts set in InitializeComponent.
                Text = StaticResources.SeekPath_Literal;
                _Path = string.Empty;

                BtnOk.Text = StaticResources.BtnOk_Literal;
                BtnCancel.Text = StaticResources.BtnCancel_Literal;
            }
            catch (Exception Err)
            {

                MessageBox.Show(Err.Message);
            }
        }

        #endregion

        #region designer

        /// <summary>
        /// Releases the component container when disposing, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the text box so it stretches with the form width, and anchors both buttons to the
        /// bottom-right corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.TxtPath = new System.Windows.Forms.TextBox();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TxtPath
            // 
            this.TxtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtPath.Location = new System.Drawing.Point(12, 12);
            this.TxtPath.Name = "TxtPath";
            this.TxtPath.Size = new System.Drawing.Size(739, 20);
            this.TxtPath.TabIndex = 0;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.Location = new System.Drawing.Point(676, 42);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 28);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "&Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnOk
            // 
            this.BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOk.Location = new System.Drawing.Point(595, 42);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(75, 28);
            this.BtnOk.TabIndex = 1;
            this.BtnOk.Text = "&Aceptar";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // SeekPathForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 82);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.TxtPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SeekPath";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SeekPath_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
