// Written from its caller FavoritosTreeView (which leaves double-clicks alone while the tree is
// shown inside this window, found through its grandparent's type): no file of the first commit
// held this form. It shows the user's favourites tree for consulting, with an exit button.
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.objetos
{
    public class frmFavoritos : FormSalir
    {
        private IContainer components = null;
        private Panel panelFavoritos;
        private FavoritosTreeView favoritosTreeView;

        public frmFavoritos()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelFavoritos = new System.Windows.Forms.Panel();
            this.favoritosTreeView = new brinoria.objetos.FavoritosTreeView();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelFavoritos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Location = new System.Drawing.Point(283, 413);
            // 
            // panelFavoritos
            // 
            this.panelFavoritos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFavoritos.Controls.Add(this.favoritosTreeView);
            this.panelFavoritos.Location = new System.Drawing.Point(12, 12);
            this.panelFavoritos.Name = "panelFavoritos";
            this.panelFavoritos.Size = new System.Drawing.Size(361, 390);
            this.panelFavoritos.TabIndex = 0;
            // 
            // favoritosTreeView
            // 
            this.favoritosTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.favoritosTreeView.Name = "favoritosTreeView";
            this.favoritosTreeView.TabIndex = 0;
            // 
            // frmFavoritos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 466);
            this.Controls.Add(this.panelFavoritos);
            this.Name = "frmFavoritos";
            this.Text = "Favoritos";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.panelFavoritos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelFavoritos.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
