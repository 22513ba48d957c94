// Written from its callers (Usuario._Show_Favoritos, FavoritosTreeView): the dialog that adds a
// screen to the user's general favourites. The name proposed can be changed, and the folder is
// chosen on the favourites tree (the root when none is chosen). The screen (_Formul) and its
// action (_Accion) come from the caller.
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.functions;

namespace brinoria.usuario.Forms
{
    public partial class frmFavoritos : FormDialog
    {
        /// <summary>Module of the general favourites (FavoritosTreeView's default).</summary>
        private const string MODULO_FAVORITOS = "FAVORITOS";

        public string _NombreFavorito
        {
            get { return ewtbNombre.Text.Trim(); }
            set { ewtbNombre.Text = value ?? string.Empty; }
        }

        public string _Formul { get; set; } = string.Empty;

        public string _Accion { get; set; } = string.Empty;

        public frmFavoritos()
        {
            InitializeComponent();
            favoritosTreeView._Modulo = MODULO_FAVORITOS;
            favoritosTreeView._CargarArbolFavoritos();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_NombreFavorito))
            {
                FUNCTIONS._MessageBox("Es necesario que indique el nombre del favorito.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                ewtbNombre.Focus();
                return;
            }

            // A folder chosen on the tree holds the new favourite; anything else leaves it at the root.
            Usuario.Favorito loCarpeta = favoritosTreeView.SelectedNode?.Tag as Usuario.Favorito;
            int lnIdParent = loCarpeta != null && loCarpeta._Tipo == Usuario.Favorito.TipoFavorito.Carpeta ? loCarpeta._Id : 0;

            Usuario.Favorito loFavorito = new Usuario.Favorito(lnIdParent, Usuario._This._Codigo, MODULO_FAVORITOS)
            {
                _Nombre = _NombreFavorito,
                _Formul = _Formul,
                _Accion = _Accion,
                _Tipo = Usuario.Favorito.TipoFavorito.Pantalla
            };
            if (!loFavorito._Save())
            {
                FUNCTIONS._MessageBox("No se ha podido guardar el favorito.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                return;
            }

            brinoria.objetos.FavoritosTreeView._RefrescarWidgetsFavoritos();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
