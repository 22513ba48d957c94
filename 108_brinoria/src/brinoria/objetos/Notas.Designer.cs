namespace brinoria.objetos
{
    partial class Notas 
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanel1 = new ewpanel();
            this.ewtextbox1 = new ewtextbox();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtextbox1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(150, 200);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtextbox1
            // 
            this.ewtextbox1._CanChangeStyle = false;
            this.ewtextbox1._NoMostrarTecladoTactil = false;
            this.ewtextbox1._PasswordChar = '\0';
            this.ewtextbox1._SoloNumeros = false;
            this.ewtextbox1._Tactil_Teclat_Numeric = false;
            this.ewtextbox1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextbox1.Location = new System.Drawing.Point(0, 0);
            this.ewtextbox1.Multiline = true;
            this.ewtextbox1.Name = "ewtextbox1";
            this.ewtextbox1.Size = new System.Drawing.Size(150, 200);
            this.ewtextbox1.TabIndex = 0;
            // 
            // Notas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanel1);
            this.Name = "Notas";
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewpanel ewpanel1;
        private ewtextbox ewtextbox1;

    }
}
