using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.gestdoc.Visual.Procesos
{
	partial class frmMigrar 
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary> 
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent() {
            this.txtSelDirectorio1 = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewprogressbar1 = new brinoria.objetos.ewprogressbar();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.chkMigrar = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(432, 126);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(453, 126);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(307, 126);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtSelDirectorio1
            // 
            this.txtSelDirectorio1.AutoSize = true;
            this.txtSelDirectorio1.Location = new System.Drawing.Point(16, 64);
            this.txtSelDirectorio1.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelDirectorio1.Name = "txtSelDirectorio1";
            this.txtSelDirectorio1.Padding = new System.Windows.Forms.Padding(2);
            this.txtSelDirectorio1.Size = new System.Drawing.Size(538, 30);
            this.txtSelDirectorio1.TabIndex = 4;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(18, 13);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(534, 51);
            this.ewlabel1.TabIndex = 5;
            this.ewlabel1.Text = "Seleccione la carpeta donde se guardarán los ficheros de la gestión documental (Zallavia) para migrarlos a Sage 50c";
            // 
            // ewprogressbar1
            // 
            this.ewprogressbar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewprogressbar1.Location = new System.Drawing.Point(6, 19);
            this.ewprogressbar1.Name = "ewprogressbar1";
            this.ewprogressbar1.Size = new System.Drawing.Size(272, 23);
            this.ewprogressbar1.TabIndex = 6;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(3, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(32, 13);
            this.ewlabel2.TabIndex = 7;
            this.ewlabel2.Text = "label";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewprogressbar1);
            this.ewpanel1.Controls.Add(this.ewlabel2);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(16, 124);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(285, 48);
            this.ewpanel1.TabIndex = 9;
            this.ewpanel1.Visible = false;
            // 
            // chkMigrar
            // 
            this.chkMigrar._GuardarEnSettings = false;
            this.chkMigrar._OpcionConfiguracion = "";
            this.chkMigrar.AutoSize = true;
            this.chkMigrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkMigrar.Location = new System.Drawing.Point(17, 95);
            this.chkMigrar.Name = "chkMigrar";
            this.chkMigrar.Size = new System.Drawing.Size(328, 20);
            this.chkMigrar.TabIndex = 10;
            this.chkMigrar.Text = "No migrar los documentos de la gestión documental";
            this.chkMigrar.UseVisualStyleBackColor = true;
            // 
            // frmMigrar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 179);
            this.Controls.Add(this.chkMigrar);
            this.Controls.Add(this.ewpanel1);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.txtSelDirectorio1);
            this.Name = "frmMigrar";
            this.Text = "Migración gestión documental";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.txtSelDirectorio1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.chkMigrar, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private txtSelDirectorio txtSelDirectorio1;
        private ewlabel ewlabel1;
        private ewprogressbar ewprogressbar1;
        private ewlabel ewlabel2;
        private ewpanel ewpanel1;
        private ewcheckbox chkMigrar;
	}
}
