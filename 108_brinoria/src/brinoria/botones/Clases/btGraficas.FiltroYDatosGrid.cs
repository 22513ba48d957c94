using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using brinoria.docsven.UserControls;
using brinoria.docscompra.UserControls;
using brinoria.listados.Clases;

namespace brinoria.botones.Clases
{
    public partial class btGraficas : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Busca el grid de artículos dentro del formulario
        /// </summary>
        private void buscarGridDocumentos()
        {
            // FindForm returns null while the button is not yet hosted on a form; then nothing is
            // searched and the grid fields keep their previous values.
            Form oFrmPadre = this.FindForm();

            if (oFrmPadre != null)
            {
                // Buscar grid de ventas
                var oControles = oFrmPadre.Controls.Find("gridArtDocVenta", true);

                if (oControles.Length > 0)
                {
                    // The search includes nested child controls; only the first match is used.
                    _oGridArt = (gridArtDocVenta)oControles[0];
                    _lGridPresente = true;
                    _eTipoGrid = eTipoGrid.Ventas;
                }

                // Buscar grid de compras
                oControles = null;
                // This search runs even when a sales grid was found, so if both grids exist the
                // purchase grid and Compras type overwrite the sales ones.
                oControles = oFrmPadre.Controls.Find("gridArtDocCompra", true);

                if (oControles.Length > 0)
                {
                    _oGridArt = (gridArtDocCompra)oControles[0];
                    _lGridPresente = true;
                    _eTipoGrid = eTipoGrid.Compras;
                }
            }
        }

        /// <summary>
        /// Método de control para establecer un filtro visual
        /// </summary>
        private void CtrlMethod_Establecer_Filtro(string tcNombreFiltro, string tcValor)
        {
            // An empty value or a blank filter name does nothing, so no existing filter is changed
            // or cleared.
            if (!String.IsNullOrWhiteSpace(tcNombreFiltro) && !String.IsNullOrEmpty(tcValor))
            {
                ConfiguradorFiltroVisual loConfigFiltro = new ConfiguradorFiltroVisual();
                loConfigFiltro._Unico = tcValor;
                _SetDefaultValues(tcNombreFiltro, loConfigFiltro);
            }
        }

        /// <summary>
        /// Método de control para obtener del documento el dato del campo indicado: los de la
        /// cabecera (cliente, proveedor, vendedor, almacén, obra, serie, ruta) o los
        /// del artículo de la línea seleccionada (artículo, marca, familia, subfamilia). Devuelve si
        /// hay dato.
        /// </summary>
        private bool CtrlMethod_Obtener_Datos(eCampos teCampo, ref string tcContenido)
        {
            tcContenido = "";
            object loCabecera = ValorPropiedad(_oDocumento, "_Cabecera");
            object loValor = null;
            switch (teCampo)
            {
                case eCampos.Cliente: loValor = ValorPropiedad(loCabecera, "_Cliente"); break;
                case eCampos.Proveedor: loValor = ValorPropiedad(loCabecera, "_Proveedor"); break;
                case eCampos.Vendedor: loValor = ValorPropiedad(loCabecera, "_Vendedor"); break;
                case eCampos.Almacen: loValor = ValorPropiedad(loCabecera, "_Almacen"); break;
                case eCampos.Obra: loValor = ValorPropiedad(loCabecera, "_Obra"); break;
                case eCampos.Letra: loValor = ValorPropiedad(_oDocumento, "_Letra"); break;
                case eCampos.Ruta: loValor = ValorPropiedad(loCabecera, "_Ruta"); break;
                default:
                    // Article fields come from the line selected in the articles grid.
                    string lcArticulo = "";
                    if (_lGridPresente && _oGridArt._Grid.CurrentRow != null)
                        lcArticulo = Convert.ToString(ValorPropiedad(((dynamic)_oDocumento)._Lineas[_oGridArt._Grid.CurrentRow.Index], "_Articulo"));
                    if (string.IsNullOrWhiteSpace(lcArticulo))
                        break;
                    if (teCampo == eCampos.Articulo)
                        loValor = lcArticulo;
                    else
                    {
                        brinoria.articulo.Articulo loArticulo = new brinoria.articulo.Articulo(lcArticulo);
                        loValor = loArticulo._Campo(teCampo == eCampos.Marca ? "marca" : teCampo == eCampos.Familia ? "familia" : "subfamilia");
                    }
                    break;
            }
            tcContenido = Convert.ToString(loValor)?.Trim() ?? "";
            return !string.IsNullOrWhiteSpace(tcContenido);
        }

        /// <summary>
        /// Value of a public property, or null when the object or the property is missing (the
        /// documents of sales and purchases do not carry the same fields).
        /// </summary>
        private static object ValorPropiedad(object toObjeto, string tcPropiedad)
        {
            if (toObjeto == null) return null;
            System.Reflection.PropertyInfo loProp = toObjeto.GetType().GetProperty(tcPropiedad);
            return loProp == null ? null : loProp.GetValue(toObjeto, null);
        }
    }
}
