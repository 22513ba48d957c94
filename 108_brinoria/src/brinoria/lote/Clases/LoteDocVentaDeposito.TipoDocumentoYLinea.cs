using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
    {
        /// <summary>
        /// Negative units make the line an inbound document.
        /// </summary>
        protected override bool _Es_Documento_Entrada()
        {
            return this._Es_Documento_Devolucion_Deposito();
        }
        protected override bool _Es_Documento_Devolucion_Deposito()
        {
            return _oDocLin._Unidades < 0;
        }
        protected override string _Obtener_Nombre_Articulo()
        {
            return _oDocLin._Definicion;
        }
        protected override decimal _Get_Unidades_Linea()
        {
            // Units 10 with served 4 leaves 6 pending.
            return _oDocLin._Unidades - _oDocLin._Servidas;
        }
        protected override decimal _Get_Peso_Linea()
        {
            // Prorates the line weight to the pending units only when some units are served and
            // some remain, and only when the units are not zero. For example, weight 30 with units
            // 10 and served 4 gives 30 * 6 / 10 = 18. Otherwise the whole weight is returned.
            if (_oDocLin._Servidas != 0 && (_oDocLin._Unidades - _oDocLin._Servidas) != 0 && _oDocLin._Unidades != 0)
            {
                return _oDocLin._Peso * (_oDocLin._Unidades - _oDocLin._Servidas) / _oDocLin._Unidades;
            }
            return _oDocLin._Peso;
        }

        #region ILinVenDetOperable Members
        public bool _Delete(string tcLote, IDocumentLinea toLinea)
        {
            return true;
        }
        public bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }
        #endregion ILinVenDetOperable Members
    }
}
