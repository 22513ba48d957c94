/*
 * Helpers that read the line held in _LinVenDetLotes._Lineas, giving its units still pending and
 * classifying it by its runtime type or the interfaces it implements.
 */
using brinoria.lote.Clases;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes : brinoria.formul.Forms.FormSatelite
    {
        /// <summary>
        /// Gives Unidades minus Servidas in every case, whatever _Traspasar_Unidades holds; for
        /// example, 10 units with 4 served gives 6.
        /// </summary>
        private Decimal _Obtener_Unidades_Totales_Documento()
        {
            if (_LinVenDetLotes._Lineas._Traspasar_Unidades != 0 && _LinVenDetLotes._Lineas._Unidades != 0)
                return _LinVenDetLotes._Lineas._Unidades - _LinVenDetLotes._Lineas._Servidas;

            return _LinVenDetLotes._Lineas._Unidades - _LinVenDetLotes._Lineas._Servidas;
        }

        /// <summary>
        /// True only when the line is one of these six purchase or sales line classes; any other
        /// type, or null, gives false.
        /// </summary>
        private bool EsDocumentoTraspaso()
        {
            return _LinVenDetLotes._Lineas is brinoria.docscompra.ewDocCompraLinDEPOSITO ||
                   _LinVenDetLotes._Lineas is brinoria.docscompra.ewDocCompraLinPEDIDO ||
                   _LinVenDetLotes._Lineas is brinoria.docscompra.ewDocCompraLinPROPUESTA ||
                   _LinVenDetLotes._Lineas is brinoria.docsven.obveVanLinDEPOSITO ||
                   _LinVenDetLotes._Lineas is brinoria.docsven.obveVanLinPED ||
                   _LinVenDetLotes._Lineas is brinoria.docsven.obveVanLinPRESUP;
        }

        /// <summary>
        /// True when the line implements either stock-line interface.
        /// </summary>
        private bool EsDocumentoStock()
        {
            return _LinVenDetLotes._Lineas is brinoria.interficies.IDocStockLinea ||
                   _LinVenDetLotes._Lineas is brinoria.interficies.IDocLineaFabricacion;
        }
    }
}
