/*
 * Shown after an accounting-entry import to report how it ended. _incidencias chooses between a
 * success text and an issues text. A link label sits right after the second paragraph; clicking it
 * closes the dialog with DialogResult.OK, while the accept button closes it with None.
 */
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.SageExpenses.Visual
{
	public class frmImportacionGastosMensajeLink : FormDialog
	{
		private System.ComponentModel.IContainer components;
		public bool _incidencias {
			get;
			set;
		}

		private PictureBox pictureBox1;
		private LinkLabel linkAyuda;
		private brinoria.objetos.ewlabel ewlabelParrafo1;
		private brinoria.objetos.ewlabel ewlabelParrafo2;

		public frmImportacionGastosMensajeLink()
		{

			InitializeComponent();

			_MenuOpcionesBoton = false;
		}

		public frmImportacionGastosMensajeLink(bool resultado)
		{
			// This is set before InitializeComponent, and OnLoad reads it later to choose the
			// texts. The parameterless constructor leaves it false, which gives the success texts.
			_incidencias = resultado;

			InitializeComponent();

			_MenuOpcionesBoton = false;

		}

		protected override void OnLoad(EventArgs e)
		{

			base.OnLoad(e);

			if (!_incidencias)
			{
				ewlabelParrafo1.Text = "El proceso de importación de asientos ha finalizado correctamente";
				ewlabelParrafo2.Text = "Para visualizar los asientos importados pulse";
			}
			else
			{
				ewlabelParrafo1.Text = "El proceso de importación de asientos ha finalizado con incidencias.";
				ewlabelParrafo2.Text = "Revise incidencia pulsando";
			}

			// The width is measured from the chosen text so the link lands directly after it: at
			// the label's X plus its preferred width, on the same line.
			ewlabelParrafo2.Width = TextRenderer.MeasureText(ewlabelParrafo2.Text, ewlabelParrafo2.Font).Width;

			linkAyuda.Location = new Point(ewlabelParrafo2.Location.X + ewlabelParrafo2.PreferredWidth, ewlabelParrafo2.Location.Y);

		}


		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			// This leaves DialogResult at None, so a caller can tell this close apart from a link
			// click, which sets OK.
			DialogResult = DialogResult.None;
			this.Close();
		}

		private void link_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Close();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallaBex.S50.SageExpenses.Visual.frmImportacionGastosMensajeLink));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.linkAyuda = new System.Windows.Forms.LinkLabel();
			this.ewlabelParrafo1 = new brinoria.objetos.ewlabel();
			this.ewlabelParrafo2 = new brinoria.objetos.ewlabel();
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
			this.btDocCancelar1.Location = new System.Drawing.Point(248, 212);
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
			this.btSalir1.Location = new System.Drawing.Point(-143, 101);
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
			this.btDocAceptar1.Location = new System.Drawing.Point(367, 113);
			this.btDocAceptar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btDocAceptar1.Size = new System.Drawing.Size(120, 42);
			this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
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
			this.linkAyuda.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkAyuda.Location = new System.Drawing.Point(364, 64);
			this.linkAyuda.Name = "linkAyuda";
			this.linkAyuda.Size = new System.Drawing.Size(41, 17);
			this.linkAyuda.TabIndex = 3;
			this.linkAyuda.TabStop = true;
			this.linkAyuda.Text = " aquí ";
			this.linkAyuda.Click += new System.EventHandler(this.link_Click);

			// 
			// ewlabelParrafo1
			// 
			this.ewlabelParrafo1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelParrafo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelParrafo1.Location = new System.Drawing.Point(92, 32);
			this.ewlabelParrafo1.Name = "ewlabelParrafo1";
			this.ewlabelParrafo1.Size = new System.Drawing.Size(415, 20);
			this.ewlabelParrafo1.TabIndex = 0;
			this.ewlabelParrafo1.Text = "El proceso de importación de asientos ha finalizado correctamente.";

			// 
			// ewlabelParrafo2
			// 
			this.ewlabelParrafo2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelParrafo2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelParrafo2.Location = new System.Drawing.Point(92, 64);
			this.ewlabelParrafo2.Name = "ewlabelParrafo2";
			this.ewlabelParrafo2.Size = new System.Drawing.Size(275, 20);
			this.ewlabelParrafo2.TabIndex = 6;
			this.ewlabelParrafo2.Text = "Para visualizar los asientos importados pulse";
			// 
			// frmImportacionGastosMensajeLink
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(519, 179);
			this.ControlBox = false;
			this.Controls.Add(this.ewlabelParrafo2);
			this.Controls.Add(this.ewlabelParrafo1);
			this.Controls.Add(this.linkAyuda);
			this.Controls.Add(this.pictureBox1);
			this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "frmImportacionGastosMensajeLink";
			this.Text = "Importación de gastos";
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.linkAyuda, 0);
			this.Controls.SetChildIndex(this.ewlabelParrafo1, 0);
			this.Controls.SetChildIndex(this.ewlabelParrafo2, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
