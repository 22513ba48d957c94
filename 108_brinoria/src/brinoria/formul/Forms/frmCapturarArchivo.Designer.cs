namespace brinoria.formul.Forms
{
    partial class frmCapturarArchivo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCapturarArchivo));
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.btAyuda = new brinoria.objetos.ewbutton();
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this.ewtxtcaracter = new brinoria.objetos.ewtextbox();
            this.lblSeparador = new brinoria.objetos.ewlabel();
            this.ewtxtruta = new brinoria.objetos.ewtextbox();
            this.lblFichero = new brinoria.objetos.ewlabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(472, 95);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(472, 95);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(349, 95);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Text = "&Aceptar ";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.btAyuda);
            this.ewRecuadro1.Controls.Add(this.ewbutton1);
            this.ewRecuadro1.Controls.Add(this.ewtxtcaracter);
            this.ewRecuadro1.Controls.Add(this.lblSeparador);
            this.ewRecuadro1.Controls.Add(this.ewtxtruta);
            this.ewRecuadro1.Controls.Add(this.lblFichero);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 7);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(579, 80);
            this.ewRecuadro1.TabIndex = 0;
            this.ewRecuadro1.TabStop = false;
            // 
            // btAyuda
            // 
            this.btAyuda._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.MidnightBlue;
            this.btAyuda._Tooltip = "";
            this.btAyuda.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btAyuda.Image = ((System.Drawing.Image)(resources.GetObject("btAyuda.Image")));
            this.btAyuda.Location = new System.Drawing.Point(546, 17);
            this.btAyuda.Name = "btAyuda";
            this.btAyuda.Size = new System.Drawing.Size(24, 22);
            this.btAyuda.TabIndex = 3;
            this.btAyuda.UseVisualStyleBackColor = true;
            this.btAyuda.Click += new System.EventHandler(this.btAyuda_Click);
            // 
            // ewbutton1
            // 
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbutton1.Location = new System.Drawing.Point(521, 17);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(24, 22);
            this.ewbutton1.TabIndex = 2;
            this.ewbutton1.Text = "...";
            this.ewbutton1.UseVisualStyleBackColor = true;
            this.ewbutton1.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // ewtxtcaracter
            // 
            this.ewtxtcaracter._CanChangeStyle = false;
            this.ewtxtcaracter._NoMostrarTecladoTactil = false;
            this.ewtxtcaracter._PasswordChar = '\0';
            this.ewtxtcaracter._SoloNumeros = false;
            this.ewtxtcaracter._Tactil_Teclat_Numeric = false;
            this.ewtxtcaracter.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtcaracter.Location = new System.Drawing.Point(170, 48);
            this.ewtxtcaracter.MaxLength = 1;
            this.ewtxtcaracter.Name = "ewtxtcaracter";
            this.ewtxtcaracter.Size = new System.Drawing.Size(28, 22);
            this.ewtxtcaracter.TabIndex = 4;
            // 
            // lblSeparador
            // 
            this.lblSeparador.AutoSize = true;
            this.lblSeparador.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblSeparador.Location = new System.Drawing.Point(6, 52);
            this.lblSeparador.Name = "lblSeparador";
            this.lblSeparador.Size = new System.Drawing.Size(128, 16);
            this.lblSeparador.TabIndex = 3;
            this.lblSeparador.Text = "Carácter delimitador:";
            // 
            // ewtxtruta
            // 
            this.ewtxtruta._CanChangeStyle = false;
            this.ewtxtruta._NoMostrarTecladoTactil = false;
            this.ewtxtruta._PasswordChar = '\0';
            this.ewtxtruta._SoloNumeros = false;
            this.ewtxtruta._Tactil_Teclat_Numeric = false;
            this.ewtxtruta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtruta.Location = new System.Drawing.Point(170, 18);
            this.ewtxtruta.Name = "ewtxtruta";
            this.ewtxtruta.Size = new System.Drawing.Size(347, 22);
            this.ewtxtruta.TabIndex = 1;
            // 
            // lblFichero
            // 
            this.lblFichero.AutoSize = true;
            this.lblFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFichero.Location = new System.Drawing.Point(6, 21);
            this.lblFichero.Name = "lblFichero";
            this.lblFichero.Size = new System.Drawing.Size(135, 16);
            this.lblFichero.TabIndex = 0;
            this.lblFichero.Text = "Ruta fichero de datos:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            // 
            // AcceptButton
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 145);
            this.Controls.Add(this.ewRecuadro1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCapturarArchivo";
            this.Text = "Captura ficheros TXT y CSV";
            this.Load += new System.EventHandler(this.frmCapturarArchivo_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewlabel lblFichero;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private brinoria.objetos.ewtextbox ewtxtruta;
        private brinoria.objetos.ewlabel lblSeparador;
        private brinoria.objetos.ewtextbox ewtxtcaracter;
        private brinoria.objetos.ewbutton ewbutton1;
        private brinoria.objetos.ewbutton btAyuda;
    }
}
