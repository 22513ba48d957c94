/*
 * Sets up the article tab for lots and traceability and keeps its controls in sync with the
 * article. The constructor shows or hides the sections; `_Binding` ties the controls to article
 * properties. `_BloquearControles` and the `CambioArtPeso` observer both call `setEnabledPeso`,
 * which keeps the "sale by weight" option consistent with the article's weight. `_lReadOnly` is
 * the state they share: `_BloquearControles` must set it before `setEnabledPeso` reads it.
 */
using System;
using brinoria.articulo.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.ewbase;
using System.Windows.Forms;
using brinoria.objetos.UserControls;

namespace brinoria.articulo.UserControls
{
    // ============================================================
    // ArticulosPaginaModulosTraza: pestaña del artículo dedicada
    // a la trazabilidad (partidas/categorías/fitoges).
    // ============================================================
    public partial class ArticulosPaginaModulosTraza : PaginaManteBase, ITabMante, IObserver<CambioArtPeso>
    {
        /// <summary>
        /// Last read-only flag given to `_BloquearControles`; while true, `setEnabledPeso` keeps
        /// the weight checkbox disabled whatever the weight.
        /// </summary>
        private bool _lReadOnly;
        public Articulo _oArticulo => (Articulo)_ewMante;
        public string _Articulo => _ewMante._Codigo;

        /// <summary>
        /// Read once per instance from the global variable "wl_LotFito"; it decides whether the
        /// Fitoges and category sections are shown and locked.
        /// </summary>
        protected bool _lFitoSanitario = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_LotFito"));

        #region Constructores
        public ArticulosPaginaModulosTraza()
        {
            InitializeComponent();
        }

        public ArticulosPaginaModulosTraza(ewMante toArticulo, FormBase loForm = null)
        {
            InitializeComponent();
            // In the designer only the controls are built; the article, form and visibility setup
            // are skipped.
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toArticulo;
                _oForm = loForm;
                constructorVarios();
            }
        }
        #endregion

        #region Rutinas
        private void constructorVarios()
        {
            // Outside `_lTorbetro`, the title is `_cDefLote` with its first letter upper-cased,
            // e.g. "lote" becomes "Lote".
            this.ewPanelModulosTrazabilidad._Titulo = this._lTorbetro ? "Partidas" : string.Format("{0}{1}", this._cDefLote.Substring(0, 1).ToUpper(), this._cDefLote.Substring(1));
            this.ewchkLoteSoloPeso.Visible = !_lTorbetro;

            // Trazabilidad FITOGES — BASADO EN FLAG
            this.ewFlowPanelTrazabilidadFitoges.Visible = !_lTorbetro && _lFitoSanitario;

            // Trazabilidad CATEGORIAS
            this.ewFlowPanelTrazabilidadCategorias.Visible = !_lTorbetro && _lFitoSanitario;

            #region Trazabilidad categorias
            if (!_lTorbetro && _lFitoSanitario)
            {
                var categorias = this._oArticulo._Categorias;
                // The grid is only attached if the category collection has none yet, so an
                // existing grid is not replaced.
                if (categorias._Grid == null)
                    categorias._Grid = this.mtgCategorias;

                // Looks up the columns by name, so "_Categoria" and "_Nombre" must exist once the
                // grid is attached.
                mtgCategorias._Grid.Columns["_Categoria"].Width = 100;
                mtgCategorias._Grid.Columns["_Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            #endregion

        }

        protected override void eventosControles()
        {
        }

        private void setEnabledPeso()
        {
            if (_lReadOnly)
            {
                ewchkLoteSoloPeso.Enabled = false;
                return;
            }

            // Sale by weight can only be chosen when the article's weight is above zero.
            ewchkLoteSoloPeso.Enabled = _oArticulo._Peso > decimal.Zero;

            // If the weight has dropped to zero while the box is checked, the article and the
            // checkbox are both cleared. For example, a weight of 0 with `_SoloPeso` true ends
            // with both false.
            if (ewchkLoteSoloPeso.Checked && _oArticulo._Peso == decimal.Zero)
            {
                _oArticulo._SoloPeso = false;
                ewchkLoteSoloPeso.Checked = false;
            }
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            setEnabledPeso();
            this.txtLoteFechaAlta.Enabled = !llReadOnlyPaginas;
            this.txtDiasCaducidad.Enabled = !llReadOnlyPaginas;

            if (_lFitoSanitario)
            {
                ewtxtLoteRegistro.Enabled = !llReadOnlyPaginas;
                ewtxtLoteFitoges.Enabled = !llReadOnlyPaginas;
                mtgCategorias._ReadOnly = llReadOnlyPaginas;
            }
        }
        #endregion

        #region Binding

        public override void _Binding()
        {
            var categorias = this._oArticulo._Categorias;

            this.bindearControlPropiedadMante(ewchkLoteSoloPeso, _ewMante, "Checked", "_SoloPeso");
            // Runs right after binding so that a loaded `_SoloPeso` value is checked against the
            // current weight.
            setEnabledPeso();

            this.bindearControlPropiedadMante(txtLoteFechaAlta, _ewMante, "Value", "_LoteAlta");
            txtLoteFechaAlta.AllowsFormatEmpty = false;

            this.bindearControlPropiedadMante(txtDiasCaducidad, this._ewMante, "Value", "_Garantia");

            // Trazabilidad FITOGES

            bindearControlPropiedadMante(ewtxtLoteRegistro, _ewMante, "Text", "_LoteRegistro");
            bindearControlPropiedadMante(ewtxtLoteFitoges, _ewMante, "Text", "_LoteFitoges");
        }

        #endregion


        /// <summary>
        /// Called when the article's weight changes; it re-evaluates the weight checkbox.
        /// </summary>
        public void OnNext(CambioArtPeso toCambioArtPeso) => setEnabledPeso();

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }
    }
}
