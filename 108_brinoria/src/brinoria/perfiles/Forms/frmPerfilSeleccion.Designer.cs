namespace brinoria.perfiles.Forms
{
   partial class frmPerfilSeleccion
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      ///  </summary>
      ///  <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
         this.ewbuttonAball = new brinoria.objetos.ewbutton();
         this.ewlistbox1 = new brinoria.objetos.ewlistbox();
         this.ewpicturebox1 = new brinoria.objetos.ewpicturebox();
         this.ewbuttonAmunt = new brinoria.objetos.ewbutton();
         this.ewlabel1 = new brinoria.objetos.ewlabel();
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).BeginInit();
         this.SuspendLayout();
         // 
         // btDocCancelar1
         // 
         this.btDocCancelar1.Location = new System.Drawing.Point(230, 212);
         this.btDocCancelar1.TabIndex = 3;
         this.btDocCancelar1.Visible = false;
         // 
         // btSalir1
         // 
         this.btSalir1.Location = new System.Drawing.Point(182, 205);
         this.btSalir1.Size = new System.Drawing.Size(99, 44);
         // 
         // btDocAceptar1
         // 
         this.btDocAceptar1.Location = new System.Drawing.Point(230, 211);
         this.btDocAceptar1.TabIndex = 2;
         this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
         // 
         // ewbuttonAball
         // 
         this.ewbuttonAball._Tooltip = "";
         this.ewbuttonAball.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewbuttonAball.Location = new System.Drawing.Point(286, 133);
         this.ewbuttonAball.Name = "ewbuttonAball";
         this.ewbuttonAball.Size = new System.Drawing.Size(64, 64);
         this.ewbuttonAball.TabIndex = 5;
         this.ewbuttonAball.UseVisualStyleBackColor = true;
         this.ewbuttonAball.Click += new System.EventHandler(this.ewbuttonAball_Click);
         // 
         // ewlistbox1
         // 
         this.ewlistbox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ewlistbox1.FormattingEnabled = true;
         this.ewlistbox1.ItemHeight = 16;
         this.ewlistbox1.Location = new System.Drawing.Point(12, 65);
         this.ewlistbox1.Name = "ewlistbox1";
         this.ewlistbox1.Size = new System.Drawing.Size(268, 132);
         this.ewlistbox1.TabIndex = 1;
         this.ewlistbox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ewlistbox1_MouseDoubleClick);
         // 
         // ewpicturebox1
         // 
         this.ewpicturebox1.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewpicturebox1.Location = new System.Drawing.Point(12, 15);
         this.ewpicturebox1.Name = "ewpicturebox1";
         this.ewpicturebox1.Size = new System.Drawing.Size(47, 39);
         this.ewpicturebox1.TabIndex = 9;
         this.ewpicturebox1.TabStop = false;
         // 
         // ewbuttonAmunt
         // 
         this.ewbuttonAmunt._Tooltip = "";
         this.ewbuttonAmunt.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewbuttonAmunt.Location = new System.Drawing.Point(286, 63);
         this.ewbuttonAmunt.Name = "ewbuttonAmunt";
         this.ewbuttonAmunt.Size = new System.Drawing.Size(64, 64);
         this.ewbuttonAmunt.TabIndex = 4;
         this.ewbuttonAmunt.UseVisualStyleBackColor = true;
         this.ewbuttonAmunt.Click += new System.EventHandler(this.ewbuttonAmunt_Click);
         // 
         // ewlabel1
         // 
         this.ewlabel1.AutoSize = true;
         this.ewlabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ewlabel1.Location = new System.Drawing.Point(69, 22);
         this.ewlabel1.Name = "ewlabel1";
         this.ewlabel1.Size = new System.Drawing.Size(170, 24);
         this.ewlabel1.TabIndex = 0;
         this.ewlabel1.Text = "Selección del perfil";
         // 
         // frmPerfilSeleccion
         // 
         this.ClientSize = new System.Drawing.Size(362, 267);
         this.ControlBox = false;
         this.Controls.Add(this.ewbuttonAball);
         this.Controls.Add(this.ewlistbox1);
         this.Controls.Add(this.ewpicturebox1);
         this.Controls.Add(this.ewbuttonAmunt);
         this.Controls.Add(this.ewlabel1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "frmPerfilSeleccion";
         this.Text = "Selección de perfil";
         this.Load += new System.EventHandler(this.frmPerfilSeleccion_Load);
         this.Shown += new System.EventHandler(this.frmPerfilSeleccion_Shown);
         this.Controls.SetChildIndex(this.btSalir1, 0);
         this.Controls.SetChildIndex(this.btDocCancelar1, 0);
         this.Controls.SetChildIndex(this.ewlabel1, 0);
         this.Controls.SetChildIndex(this.ewbuttonAmunt, 0);
         this.Controls.SetChildIndex(this.ewpicturebox1, 0);
         this.Controls.SetChildIndex(this.ewlistbox1, 0);
         this.Controls.SetChildIndex(this.ewbuttonAball, 0);
         this.Controls.SetChildIndex(this.btDocAceptar1, 0);
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
      private objetos.ewpicturebox ewpicturebox1;
      private objetos.ewlabel ewlabel1;
      private objetos.ewlistbox ewlistbox1;
      private objetos.ewbutton ewbuttonAmunt;
      private objetos.ewbutton ewbuttonAball;
   }
}
