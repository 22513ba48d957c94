using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.interficies
{
    /// <summary>
    /// Interficie de los Objetos del tipo Stock
    /// </summary>
    public interface IStock
    {
        /// <summary>
        /// Addons asignadas a la clase Stock
        /// </summary>
        Dictionary<string, IStockExtension> _Addons { get; }
        /// <summary>
        /// Empresa origen de la consulta de Stoks
        /// </summary>
        string _Emp_Stock { get; }
        /// <summary>
        /// Hora de la consulta de Stock
        /// </summary>
        DateTime? _HoraConsulta { get; }

        /// <summary>
        /// Propiedad que indica si se suman los valores de solicitudes de material pendientes de el Stock 'Pendiente Servir'
        /// </summary>
        bool _SumarSolicitudMaterialPendiente { get; set; }

        /// <summary>
        /// Método de consulta de Stock
        /// </summary>
        void _GetStock();

        /// <summary>
        /// Regularisation delivery notes. Every detail flag defaults to false, so a call with no
        /// arguments returns the least broken-down result. Each flag adds a breakdown by warehouse,
        /// article, size or colour, as described for the methods below. The same flag rules apply
        /// to every stock query in this interface.
        /// </summary>
        DataTable _Albaranes_Regularizacion(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Retorna una instancia de un Objeto Stock con los mismos campos informados que el actual 
        /// </summary>
        /// <returns></returns>
        IStock _Clonar();

        /// <summary>
        /// Devuelve los depositos de compra. Una vez eliminada la tabla de depositos temporales
        /// estos dos SQLs se han unido.
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns></returns>
        DataTable _Depositos_Compras(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Devuelve los depositos de venta. Una vez eliminada la tabla de depositos temporales
        /// estos dos SQLs se han unido.
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns></returns>
        DataTable _Depositos_Ventas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Supplier returns, with the same four detail flags as the other stock queries.
        /// </summary>
        DataTable _Devoluciones_Prov(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Devuelve las existencias disponibles
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <param name="tcAlmacen">Se informará si se quiere hacer una consulta por un almacén determinado</param>
        /// <returns></returns>
        DataTable _Disponible(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false, string tcAlmacen = "");

        /// <summary>
        /// Entradas normales de albaranes, facturas y abonos de compra, y de albaranes y 
        /// pedidos de venta. Las tablas que contiene son los movimientos de stock en sí, como son:
        /// Albscomp, Facscomp, Abscomp, Albsven, Pedven.
        /// En el caso de los albaranes y facturas implica que el almacén desde el que se realiza la compra 
        /// sea del tipo 2 (Almacén físico).
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns></returns>
        DataTable _Entradas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Transferred receipts. This is the receipt counterpart of _Salidas_Traspasadas and takes
        /// the same detail flags.
        /// </summary>
        DataTable _Entradas_Traspasadas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Production receipts. It is paired with _Salida_Prod.
        /// </summary>
        DataTable _Entrada_Prod(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Entradas normales de albaranes, facturas y abonos de compra, y de albaranes y 
        /// pedidos de venta. Las tablas que contiene son los movimientos de stock en sí, como son:
        /// Albscomp, Facscomp, Abscomp, Albsven, Pedven.
        /// En el caso de los albaranes y facturas implica que el almacén desde el que se realiza la compra 
        /// sea del tipo 1 (Almacén de D.T. Entrada).
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns></returns>
        DataTable _Entrada_Trans(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Stock that is in production. An extension can adjust the query and its result through
        /// _ConsultarEnProduccio, called before and after.
        /// </summary>
        DataTable _En_Produccio(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Stock that is in transformation. Extensions hook in through _ConsultarEnTransformacion.
        /// </summary>
        DataTable _En_Transformacion(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Devuelve las existencias.
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns>Tabla con los resultados de la query</returns>
        DataTable _Existencias(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Devuelve el Stock inicial del articulo
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns>Tabla con los resultados de la query</returns>
        DataTable _Inicial(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Pedidos de compra normales, y albaranes de compra que obedecen a pedidos 
        /// normales de compra. Las tablas que contiene son los movimientos de stock en sí, como son:
        /// Pedcomp, Albscomp. En el caso de los albaranes estos no pueden haber sido creados a partir
        /// de otros albaranes en modo directo, con facturas de compra automáticas ni con facturas de stock
        /// ya que en estos casos existen albaranes eliminados (datos borrados en los albaranes.
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns>Tabla con los resultados de la query</returns>
        DataTable _Pedidos_Compra(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
	    /// Pedidos de venta normales, y albaranes de venta que obedecen a pedidos 
        /// normales de venta. Las tablas que contiene son los movimientos de stock en sí, como son:
        /// Pedidov, Albsven. En el caso de los albaranes estos no pueden haber sido creados y 
        /// a partir de otros como con albaranes automáticos en modo directo. 
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns>Tabla con los resultados de la query</returns>
        DataTable _Pedidos_Venta(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Stock pending production. Extensions hook in through _ConsultaPendentProduccio.
        /// </summary>
        DataTable _Pendent_Produccio(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Stock pending transformation. Extensions hook in through _ConsultaPendentTransformacion.
        /// </summary>
        DataTable _Pendent_Transformacion(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Stock forecast for transformation. Extensions hook in through
        /// _ConsultaPrevistoTransformacion.
        /// </summary>
        DataTable _Previsto_Transformacion(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Stock Pendiente Servir con los pedidos de cliente en estado inicial y totalmente reservado.
        /// Este nuevo stock solo se calculará con pedidos en estado inicial y totalmente reservado.
        /// </summary>
        /// <returns></returns>
        DataTable _PendienteServir();

        /// <summary>
        /// Regularisations, with the usual four detail flags.
        /// </summary>
        DataTable _Regularizaciones(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Salidas normales de albaranes, facturas y abonos de venta, y de albaranes y 
        /// pedidos de compra (estos últimos solo podrán ser proveedores generales o de tipo 1 (Almacén de D.T. Entrada)). 
        /// Las tablas que contiene son los movimientos de stock en sí, como son:
        /// Albsven, Facsven, Facsabv, Pedcomp, Albscomp. En el caso de los albaranes y facturas que
        /// implica que el almacén desde el que se realiza la compra sea del tipo 2 (Almacén físico).
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns>Tabla con los resultados de la query</returns>
        DataTable _Salidas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Transferred issues, the issue counterpart of _Entradas_Traspasadas.
        /// </summary>
        DataTable _Salidas_Traspasadas(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Salidas normales de albaranes, facturas y abonos de venta, y de albaranes y 
        /// pedidos de compra (estos últimos solo podrán ser proveedores generales o de tipo 1 (Almacén de D.T. Entrada)). 
        /// Las tablas que contiene son los movimientos de stock en sí, como son:
        /// Albsven, Facsven, Facsabv, Pedcomp, Albscomp. En el caso de los albaranes y facturas que
        /// implica que el almacén desde el que se realiza la compra sea del tipo 1 (Almacén de D.T. Entrada).
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns>Tabla con los resultados de la query</returns>
        DataTable _Salida_Prod(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Salidas normales de albaranes, facturas y abonos de venta, y de albaranes y 
        /// pedidos de compra (estos últimos solo podrán ser proveedores generales o de tipo 1 (Almacén de D.T. Entrada)). 
        /// Las tablas que contiene son los movimientos de stock en sí, como son:
        /// Albsven, Facsven, Facsabv, Pedcomp, Albscomp. En el caso de los albaranes y facturas que
        /// implica que el almacén desde el que se realiza la compra sea del tipo 1 (Almacén de D.T. Entrada).
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <returns>Tabla con los resultados de la query</returns>
        DataTable _Salida_Trans(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false);

        /// <summary>
        /// Devuelve las existencias virtuales.
        /// </summary>
        /// <param name="tlDetallAlamcen">si se indica true la query mostrara el detalle por Almacen</param>
        /// <param name="tlDetallArticulo">si se indica true la query mostrara el detalle por Articulo</param>
        /// <param name="tlDetallTalla">si se indica true la query mostrara el detalle por Talla</param>
        /// <param name="tlDetallColor">si se indica true la query mostrara el detalle por Color</param>
        /// <param name="tcAlmacen">Se informará si se quiere hacer una consulta por un almacén determinado</param>
        /// <returns></returns>
        DataTable _Virtual(bool tlDetallAlamcen = false, bool tlDetallArticulo = false, bool tlDetallTalla = false, bool tlDetallColor = false, string tcAlmacen = "");
    }

    /// <summary>
    /// Interficie de los objetos que extienden la clase stock.
    /// </summary>
    public interface IStockExtension
    {
        /// <summary>
        /// Propiedad que permite acceder al stock desde donde se haya conectado la extensión de la clase
        /// </summary>
        IStock _oStock { get; set; }
        #region Stock

            #region Pedidos de Venta
        /// <summary>
        /// Método para la consulta de pedidos de Venta
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="dataTablePedidos">DatTable de carga de pedidos</param>
        void _ConsultarPedVenta(TipoExecute teBeforeAfter, ref DataTable dataTablePedidos);

        /// <summary>
        /// Método para la consulta de pedidos de Venta
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="consultaSql">Consulta sql cargada en el Stock.</param>
        void _ConsultarPedVenta(TipoExecute teBeforeAfter, ref string consultaSql);

        #endregion // Pedidos de Venta

            #region Pedidos de Compra

        /// <summary>
        /// Método para la consulta de pedidos de Compra
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="dataTablePedidos">DatTable de carga de pedidos</param>
        void _ConsultarPedCompra(TipoExecute teBeforeAfter, ref DataTable dataTablePedidos);

        /// <summary>
        /// Método para la consulta de pedidos de Compra
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="consultaSql">Consulta sql cargada en el Stock.</param>
        void _ConsultarPedCompra(TipoExecute teBeforeAfter, ref string consultaSql);

            #endregion // Pedidos de Compra

            #region Pendiente de Producción

        /// <summary>
        /// Método para la consulta de pendiente de produción
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="consultaSql">Consulta sql cargada en el Stock.</param>
        void _ConsultaPendentProduccio(TipoExecute teBeforeAfter, ref string consultaSql);

        /// <summary>
        /// Método para la consulta de pendiente de produción
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="dataTableProduccion">Datatable de pendiente de produción.</param>
        void _ConsultaPendentProduccio(TipoExecute teBeforeAfter, ref DataTable dataTableProduccion);

            #endregion // Pendiente de Producción

            #region En Produccion

        /// <summary>
        /// Método para la consulta de "En producción"
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="consultaSql">Consulta sql cargada en el Stock.</param>
        void _ConsultarEnProduccio(TipoExecute teBeforeAfter, ref string consultaSql);

        /// <summary>
        /// Método para la consulta de "En producción"
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="dataTableProduccion"></param>
        void _ConsultarEnProduccio(TipoExecute teBeforeAfter, ref DataTable dataTableProduccion);

        #endregion // En Produccion

            #region Pendiente de Transformación

        /// <summary>
        /// Método para la consulta de Pendiente de transformación
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="consultaSql">Consulta sql cargada en el Stock.</param>
        void _ConsultaPendentTransformacion(TipoExecute teBeforeAfter, ref string consultaSql);

        /// <summary>
        /// Método para la consulta de "Padiente de transformación"
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="dataTableTransformacion"></param>
        void _ConsultaPendentTransformacion(TipoExecute teBeforeAfter, ref DataTable dataTableTransformacion);

            #endregion // Pendiente de Transformación

            #region Previsto de Transformacion

        /// <summary>
        /// Método para la consulta de "Previsto de Transformación"
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="consultaSql">Texto del Query sql</param>
        void _ConsultaPrevistoTransformacion(TipoExecute teBeforeAfter, ref string consultaSql);

        /// <summary>
        /// Método para la consulta de "Previsto de transformación"
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="dataTableTransformacion">DataTable de resultados.</param>
        void _ConsultaPrevistoTransformacion(TipoExecute teBeforeAfter, ref DataTable dataTableTransformacion);

            #endregion // Previsto de Transformación

            #region En Transformacion

        /// <summary>
        /// Método para la consulta de "En Transformacion"
        /// </summary>
        /// <param name="teBeforeAfter">Momento de la landuda de la extensión</param>
        /// <param name="consultaSql">Consulta sql de en transformación</param>
        void _ConsultarEnTransformacion(TipoExecute teBeforeAfter, ref string consultaSql);

        /// <summary>
        /// Método para la consulta de "En Transformacion"
        /// </summary>
        /// <param name="teBeforeAfter">Momento en el que tiene validez la extensión</param>
        /// <param name="dataTableTransformacion">DataTable de carga para en trasnformación.</param>
        void _ConsultarEnTransformacion(TipoExecute teBeforeAfter, ref DataTable dataTableTransformacion);
        #endregion // En Transformacion

            #region Stock Final

        /// <summary>
        /// Método para la agrupación final de los datos cargados en la consulta de Stock
        /// </summary>
        /// <param name="teBeforeAfter">Momento en el que tiene validez la extensión</param>
        /// <param name="dataTableStock">DataTable de carga de Datos.</param>
        void _Agrupar_Final(TipoExecute teBeforeAfter, ref DataTable dataTableStock);
        #endregion // Stock Final

            #region Consulta Stock

        /// <summary>
        /// Métedo para el evento relativo a la car
        /// </summary>
        /// <param name="teBeforeAfter">Momento en el que tiene validez la extensión</param>
        /// <param name="consultaSql">Consulta de físico/teórico preparada.</param>
        void _ConsultarStocks(TipoExecute teBeforeAfter, ref string consultaSql);

        /// <summary>
        /// Métedo para el evento relativo a la car
        /// </summary>
        /// <param name="teBeforeAfter">Momento en el que tiene validez la extensión</param>
        /// <param name="dataTableStock">Datos de consulta.</param>
        void _ConsultarStocks(TipoExecute teBeforeAfter, ref DataTable dataTableStock);

        /// <summary>
        /// Métedo para el evento relativo a la car
        /// </summary>
        /// <param name="teBeforeAfter">Momento en el que tiene validez la extensión</param>
        /// <param name="consultaSql"> Consulta de planificación preparada.</param>
        void _ConsultarStocks2(TipoExecute teBeforeAfter, ref string consultaSql);

        /// <summary>
        /// Métedo para el evento relativo a la car
        /// </summary>
        /// <param name="teBeforeAfter">Momento en el que tiene validez la extensión</param>
        /// <param name="dataTableStock">Datos de consulta.</param>
        void _ConsultarStocks2(TipoExecute teBeforeAfter, ref DataTable dataTableStock);

        #endregion // Consulta Stock

        #endregion // Stock
    }
}
