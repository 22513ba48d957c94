// Written from its caller (botones/Clases/btBusquedaRapidaPrecios.cs), modelled on
// docventatpv/Forms/frmUltimosPreciosArticulo.cs: the quick price lookup, the sale price of the
// articles to a customer, in a size and colour when the caller gives them, over the listing
// Preufast (its discounts applied and VAT shown as the lists of the counter show it), printable.
using brinoria.formul.Forms;
using brinoria.listados.Listados;
using System.Collections.Generic;
using System.Data;

namespace brinoria.tpv.Forms
{
    public class frmPreufast : FormSalirClienteArticulo
    {
        private string _cTalla = string.Empty;
        private string _cColor = string.Empty;
        private string _cArticuloTallaColor = string.Empty;

        public frmPreufast()
        {
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _Pantalla = "PREUFAST";
            _FiltrarCliente = true;
            _FiltrarArticulo = true;
            Text = "Búsqueda rápida de precios";
        }

        public frmPreufast(string cliente, string articulo, string talla, string color) : this()
        {
            _Cliente = cliente;
            _Articulo = articulo;
            _cTalla = talla;
            _cColor = color;
            _cArticuloTallaColor = articulo;
        }

        protected override void _Cargar_Datos()
        {
            base._Cargar_Datos();
            _Refrescar_Datos();
        }

        protected override void OnRefrescarClick()
        {
            _Refrescar_Datos();
        }

        /// <summary>
        /// Runs the listing for the customer and, when set, the article; the size and colour the
        /// caller gave apply only to the article they came with.
        /// </summary>
        private void _Refrescar_Datos()
        {
            Dictionary<string, object> loFiltros = new Dictionary<string, object>();
            loFiltros.Add("ClienteUnico", _Cliente);
            if (!string.IsNullOrWhiteSpace(_Articulo))
            {
                loFiltros.Add("ArticuloUnico", _Articulo);
                if (_Articulo == _cArticuloTallaColor)
                {
                    loFiltros.Add("TallaUnico", _cTalla);
                    loFiltros.Add("ColorUnico", _cColor);
                }
            }
            if (!string.IsNullOrWhiteSpace(_Divisa))
                loFiltros.Add("DivisaPrecio", _Divisa);

            Dictionary<string, object> loOpciones = new Dictionary<string, object>();
            loOpciones.Add("CargarIva", _ConfiguracionIvaIncluido());

            _Listado = new Preufast();
            DataTable ldtDatos = _Listado._Execute(loFiltros, loOpciones);
            _GridDataSource = _Listado;

            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Titulo", Text.ToUpper());
            btImprimir1._DataTable = ldtDatos.DefaultView.ToTable(false, _Listado._ReportColumns.ToArray());
        }
    }
}
