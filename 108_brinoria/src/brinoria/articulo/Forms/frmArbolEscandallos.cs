// Written from its callers (Escandallos names it as its maintenance form; frmArticulo opens it on
// an article with _ArticuloEscandallo and _Show): the bill-of-materials tree of tvEscandallos,
// broken down from that article.
using System;
using System.Windows.Forms;
using brinoria.articulo.UserControls;
using brinoria.formul.Forms;

namespace brinoria.articulo
{
    public class frmArbolEscandallos : FormMante
    {
        private readonly tvEscandallos tvEscandallos1 = new tvEscandallos { Dock = DockStyle.Fill };

        /// <summary>The article whose components the tree shows and selects.</summary>
        public string _ArticuloEscandallo { get; set; } = string.Empty;

        public frmArbolEscandallos()
        {
            this.Text = "Escandallos";
            this.Controls.Add(tvEscandallos1);
            tvEscandallos1.BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            tvEscandallos1._CodigoDesgloseArbol = this._ArticuloEscandallo;
            tvEscandallos1._Load();
            tvEscandallos1._ArticuloEscandallo = this._ArticuloEscandallo;
        }
    }
}
