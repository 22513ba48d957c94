/*
 * Modal notice whose title and paragraph come from _Titulo and _Mensaje, with a link that opens a
 * fixed help page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.ewbase.Forms
{
	public class frmEmpresaSeriesMensajeLink : brinoria.formul.Forms.FormDialog
	{
		public string _Titulo { get; set; } = string.Empty;
		public string _Mensaje { get; set; } = string.Empty;

		public frmEmpresaSeriesMensajeLink()
		{
			InitializeComponent();
			_MenuOpcionesBoton = false;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Texts are applied on load, so _Titulo and _Mensaje must be set before the form is
			// shown; otherwise they replace the designer text with empty strings.
			this.Text = _Titulo;
			ewlabelParrafo1.Text = _Mensaje;
		}

		private void linkAyuda_Click(object sender, EventArgs e)
		{
			// Opens the help page through the shared URL helper.
			functions.FUNCTIONS._OpenUrl("https://kb.vendor.example/portal/app/portlets/results/viewsolution.jsp?solutionid=251013112219160");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmpresaSeriesMensajeLink));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.linkAyuda = new System.Windows.Forms.LinkLabel();
            this.ewlabelParrafo1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btDocCancelar1.FlatAppearance.BorderSize = 0;
            this.btDocCancelar1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(352, 332);
            this.btDocCancelar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 42);
            this.btDocCancelar1.Text = "&Si";
            this.btDocCancelar1.UseVisualStyleBackColor = false;
            this.btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-39, 221);
            this.btSalir1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btSalir1.Size = new System.Drawing.Size(115, 58);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.FlatAppearance.BorderSize = 0;
            this.btDocAceptar1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocAceptar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(478, 232);
            this.btDocAceptar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 42);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 36);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // linkAyuda
            // 
            this.linkAyuda.AutoSize = true;
            this.linkAyuda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.linkAyuda.Location = new System.Drawing.Point(92, 193);
            this.linkAyuda.Name = "linkAyuda";
            this.linkAyuda.Size = new System.Drawing.Size(199, 17);
            this.linkAyuda.TabIndex = 3;
            this.linkAyuda.TabStop = true;
            this.linkAyuda.Text = "Consulta aquí como solucionarlo";
            this.linkAyuda.Click += new System.EventHandler(this.linkAyuda_Click);
            // 
            // ewlabelParrafo1
            // 
            this.ewlabelParrafo1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelParrafo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelParrafo1.Location = new System.Drawing.Point(92, 32);
            this.ewlabelParrafo1.Name = "ewlabelParrafo1";
            this.ewlabelParrafo1.Size = new System.Drawing.Size(506, 157);
            this.ewlabelParrafo1.TabIndex = 0;
            this.ewlabelParrafo1.Text = resources.GetString("ewlabelParrafo1.Text");
            // 
            // frmEmpresaSeriesMensajeLink
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(623, 299);
            this.ControlBox = false;
            this.Controls.Add(this.ewlabelParrafo1);
            this.Controls.Add(this.linkAyuda);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmEmpresaSeriesMensajeLink";
            this.Text = "Facturas con 9 dígitos";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.linkAyuda, 0);
            this.Controls.SetChildIndex(this.ewlabelParrafo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        private PictureBox pictureBox1;
        private LinkLabel linkAyuda;
        private objetos.ewlabel ewlabelParrafo1;
	}
}
