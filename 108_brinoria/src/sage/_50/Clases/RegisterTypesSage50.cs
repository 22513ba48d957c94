/*
 * Fills the shared DependencyInjector singleton with interface-to-implementation bindings, so
 * other code can resolve data-access classes and extension handlers by interface. Unkeyed
 * registrations bind one implementation per interface. Keyed registrations bind several
 * implementations of the same interface (IComprasExtendidas, IVentasExtendidas,
 * IArticulosExtendidos, IStockExt, ITraspasosExtendidos), each under the name of a
 * FuncionalidadExtendida member, so a caller picks the handler for a given document kind and
 * series, lot or assembly feature. These bindings exist only after RegisterTypes has run.
 */
using CallaBex.S50.Addons;
using CallaBex.S50.Addons.DataAccess;
using CallaBex.S50.Modelos.DataAccess.Clases;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.NuevoEjercicio.DataAccess;
using CallaBex.S50.NuevoEjercicio.Interficies;
using Brinoria.contabilidad.DataAccess.Clases;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.articulo.DataAccess;
using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.cliente.DataAccess;
using brinoria.contabilidad.DataAccess;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.functions.DataAccess;
using brinoria.@global;
using brinoria.@global.DataAccess;
using brinoria.@global.DataAccess.Interfaces;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.listados.DataAccess;
using brinoria.o365.Clases;
using brinoria.serie;
using brinoria.serie.DataAccess.Clases;
using brinoria.serie.DataAccess.Interfaces;
using brinoria.usuario.DataAccess;
using brinoria.docsven.DataAccess;
using enumerations = brinoria.enumerations;

namespace sage._50.Clases
{
    /// <summary>
    /// Implements IRegisterTypes and keeps no state of its own; all of its work is the side effect
    /// of RegisterTypes on DependencyInjector.Instance.
    /// </summary>
    public class RegisterTypesSage50 : IRegisterTypes
    {
        /// <summary>
        /// Virtual so a derived registrar can override it; an override that does not call this base
        /// method leaves every binding below unregistered.
        /// </summary>
        public virtual void RegisterTypes()
        {
            DependencyInjector.Instance.Register<IAddonsDA, AddonsDA>();
            DependencyInjector.Instance.Register<IAddDataBaseReportCommandDA, AddDataBaseReportCommandDA>();
            DependencyInjector.Instance.Register<ILicenciasDA, LicenciasDA>();
            // The namespace-qualified type fixes which BaseDA is bound, whatever the imported
            // namespaces contain.
            DependencyInjector.Instance.Register<IBaseDA, brinoria.ewbase.DataAccess.BaseDA>();
            DependencyInjector.Instance.Register<IDatosSeleccionMultipleDA, DatosSeleccionMultipleDA>();
            DependencyInjector.Instance.Register<ISerieDocStockInicialDA, SerieDocStockInicialDA>();
            DependencyInjector.Instance.Register<IDiccionariosLoaderDA, DiccionariosLoaderDA>();
            DependencyInjector.Instance.Register<INotificacionRepository, NotificacionRepository>();
            DependencyInjector.Instance.Register<ICopiaSeguridadDA, CopiaSeguridadDA>();
            DependencyInjector.Instance.Register<IListadosIvaDA, ListadosIvaDA>();
            DependencyInjector.Instance.Register<ICamposAdiBienesDA, CamposAdiBienesDA>();
            DependencyInjector.Instance.Register<ILibroBaseDA, LibroBaseDA>();
            DependencyInjector.Instance.Register<IModeloFiscalLibrosBaseDA, ModeloFiscalLibrosBaseDA>();
            DependencyInjector.Instance.Register<IComisionesVendedorCobrosDA, ComisionesVendedorCobrosDA>();
            DependencyInjector.Instance.Register<IRenumeracionIvaDA, RenumeracionIvaDA>();
            DependencyInjector.Instance.Register<IRegistroIvaRenumerableDA, RegistroIvaRenumerableDA>();
            DependencyInjector.Instance.Register<ILineaAsientoPredefinidoDA, LineaAsientoPredefinidoDA>();
            // Qualified like BaseDA above, so this binding always points at the article
            // EtiquetasDA.
            DependencyInjector.Instance.Register<IEtiquetasDA, brinoria.articulo.DataAccess.EtiquetasDA>();
            DependencyInjector.Instance.Register<IUltimosCostesDA, UltimosCostesDA>();
            DependencyInjector.Instance.Register<IArticulosDA, ArticulosDA>();
            // Customer labels use their own interface and the cliente namespace, separate from the
            // article labels above.
            DependencyInjector.Instance.Register<IEtiquetasClienteDA, brinoria.cliente.DataAccess.EtiquetasClienteDA>();
            DependencyInjector.Instance.Register<ICtrlgruposDA, CtrlgruposDA>();
            DependencyInjector.Instance.Register<IGruposEmpDA, GruposEmpDA>();
            DependencyInjector.Instance.Register<ICobrosEnMetalicoDA, CobrosEnMetalicoDA>();
            DependencyInjector.Instance.Register<IO365Factory, O365Factory>();
            DependencyInjector.Instance.Register<ILotesConfigDA, LotesConfigDA>();
            DependencyInjector.Instance.Register<IDocsAutoFacturaDA, DocsAutoFacturaDA>();
            // A single type argument registers Divisa under its own type rather than behind an
            // interface.
            DependencyInjector.Instance.Register<brinoria.ewbase.Divisa>();

            // Registers the addon registrar type like any other service; nothing here calls it.
            DependencyInjector.Instance.Register<IRegisterTypesAddon, RegisterTypesAddon>();

            #region Compras normales

            // The key is the enum member's name as a string, for example "AlbaranCompraSeries". A
            // caller must resolve with the same string, so renaming an enum member changes the key
            // and breaks lookups that use the old name.
            DependencyInjector.Instance.Register<IComprasExtendidas, SerieDocCompra>(enumerations.FuncionalidadExtendida.AlbaranCompraSeries.ToString());
            DependencyInjector.Instance.Register<IComprasExtendidas, MontajeDocCompra>(enumerations.FuncionalidadExtendida.AlbaranCompraMontajes.ToString());
            DependencyInjector.Instance.Register<IComprasExtendidas, LoteDocCompra>(enumerations.FuncionalidadExtendida.AlbaranCompraLotes.ToString());
            #endregion

            #region Compras en depositos

            // Deposit purchases have their own series and lot classes, but the assembly key below
            // reuses the plain MontajeDocCompra class.
            DependencyInjector.Instance.Register<IComprasExtendidas, SerieDocCompraDeposito>(enumerations.FuncionalidadExtendida.DepositoCompraSeries.ToString());
            // The same MontajeDocCompra type is bound under two keys, DepositoCompraMontajes here
            // and AlbaranCompraMontajes above.
            DependencyInjector.Instance.Register<IComprasExtendidas, MontajeDocCompra>(enumerations.FuncionalidadExtendida.DepositoCompraMontajes.ToString());
            DependencyInjector.Instance.Register<IComprasExtendidas, LoteDocCompraDeposito>(enumerations.FuncionalidadExtendida.DepositoCompraLotes.ToString());
            #endregion

            #region Ventas normales

            // Sales follow the purchase pattern: three keyed IVentasExtendidas handlers for
            // series, assemblies and lots.
            DependencyInjector.Instance.Register<IVentasExtendidas, SerieDocVenta>(enumerations.FuncionalidadExtendida.AlbaranVentaSeries.ToString());
            DependencyInjector.Instance.Register<IVentasExtendidas, MontajeDocVenta>(enumerations.FuncionalidadExtendida.AlbaranVentaMontajes.ToString());
            DependencyInjector.Instance.Register<IVentasExtendidas, LoteDocVenta>(enumerations.FuncionalidadExtendida.AlbaranVentaLotes.ToString());
            #endregion

            #region Ventas en depositos

            // Unlike purchases, sales deposits get a deposit-specific class for assemblies as well
            // as for series and lots.
            DependencyInjector.Instance.Register<IVentasExtendidas, SerieDocVentaDeposito>(enumerations.FuncionalidadExtendida.DepositoVentaSeries.ToString());
            DependencyInjector.Instance.Register<IVentasExtendidas, MontajeDocVentaDeposito>(enumerations.FuncionalidadExtendida.DepositoVentaMontajes.ToString());
            DependencyInjector.Instance.Register<IVentasExtendidas, LoteDocVentaDeposito>(enumerations.FuncionalidadExtendida.DepositoVentaLotes.ToString());
            #endregion

            #region Presupuestos de venta

            // Sales budgets register only an assembly handler; no series or lot key exists for
            // them here.
            DependencyInjector.Instance.Register<IVentasExtendidas, MontajeDocVentaPresupuesto>(enumerations.FuncionalidadExtendida.PresupuestoVentaMontajes.ToString());
            #endregion

            #region Artículos series/lotes/montajes

            // Article-level handlers use the same three-feature split, keyed under the Articulo*
            // members.
            DependencyInjector.Instance.Register<IArticulosExtendidos, Serie>(enumerations.FuncionalidadExtendida.ArticuloSeries.ToString());
            DependencyInjector.Instance.Register<IArticulosExtendidos, Montaje>(enumerations.FuncionalidadExtendida.ArticuloMontajes.ToString());
            DependencyInjector.Instance.Register<IArticulosExtendidos, Lote>(enumerations.FuncionalidadExtendida.ArticuloLotes.ToString());
            #endregion

            // Plain unkeyed bindings placed between the keyed groups; their position in the
            // sequence has no effect on lookups.
            DependencyInjector.Instance.Register<IUsuarioDA, UsuarioDA>();
            DependencyInjector.Instance.Register<IFamiliaDA, FamiliaDA>();
            DependencyInjector.Instance.Register<ISubFamiliaDA, SubFamiliaDA>();

            #region Artículos series/lotes/montajes

            // Stock operations share IStockExt and are told apart only by key: regularisation,
            // transfer, inventory and opening stock, each split by feature.
            DependencyInjector.Instance.Register<IStockExt, SerieDocStockRegulari>(enumerations.FuncionalidadExtendida.RegularizacionStockSeries.ToString());
            DependencyInjector.Instance.Register<IStockExt, MontajeDocStockRegulari>(enumerations.FuncionalidadExtendida.RegularizacionStockMontajes.ToString());
            DependencyInjector.Instance.Register<IStockExt, LoteDocStockRegulari>(enumerations.FuncionalidadExtendida.RegularizacionStockLotes.ToString());

            DependencyInjector.Instance.Register<IStockExt, SerieDocStockTraspaso>(enumerations.FuncionalidadExtendida.TraspasoStockSeries.ToString());
            DependencyInjector.Instance.Register<IStockExt, MontajeDocStockTraspaso>(enumerations.FuncionalidadExtendida.TraspasoStockMontajes.ToString());
            DependencyInjector.Instance.Register<IStockExt, LoteDocStockTraspaso>(enumerations.FuncionalidadExtendida.TraspasoStockLotes.ToString());

            // Inventory registers series and lots only, so resolving an inventory assembly key
            // finds no binding here.
            DependencyInjector.Instance.Register<IStockExt, SerieDocStockInventario>(enumerations.FuncionalidadExtendida.InventarioStockSeries.ToString());
            DependencyInjector.Instance.Register<IStockExt, LoteDocStockInventario>(enumerations.FuncionalidadExtendida.InventarioStockLotes.ToString());

            DependencyInjector.Instance.Register<IStockExt, SerieDocStockInicial>(enumerations.FuncionalidadExtendida.StockInicialSeries.ToString());
            DependencyInjector.Instance.Register<IStockExt, MontajeDocStockInicial>(enumerations.FuncionalidadExtendida.StockInicialMontajes.ToString());
            // The opening-stock lots key binds LoteDocStockINI, a name that breaks the pattern of
            // the series and assembly entries above it.
            DependencyInjector.Instance.Register<IStockExt, LoteDocStockINI>(enumerations.FuncionalidadExtendida.StockInicialLotes.ToString());

            #endregion Artículos series/lotes/montajes

            #region Traspasos entre depositos o plataformas

            // Transfer handlers are registered per source document and feature, and the coverage
            // is uneven: lots have order and budget keys, series have "ParaNoSeriados" keys, and
            // each combination must be listed explicitly.
            DependencyInjector.Instance.Register<ITraspasosExtendidos, SerieTraspasoDepVenta>(enumerations.FuncionalidadExtendida.TraspasoDepositoVentaSeries.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, MontajeTraspasoDepVenta>(enumerations.FuncionalidadExtendida.TraspasoDepositoVentaMontajes.ToString());
            // This series handler is keyed for transfers into non-serialised sales documents, a
            // case separate from the deposit transfers.
            DependencyInjector.Instance.Register<ITraspasosExtendidos, SerieTraspasoNoSeriadosVenta>(enumerations.FuncionalidadExtendida.TraspasoVentaSeriesParaNoSeriados.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, MontajeTraspasoVenta>(enumerations.FuncionalidadExtendida.TraspasoVentaMontajes.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, LoteTraspasoDepVenta>(enumerations.FuncionalidadExtendida.TraspasoDepositoVentaLotes.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, LoteTraspasoPedVenta>(enumerations.FuncionalidadExtendida.TraspasoPedidoVentaLotes.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, LoteTraspasoPresuVenta>(enumerations.FuncionalidadExtendida.TraspasoPresupuestoVentaLotes.ToString());
            // Purchase-side lot transfers are keyed per source document (budget, order, deposit,
            // delivery note), mirroring the sales lot keys above.
            DependencyInjector.Instance.Register<ITraspasosExtendidos, LoteTraspasoPropuCompra>(enumerations.FuncionalidadExtendida.TraspasoPresupuestoCompraLotes.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, LoteTraspasoPedCompra>(enumerations.FuncionalidadExtendida.TraspasoPedidoCompraLotes.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, LoteTraspasoDepCompra>(enumerations.FuncionalidadExtendida.TraspasoDepositoCompraLotes.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, LoteTraspasoAlbCompra>(enumerations.FuncionalidadExtendida.TraspasoAlbaranCompraLotes.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, SerieTraspasoNoSeriadosCompra>(enumerations.FuncionalidadExtendida.TraspasoCompraSeriesParaNoSeriados.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, SerieTraspasoDepCompra>(enumerations.FuncionalidadExtendida.TraspasoDepositoCompraSeries.ToString());
            DependencyInjector.Instance.Register<ITraspasosExtendidos, SerieTraspasoAlbCompra>(enumerations.FuncionalidadExtendida.TraspasoAlbaranCompraSeries.ToString());

            #endregion Traspasos entre depositos o plataformas

            // Last unkeyed binding, for the fiscal-year data access.
            DependencyInjector.Instance.Register<IEjercicioDA, EjercicioDA>();
        }
    }
}
