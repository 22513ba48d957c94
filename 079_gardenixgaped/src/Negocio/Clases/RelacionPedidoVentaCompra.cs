/*
 * Picks supplier references for a document line from the configured purchase-order relations, and
 * narrows them to one supplier code. RelacionPedidoVentaCompra walks the configured relations in
 * order, builds the Relacion subclass matching each one's type, and stops at the first that yields
 * references. Each Relacion filters the article's references by size and colour, loads their
 * suppliers, then passes the list to an IBusquedaProveedor chosen from the relation's search
 * option; subclasses replace that choice for some options. When several references remain,
 * _ObtenerProveedor lets the user pick through a selector form.
 */
using ConfigRelacion = gardenix.gaped.Negocio.Clases.GAPedConfig.ConfigRelaciones.ConfigRelacion;
using gardenix.gaped.Negocio.Enums;
using gardenix.gaped.Negocio.Interficies;
using gardenix.gaped.Visual.Forms;
using brinoria.articulo;
using static brinoria.docsven.Docsven;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.gaped.Negocio.Clases
{
    public class RelacionPedidoVentaCompra
    {
        /// <summary>
        /// Overwritten on every loop pass in _ObtenerReferenciasProveedores, so afterwards it holds
        /// the relation that produced the result, or the last configured one if none did; with no
        /// configured relations it keeps its previous value.
        /// </summary>
        private Relacion _oRelacion;
        internal Relacion _Relacion { get { return _oRelacion; } private set { _oRelacion = value; } }
        public object _Documento;

        /// <summary>
        /// Returns the first non-empty list produced by a configured relation. If none succeeds,
        /// the result is the empty list from the last relation, or the initial empty list when
        /// nothing is configured.
        /// </summary>
        public List<Articulo.Referencias.Referencia> _ObtenerReferenciasProveedores(IDocumentLinea toLin)
        {
            List<Articulo.Referencias.Referencia> loListaReferencias = new List<Articulo.Referencias.Referencia>();

            foreach (ConfigRelacion toConfig in GAPED._GAPedConfig._RelacionPedidosCompra.ToList())
            {
                switch (toConfig._Tipo)
                {
                    case TipoRelacion.Reutilizar:
                        _Relacion = new RelacionReutilizar(toConfig);
                        break;
                    case TipoRelacion.Crearlineas:
                        _Relacion = new RelacionCrearlineas(toConfig);
                        break;
                    // Any type other than Reutilizar and Crearlineas, including GenerarPedidos,
                    // ends up here.
                    default:
                        _Relacion = new RelacionGenerarPedidos(toConfig);
                        break;
                }
                loListaReferencias = _Relacion._ObtenerReferenciasProveedores(toLin);
                if (loListaReferencias.Count > 0)
                    return loListaReferencias;
            }
            return loListaReferencias;
        }
        /// <summary>
        /// With no references the result is an empty string. With exactly one, that reference's
        /// supplier is used. With more, the user chooses in a dialog and whatever supplier the form
        /// reports is returned.
        /// </summary>
        public string _ObtenerProveedor(IDocumentLinea toLin)
        {
            string lsProv = string.Empty;
            List<Articulo.Referencias.Referencia> loRefs = _ObtenerReferenciasProveedores(toLin);
            if (loRefs.Count > 1)
            {
                // Sale lines already carry a loaded article, so it is reused; any other line gets
                // an Articulo built from its article code.
                frmSelectorProveedor lofrm = new frmSelectorProveedor() { _Articulo = ((toLin is IDocVentaLin) ? (toLin as IDocVentaLin)._oArticulo : new Articulo(toLin._Articulo)), _Talla = toLin._Talla, _Color = toLin._Color, _Referencias = loRefs };
                lofrm._ShowDialog();
                lsProv = lofrm._ProveedorSeleccionado;
            }
            else if (loRefs.Count == 1)
                lsProv = loRefs[0]._Proveedor;
            return lsProv;
        }
    }

    /// <summary>
    /// Only MejorFechaReposicion differs from the base mapping: it uses a search that also receives
    /// the current document line.
    /// </summary>
    class RelacionReutilizar : Relacion
    {
        public RelacionReutilizar() : base(TipoRelacion.Reutilizar) { }
        public RelacionReutilizar(ConfigRelacion toConfig) : base(toConfig) { }

        protected override IBusquedaProveedor _ObtenerAccion()
        {
            IBusquedaProveedor loAccion;
            switch (_OpcionSeleccionada)
            {
                case OpcionesBusquedaProveedor.MejorFechaReposicion:
                    // _LineaDocumento is set by the line-based overload of
                    // _ObtenerReferenciasProveedores before this method runs.
                    loAccion = new BuscarMejorFechaReposicionReutilizar(_LineaDocumento);
                    break;
                default:
                    loAccion = base._ObtenerAccion();
                    break;
            }
            return loAccion;
        }
    }
    class RelacionCrearlineas : Relacion
    {
        public RelacionCrearlineas() : base(TipoRelacion.Crearlineas) { }
        public RelacionCrearlineas(ConfigRelacion toConfig) : base(toConfig) { }

        protected override IBusquedaProveedor _ObtenerAccion()
        {
            IBusquedaProveedor loAccion;
            switch (_OpcionSeleccionada)
            {
                case OpcionesBusquedaProveedor.MejorFechaReposicion:
                    loAccion = new BuscarMejorFechaReposicionCrearlineas(_LineaDocumento);
                    break;
                default:
                    loAccion = base._ObtenerAccion();
                    break;
            }
            return loAccion;
        }
    }
    /// <summary>
    /// Both Preguntar and PreguntarProveedorFijo use the fixed-supplier prompt with the globally
    /// configured supplier, so the base Preguntar action is never reached for those two values
    /// here.
    /// </summary>
    class RelacionGenerarPedidos : Relacion
    {
        public RelacionGenerarPedidos() : base(TipoRelacion.GenerarPedidos) { }
        public RelacionGenerarPedidos(ConfigRelacion toConfig) : base(toConfig) { }
        protected override IBusquedaProveedor _ObtenerAccion()
        {
            IBusquedaProveedor loAccion;
            switch (_OpcionSeleccionada)
            {
                case OpcionesBusquedaProveedor.PreguntarProveedorFijo:
                case OpcionesBusquedaProveedor.Preguntar:
                    loAccion = new BuscarPreguntarProveedorFijo(GAPED._GAPedConfig._ProveedorFijo);
                    break;
                default:
                    loAccion = base._ObtenerAccion();
                    break;
            }
            return loAccion;
        }
    }
    /// <summary>
    /// Shared search pipeline. The configuration and type are fixed at construction; only the
    /// current document line changes between calls.
    /// </summary>
    abstract class Relacion : IRelacion
    {
        private ConfigRelacion _oTipoRel;
        private readonly TipoRelacion _oTipo;
        private IDocumentLinea _oLineaDocumento;
        public IDocumentLinea _LineaDocumento { get { return _oLineaDocumento; } set { _oLineaDocumento = value; } }
        public ConfigRelacion _Configuracion { get { return _oTipoRel; } }
        public TipoRelacion _TipoRelacion { get { return _oTipo; } }
        protected OpcionesBusquedaProveedor _OpcionSeleccionada { get { return _oTipoRel._OpcionSeleccionada; } }
        /// <summary>
        /// Stores the line before delegating so that subclass actions created in _ObtenerAccion can
        /// use it. The temporary Articulo is disposed once the list is built.
        /// </summary>
        public virtual List<Articulo.Referencias.Referencia> _ObtenerReferenciasProveedores(IDocumentLinea toLin)
        {
            using (Articulo loArticulo = new Articulo(toLin._Articulo))
            {
                _LineaDocumento = toLin;
                return _ObtenerReferenciasProveedores(loArticulo, toLin._Talla, toLin._Color);
            }
        }
        /// <summary>
        /// Size and colour are trimmed and compared exactly. The filter applies only when a size is
        /// given: for example, size " 42 " and colour "" keep only references with size "42" and a
        /// blank colour. With an empty size, colour is ignored and every reference is kept.
        /// </summary>
        public virtual List<Articulo.Referencias.Referencia> _ObtenerReferenciasProveedores(Articulo toArticulo, string tcTalla = "", string tcColor = "")
        {
            tcTalla = tcTalla.Trim();
            tcColor = tcColor.Trim();

            List<Articulo.Referencias.Referencia> loLstRef = toArticulo._Referencias._Items.ToList();

            if (!string.IsNullOrEmpty(tcTalla))
            {
                loLstRef = loLstRef.Where(loRef => loRef._Talla.Trim().Equals(tcTalla.Trim()) && loRef._Color.Trim().Equals(tcColor.Trim())).ToList();
            }

            // An empty list is returned as is, with no action created and no suppliers loaded.
            if (loLstRef.Count > 0)
            {
                IBusquedaProveedor loAccion = _ObtenerAccion();
                // Loads every candidate's supplier before the action runs, so strategies compare
                // loaded supplier data.
                ActualizarInformacionDeLasInstanciasDeProveedores(loLstRef);
                loLstRef = loAccion._ObtenerReferenciasProveedores(loLstRef);
            }
            return loLstRef;
        }

        private void ActualizarInformacionDeLasInstanciasDeProveedores(List<Articulo.Referencias.Referencia> listaReferencias)
        {
            listaReferencias.ForEach(r => r._oProveedor._Load());
        }

        /// <summary>
        /// Default mapping used by the subclasses. Preguntar, PreguntarProveedorFijo and any
        /// unlisted value fall through to asking the user.
        /// </summary>
        protected virtual IBusquedaProveedor _ObtenerAccion()
        {
            IBusquedaProveedor loAccion;
            switch (_OpcionSeleccionada)
            {
                case OpcionesBusquedaProveedor.MejorPrecio:
                    loAccion = new BuscarMejorPrecio();
                    break;
                case OpcionesBusquedaProveedor.MejorFechaReposicion:
                    loAccion = new BuscarMejorFechaReposicion();
                    break;
                case OpcionesBusquedaProveedor.Predeterminado:
                    loAccion = new PredeterminadoAction();
                    break;
                case OpcionesBusquedaProveedor.UltimaCompra:
                    loAccion = new BuscarUltimaCompra();
                    break;
                default:
                    loAccion = new Preguntar();
                    break;
            }

            return loAccion;
        }

        /// <summary>
        /// Looks up the configuration for this type in the global purchase-relation settings.
        /// </summary>
        public Relacion(TipoRelacion toTipo)
        {
            this._oTipo = toTipo;
            this._oTipoRel = GAPED._GAPedConfig._RelacionPedidosCompra._GetConfigByTipo(toTipo);
        }
        /// <summary>
        /// The type comes from the given configuration, so the two always agree.
        /// </summary>
        public Relacion(ConfigRelacion toConfig)
        {
            this._oTipo = toConfig._Tipo;
            this._oTipoRel = toConfig;
        }
    }
}
