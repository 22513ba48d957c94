// Written from its callers, with frmFavoritos.cs: the controls of the favourites dialog.
using brinoria.objetos;

namespace brinoria.usuario.Forms
{
    partial class frmFavoritos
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
            ewlblNombre = new ewlabel();
            ewtbNombre = new ewtextbox();
            panelArbol = new System.Windows.Forms.Panel();
            favoritosTreeView = new FavoritosTreeView();
            panelArbol.SuspendLayout();
            SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1.Location = new System.Drawing.Point(371, 330);
            btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            btSalir1.Location = new System.Drawing.Point(399, 330);
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1.Location = new System.Drawing.Point(290, 330);
            btDocAceptar1.Click += btDocAceptar1_Click;
            // 
            // ewlblNombre
            // 
            ewlblNombre.AutoSize = true;
            ewlblNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblNombre.Location = new System.Drawing.Point(12, 20);
            ewlblNombre.Name = "ewlblNombre";
            ewlblNombre.Text = "Nombre";
            // 
            // ewtbNombre
            // 
            ewtbNombre.Font = new System.Drawing.Font("Arial", 9.5F);
            ewtbNombre.Location = new System.Drawing.Point(97, 17);
            ewtbNombre.MaxLength = 100;
            ewtbNombre.Name = "ewtbNombre";
            ewtbNombre.Size = new System.Drawing.Size(398, 22);
            ewtbNombre.TabIndex = 1;
            // 
            // panelArbol
            // 
            panelArbol.Controls.Add(favoritosTreeView);
            panelArbol.Location = new System.Drawing.Point(12, 50);
            panelArbol.Name = "panelArbol";
            panelArbol.Size = new System.Drawing.Size(483, 270);
            panelArbol.TabIndex = 2;
            // 
            // favoritosTreeView
            // 
            favoritosTreeView.Name = "favoritosTreeView";
            // 
            // frmFavoritos
            // 
            ClientSize = new System.Drawing.Size(510, 385);
            Controls.Add(ewlblNombre);
            Controls.Add(ewtbNombre);
            Controls.Add(panelArbol);
            Name = "frmFavoritos";
            Text = "Añadir a favoritos";
            panelArbol.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private ewlabel ewlblNombre;
        private ewtextbox ewtbNombre;
        private System.Windows.Forms.Panel panelArbol;
        private FavoritosTreeView favoritosTreeView;
    }
}
