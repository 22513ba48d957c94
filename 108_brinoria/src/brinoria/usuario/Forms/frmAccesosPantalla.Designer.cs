// Written from its callers, with frmAccesosPantalla.cs: the controls of the screen-access dialog.
using brinoria.objetos;

namespace brinoria.usuario.Forms
{
    partial class frmAccesosPantalla
    {
        private System.ComponentModel.IContainer components = null;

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
            ewlblPantalla = new ewlabel();
            gridUsuarios = new System.Windows.Forms.DataGridView();
            colUsuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colAcceso = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)gridUsuarios).BeginInit();
            SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1.Location = new System.Drawing.Point(371, 380);
            btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            btSalir1.Location = new System.Drawing.Point(399, 380);
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1.Location = new System.Drawing.Point(290, 380);
            btDocAceptar1.Click += btDocAceptar1_Click;
            // 
            // ewlblPantalla
            // 
            ewlblPantalla.AutoSize = true;
            ewlblPantalla.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            ewlblPantalla.Location = new System.Drawing.Point(12, 15);
            ewlblPantalla.Name = "ewlblPantalla";
            // 
            // colUsuario
            // 
            colUsuario.DataPropertyName = "NOMBREEMAIL";
            colUsuario.HeaderText = "Usuario";
            colUsuario.Name = "colUsuario";
            colUsuario.ReadOnly = true;
            colUsuario.Width = 300;
            // 
            // colAcceso
            // 
            colAcceso.DataPropertyName = "ACCESO";
            colAcceso.HeaderText = "Acceso";
            colAcceso.Name = "colAcceso";
            colAcceso.Width = 140;
            // 
            // gridUsuarios
            // 
            gridUsuarios.AllowUserToAddRows = false;
            gridUsuarios.AllowUserToDeleteRows = false;
            gridUsuarios.AutoGenerateColumns = false;
            gridUsuarios.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colUsuario, colAcceso });
            gridUsuarios.Location = new System.Drawing.Point(12, 45);
            gridUsuarios.Name = "gridUsuarios";
            gridUsuarios.RowHeadersVisible = false;
            gridUsuarios.Size = new System.Drawing.Size(483, 325);
            gridUsuarios.TabIndex = 1;
            // 
            // frmAccesosPantalla
            // 
            ClientSize = new System.Drawing.Size(510, 435);
            Controls.Add(ewlblPantalla);
            Controls.Add(gridUsuarios);
            Name = "frmAccesosPantalla";
            Text = "Gestión de accesos a la pantalla";
            ((System.ComponentModel.ISupportInitialize)gridUsuarios).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private ewlabel ewlblPantalla;
        private System.Windows.Forms.DataGridView gridUsuarios;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUsuario;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAcceso;
    }
}
