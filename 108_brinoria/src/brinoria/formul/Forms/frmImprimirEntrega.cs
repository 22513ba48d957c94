/*
 * Asks which delivery documents to print and records the answer in _TipoImpresion: 1 for the
 * invoice (accept) button, 2 for receipt, 3 for both.
 */
using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class frmImprimirEntrega : FormDialog
    {

		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewlabel lblPregunta;
		private brinoria.objetos.ewbutton btRecibo;
		private brinoria.objetos.ewbutton btAmbos;

		/// <summary>
		/// Stays -1 when none of the three buttons is clicked, e.g. on cancel or exit; the receipt
		/// and both buttons return DialogResult.OK and close the dialog.
		/// </summary>
		public int _TipoImpresion = -1;

		public frmImprimirEntrega()
		{
			InitializeComponent();
			if (! DesignMode)
			{
				_MostrarAccesoFavoritos = false;
				_MostrarCrearAccesoDirecto = false;
				_MostrarGestionAccesos = false;
				MaximizeBox = false;
				SubscripcionEventos();
			}
		}
		/// <summary>
		/// Called only outside design mode.
		/// </summary>
		private void SubscripcionEventos() {
			btDocAceptar1.Click += new EventHandler(btDocAceptar1_Click);
			btRecibo.Click += new EventHandler(btRecibo_Click);
			btAmbos.Click += new EventHandler(btAmbos_Click);
		}

		private void btDocAceptar1_Click(object sender, System.EventArgs e)
		{
			_TipoImpresion = 1;
		}

		private void btRecibo_Click(object sender, System.EventArgs e)
		{
			_TipoImpresion = 2;
		}

		private void btAmbos_Click(object sender, System.EventArgs e)
		{
			_TipoImpresion = 3;
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent()
		{
			this.lblPregunta = new brinoria.objetos.ewlabel();
			this.btRecibo = new brinoria.objetos.ewbutton();
			this.btAmbos = new brinoria.objetos.ewbutton();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1.Location = new System.Drawing.Point(382, 94);
			this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
			// 
			// btSalir1
			// 
			this.btSalir1.Location = new System.Drawing.Point(391, 88);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1.Location = new System.Drawing.Point(13, 94);
			this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
			this.btDocAceptar1.Text = "&Factura";
			// 
			// lblPregunta
			// 
			this.lblPregunta.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
			this.lblPregunta.Location = new System.Drawing.Point(12, 19);
			this.lblPregunta.Name = "lblPregunta";
			this.lblPregunta.Size = new System.Drawing.Size(428, 52);
			this.lblPregunta.TabIndex = 3;
			this.lblPregunta.Text = "¿Que documentos desea imprimir?";
			// 
			// btRecibo
			// 
			this.btRecibo._Tooltip = "";
			this.btRecibo.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btRecibo.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btRecibo.Location = new System.Drawing.Point(136, 94);
			this.btRecibo.Name = "btRecibo";
			this.btRecibo.Size = new System.Drawing.Size(120, 44);
			this.btRecibo.TabIndex = 4;
			this.btRecibo.Text = "&Recibo";
			this.btRecibo.UseVisualStyleBackColor = true;
			// 
			// btAmbos
			// 
			this.btAmbos._Tooltip = "";
			this.btAmbos.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btAmbos.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btAmbos.Location = new System.Drawing.Point(259, 94);
			this.btAmbos.Name = "btAmbos";
			this.btAmbos.Size = new System.Drawing.Size(120, 44);
			this.btAmbos.TabIndex = 5;
			this.btAmbos.Text = "&Ambos";
			this.btAmbos.UseVisualStyleBackColor = true;
			//
			// frmImprimirEntrega
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(514, 151);
			this.Controls.Add(this.btAmbos);
			this.Controls.Add(this.btRecibo);
			this.Controls.Add(this.lblPregunta);
			this.Name = "frmImprimirEntrega";
			this.Text = "Imprimir factura de la entrega";
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.lblPregunta, 0);
			this.Controls.SetChildIndex(this.btRecibo, 0);
			this.Controls.SetChildIndex(this.btAmbos, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
