/*
 * Wraps a sales or purchase document for a transfer operation and updates the order line it came
 * from. OperacionTraspaso reads the document dynamically, builds one OperacionTraspasoLinea per
 * document line, and links each principal escandallo line to the detail lines that share its
 * _IdGrupo. Callers then read lines by index through bounds-checked queries.
 * ActualizadorDocumentoRelacionado adds an Incremento to the matching row of D_PRECOM for
 * purchases or D_PRESUV for sales, but only for order lines that carry a document number. The
 * frmTraspaso part declares the grid column identifiers and the working-unit codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.functions;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>
    {
        //Configuración Grid TRASPASO
        public enum NomColsLinea
        {
            /// <summary>
            /// Values follow declaration order from 0, so inserting or reordering a member shifts
            /// the integer value of every later member.
            /// </summary>
            _Articulo,
            _Definicion,
            _Unidades,
            _Servidas,
            _Traspasar_Unidades,
            _ImporteTraspaso,
            _TraspasarLinea,
            _Linea,
            _Importe,
            _ImporteIVA,
            _ImporteDivisa,
            _TipoIva,
            _Talla,
            _Color,
            _Peso,
            _Traspasar_Peso,
            _Cajas,
            _Traspasar_Cajas,
            _RatioPesoUnidades,
            _RatioUnidadesCaja,
            _CajaServ,
            _UdsTrabajo,
            _TraspasoMaximoCajas,
            _Serie,
            _Agrupacion,
            _AlbaranVenta,
            _Localizacion,
            _ExcesoTraspaso,
            _TraspasoMaximoUnidades,
            _RestoUnidades,
        };

        /// <summary>
        /// Explicit values 0 to 3, so reordering the members here does not change their numbers.
        /// </summary>
        private enum UnidadesTrabajo
        {
            unidades = 0,
            peso = 1,
            cajas = 2,
            ninguna = 3,
        };  
    }
    /// <summary>
    /// Built from a document, and every query afterwards works on the line wrappers built at
    /// construction or by SetFechaTraspaso.
    /// </summary>
    public class OperacionTraspaso
    {
        /// <summary>
        /// Position i holds the wrapper of the i-th document line as enumerated in
        /// InicializarLineasTraspaso.
        /// </summary>
        internal OperacionTraspasoLinea[] _Lineas;
        private brinoria.docsven.eTipoDocumento tipoDocumentoOrigen;
        private brinoria.@global.eTipoDocumentoGeneral tipoDocumentoGeneral;

        public bool EsUnaCompra => tipoDocumentoGeneral == brinoria.@global.eTipoDocumentoGeneral.Compras;
        public bool EsUnaVenta => tipoDocumentoGeneral == brinoria.@global.eTipoDocumentoGeneral.Ventas;

        /// <summary>
        /// Set to true by ConfigurarEscandallos when at least one line is an escandallo; it gates
        /// _ObtenerLineasPrincipales and _ObtenerLineasDetalle.
        /// </summary>
        private bool contieneEscandallos = false;

        /// <summary>
        /// Declared dynamic, so _TipoDocumentoGeneral, _TipoDocumento and _Lineas are resolved at
        /// runtime, and a document without them fails only when first accessed.
        /// </summary>
        private readonly dynamic _oDocumento;

        public brinoria.docsven.eTipoDocumento TipoDocumentoOrigen => tipoDocumentoOrigen;
        public brinoria.@global.eTipoDocumentoGeneral TipoDocumentoGeneral => tipoDocumentoGeneral;

        /// <summary>
        /// Read once per instance from the global "wo_lotesConfig" value; it decides whether
        /// changing the date rebuilds the lines.
        /// </summary>
        private readonly bool _instalacionConLotes = ((brinoria.@global.LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesConfig"))._ModuloLotes;
        private DateTime _fechaTraspaso = DateTime.Today;

        /// <summary>
        /// Private, so an instance can only be created with a document.
        /// </summary>
        private OperacionTraspaso() { }

        public OperacionTraspaso(object toDocumento)
        {
            // Stored before configuration because ConfigurarOperacionTraspaso reads it straight
            // away.
            _oDocumento = toDocumento;
            ConfigurarOperacionTraspaso();
        }

        private void ConfigurarOperacionTraspaso()
        {
            tipoDocumentoGeneral = (brinoria.@global.eTipoDocumentoGeneral)_oDocumento._TipoDocumentoGeneral;
            tipoDocumentoOrigen = (brinoria.docsven.eTipoDocumento)_oDocumento._TipoDocumento;
            // Runs after both document types are stored, and each line wrapper is given this
            // instance.
            InicializarLineasTraspaso();
        }

        private void InicializarLineasTraspaso()
        {
            // The array is sized from the document's line count, so indexes here match the
            // document's line order.
            _Lineas = new OperacionTraspasoLinea[_oDocumento._Lineas.Count];
            var index = 0;
            foreach (brinoria.interficies.IDocumentLinea linea in _oDocumento._Lineas)
            {
                _Lineas[index] = new OperacionTraspasoLinea(this, linea, index);
                index++;
            }
            ConfigurarEscandallos();
        }

        private void ConfigurarEscandallos()
        {
            // Only escandallo lines take part; other lines keep no principal/detail link.
            var lineasConEscandallos = _Lineas.Where(loEle => loEle._EsUnEscandallo).ToList();

            if (lineasConEscandallos.Any())
            {
                contieneEscandallos = true;
                var lineasPrincipales = lineasConEscandallos.Where(loEle => loEle._EsPrincipal).ToList();
                var lineasDetalle = lineasConEscandallos.Where(loEle => loEle._EsDetalle).ToList();

                foreach (var principal in lineasPrincipales)
                {
                    // Grouping is by _IdGrupo: a principal with group 5 gets only the detail lines
                    // whose group is also 5, and details with no matching principal get no parent.
                    principal._LineasDetalle = lineasDetalle.Where(loEle => loEle._IdGrupo == principal._IdGrupo)
                                                             .ToList();
                    // Sets the back reference so each detail line knows its principal.
                    principal._LineasDetalle.ToList().ForEach(loEle => loEle._ParentLine = principal);
                }
            }
        }

        private bool IndiceAccesoInvalido(int tnIndex) => tnIndex < 0 || tnIndex >= _Lineas.Count();

        /// <summary>
        /// Like the other index queries, an out-of-range index gives false instead of an exception.
        /// </summary>
        public bool _EsUnMontaje(int tnIndex)
        {
            if (IndiceAccesoInvalido(tnIndex))
                return false;

            return _Lineas[tnIndex]._EsUnMontaje && _Lineas[tnIndex]._EsPrincipal;
        }

        public bool _TieneLineasDetalle(int tnIndex)
        {
            if (IndiceAccesoInvalido(tnIndex))
                return false;

            return _Lineas[tnIndex]._EsPrincipal;
        }

        public bool _EsUnEscandallo(int tnIndex)
        {
            if (IndiceAccesoInvalido(tnIndex))
                return false;

            return _Lineas[tnIndex]._EsUnEscandallo && _Lineas[tnIndex]._EsPrincipal;
        }

        /// <summary>
        /// Unlike its neighbours it has no bounds check, so a bad index throws
        /// IndexOutOfRangeException from the array.
        /// </summary>
        public List<OperacionTraspasoLinea> _ObtenerDetalle(int tnIndex)
        {
            if (_Lineas[tnIndex]._EsPrincipal)
                return _Lineas[tnIndex]._LineasDetalle;
            return new List<OperacionTraspasoLinea>();
        }

        /// <summary>
        /// Throws on a bad index, while the boolean queries return false.
        /// </summary>
        public velnetor.Stock.TipoCalculo _GetTipoCalculoStockDeLaLinea(int tnIndexFila)
        {
            if (IndiceAccesoInvalido(tnIndexFila))
                throw new IndexOutOfRangeException();
            return _Lineas[tnIndexFila]._GetTipoCalculoStock();
        }

        /// <summary>
        /// A bad index reads as null, and a write to a bad index is silently ignored.
        /// </summary>
        public OperacionTraspasoLinea this[int tnIndexFila]
        {
            get => IndiceAccesoInvalido(tnIndexFila) ? null : _Lineas[tnIndexFila];
            set
            {
                if (!IndiceAccesoInvalido(tnIndexFila))
                    _Lineas[tnIndexFila] = value;
            }
        }

        public bool _ContieneLineasConDetalle()
        {
            return contieneEscandallos;
        }

        /// <summary>
        /// Empty unless some line was flagged as an escandallo when the lines were built.
        /// </summary>
        public List<OperacionTraspasoLinea> _ObtenerLineasPrincipales()
        {
            if (_ContieneLineasConDetalle())
                return _Lineas.Where(loLinea => loLinea._EsPrincipal).ToList();
            return new List<OperacionTraspasoLinea>();
        }

        public List<OperacionTraspasoLinea> _ObtenerLineasDetalle()
        {
            if (_ContieneLineasConDetalle())
                return _Lineas.Where(loLinea => loLinea._EsDetalle).ToList();
            return new List<OperacionTraspasoLinea>();
        }

        public DateTime GetFechaTraspaso()
        {
            return _fechaTraspaso;
        }

        /// <summary>
        /// With the lots module on, every line wrapper is rebuilt from the document, which replaces
        /// wrappers assigned through the indexer.
        /// </summary>
        public void SetFechaTraspaso(DateTime fecha)
        {
            _fechaTraspaso = fecha;
            if (_instalacionConLotes)
                InicializarLineasTraspaso();
        }

        /// <summary>
        /// The using block calls Dispose even if Execute throws.
        /// </summary>
        public void ActualizarDocumentoRelacionado(brinoria.interficies.IDocumentLinea linea, ActualizadorDocumentoRelacionado.Incremento incremento)
        {
            using (var actualizadorDocumentoRelacionado = new ActualizadorDocumentoRelacionado(linea, incremento))
            {
                actualizadorDocumentoRelacionado.Execute();
            }
        }
    }

    /// <summary>
    /// Applies an Incremento to the order line behind a document line; callers construct it and
    /// then call Execute.
    /// </summary>
    public class ActualizadorDocumentoRelacionado:IDisposable
    {
        private readonly brinoria.interficies.IDocumentLinea _lineaOrigen;
        private readonly Incremento _incremento;
        private ActualizadorDocumentoRelacionado() { }

        public ActualizadorDocumentoRelacionado(brinoria.interficies.IDocumentLinea linea,Incremento incremento):this()
        {
            _lineaOrigen = linea;
            _incremento = incremento;
        }

        public void Execute()
        {
            if (IsValid())
                Incrementar();
        }

        /// <summary>
        /// True only for a purchase or sales order line with a non-blank _Doc_Num and a non-zero
        /// unit or box increment.
        /// </summary>
        private bool IsValid()
        {
            var lbRes = false;
            if (_lineaOrigen is brinoria.docscompra.ewDocCompraLinPEDIDO
                ||  _lineaOrigen is brinoria.docsven.obveVanLinPED)
            {
                if(_lineaOrigen is brinoria.interficies.IDocCompraLin compraLin)
                    lbRes = !string.IsNullOrWhiteSpace(compraLin._Doc_Num);
                else if(_lineaOrigen is brinoria.docsven.Docsven.IDocVentaLin ventaLin)
                    lbRes = !string.IsNullOrWhiteSpace(ventaLin._Doc_Num);
            }

            // For example, Unidades 0, Cajas 0 and Importe 10 is rejected, so an amount or weight
            // change alone is never written.
            if (_incremento.Unidades.Equals(0)
                && _incremento.Cajas.Equals(0))
                return false;

            return lbRes;
        }

        private void Incrementar()
        {
            if (_lineaOrigen is brinoria.docscompra.ewDocCompraLinPEDIDO
                ||  _lineaOrigen is brinoria.docsven.obveVanLinPED)
            {
                var loDt = new DataTable();
                var lcTable = string.Empty;
                var lcWhere = string.Empty;

                // Purchase order rows are keyed by empresa, numero, proveedor and linia.
                if (_lineaOrigen is brinoria.interficies.IDocCompraLin compraLin)
                {
                    lcTable = "D_PRECOM";
                    lcWhere = "WHERE empresa = " + DB.SQLString(_lineaOrigen._Empresa) + " and " +
                        "       numero = " + DB.SQLString(compraLin._Doc_Num) + " and " +
                        "       proveedor = " + DB.SQLString(compraLin._Proveedor) + " and " +
                        "       linia = " + DB.SQLString(compraLin._Doc_Lin) + "\r\n";
                }

                // Sales rows split _Doc_Num: characters 0 to 9 give numero and 10 to 11 give
                // letra; a value shorter than 12 characters makes Substring throw
                // ArgumentOutOfRangeException.
                if (_lineaOrigen is brinoria.docsven.Docsven.IDocVentaLin ventaLin)
                {
                    lcTable = "D_PRESUV";
                    lcWhere = "WHERE empresa = " + DB.SQLString(_lineaOrigen._Empresa) + " and " +
                        "       numero = " + DB.SQLString(ventaLin._Doc_Num.Substring(0,10)) + " and " +
                        "       letra = " + DB.SQLString(ventaLin._Doc_Num.Substring(10,2)) + " and " +
                        "       linia = " + DB.SQLString(ventaLin._Doc_Lin) + "\r\n";
                }

                // The current values are read first and the update is run only when a row came
                // back, so a missing order line changes nothing.
                if (brinoria.db.DB.SQLExec("Select unidades, servidas, cajas, cajaserv, importe, peso " + Environment.NewLine +
                                            "FROM " + brinoria.db.DB.SQLDatabase("gestion", lcTable) + " " + Environment.NewLine +
                                            lcWhere, ref loDt) && loDt.Rows.Count > 0)
                {
                    // Units are added to both unidades and servidas, and boxes to both cajas and
                    // cajaserv. For example, unidades 10 and servidas 4 with Unidades 3 become 13
                    // and 7; a negative increment subtracts.
                    var lnUnidades = Convert.ToDecimal(loDt.Rows[0]["unidades"]) + _incremento.Unidades;
                    var lnServidas = Convert.ToDecimal(loDt.Rows[0]["servidas"]) + _incremento.Unidades;
                    var lnCajas = Convert.ToDecimal(loDt.Rows[0]["cajas"]) + _incremento.Cajas;
                    var lnCajasServ = Convert.ToDecimal(loDt.Rows[0]["cajaserv"]) + _incremento.Cajas;
                    var lnImporte = Convert.ToDecimal(loDt.Rows[0]["importe"]) + _incremento.Importe;
                    var lnPeso = Convert.ToDecimal(loDt.Rows[0]["peso"]) + _incremento.Peso;

                    brinoria.db.DB.SQLExec("UPDATE " + brinoria.db.DB.SQLDatabase("gestion", lcTable) + " SET " + Environment.NewLine +
                                            "  unidades = " + DB.SQLString(lnUnidades) + ", " +
                                            "  servidas = " + DB.SQLString(lnServidas) + ",  " +
                                            "  cajas = " + DB.SQLString(lnCajas) + ",  " +
                                            "  cajaserv = " + DB.SQLString(lnCajasServ) + ",  " +
                                            "  importe = " + DB.SQLString(lnImporte) + ",  " +
                                            "  peso = " + DB.SQLString(lnPeso) + " " +
                                            lcWhere);
                }
                // The table is released whether or not the select succeeded.
                FUNCTIONS._DisposeDatatable(ref loDt);
            }
        }

        /// <summary>
        /// Holds no resources; it exists so the class can be used in a using block.
        /// </summary>
        public void Dispose()
        {
            
        }

        /// <summary>
        /// Immutable set of deltas; a default instance is all zero, which IsValid rejects.
        /// </summary>
        public struct Incremento
        {
            public readonly decimal Unidades;
            public readonly decimal Cajas;
            public readonly decimal Importe;
            public readonly decimal Peso;

            public Incremento(decimal unidades, decimal cajas, decimal importe, decimal peso)
            {
                Unidades = unidades;
                Cajas = cajas;
                Importe = importe;
                Peso = peso;
            }
        }
    }
}
