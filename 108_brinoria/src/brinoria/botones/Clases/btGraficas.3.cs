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
    }
}
