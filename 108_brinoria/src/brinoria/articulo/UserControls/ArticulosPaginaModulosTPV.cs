/*
 * The TPV options page of the article screen, holding one check box bound to the article's
 * _Juntar_en_Ventas. The constructor stores the record and form and reads the user's access level
 * for ARTICULO. _BloquearControles enables the box only while entering or editing, when the
 * article is neither weighed nor sized and coloured, and when access is Completo. It also clears
 * the flag for such articles when the matching module is on. _Binding adds the binding once and
 * re-reads it afterwards.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.db;
using brinoria.cliente;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.objetos.UserControls;
using static System.ComponentModel.Design.ObjectSelectorEditor;
using brinoria.@global;

namespace brinoria.articulo.UserControls
{
    public partial class ArticulosPaginaModulosTPV : PaginaManteBase, ITabMante
    {
        public Articulo _oArticulo
        {
            get
            {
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

        /// <summary>
        /// Stays Completo when the page is built with the parameterless constructor.
        /// </summary>
        private _TiposAccesosPantalla _oTipoAcceso = _TiposAccesosPantalla.Completo;

        public ArticulosPaginaModulosTPV()
        {
            InitializeComponent();
        }

        public ArticulosPaginaModulosTPV(ewMante toArticulo, brinoria.formul.FormBase loForm = null) : this()
        {
            if (!this.DesignMode)
            {
                eventosControles();

                _ewMante     = toArticulo;
                _oForm       = loForm;

                // Constructor de variables.
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            _oTipoAcceso = usuario.Usuario._This._Acceso("ARTICULO", true);
        }

        #region Eventos y Funciones

        /// <summary>
        /// No handlers are needed here; the override exists to satisfy the base page.
        /// </summary>
        protected override void eventosControles()
        {
        }

        #endregion

        /// <summary>
        /// The argument is not read; states not listed here leave Enabled unchanged.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                {
                    // The clearing depends on the module flags, but the enabling below does not:
                    // with _Con_Peso true and _lPeso false, the flag keeps its value yet the box
                    // is disabled.
                    if ((_lPeso && _oArticulo._Con_Peso) || (_lTalCol && _oArticulo._Con_TallasyColores))
                    {
                        ewchkAgruparArticulo.Checked = false;
                        _oArticulo._Juntar_en_Ventas = false;                        
                    }
                    
                    // Any restricted access level leaves the box read-only even when editing.
                    ewchkAgruparArticulo.Enabled = !_oArticulo._Con_Peso && !_oArticulo._Con_TallasyColores && _oTipoAcceso == _TiposAccesosPantalla.Completo;
                    break;
                }
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                {
                    ewchkAgruparArticulo.Enabled = false;

                    break;
                }
            }
        }

        /// <summary>
        /// A second call only refreshes the box from the record, so bindings never pile up.
        /// </summary>
        public override void _Binding()
        {
            /****************************************************************************
             * Binding Obligatorio que realizar.
             * 1. Checked por propiedad "_Juntar_en_Ventas" -> ewchkAgruparArticulo;
             * 
             * */
            if (ewchkAgruparArticulo.DataBindings["Checked"] != null) // Control de falta del Binding
                ewchkAgruparArticulo.DataBindings[0].ReadValue();
            else
                ewchkAgruparArticulo.DataBindings.Add("Checked", _ewMante, "_Juntar_en_Ventas", true);

        }
    }
}
