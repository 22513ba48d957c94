/*
 * Asks what to do with accounting entries already generated for expense reports that were
 * processed before, and stores the choice in _AccionesAsientoImportar. Each button, and the Escape
 * key, sets the property and closes the form. The caller reads the property afterwards.
 */
using CallaBex.S50.SageExpenses.Negocio;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace CallaBex.S50.SageExpenses.Visual
{
	public class frmOpcionesAsientoGastoImportado : brinoria.formul.FormBase
	{
		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewlabel ewlblInformacion;
		private brinoria.objetos.ewlabel ewlblAcciones;
		private brinoria.objetos.ewlabel ewlblDeleteNew;
		private brinoria.objetos.ewlabel ewlblNew;
		private brinoria.objetos.ewlabel ewlblCancel;
		private brinoria.objetos.ewbutton btCancel;
		private brinoria.objetos.ewbutton btNew;
		private brinoria.objetos.ewbutton btDeleteNew;
		private brinoria.objetos.ewpicturebox IconMensaje;

		/// <summary>
		/// The default is Cancel, so the Cancel button, and any close that doesn't go through a
		/// button or Escape, leave this value in place.
		/// </summary>
		public AccionesAsientoImportar _AccionesAsientoImportar { get; set; } = AccionesAsientoImportar.Cancel;
		public frmOpcionesAsientoGastoImportado()
		{
			InitializeComponent();
			IconMensaje.Image = brinoria.images.Properties.Resources.message_question_64;
			_MenuOpcionesBoton = false;

			// The key handler is attached only at run time, not when the form is open in the
			// designer.
			if(!DesignMode)
			{
				this.KeyPress += new KeyPressEventHandler(frmOpcionesAsientoGastoImportado_KeyPress);
			}
			
		}

		private void frmOpcionesAsientoGastoImportado_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == 27) // Escape
			{
				_AccionesAsientoImportar = AccionesAsientoImportar.Cancel;
				Close();
			}
		}

		private void btNew_Click(object sender, EventArgs e)
		{
			_AccionesAsientoImportar = AccionesAsientoImportar.CreatedNew;
			Close();
		}

		private void btDeleteNew_Click(object sender, EventArgs e)
		{
			_AccionesAsientoImportar = AccionesAsientoImportar.DeleteAndNew;
			Close();
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// This runs after base.OnShown, so centering happens once the form is on screen and
			// replaces its initial position.
			CenterToScreen();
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
			this.ewlblInformacion = new brinoria.objetos.ewlabel();
			this.ewlblAcciones = new brinoria.objetos.ewlabel();
			this.ewlblDeleteNew = new brinoria.objetos.ewlabel();
			this.ewlblNew = new brinoria.objetos.ewlabel();
			this.ewlblCancel = new brinoria.objetos.ewlabel();
			this.btCancel = new brinoria.objetos.ewbutton();
			this.btNew = new brinoria.objetos.ewbutton();
			this.btDeleteNew = new brinoria.objetos.ewbutton();
			this.IconMensaje = new brinoria.objetos.ewpicturebox();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
			this.SuspendLayout();
			// 
			// ewlblInformacion
			// 
			this.ewlblInformacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblInformacion.AutoSize = true;
			this.ewlblInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblInformacion.Location = new System.Drawing.Point(119, 27);
			this.ewlblInformacion.MaximumSize = new System.Drawing.Size(450, 0);
			this.ewlblInformacion.Name = "ewlblInformacion";
			this.ewlblInformacion.Size = new System.Drawing.Size(432, 34);
			this.ewlblInformacion.TabIndex = 3;
			this.ewlblInformacion.Text = "Se ha detectado que ya ha sido procesado algún informe de gasto y se generaron los asientos contables.";
			// 
			// ewlblAcciones
			// 
			this.ewlblAcciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblAcciones.AutoSize = true;
			this.ewlblAcciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblAcciones.Location = new System.Drawing.Point(119, 80);
			this.ewlblAcciones.MaximumSize = new System.Drawing.Size(450, 0);
			this.ewlblAcciones.Name = "ewlblAcciones";
			this.ewlblAcciones.Size = new System.Drawing.Size(238, 17);
			this.ewlblAcciones.TabIndex = 4;
			this.ewlblAcciones.Text = "¿Qué desea hacer con dichos asientos?";
			// 
			// ewlblDeleteNew
			// 
			this.ewlblDeleteNew._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblDeleteNew.AutoSize = true;
			this.ewlblDeleteNew.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblDeleteNew.Location = new System.Drawing.Point(134, 114);
			this.ewlblDeleteNew.MaximumSize = new System.Drawing.Size(420, 0);
			this.ewlblDeleteNew.Name = "ewlblDeleteNew";
			this.ewlblDeleteNew.Size = new System.Drawing.Size(397, 34);
			this.ewlblDeleteNew.TabIndex = 14;
			this.ewlblDeleteNew.Text = "- Eliminar y añadir: Se van a eliminar todos los asientos de gastos asociados al informe de gasto y se añadirán de nuevo.";
			// 
			// ewlblNew
			// 
			this.ewlblNew._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblNew.AutoSize = true;
			this.ewlblNew.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblNew.Location = new System.Drawing.Point(134, 160);
			this.ewlblNew.MaximumSize = new System.Drawing.Size(420, 0);
			this.ewlblNew.Name = "ewlblNew";
			this.ewlblNew.Size = new System.Drawing.Size(389, 34);
			this.ewlblNew.TabIndex = 15;
			this.ewlblNew.Text = "- Añadir nuevos: Se conservarán los asientos ya importados y se añadirán nuevos asientos.";
			// 
			// ewlblCancel
			// 
			this.ewlblCancel._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblCancel.AutoSize = true;
			this.ewlblCancel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblCancel.Location = new System.Drawing.Point(134, 203);
			this.ewlblCancel.MaximumSize = new System.Drawing.Size(420, 0);
			this.ewlblCancel.Name = "ewlblCancel";
			this.ewlblCancel.Size = new System.Drawing.Size(420, 34);
			this.ewlblCancel.TabIndex = 16;
			this.ewlblCancel.Text = "- Cancelar: Solo se importarán los informes de gastos no procesados en Sage 50.";
			// 
			// btCancel
			// 
			this.btCancel._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btCancel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btCancel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btCancel._Tooltip = "";
			this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btCancel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btCancel.Location = new System.Drawing.Point(425, 267);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(126, 35);
			this.btCancel.TabIndex = 19;
			this.btCancel.Text = "Cancelar";
			this.btCancel.UseVisualStyleBackColor = true;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// btNew
			// 
			this.btNew._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btNew._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btNew._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btNew._Tooltip = "";
			this.btNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btNew.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btNew.Location = new System.Drawing.Point(280, 267);
			this.btNew.Name = "btNew";
			this.btNew.Size = new System.Drawing.Size(126, 35);
			this.btNew.TabIndex = 18;
			this.btNew.Text = "Añadir nuevos";
			this.btNew.UseVisualStyleBackColor = true;
			this.btNew.Click += new System.EventHandler(this.btNew_Click);
			// 
			// btDeleteNew
			// 
			this.btDeleteNew._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btDeleteNew._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDeleteNew._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDeleteNew._Tooltip = "";
			this.btDeleteNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btDeleteNew.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btDeleteNew.Location = new System.Drawing.Point(137, 267);
			this.btDeleteNew.Name = "btDeleteNew";
			this.btDeleteNew.Size = new System.Drawing.Size(126, 35);
			this.btDeleteNew.TabIndex = 17;
			this.btDeleteNew.Text = "Eliminar y añadir";
			this.btDeleteNew.UseVisualStyleBackColor = true;
			this.btDeleteNew.Click += new System.EventHandler(this.btDeleteNew_Click);
			// 
			// IconMensaje
			// 
			this.IconMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
			this.IconMensaje.InitialImage = null;
			this.IconMensaje.Location = new System.Drawing.Point(23, 27);
			this.IconMensaje.Name = "IconMensaje";
			this.IconMensaje.Size = new System.Drawing.Size(74, 64);
			this.IconMensaje.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.IconMensaje.TabIndex = 20;
			this.IconMensaje.TabStop = false;
			// 
			// frmOpcionesAsientoGastoImportado
			// 
			this.ClientSize = new System.Drawing.Size(577, 314);
			this.Controls.Add(this.IconMensaje);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btNew);
			this.Controls.Add(this.btDeleteNew);
			this.Controls.Add(this.ewlblCancel);
			this.Controls.Add(this.ewlblNew);
			this.Controls.Add(this.ewlblDeleteNew);
			this.Controls.Add(this.ewlblAcciones);
			this.Controls.Add(this.ewlblInformacion);
			this.Name = "frmOpcionesAsientoGastoImportado";
			this.Text = "Importar gastos";
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
