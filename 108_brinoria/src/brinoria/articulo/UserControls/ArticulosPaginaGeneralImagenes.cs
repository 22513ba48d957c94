/*
 * A page of the article maintenance screen that shows and edits the article's images. The
 * constructor wires the control events, stores the maintained record and its form, then sets the
 * folder where picked image files go and shows only one of two interfaces: a single image with a
 * file picker when _lTorbetro is set, or the image gallery otherwise. _Binding ties the image
 * control's _RutaElemento to the record's _Imagen, and a file picked later is written back to the
 * record only while entering or editing. The image control's first load event triggers _Binding
 * and then stops listening.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.txtbox.UserControls;
using System.IO;
using brinoria.txtbox;
using brinoria.objetos.UserControls;
using static brinoria.formul.UserControls.PaginaManteBase;
using brinoria.images;
using brinoria.@global;

namespace brinoria.articulo.UserControls
{
    public partial class ArticulosPaginaGeneralImagenes : PaginaManteBase, ITabMante
    {
        public Articulo _oArticulo
        {
            get
            {
                // A null _ewMante gives null; a record that is not an Articulo throws
                // InvalidCastException.
                return (Articulo)_ewMante;
            }
        }

        public string _Articulo
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        public ArticulosPaginaGeneralImagenes()
        {
            InitializeComponent();
        }

        public ArticulosPaginaGeneralImagenes(ewMante toArticulo, brinoria.formul.FormBase loForm = null) : this()
        {
            if (!this.DesignMode)
            {
                // Handlers are attached before _ewMante is set; they only read it when fired
                // later.
                eventosControles();

                _ewMante     = toArticulo;
                _oForm       = loForm;

                // Constructor de variables.
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // Convert.ToString turns a null variable into an empty string, which takes the
            // temp-path fallback.
            string lcPath = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();

            if (string.IsNullOrWhiteSpace(lcPath))
            {
                lcPath = System.IO.Path.GetTempPath().TrimEnd();
            }

            // No separator is inserted, so lcPath must end with one; GetTempPath's result does,
            // e.g. a temp folder "…\Temp\" gives "…\Temp\COMUNES\FOTOS\".
            SelFicheroImagen._PathDestino = lcPath + @"COMUNES\FOTOS\";
            ewImagenDefault.Image = brinoria.images.Properties.Resources.picture_no_available;

            // Only one interface is visible: the single image with file picker when _lTorbetro,
            // otherwise the gallery filling the panel.
            if (base._lTorbetro)
            {
                // Si es Torbetro ocultamos la interfaz de imágenes, dado que no soportan galeria
                ewImageMante.Visible = false;
                ewpanelImagenesArticulo.Visible = true;
            }
            else
            {
                ewpanelImagenesArticulo.Visible = false;
                ewImageMante.Visible = true;
                ewImageMante.Dock = DockStyle.Fill;
            }

            // Uses the primary screen, not the one holding the form; at a height of 768, ewpanel2
            // goes from 415 to 330.
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
            {
                ewpanel2.Height -= 85;
                ewImageMante.Height -= 85;
            }
        }

        #region Eventos y Funciones

        protected override void eventosControles()
        {
            SelFicheroImagen._Evento_Seleccion_Realizada += SelFicheroImagen__Evento_Seleccion_Realizada;
            imgImagenesArticulo._Imgen_Cargada += imgImagenesArticulo__Imgen_Cargada;
        }

        /// <summary>
        /// Unsubscribing first makes this bind only on the first load with a non-null sender; a
        /// null sender leaves the handler attached.
        /// </summary>
        private void imgImagenesArticulo__Imgen_Cargada(object sender, EventArgs e)
        {
            if (sender != null)
            {
                imgImagenesArticulo._Imgen_Cargada -= imgImagenesArticulo__Imgen_Cargada;

                _Binding();
            }
        }

        /// <summary>
        /// The path is shown right away, but it reaches the record only when entering a new one or
        /// editing; DataBindings[0] is the _RutaElemento binding, so _Binding must have run before
        /// a selection.
        /// </summary>
        private void SelFicheroImagen__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            if (sender != null && sender != null)
            {
                imgImagenesArticulo._RutaElemento = tcRuta;
                switch (_ewMante._Estado)
                {
                    case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    case ewMante._EstadosMantenimiento.EditandoRegistro:
                        imgImagenesArticulo.DataBindings[0].WriteValue();
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// The same flag locks both the file picker and the gallery.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            SelFicheroImagen._ReadOnly = llReadOnlyPaginas;
            ewImageMante._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // Set before the binding is read, so the control knows which article the path belongs
            // to.
            imgImagenesArticulo._CodigoArticulo = _ewMante._Codigo;

            // The binding is added only on the first call; later calls just re-read _Imagen into
            // the control.
            if (imgImagenesArticulo.DataBindings["_RutaElemento"] != null)
                imgImagenesArticulo.DataBindings[0].ReadValue();
            else
                imgImagenesArticulo.DataBindings.Add("_RutaElemento", _ewMante, "_Imagen", true);

            // ¿Tiene imágenes TORBETRO? Habilitar o no.
            if (!_lTorbetro)
            {
                ewImagenDefault.Visible = false;
                ewImageMante._Imagenes = _oArticulo._Imagenes;
                return;
            }
            // The placeholder shows only when the article has no image path.
            ewImagenDefault.Visible = String.IsNullOrEmpty(_oArticulo._Imagen);
            // Shows only the name part, e.g. "…\FOTOS\a.jpg" gives "a.jpg"; a null path gives
            // null.
            SelFicheroImagen._SafeFileName = Path.GetFileName(imgImagenesArticulo._RutaElemento);
        }
    }
}
