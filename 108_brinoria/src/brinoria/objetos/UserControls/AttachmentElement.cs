/*
 * Shows one attached file as a bordered tile with its associated icon, file name and size, and the
 * full path as the name's tooltip. Assigning _FileName rebuilds the whole display. Double-clicking
 * the tile or any of its parts opens the file, and the delete button hands the tile to its parent
 * AttachmentControl for removal.
 */
using System;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    public class AttachmentElement : UserControl
    {
        string _cFileName = "";
        public string _FileName { get { return _cFileName; } set { _cFileName = value; _MostrarDadesFitxer(); } }
        private System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();

        public AttachmentElement()
        {
            InitializeComponent();
            // Lets the path tooltip appear even when the form is not the active window.
            toolTip1.ShowAlways = true;
        }
        public AttachmentElement(string tcFileName) : this()
        {
            _FileName = tcFileName;
        }

        private void _MostrarDadesFitxer()
        {
            if (string.IsNullOrWhiteSpace(_cFileName))
            {
                lblFile.Text = "";
                lblSize.Text = "";
                this.ewpIcon.Image = null;
                return;
            }
            // A missing file resets _FileName to empty, which re-enters the setter and clears the
            // labels and icon through the branch above.
            if (!System.IO.File.Exists(_cFileName))
            {
                _FileName = "";
                return;
            }

            string lcFilename = System.IO.Path.GetFileName(_cFileName);
            System.IO.FileInfo oFi = new System.IO.FileInfo(_cFileName);
            long lnSize = oFi.Length;
            string lcUnit = " bytes";
            // Integer division truncates and both thresholds are strict, so 1024 bytes stays "1024
            // bytes", 2,500 shows as "2 KB" and 1,572,864 as "1 MB".
            if (lnSize > 1024 * 1024)
            {
                lnSize = lnSize / 1024 / 1024;
                lcUnit = " MB";
            }
            else if (lnSize > 1024)
            {
                lnSize = lnSize / 1024;
                lcUnit = " KB";
            }
            lblFile.Text = lcFilename;
            lblSize.Text = lnSize.ToString() + lcUnit;

            toolTip1.SetToolTip(this.lblFile, _cFileName);
            // If the associated icon cannot be extracted, the exception is swallowed and the icon
            // keeps whatever image it had.
            try
            {
                this.ewpIcon.Image = System.Drawing.Icon.ExtractAssociatedIcon(_cFileName).ToBitmap();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The parent drops this tile from its list and its controls and then lays out the
        /// remaining tiles.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            ((AttachmentControl)this.Parent)._DettachElement(this);
        }

        private void AttachmentElement_DoubleClick(object sender, EventArgs e)
        {
            // Opens the file with its associated program, and does nothing if the path is empty or
            // the file is gone.
            if (string.IsNullOrWhiteSpace(_cFileName) || !System.IO.File.Exists(_cFileName))
                return;
            System.Diagnostics.Process.Start(_cFileName);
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
            this.lblFile = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.ewpIcon = new ewpicturebox();
            this.btDelete = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this.ewpIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFile.Location = new System.Drawing.Point(39, 4);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(104, 16);
            this.lblFile.TabIndex = 2;
            this.lblFile.Text = "File name";
            this.lblFile.DoubleClick += new System.EventHandler(this.AttachmentElement_DoubleClick);
            // 
            // lblSize
            // 
            this.lblSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSize.ForeColor = System.Drawing.Color.DimGray;
            this.lblSize.Location = new System.Drawing.Point(39, 22);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(104, 14);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "Size";
            this.lblSize.DoubleClick += new System.EventHandler(this.AttachmentElement_DoubleClick);
            // 
            // ewpIcon
            // 
            this.ewpIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewpIcon.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpIcon.Location = new System.Drawing.Point(2, 4);
            this.ewpIcon.Name = "ewpIcon";
            this.ewpIcon.Size = new System.Drawing.Size(32, 32);
            this.ewpIcon.TabIndex = 1;
            this.ewpIcon.TabStop = false;
            this.ewpIcon.DoubleClick += new System.EventHandler(this.AttachmentElement_DoubleClick);
            // 
            // btDelete
            // 
            this.btDelete._Tooltip = "";
            this.btDelete.Dock = System.Windows.Forms.DockStyle.Right;
            this.btDelete.Font = new System.Drawing.Font("Arial Rounded MT Bold", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDelete.Location = new System.Drawing.Point(148, 0);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(22, 40);
            this.btDelete.TabIndex = 0;
            this.btDelete.Text = "x";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // AttachmentElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.ewpIcon);
            this.Controls.Add(this.btDelete);
            this.Name = "AttachmentElement";
            this.Size = new System.Drawing.Size(170, 40);
            this.DoubleClick += new System.EventHandler(this.AttachmentElement_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.ewpIcon)).EndInit();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private ewbutton btDelete;
        private ewpicturebox ewpIcon;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Label lblSize;


    }
}
