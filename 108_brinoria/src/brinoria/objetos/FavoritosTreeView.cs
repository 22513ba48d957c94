/*
 * Desktop widget that shows the current user's favourites as a tree and opens them on
 * double-click. _Modulo chooses which favourites appear: "FAVORITOS" for the general ones, or a
 * menu entry built by _Modulos that names a Menu50 widget, whose own module then becomes the
 * filter. _CargarArbolFavoritos rebuilds the tree from the user's _Favoritos, recursing into
 * folders; it runs on _OnShow, on _OnRefresh and whenever _Editando changes. _Saving and _Loading
 * keep the module text and the tree font, the font as DataContractSerializer XML.
 * _RefrescarWidgetsFavoritos lets other code reload every such widget on the desktop, or only
 * those tied to one identifier.
 */
using brinoria.formul;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos.Widgets;
using brinoria.usuario;
using brinoria.usuario.Forms;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.objetos
{
    [TypeConverterAttribute(typeof(PropertyTypeConverterDesktop))]
    public class FavoritosTreeView : ewTreeView, IElemento, IElementoTitulo, IElementoContorno
    {
        #region VARIABLES
        private bool _bEditando = false;
        #endregion

        #region PROPIEDADES

        [
        Category("General"),
        DisplayName("X"),
        Description("Indica la posición horizontal del widget")
        ]
        public int _X { get; set; }

        [
        Category("General"),
        DisplayName("Y"),
        Description("Indica la posición vertical del widget")
        ]
        public int _Y { get; set; }

        private int _oAlto = 400;

        [
        Category("General"),
        DisplayName("Alto"),
        DefaultValue(300),
        Description("Indica el alto del widget"),
        Browsable(true)
        ]
        public int _Alto
        {
            get
            {
                return _oAlto;
            }
            set
            {
                _oAlto = value;
            }
        }

        private int _oAncho = 300;

        [
        Category("General"),
        DisplayName("Ancho"),
        DefaultValue(300),
        Description("Indica el ancho del widget"),
        Browsable(true)
        ]
        public int _Ancho
        {
            get
            {
                return _oAncho;
            }
            set
            {
                _oAncho = value;
            }
        }

        [
        Category("Widget"),
        DisplayName("ID"),
        Description("Indica el identificador interno del widget"),
        ReadOnly(true)
        ]
        public string _NombreID { get; set; }

        /// <summary>
        /// Setting a different value reloads the tree through _OnRefresh; setting the same value
        /// does nothing.
        /// </summary>
        [
        Browsable(false)
        ]
        public bool _Editando
        {
            get
            {
                return _bEditando;
            }
            set
            {
                if (value != _bEditando)
                {
                    _bEditando = value;
                    _OnRefresh();
                }
            }
        }

        [
        Browsable(false)
        ]
        public int _Intervalo { get; set; }

        [
        Browsable(false)
        ]
        public bool _Refrescar { get; set; }

        [
        Browsable(false)
        ]
        public ewcontextmenustrip _Menu { get; set; }

        private System.Drawing.Font _oFuente = new System.Drawing.Font("Segoe UI", 9.5f);

        [
        Category("Personalizado"),
        DisplayName("Fuente de los accesos"),
        Description("Indica el tipo de fuente del árbol de favoritos"),
        Browsable(true),
        DefaultValue(typeof(System.Drawing.Font), "Segoe UI,9.5F")
        ]
        public System.Drawing.Font _Fuente
        {
            get
            {
                return _oFuente;
            }
            // A font above 9.5 points is replaced by the same family and style at 9.5 points, with
            // a warning; smaller or equal sizes are stored as given. For example, a 12pt bold font
            // is stored as 9.5pt bold.
            set
            {
                if (value.SizeInPoints > 9.5)
                {
                    value = new Font(value.FontFamily, 9.5f, value.Style);
                    FUNCTIONS._MessageBox("No se puede poner un tamaño de letra superior a 9.5pt", "Tamaño de la letra", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                _oFuente = value;
            }
        }

        private bool _bContorno = true;

        [
        Category("General"),
        DisplayName("Contorno"),
        Description("Indica si se debe de presentar el contorno del widget"),
        ReadOnly(false),
        Browsable(true),
        DefaultValue(true)
        ]
        public bool _Contorno
        {
            get
            {
                return _bContorno;
            }
            set
            {
                _bContorno = value;
            }
        }

        private Color _oColorContorno;

        [
        Category("General"),
        DisplayName("Color de fondo del contorno"),
        Description("Indica el color de fondo para el contorno del widget"),
        Browsable(true)
        ]
        public Color _ColorContorno
        {
            get
            {
                return _oColorContorno;
            }
            set
            {
                _oColorContorno = value;
            }
        }

        private string _oTitulo = "Favoritos";

        [
        Category("Widget"),
        DisplayName("Título"),
        Description("Indica el título que presentará el widget en el escritorio"),
        Browsable(true)
        ]
        public string _Titulo
        {
            get
            {
                return _oTitulo;
            }
            set
            {
                _oTitulo = value;
            }
        }

        [
        Category("Widget"),
        DisplayName("Color de fuente del título"),
        DefaultValue(typeof(Color), "Black"),
        Description("Indica el color de la fuente para el título"),
        Browsable(true)
        ]
        public Color _ForeColorTitulo { get; set; }

        [
        Category("Widget"),
        DisplayName("Color de fondo del título"),
        DefaultValue(typeof(Color), "LightSteelBlue"),
        Description("Indica el color de fondo para el título"),
        Browsable(true)
        ]
        public Color _BackColorTitulo { get; set; }

        private System.Drawing.Font _oFontTitulo = new System.Drawing.Font("Segoe UI", 9.5f, System.Drawing.FontStyle.Bold);

        [
        Category("Widget"),
        DisplayName("Fuente del título"),
        Description("Indica la fuente para el título"),
        DefaultValue(typeof(System.Drawing.Font), "Segoe UI,9.5F,FontStyle.Bold")
        ]
        public System.Drawing.Font _FuenteTitulo
        {
            get
            {
                return _oFontTitulo;
            }
            set
            {
                _oFontTitulo = value;
            }
        }

        private bool _lEscalable = true;

        [
        Category("General"),
        DisplayName("Escalable"),
        Description("Indica si el widget es escalable"),
        Browsable(false),
        DefaultValue(true)
        ]
        public bool _Escalable
        {
            get
            {
                return _lEscalable;
            }
            set
            {
                _lEscalable = value;
            }
        }
        [
        Browsable(false)
        ]
        public ControladorDesktop _ControladorDesktop { get; set; }
        #endregion
        public ImageList imgArbolFavoritos;
        /// <summary>
        /// Taken from Usuario._This at construction. _OnRefresh replaces it when the global
        /// wc_usuario no longer matches its code.
        /// </summary>
        private Usuario _oUsuario = Usuario._This;
        /// <summary>
        /// Backing list for _Modulos. Each read clears and refills this same instance, so every
        /// caller shares it.
        /// </summary>
        private List<string> _lstModulos = new List<string>();
        /// <summary>
        /// Dropdown converter for _Modulo. If the grid instance's type name is FavoritosTreeView,
        /// it lists that widget's _Modulos; for any other instance it returns an empty list;
        /// without a complete context it returns the base list.
        /// </summary>
        public class cmb_Modulos : objetos.Widgets.cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    List<string> lstModulos = new List<string>();
                    if (context.Instance.GetType().Name == typeof(FavoritosTreeView).Name)
                    {
                        lstModulos = ((FavoritosTreeView)context.Instance)._Modulos;
                    }
                    return lstModulos;
                }

                return base._CargarDatos(context);
            }
        }
        private string _cModulo;
        public Usuario _Usuario { get { return _oUsuario; } }
        /// <summary>
        /// Needs _ControladorDesktop to be set. The list starts with "Favoritos generales", then a
        /// separator line only when there is more than one Menu50 widget, then one "Favoritos según
        /// menú (id)" entry per Menu50 widget. Two Menu50 widgets A and B give four entries; a
        /// single one gives two entries and no separator.
        /// </summary>
        public List<string> _Modulos
        {
            get
            {
                _lstModulos.Clear();
                _oUsuario._Menus(_TiposAccesosMenu.Completo, "");

                _lstModulos.Add("Favoritos generales");
                List<Control> lstMenus = _ControladorDesktop._GetWidgets(new objetos.Menu50());
                if (lstMenus.Count > 1)
                    _lstModulos.Add("___________");
                foreach (objetos.Menu50 lwMenu50 in lstMenus)
                {
                    _lstModulos.Add("Favoritos según menú (" + lwMenu50._NombreID + ")");
                }
                return _lstModulos;
            }
        }

        [
        Category("Personalizado"),
        DisplayName("Tipo de favoritos"),
        TypeConverter(typeof(cmb_Modulos)),
        Description("Indica la lista de módulos instalados (Ventas, Compras, Contabilidad, etc.)"),
        Browsable(true),
        DefaultValue("FAVORITOS")
        ]
        public string _Modulo
        {
            get
            {
                return _cModulo;
            }
            // The separator entry is ignored, so the previous module stays. "Favoritos generales"
            // is stored as "FAVORITOS", which _CargarArbolFavoritos treats as the general list.
            // Any other text, a menu entry included, is stored as given.
            set
            {
                if (value != "___________")
                {
                    if (value == "Favoritos generales")
                    {
                        _cModulo = "FAVORITOS";
                    }
                    else
                    {
                        _cModulo = value;
                    }
                }
            }
        }
        /// <summary>
        /// Registers the two built-in icon keys, "favorito" and "carpeta", that node images fall
        /// back to. It then selects the general favourites and hooks double-click navigation.
        /// </summary>
        public FavoritosTreeView() : base()
        {
            imgArbolFavoritos = new ImageList();
            this.ImageList = imgArbolFavoritos;
            this.ImageList.Images.Add("favorito", global::brinoria.images.Properties.Resources.favorite_48);
            this.ImageList.Images.Add("carpeta", global::brinoria.images.Properties.Resources.open_folder);
            _Modulo = "FAVORITOS";

            this.NodeMouseDoubleClick += FavoritosTreeView_NodeMouseDoubleClick;
            Dock = DockStyle.Fill;
            BorderStyle = BorderStyle.None;
        }

        #region Métodos públicos
        /// <summary>
        /// Returns a new dictionary holding the module text and the font. The font is written by
        /// DataContractSerializer, with FontStyle and GraphicsUnit as known types, and stored as
        /// the UTF-8 text of that XML.
        /// </summary>
        public Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> toPersonalizada = new Dictionary<string, string>();
            string lcString1 = string.Empty;
            toPersonalizada.Add("_Modulo", _Modulo);
            DataContractSerializer serializer = new DataContractSerializer(typeof(System.Drawing.Font), new Type[] { typeof(System.Drawing.FontStyle), typeof(System.Drawing.GraphicsUnit) });
            MemoryStream memoryStream = null;
            memoryStream = new MemoryStream();
            serializer.WriteObject(memoryStream, _Fuente);
            lcString1 = Encoding.UTF8.GetString(memoryStream.ToArray());
            toPersonalizada.Add("_Fuente", lcString1);


            return toPersonalizada;
        }

        /// <summary>
        /// A missing "_Modulo" resets to the general favourites, and a missing "_Fuente" resets to
        /// Segoe UI 9.5. The font is read back with the same serializer settings _Saving uses and
        /// passes through the _Fuente setter, so a stored size above 9.5 points is reduced with a
        /// warning. The result is always true.
        /// </summary>
        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            string lcString = string.Empty;
            if (tdictPersonalizado.ContainsKey("_Modulo"))
                _Modulo = tdictPersonalizado["_Modulo"];
            else
                _Modulo = "FAVORITOS";
            if (tdictPersonalizado.ContainsKey("_Fuente"))
            {
                lcString = tdictPersonalizado["_Fuente"];
                DataContractSerializer deserializer = null;
                MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(lcString));
                memoryStream.Position = 0;

                deserializer = new DataContractSerializer(typeof(System.Drawing.Font), new Type[] { typeof(System.Drawing.FontStyle), typeof(System.Drawing.GraphicsUnit) });
                _Fuente = ((System.Drawing.Font)deserializer.ReadObject(memoryStream));
            }
            else
            {
                _Fuente = new System.Drawing.Font("Segoe UI", 9.5f);
            }

            return true;
        }

        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(Boolean tlBefore = false)
        {
            return true;
        }

        /// <summary>
        /// Makes the widget fill its parent before loading the tree; without a parent, only Dock is
        /// set.
        /// </summary>
        public bool _OnShow()
        {
            this.Dock = DockStyle.Fill;
            if (this.Parent != null)
            {
                this.Width = this.Parent.Width;
                this.Height = this.Parent.Height;
            }
            _CargarArbolFavoritos();
            return true;
        }

        /// <summary>
        /// When the global wc_usuario differs from the cached user's code, Usuario._This is swapped
        /// in, so the new user's favourites appear. The tree is then reloaded. If _oUsuario is
        /// null, no swap happens.
        /// </summary>
        public bool _OnRefresh()
        {
            if (_oUsuario!=null && _oUsuario._Codigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")))
            {
                _oUsuario = Usuario._This;
            }
            _CargarArbolFavoritos();
            return true;
        }

        /// <summary>
        /// Clears the tree, adds one root node whose text names the selection, adds children from
        /// the filtered favourites and expands everything. There are three cases. "FAVORITOS"
        /// filters on that module. Text of at least six characters containing "Menu50" is resolved
        /// by _ObtenerModuloMenu. Anything else filters on the stored text, so "VENTAS" gives the
        /// root "Favoritos VENTAS".
        /// </summary>
        public void _CargarArbolFavoritos()
        {
            List<Usuario.Favorito> lstFavoritos = null;
            // The tree font follows _Fuente on every load, so a changed font shows on the next
            // refresh.
            this.Font = _Fuente;
            string lcRaiz = string.Empty;

            //BUSCA AQUELLOS FAVORITOS QUE COINCIDEN CON EL MÓDULO SELECCIONADO
            //Agregar el nodo raiz
            Nodes.Clear();
            if (_Modulo == "FAVORITOS")
            {
                lstFavoritos = _Usuario._Favoritos.Where(x => x._Modulo == "FAVORITOS").ToList();
                lcRaiz = "Favoritos generales";
            }
            else if (_Modulo.Length >= 6 && _Modulo.IndexOf("Menu50") != -1)
            {
                string lcModulo = _ObtenerModuloMenu();
                lstFavoritos = _Usuario._Favoritos.Where(x => x._Modulo == lcModulo).ToList();
                if (lcModulo == "FAVORITOS")
                {
                    lcRaiz = "Favoritos generales";
                }
                else
                {
                    lcRaiz = "Favoritos " + lcModulo;
                }
            }
            else
            {
                string lcModulo = _Modulo;
                lstFavoritos = _Usuario._Favoritos.Where(x => x._Modulo == lcModulo).ToList();
                lcRaiz = "Favoritos " + lcModulo;
            }
            Nodes.Add(lcRaiz);
            Nodes[0].ImageIndex = ImageList.Images.IndexOfKey("favorito");
            Nodes[0].SelectedImageIndex = Nodes[0].ImageIndex;
            _AddNodosHijos(tNodeRaiz: Nodes[0], tlstFavoritos: lstFavoritos);
            this.ExpandAll();
        }

        /// <summary>
        /// Folders get the "carpeta" icon, and their nested _Favoritos are added beneath them
        /// recursively. Other entries get their own image when _Grafico names an existing file
        /// under the server's escritorio\grafics\favoritos folder, and the "favorito" icon
        /// otherwise. Each node's Tag holds its Usuario.Favorito for the double-click handler.
        /// </summary>
        private void _AddNodosHijos(System.Windows.Forms.TreeNode tNodeRaiz, List<Usuario.Favorito> tlstFavoritos = null)
        {
            foreach (Usuario.Favorito item in tlstFavoritos)
            {
                TreeNode tNodo = null;
                if (item._Tipo == Usuario.Favorito.TipoFavorito.Carpeta)
                {
                    tNodo = tNodeRaiz.Nodes.Add(item._Nombre);
                    tNodo.Tag = item;
                    tNodo.ImageIndex = ImageList.Images.IndexOfKey("carpeta");
                    tNodo.SelectedImageIndex = tNodo.ImageIndex;
                }
                else
                {
                    TreeNode wNodo = tNodeRaiz.Nodes.Add(item._Nombre);
                    wNodo.Tag = item;
                    if (string.IsNullOrWhiteSpace(item._Grafico))
                    {
                        wNodo.ImageIndex = ImageList.Images.IndexOfKey("favorito");
                        wNodo.SelectedImageIndex = wNodo.ImageIndex;
                    }
                    else
                    {
                        string lcPath = EW_GLOBAL._GetVariable("wc_iniservidor").ToString() + "\\escritorio\\grafics\\favoritos\\" + item._Grafico;
                        if (System.IO.File.Exists(lcPath))
                        {
                            Image img = Image.FromFile(lcPath);
                            // The custom image is added to the shared ImageList under its file
                            // name, and the node picks it up by that key.
                            ImageList.Images.Add(item._Grafico, img);
                            wNodo.ImageIndex = ImageList.Images.IndexOfKey(item._Grafico);
                            wNodo.SelectedImageIndex = wNodo.ImageIndex;
                        }
                        else
                        {
                            wNodo.ImageIndex = ImageList.Images.IndexOfKey("favorito");
                            wNodo.SelectedImageIndex = wNodo.ImageIndex;
                        }
                    }
                    // tNodo stays null for non-folder entries, so the recursion below runs only
                    // for folders.
                    tNodo = null;
                }
                if (tNodo != null)
                {
                    if (item._Favoritos.Count > 0)
                    {
                        _AddNodosHijos(tNodo, item._Favoritos);
                    }
                }
            }

        }

        /// <summary>
        /// Only left double-clicks act, and none when the tree sits two levels inside frmFavoritos.
        /// A tagged node with an action navigates to that action with the second argument true and
        /// stops. Otherwise the form name is tried with one argument and, if that returns false,
        /// again with true. The root node has no Tag, so double-clicking it does nothing.
        /// </summary>
        private void FavoritosTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (this.Parent != null && this.Parent.Parent != null && this.Parent.Parent.GetType().Name == typeof(frmFavoritos).Name)
                {
                    //está consultando la lista de favoritos
                }
                else
                {
                    if (e.Node.Tag != null)
                    {
                        Widgets.WidgetsNavigateClass loMenu50 = new Widgets.WidgetsNavigateClass();
                        string lcNombreFormul = ((Usuario.Favorito)e.Node.Tag)._Formul;
                        string lcAccion = ((Usuario.Favorito)e.Node.Tag)._Accion;
                        if (!string.IsNullOrWhiteSpace(lcAccion))
                        {
                            loMenu50._Navigate(lcAccion, true);
                            return;
                        }
                        if (!loMenu50._Navigate(lcNombreFormul))
                            loMenu50._Navigate(lcNombreFormul, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the upper-cased module of the first Menu50 widget whose _NombreID occurs in
        /// _Modulo. When none matches it returns "FAVORITOS", so the general favourites are shown.
        /// </summary>
        private string _ObtenerModuloMenu()
        {
            List<Control> lstWidgets = _ControladorDesktop._GetWidgets(new Menu50());
            foreach (Menu50 wMenu50 in lstWidgets)
            {
                if (_Modulo.IndexOf(wMenu50._NombreID) != -1)
                {
                    return wMenu50._Modulo.ToUpper();
                }
            }
            return "FAVORITOS";
        }

        /// <summary>
        /// Takes the desktop controller from the global wo_ControladorDesktop. With no identifier
        /// it reloads every FavoritosTreeView the controller holds; with one, only those whose
        /// _Modulo contains it. Nothing happens when there is no controller.
        /// </summary>
        public static void _RefrescarWidgetsFavoritos(string tcNombreID = "")
        {
            ControladorDesktop wController = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (wController != null)
            {
                List<Control> lstWidgets = wController._GetWidgets(new FavoritosTreeView());
                foreach (FavoritosTreeView wFav in lstWidgets)
                {
                    if (tcNombreID == "" || wFav._Modulo.IndexOf(tcNombreID) != -1)
                    {
                        wFav._OnRefresh();
                    }
                }
            }
        }
        #endregion
    }
}
