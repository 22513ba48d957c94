using brinoria.config;
using brinoria.controller.db;
using brinoria.controller.db.critgroup;
using brinoria.datagrid;
using brinoria.excepciones;
using brinoria.interficies;
using brinoria.lote.Atg_helpers;
using brinoria.lote.Barcode;
using brinoria.lote.Clases.Infoarticulo;
using brinoria.lote.Clases.STC_Comentario;
using brinoria.lote.Comun;
using brinoria.lote.Configuraciones.atg;
using brinoria.lote.Conversor;
using brinoria.lote.Informes;
using brinoria.lote.NumSeries;
using brinoria.lote.Rapid;
using brinoria.lote.Semaforo;
using brinoria.popup.ParcelasValidas;
using brinoria.popup.SeleccionadorDirParcelas;
using brinoria.recomendaciones;
using brinoria.recomendaciones.Clases.Articulos;
using brinoria.recomendaciones.Clases.DocLote;
using brinoria.recomendaciones.Interficies;
using brinoria.ScriptComponents;
using brinoria.ScriptComponents.RegistrosContables;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockTraspaso : Lote, IStockExt, ILinVenDetOperable
    {        

        /// <summary>
        /// Override that lets the stock logic skip stock control for transfer documents. The answer
        /// comes from the batch settings, so it reflects whatever those settings hold when called.
        /// </summary>
        public override bool _Desactivar_Control_Stock()
        {
            // Returns the _SinMov_Ltalbtr batch setting as it stands.
            return _oLotesConfig._SinMov_Ltalbtr;
        }
    }
}
