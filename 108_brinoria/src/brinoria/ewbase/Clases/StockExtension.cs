/*
 * Provides a default implementation of IStockExtension whose hooks all have empty bodies. Each
 * stock query (stocks, production, transformations, purchase and sales orders, final grouping) has
 * a hook taking the SQL text and one taking the resulting DataTable, both with a TipoExecute
 * marking before or after, so calling any of them leaves the ref argument exactly as it was
 * passed.
 */
using System.Data;

using brinoria.interficies;
namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Only the purchase and sales order hooks are virtual, so a subclass can change those by
    /// overriding; the other hooks can only be hidden with new.
    /// </summary>
    public class StockExtension : IStockExtension
    {
        #region Campos propiedades

        /// <summary>
        /// The stock object the extension is attached to; none of the shown methods read it.
        /// </summary>
        public brinoria.interficies.IStock _oStock { get; set; }
        #endregion 
        /// <summary>
        /// The empty body leaves dataTableStock unchanged, whatever stage teBeforeAfter indicates.
        /// </summary>
        public void _Agrupar_Final(brinoria.interficies.TipoExecute teBeforeAfter, ref DataTable dataTableStock)
        {}

        #region Consultas
        #region Otras formas de obtener propio en producción

        public void _ConsultaPendentProduccio(brinoria.interficies.TipoExecute teBeforeAfter, ref string consultaSql)
        { }


        public void _ConsultaPendentProduccio(brinoria.interficies.TipoExecute teBeforeAfter,
                                                  ref  DataTable dataTableProduccion)
        {
        }
        #endregion

        #region Produccion



        public void _ConsultarEnProduccio(
        brinoria.interficies.TipoExecute teBeforeAfter, ref string consultaSql)
        { }


        public void _ConsultarEnProduccio(brinoria.interficies.TipoExecute teBeforeAfter,
        ref  DataTable dataTableProduccion)
        { }

        #endregion

        #region Transfromaciones
        public void _ConsultaPendentTransformacion(brinoria.interficies.TipoExecute teBeforeAfter,
                                                                        ref string consultaSql)
        {
        }



        public void _ConsultaPendentTransformacion(brinoria.interficies.TipoExecute teBeforeAfter,
      ref DataTable dataTableTransformacion)
        { }


        public void _ConsultaPrevistoTransformacion(brinoria.interficies.TipoExecute teBeforeAfter,
                                                                      ref string consultaSql)
        {
        }



        public void _ConsultaPrevistoTransformacion(brinoria.interficies.TipoExecute teBeforeAfter,
      ref DataTable dataTableTransformacion)
        { }


        public void _ConsultarEnTransformacion(brinoria.interficies.TipoExecute teBeforeAfter,
                                                                      ref string consultaSql)
        { }


        public void _ConsultarEnTransformacion(brinoria.interficies.TipoExecute teBeforeAfter,
      ref DataTable dataTableTransformacion)
        { }
        #endregion


        #region PedCompra
        /// <summary>
        /// Virtual and empty, so an override receives the purchase order table by ref and can
        /// change or replace it before or after the query, as teBeforeAfter indicates.
        /// </summary>
        public virtual void _ConsultarPedCompra(brinoria.interficies.TipoExecute teBeforeAfter,
        ref DataTable dataTablePedidos)
        {


        }

        public virtual void _ConsultarPedCompra(brinoria.interficies.TipoExecute teBeforeAfter,
ref string consultaSql)
        {


        }


        #endregion



        #region PedVenta
        /// <summary>
        /// The sales order counterpart of the purchase order hooks, also virtual with an empty
        /// body.
        /// </summary>
        public virtual void _ConsultarPedVenta(brinoria.interficies.TipoExecute teBeforeAfter,
ref DataTable dataTablePedidos)
        {


        }

        public virtual void _ConsultarPedVenta(brinoria.interficies.TipoExecute teBeforeAfter,
ref string consultaSql)
        {


        }

        #endregion

        /// <summary>
        /// Both _ConsultarStocks and _ConsultarStocks2 return the SQL text and table exactly as
        /// received.
        /// </summary>
        public void _ConsultarStocks(brinoria.interficies.TipoExecute teBeforeAfter, ref string consultaSql)
        {

        }

        public void _ConsultarStocks(brinoria.interficies.TipoExecute teBeforeAfter, ref DataTable dataTableStock)
        {}

        public void _ConsultarStocks2(brinoria.interficies.TipoExecute teBeforeAfter, ref string consultaSql)
        {

        }

        public void _ConsultarStocks2(brinoria.interficies.TipoExecute teBeforeAfter, ref DataTable dataTableStock)
        {}
        #endregion
    }

}
