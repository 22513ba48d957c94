/*
 * A tab page of the article maintenance form that shows an extended name and remarks in two
 * multiline text boxes and per-language definitions in the mtgIdiomas grid. The parameterized
 * constructor stores the maintenance object and form, then attaches the grid to the article's
 * _Idiomas collection. _Binding links the text boxes to _NombreAmpliado and _Observacion on
 * _ewMante, and _BloquearControles switches everything between editable and read-only.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.articulo.UserControls
{
    public partial class ArticulosPaginaGeneralDefiniciones : PaginaManteBase, ITabMante
    {
        public Articulo _oArticulo { get { return (Articulo)_ewMante; } }
        public string _Articulo { get { return this._ewMante._Codigo; } }

        public ArticulosPaginaGeneralDefiniciones()
        {
            InitializeComponent();
        }

        public ArticulosPaginaGeneralDefiniciones(ewMante toArticulo, FormBase loForm = null)
        {
            InitializeComponent();
            // Runtime setup runs only outside the designer, where no maintenance object exists.
            if (!this.DesignMode)
            {
                eventosControles();
                this._ewMante = toArticulo;
                this._oForm = loForm;
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            var loIdiomas = _oArticulo._Idiomas;
            // An already attached grid is kept, so the grid is assigned only once.
            if (loIdiomas._Grid == null)
            {
                loIdiomas._Grid = mtgIdiomas;
            }
            mtgIdiomas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        protected override void eventosControles()
        {

        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewtxtObservacion.ReadOnly = llReadOnlyPaginas;
            ewtxtNombreAmpliado.ReadOnly = llReadOnlyPaginas;
            mtgIdiomas.ReadOnly = llReadOnlyPaginas;
            
            // The _Nombre column stays read-only even when the page is unlocked.
            if (mtgIdiomas.Columns.Count > 0 && mtgIdiomas.Columns.Contains("_Nombre"))
            {
                mtgIdiomas.Columns["_Nombre"].ReadOnly = true;
            }
        }

        public override void _Binding()
        {
            // On repeated calls the existing binding is refreshed from the object instead of
            // adding a second Text binding, which would throw.
            if (ewtxtObservacion.DataBindings["Text"] != null)
                ewtxtObservacion.DataBindings[0].ReadValue();
            else
                this.ewtxtObservacion.DataBindings.Add("Text", _ewMante, "_Observacion", true);

            if (ewtxtNombreAmpliado.DataBindings["Text"] != null)
                ewtxtNombreAmpliado.DataBindings[0].ReadValue();
            else
                this.ewtxtNombreAmpliado.DataBindings.Add("Text", _ewMante, "_NombreAmpliado", true);

            // The value is unused; only reading the property matters.
            var _Idiomas = _oArticulo._Idiomas; //Esto es para que cargue idiomas         
        }
    }
}
