/*
 * Links a sales-order line to a purchase-order line and records the link on both sides.
 * RelacionarConLineaDeCompra checks the article and loads the supplier references, then picks one,
 * showing a selector form only when the references span more than one supplier. It then tries the
 * configured relation types in order: reuse a purchase line with enough pending units, add a line
 * to an open purchase order, or add the line to today's order or a new one. The first strategy
 * that yields a line wins, and EstablecerRelacionConRespaldoEnBBDD writes cross-reference fields
 * on both line extensions and saves both. currentConfigRelacion holds the relation being tried and
 * is read by CrearDocumentoCompra, so it is only meaningful inside that loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardenix.gaped.Negocio.Enums;
using gardenix.gaped.Visual.Forms;
using brinoria.articulo;
using static brinoria.articulo.Articulo.Referencias;
using brinoria.db;
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    /// Works on one sales line per call. The only state kept between calls is the lazily built
    /// relation helper and the last relation configuration that was tried.
    /// </summary>
    internal class LocalizadorPedidosCompra
    {
        #region Campos privados

        /// <summary>
        /// Read once when the instance is built. It is stamped on both linked lines as the exercise
        /// of the relation.
        /// </summary>
        private readonly string EjercicioActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// When false, purchase lines get an empty client instead of the sales order's client, both
        /// on new lines and on reused ones.
        /// </summary>
        private readonly bool UsarCampoClienteEnDocumentosCompra =
            Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_lincocl", false));

        #endregion

        /// <summary>
        /// Backing field for _RelacionConCompras. It stays null until first use.
        /// </summary>
        private RelacionPedidoVentaCompra _oRelacionConCompras;

        /// <summary>
        /// Creates the helper on first read, so callers never see null unless null is assigned
        /// through the setter and read back before another read recreates it.
        /// </summary>
        private RelacionPedidoVentaCompra _RelacionConCompras
        {
            get { return _oRelacionConCompras ?? (_oRelacionConCompras = new RelacionPedidoVentaCompra()); }
            set { _oRelacionConCompras = value; }
        }

        /// <summary>
        /// Set to each configured relation just before its strategy runs, so CrearDocumentoCompra
        /// can read the option chosen for that relation.
        /// </summary>
        private GAPedConfig.ConfigRelaciones.ConfigRelacion currentConfigRelacion;

        /// <summary>
        /// Never reports failure by exception for business reasons: Resultado is true only when a
        /// purchase line was obtained, Motivo is then "Proceso completado", and ObjetoResultado
        /// carries that line. Otherwise Motivo explains the first check that failed. GetArticulo
        /// can still throw NotSupportedException when the line is not a sales line.
        /// </summary>
        public Negocio.Interficies.IResultadoCambioEstado RelacionarConLineaDeCompra(_Extension_Lin_PV lineaOrigen)
        {
            var resultado = false;
            string motivo = string.Empty; object pedCompra = null; string strMotivo;
            // Controles antes de iniciar la operacion
            if (!ArticuloValidoParaRelacionarConCompras(lineaOrigen, out strMotivo)) { motivo = strMotivo; }
            else
            {
                var oArticulo = GetArticulo(lineaOrigen);
                var asiTalla = lineaOrigen._LineaDocumento._Talla;
                var asiColor = lineaOrigen._LineaDocumento._Color;
                // Supplier references for the line's article, size and colour, as returned by the
                // relation helper. An empty result ends the process with the "no supplier
                // references" message.
                var listaReferenciasProveedor = _RelacionConCompras._ObtenerReferenciasProveedores(lineaOrigen._LineaDocumento);
                // Mas controles para localizar la referencia
                if (listaReferenciasProveedor.Any())
                {
                    // Can return null when the user closes the supplier selector without choosing;
                    // that case gets its own message.
                    var oReferencia = ElegirReferencia(lineaOrigen, listaReferenciasProveedor);
                    if (oReferencia != null)
                    {
                        // motivo comes back from the strategies; on success it is replaced below,
                        // and on failure it keeps whatever the last strategy that set it wrote,
                        // possibly empty.
                        var oResultado = RelacionarConLineaDeCompraPorReferencia(lineaOrigen, oReferencia, out motivo);
                        resultado = oResultado != null; motivo = resultado ? "Proceso completado" : motivo; pedCompra = oResultado;
                    }
                    else
                    { motivo = "Imposible establecer la relación con los pedidos de compra, no se ha seleccionado la referencia de proveedor a utilizar"; }
                }
                else
                { motivo = "Imposible establecer la relación con los pedidos de compra, el artículo no tiene informado referencias de proveedores"; }
            }
            // Tratar el resultado de la operacion
            return new Estados.ResultadoCambioEstado { Resultado = resultado, Motivo = motivo, ObjetoResultado = pedCompra };
        }

        /// <summary>
        /// Groups the references by supplier code. For example, three references all for one
        /// supplier give a single group, so the first one is taken without a dialog. References for
        /// two suppliers make the user choose. Requires a non-empty sequence, because First throws
        /// on empty; the caller checks Any beforehand.
        /// </summary>
        private Referencia ElegirReferencia(_Extension_Lin_PV lineaOrigen, IEnumerable<Referencia> referenciasDeCompra)
        {
            Referencia oReferenciaUtilizar;
            // por si hay mas de una referencia con distinto codigo de proveedor preguntar al usuario
            if (referenciasDeCompra.GroupBy(r => r._Proveedor).Count() > 1)
            { oReferenciaUtilizar = PreguntarQueReferenciaUsarAlUsuario(lineaOrigen, referenciasDeCompra); }
            else
            { // en caso de que solo haya una cogerla directamente
                oReferenciaUtilizar = referenciasDeCompra.First();
            }
            return oReferenciaUtilizar;
        }

        /// <summary>
        /// Opens the supplier selector modally with the article, size, colour and the full
        /// reference list. It returns whatever reference the form holds afterwards, which the
        /// caller treats as "nothing chosen" when null.
        /// </summary>
        private Referencia PreguntarQueReferenciaUsarAlUsuario(_Extension_Lin_PV lineaOrigen, IEnumerable<Referencia> referenciasDeCompra)
        {
            var oArticulo = GetArticulo(lineaOrigen);
            var asiTalla = lineaOrigen._LineaDocumento._Talla;
            var asiColor = lineaOrigen._LineaDocumento._Color;
            var ofrmSProveedor = new frmSelectorProveedor
            { _Articulo = oArticulo, _Talla = asiTalla, _Color = asiColor, _Referencias = referenciasDeCompra.ToList() };
            ofrmSProveedor._ShowDialog();
            return ofrmSProveedor._ReferenciaSeleccionada;
        }

        /// <summary>
        /// Walks the relation entries in configuration order and stops at the first strategy that
        /// returns a line. Only that line gets the relation written. An unknown type yields null
        /// and the loop moves on. With no configured entries it returns null and leaves motivo
        /// empty.
        /// </summary>
        private IDocCompraLin RelacionarConLineaDeCompraPorReferencia(_Extension_Lin_PV lineaOrigen, Referencia referencia, out string motivo)
        {
            IDocCompraLin resultadoOperacion = null; motivo = string.Empty;
            // Cleared so a configuration left over from a previous call cannot be read if the list
            // is empty.
            currentConfigRelacion = null;
            var listaConfigRelacion = GAPED._GAPedConfig._RelacionPedidosCompra.ToList();
            if (listaConfigRelacion.Any())
            {
                foreach (var relacion in listaConfigRelacion)
                {
                    currentConfigRelacion = relacion;
                    // Reutilizar reuses an existing purchase line, Crearlineas adds a line to an
                    // existing open order, and GenerarPedidos uses today's order for the supplier
                    // or creates one. Only the last one reports a reason through motivo.
                    switch (relacion._Tipo)
                    {
                        case TipoRelacion.Reutilizar:
                            resultadoOperacion = ReutilizarLineasExistentes(lineaOrigen, referencia);
                            break;
                        case TipoRelacion.Crearlineas:
                            resultadoOperacion = ReutilizarDocumentosExistentes(lineaOrigen, referencia);
                            break;
                        case TipoRelacion.GenerarPedidos:
                            resultadoOperacion = CrearDocumentoCompra(lineaOrigen, referencia, out motivo);
                            break;
                        default:
                            resultadoOperacion = null;
                            break;
                    }
                    if (resultadoOperacion != null)
                    {
                        // Done once, for the winning line, before leaving the loop.
                        EstablecerRelacionConRespaldoEnBBDD(lineaOrigen, resultadoOperacion);
                        break;
                    }
                }
            }
            return resultadoOperacion;
        }

        /// <summary>
        /// Expects the purchase line to be a purchase-order line and its document a purchase order
        /// carrying the add-on extension named GAPED._NombreAddOn. Other types make the casts fail.
        /// Both parent extensions are flagged as loading while the fields are written and unflagged
        /// before saving, with the purchase line saved before the sales line.
        /// </summary>
        private void EstablecerRelacionConRespaldoEnBBDD(_Extension_Lin_PV lineaOrigen, IDocCompraLin lineaDeCompra)
        {
            var documentoCompra = ((ewDocCompraLinPEDIDO)lineaDeCompra).DocCompra as ewDocCompraPEDIDO;
            var ext_lin = ((ExtPedicom_GAPed)documentoCompra._Addons[GAPED._NombreAddOn])._Get_Linea_Ext(lineaDeCompra) as _Extension_Lin_PC;
            ext_lin._Parent._bIsLoading = true; lineaOrigen._Parent._bIsLoading = true;
            // al pedido de compra le establecemos los datos del pedido de venta de origen
            ext_lin._Pdv_Let_d_pedicoes = lineaOrigen._LineaDocumento._Letra;
            // The sales order's letter, number, client code and client name are copied onto the
            // purchase line's extension so the purchase side can point back to the sale.
            ext_lin._Pdv_Num_d_pedicoes = lineaOrigen._LineaDocumento._Numero;
            ext_lin._Pdv_Cli_d_pedicoes = ((obveVanLinPED)lineaOrigen._LineaDocumento).DocVenta._Cabecera._oCliente._Codigo;
            ext_lin._Pdv_Cli_Nombre_d_pedicoes = ((obveVanLinPED)lineaOrigen._LineaDocumento).DocVenta._Cabecera._oCliente._Nombre;

            ext_lin._Ejer_Rel_d_pedicoes = EjercicioActual;
            // la version vieja la establece aqui dentro, pero seria mas conveniente establecerlo antes de tener que llamar a save en todos los procesos
            ext_lin._Relacion_d_pedicoes = lineaOrigen._Relacion_d_pedivees = GAPED._NewRelacionId();
            // si la version ya informda el articulo
            if (string.IsNullOrWhiteSpace(ext_lin._Articulo_d_pedicoes)) { ext_lin._Articulo_d_pedicoes = lineaOrigen._LineaDocumento._Articulo; }
            // y al pedido de venta de origen le establecemos los datos del pedido de compra
            lineaOrigen._Ejer_Rel_d_pedivees = EjercicioActual;
            // The sales extension gets the purchase order number and its supplier, which together
            // with the company identify the linked order.
            lineaOrigen._Rel_Num_d_pedivees = documentoCompra._Numero;
            lineaOrigen._Pdc_Pro_d_pedivees = documentoCompra._Cabecera._Proveedor;
            // todas las lineas que no son la generadora ha de estar deseleccionada para la RAP y subsiguientes...
            if (lineaOrigen._Sel_d_pedivees) lineaOrigen._Sel_d_pedivees = false;
            ext_lin._Parent._bIsLoading = false; lineaOrigen._Parent._bIsLoading = false;
            ((ewDocCompraLinPEDIDO)ext_lin._LineaDocumento)._Save(); ((obveVanLinPED)lineaOrigen._LineaDocumento)._Save();
        }

        /// <summary>
        /// Cuando el proceso de reutilizar pedidos no ha encontrado una linea carga los documentos de compra
        /// asociados y usa el primero para generar una linea nueva en dicho pedido
        /// </summary>
        private IDocCompraLin ReutilizarDocumentosExistentes(_Extension_Lin_PV lineaOrigen, Referencia referencia)
        {
            IDocCompraLin resultadoOperacion = null; var msg = string.Empty;
            var dtable = new DataTable();
            var fecha = ((obveVanLinPED)lineaOrigen._LineaDocumento)._Entrega;
            var empresa = lineaOrigen._LineaDocumento._Empresa;
            var obra = GetObra(lineaOrigen);
            var almacen = GetAlmacen(lineaOrigen);
            var cliente = GetCliente(lineaOrigen);
            if (DB.SQLExec(
                    "SELECT TOP (1) C.EMPRESA, C.NUMERO, C.PROVEEDOR" +
                    " FROM " + DB.SQLDatabase("GESTION", "C_PEDICO") + " C " + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PEDICO") + " D" + " ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.PROVEEDOR = D.PROVEEDOR " +
                    " WHERE C.EMPRESA = " + DB.SQLString(empresa) + " and C.PROVEEDOR = " + DB.SQLString(referencia._Proveedor) + " " +
                    " and C.IMPRESO = 0 and C.TRASPASADO = 0 and C.CANCELADO = 0 AND C.ENTREGA <= " + DB.SQLString(fecha.GetValueOrDefault(DateTime.Today)) + " " +
                    " AND C.ALMACEN = " + DB.SQLString(almacen) + " " +
                    " AND C.OBRA = " + DB.SQLString(obra) + " " +
                    " ORDER BY C.OBRA DESC, C.ENTREGA ASC, C.NUMERO DESC ",
                    ref dtable) && (dtable.Rows.Count > 0))
            {
                // Only the order number from the row is used. The order is reloaded as a document
                // and used only when it comes back with a non-blank number.
                var numero = Convert.ToString(dtable.Rows[0]["NUMERO"]);
                var oPedCompra = GAPED._GetPedCompra(empresa, numero, referencia._Proveedor);
                if (DocumentoDeCompraValido(oPedCompra))
                {
                    resultadoOperacion = AddLineaCompra(lineaOrigen, referencia, oPedCompra);
                }
            }
            return resultadoOperacion;
        }

        /// <summary>
        /// Adds and saves a line for the sales article, size and colour, then copies size and
        /// colour (only for articles with sizes and colours), boxes, units, weight and client, and
        /// saves the whole order. It returns the new line. The ControlDeDocumentoUtilizable check
        /// accepts every document, so the flow always continues past it.
        /// </summary>
        private IDocCompraLin AddLineaCompra(_Extension_Lin_PV lineaOrigen, Referencia referencia, ewDocCompraPEDIDO documentoCompra)
        {
            if (!ControlDeDocumentoUtilizable(documentoCompra)) return null;
            var articulo = new Articulo(lineaOrigen._LineaDocumento._Articulo, lineaOrigen._LineaDocumento._Talla, lineaOrigen._LineaDocumento._Color);
            IDocCompraLin lineaDeCompra;

            lineaDeCompra = documentoCompra._AddLinea(articulo); lineaDeCompra._Save();// primero añadir y guardar

            #region Establecer campos

            if (articulo._Con_TallasyColores)
            { lineaDeCompra._Talla = lineaOrigen._LineaDocumento._Talla; lineaDeCompra._Color = lineaOrigen._LineaDocumento._Color; }
            lineaDeCompra._Cajas = ((IDocVentaLin)lineaOrigen._LineaDocumento)._Cajas;
            lineaDeCompra._Unidades = lineaOrigen._LineaDocumento._Unidades;
            lineaDeCompra._Peso = ((IDocVentaLin)lineaOrigen._LineaDocumento)._Peso;
            // The client is the sales header's client only when the global flag is on; otherwise
            // it is an empty string.
            lineaDeCompra._Cliente = UsarCampoClienteEnDocumentosCompra ? GetCliente(lineaOrigen) : "";

            // guardamos el pedido de compra a donde va la linea creada
            documentoCompra._Save();
            #endregion
            // The document is passed by reference, so the call may replace documentoCompra. When
            // no extension line is found, the user assignment is skipped through the
            // null-conditional.
            GAPED._GetPedCompraExtLin(lineaDeCompra._Empresa, lineaDeCompra._Numero, lineaDeCompra._Proveedor, lineaDeCompra._Linea, ref documentoCompra)?._AsignarUsuarioGAPedLinea();
            return lineaDeCompra;
        }

        /// <summary>
        /// Este proceso busca en pedidos de compra una linea que aun respete y tenga unidades pendientes de servir
        /// al mismo tiempo que la linea de venta que estamos asociando, si existe esta linea rehusasmos estas unidades
        /// y lo que sobre lo traspasemos a una linia nueva.
        /// </summary>
        private IDocCompraLin ReutilizarLineasExistentes(_Extension_Lin_PV lineaOrigen, Referencia referencia)
        {
            IDocCompraLin resultadoOperacion = null; var msg = string.Empty;
            var dtable = new DataTable();
            var fecha = ((obveVanLinPED)lineaOrigen._LineaDocumento)._Entrega;
            var empresa = lineaOrigen._LineaDocumento._Empresa;
            var obra = GetObra(lineaOrigen);
            var almacen = GetAlmacen(lineaOrigen);
            var cliente = GetCliente(lineaOrigen);

            var AsiEscandal = "";
            var AsiExpendalPedVen = GetAsiEscandalPedCompra(lineaOrigen);
            // Sale lines that resolve to a parent purchase escandal must match that value. Every
            // other sale line only matches purchase lines whose ESCANDAL is blank.
            if (!string.IsNullOrWhiteSpace(AsiExpendalPedVen))
            {
                AsiEscandal = " AND D.ESCANDAL = " + DB.SQLString(AsiExpendalPedVen.Trim()) + "";
            }
            else
            {
                AsiEscandal = " AND D.ESCANDAL = '' ";
            }

            if (DB.SQLExec(
               "SELECT TOP(1) C.EMPRESA, C.NUMERO, C.PROVEEDOR, D.LINIA, C.OBRA " +
               " FROM " + DB.SQLDatabase("GESTION", "C_PEDICO") + " C " + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PEDICO") + " D" + " ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.PROVEEDOR = D.PROVEEDOR " +
               " WHERE C.EMPRESA = " + DB.SQLString(empresa) + " and C.PROVEEDOR = " + DB.SQLString(referencia._Proveedor) + " " +
               " and C.IMPRESO = 0 and C.TRASPASADO = 0 and C.CANCELADO = 0 AND C.ENTREGA <= " + DB.SQLString(fecha.GetValueOrDefault(DateTime.Today)) + " " +
               " AND C.ALMACEN = " + DB.SQLString(almacen) + " " +
               " AND D.ARTICULO = " + DB.SQLString(lineaOrigen._LineaDocumento._Articulo) + " " +
               AsiEscandal +
               " AND D.TALLA = " + DB.SQLString(lineaOrigen._LineaDocumento._Talla) + " " +
               " AND D.COLOR = " + DB.SQLString(lineaOrigen._LineaDocumento._Color) + " " +
               " " +
               // no se debe permitir mezclar pedidos con obra y pedidos sin obra.
               " AND (D.CLIENTE = " + DB.SQLString(cliente) + " OR D.CLIENTE = '') " +
               " AND C.OBRA = " + DB.SQLString(obra) + " " +
                " AND ((" + DB.SQLString(lineaOrigen._LineaDocumento._Unidades) + " > 0 AND D.UNIDADES > 0) OR (" + DB.SQLString(lineaOrigen._LineaDocumento._Unidades) + " < 0 AND D.UNIDADES < 0)) " +
                " AND (ABS(D.UNIDADES) - ABS(D.SERVIDAS)) >= ABS(" + DB.SQLString(lineaOrigen._LineaDocumento._Unidades) + ") " +
               " AND C.EMPRESA + C.NUMERO + CAST(D.LINIA as varchar) NOT IN (SELECT EPC.EMPRESA + EPC.NUMERO + CAST(EPC.LINIA as varchar) " +
               " FROM " + DB.SQLDatabase(GAPED._NombreAddOn, "d_pedicoes") + " EPC " +
               " WHERE EPC.PDV_NUM <> '' AND EPC.EJERCICI = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")) + ") " +
               " ORDER BY C.OBRA DESC, D.CLIENTE DESC, C.ENTREGA ASC, C.NUMERO DESC, D.LINIA ",
               ref dtable) && (dtable.Rows.Count > 0))
            {
                resultadoOperacion = ReutilizarLineasExistentes_Tratamiento(lineaOrigen, referencia, dtable.Rows[0]);
            }
            return resultadoOperacion;
        }

        /// <summary>
        /// Returns a non-empty value only for sale lines whose trimmed escandal contains "LIN". It
        /// drops the last three characters to get the parent key and finds the sale line with that
        /// escandal. When that line's article has escandallo type LineaPedido, it follows the
        /// parent's linked purchase line. Example: "A12LIN" gives parent "A12"; if the parent's
        /// purchase line has escandal "P7 ", the result is "P7LIN". Every other path returns "".
        /// </summary>
        private string GetAsiEscandalPedCompra(_Extension_Lin_PV pedventalinext)
        {
            var result = "";
            var oExtPediven_GAPed = (ExtPediven_GAPed)(pedventalinext._Parent);

            var pedven = (obveVanPED)(oExtPediven_GAPed._Documento);
            var lineapedven = (obveVanLinPED)(pedventalinext._LineaDocumento);

            if (!string.IsNullOrWhiteSpace(lineapedven._Escandal))
            {
                if (lineapedven._Escandal.Contains("LIN"))
                {
                    var escandTrimmed = lineapedven._Escandal.TrimEnd();
                    var AsiEscandalLinia = escandTrimmed.Substring(0, escandTrimmed.Length - 3);
                    var oLinEscandall = (obveVanLinPED)(GetLiniaByEscandal(pedven, AsiEscandalLinia));
                    if (oLinEscandall != null && oLinEscandall._oArticulo._TipoEscandallo == brinoria.articulo.Articulo.TipoEscandallo.LineaPedido)
                    {
                        ewDocCompraPEDIDO oPedidoCompra = null;
                        _Extension_Lin_PC oPedidoCompraext = null;
                        _Extension_Lin_PV pedidoVentaLinEscand = null;

                        pedidoVentaLinEscand = (_Extension_Lin_PV)(oExtPediven_GAPed._Get_Linea_Ext(oLinEscandall));
                        if (pedidoVentaLinEscand != null)
                        {
                            oPedidoCompraext = GAPED._GetPedCompraExtLin(pedidoVentaLinEscand, ref oPedidoCompra);
                            if (oPedidoCompraext != null)
                            {
                                result = ((ewDocCompraLinPEDIDO)oPedidoCompraext._LineaDocumento)._Escandal;
                                if (!string.IsNullOrWhiteSpace(result))
                                {
                                    result = result.TrimEnd() + "LIN";
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Linear search over the document's lines through dynamic dispatch, comparing trimmed
        /// escandal values. It returns the first match or null. Every line's _Escandal must be
        /// non-null for Trim.
        /// </summary>
        private IDocumentLinea GetLiniaByEscandal(dynamic documento, string asiescandal)
        {
            IDocumentLinea Result = null;
            foreach (var linia in documento._Lineas)
            {
                var asiliniaescandal = linia._Escandal;
                if (asiliniaescandal.Trim() == asiescandal.Trim())
                {
                    Result = linia;
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Reloads the order named in the row and finds the line by its LINIA number. When that
        /// line is missing it returns null, so the caller tries the next relation. Otherwise it
        /// adjusts the units, which may produce a new split line, sets the client on the returned
        /// line and saves it.
        /// </summary>
        private IDocCompraLin ReutilizarLineasExistentes_Tratamiento(_Extension_Lin_PV lineaOrigen, Referencia referencia, DataRow row)
        {
            var empresa = lineaOrigen._LineaDocumento._Empresa;
            var numero = Convert.ToString(row["NUMERO"]);
            var numeroLinea = Convert.ToInt32(row["LINIA"]);
            IDocCompraLin resultadoOperacion = null;

            var oPedCompra = GAPED._GetPedCompra(empresa, numero, referencia._Proveedor);
            if (DocumentoDeCompraValido(oPedCompra))
            {
                if (!ControlDeDocumentoUtilizable(oPedCompra)) return resultadoOperacion;
                resultadoOperacion = (oPedCompra)._Lineas.Where(l => l._Linea == numeroLinea).FirstOrDefault();
                if (resultadoOperacion != null)
                {
                    resultadoOperacion = ReutilizarLineasExistentes_TratamientoExcesoUnidades(lineaOrigen, resultadoOperacion, oPedCompra);
                    resultadoOperacion._Cliente = UsarCampoClienteEnDocumentosCompra ? GetCliente(lineaOrigen) : "";
                    resultadoOperacion._Save();
                }
            }
            return resultadoOperacion;
        }

        /// <summary>
        /// Aqui calculamos si el numero de unidades del pedido de compra y las que nos quedan pendientes de servir
        /// es suficiente para cubrir lo que solicito el pedido de venta al que estoy asociando este pedido, en caso
        /// de que no lo sea he de partir lo pedido y generar otra linea hacia los pedidos de compra.
        /// </summary>
        private IDocCompraLin ReutilizarLineasExistentes_TratamientoExcesoUnidades(_Extension_Lin_PV lineaOrigen, IDocCompraLin lineaDeCompra, ewDocCompraPEDIDO documentoCompra)
        {
            var asiunidadesdevenda = lineaOrigen._LineaDocumento._Unidades;
            var asiunidadesdecompra = lineaDeCompra._Unidades - lineaDeCompra._Servidas;
            var restounidades = asiunidadesdecompra - asiunidadesdevenda;
            // Captured before any units change. Boxes are recalculated later only when the article
            // uses boxes and the original line had a nonzero box count.
            var blValidarCajas = lineaDeCompra._oArticulo._Con_Cajas && ((ewDocCompraLinPEDIDO)lineaDeCompra)._Cajas != 0;
            if (restounidades.CompareTo(Decimal.Zero) != 0 || lineaDeCompra._Servidas != 0)
            {
                if (!string.IsNullOrWhiteSpace(lineaDeCompra._Escandal))
                {
                    lineaDeCompra._Unidades = asiunidadesdevenda;
                }
                else
                {
                    // tenemos que clonar esa linea, recalcular lo que queda de unidades en la linea antigua
                    // y en la linea nueva poner lo que se habia pedido en la venta.

                    var newLine = documentoCompra._AddLinea(-1);
                    newLine._Clonar(lineaDeCompra);
                    newLine._Unidades = asiunidadesdevenda;

                    lineaDeCompra._Unidades = restounidades + lineaDeCompra._Servidas;

                    // Both lines get their boxes recalculated from their new units. A line that is
                    // not a purchase-order line becomes null through the as-cast and is skipped.
                    AjusteCajasDesdeUnidades(newLine, blValidarCajas);
                    AjusteCajasDesdeUnidades(lineaDeCompra as ewDocCompraLinPEDIDO, blValidarCajas);

                    // The reduced original is saved before the new line. Only the new line gets
                    // the user assignment and is returned, so the relation is written against it.
                    lineaDeCompra._Save();
                    newLine._Save();

                    GAPED._GetPedCompraExtLin(newLine._Empresa, newLine._Numero, newLine._Proveedor, newLine._Linea, ref documentoCompra)?._AsignarUsuarioGAPedLinea();
                    return newLine;
                }
            }
            return lineaDeCompra;
        }

        /// <summary>
        /// Boxes become |units| / units per box when units are an exact multiple, and 0 otherwise.
        /// Example: 24 units with 6 per box gives 4 boxes, while 25 gives 0. Boxes are set with
        /// _Traspasando raised, and the units are restored afterwards if setting the boxes changed
        /// them.
        /// </summary>
        private void AjusteCajasDesdeUnidades(ewDocCompraLinPEDIDO linea, bool cajasInformadas)
        {
            if (linea != null && linea._oArticulo._Con_Cajas && cajasInformadas)
            {
                var unidades = linea._Unidades;
                var cajas = 0m;
                if (EsMultiplo(linea._Unidades, linea._oArticulo._Unicaja))
                {
                    cajas = Math.Abs(linea._Unidades) / linea._oArticulo._Unicaja;
                }
                linea._Traspasando = true;
                linea._Cajas = cajas;
                linea._Traspasando = false;
                if (linea._Unidades.CompareTo(unidades) != 0) linea._Unidades = unidades;
            }
        }

        /// <summary>
        /// A zero divisor returns false instead of throwing. The dividend's sign is ignored, so -12
        /// with 6 is a multiple.
        /// </summary>
        private bool EsMultiplo(decimal dividendo, decimal divisor)
        {
            if (divisor == 0) return false;
            return (Math.Abs(dividendo) % divisor) == 0;
        }

        /// <summary>
        /// Crea un pedido de compra nuevo usando en el campo proveedor los datos de la referencia
        /// pasada como parametro, cuando ha creado el documento devuelve la nueva linea de compra.
        /// </summary>
        private IDocCompraLin CrearDocumentoCompra(_Extension_Lin_PV lineaOrigen, Referencia referencia, out string motivo)
        {
            motivo = string.Empty;
            string codigoDeProveedor = string.Empty;
            // este pedido esta configurado para que use el proveedor FIJO?
            if (!string.IsNullOrWhiteSpace(GAPED._GAPedConfig._ProveedorFijo))
            {
                // en este momento el proveedor por defecto lo usan estas dos opciones, si en el futuro cambiara este if debe desaparecer
                if (currentConfigRelacion._OpcionSeleccionada == OpcionesBusquedaProveedor.PreguntarProveedorFijo
                    || currentConfigRelacion._OpcionSeleccionada == OpcionesBusquedaProveedor.Preguntar)
                {
                    codigoDeProveedor = GAPED._GAPedConfig._ProveedorFijo;
                }
                else codigoDeProveedor = referencia._Proveedor;
            }
            else codigoDeProveedor = referencia._Proveedor;

            // Reusing an order dated today keeps several relations made in the same day on one
            // order per supplier, warehouse and obra.
            var documentoCompra = LocalizarDocumentoDelDiaPorCodigoProveedor(lineaOrigen, codigoDeProveedor);


            if (documentoCompra == null)
            {
                // The new header takes the sale's company, warehouse and obra together with the
                // chosen supplier.
                documentoCompra = new ewDocCompraPEDIDO();
                documentoCompra._New(lineaOrigen._LineaDocumento._Empresa);
                documentoCompra._Cabecera._Proveedor = codigoDeProveedor;
                documentoCompra._Cabecera._Almacen = GetAlmacen(lineaOrigen);
                documentoCompra._Cabecera._Obra = GetObra(lineaOrigen);


                var fechaEntregoLineaVentas = ((obveVanLinPED)lineaOrigen._LineaDocumento)._Entrega;
                var fechaEntregaCompra = documentoCompra._Cabecera._Entrega;
                // The date check runs only when both dates exist. If either is null, the new order
                // is accepted.
                if (fechaEntregoLineaVentas != null && fechaEntregaCompra != null)
                {
                    if (fechaEntregaCompra.Value.CompareTo(fechaEntregoLineaVentas.Value) > 0)
                    {
                        motivo = "Imposible establecer relación con pedido de compra. No se ha encontrado ningún pedido de compra que tenga fecha entrega anterior al pedido de venta, ni se ha podido crear un pedido de compra nuevo con fecha de entrega válida.";
                        documentoCompra._Delete();// Ya le habiamos puesto un codigo en elcampo numero y la primera vez no escribe
                        return null;
                    }
                }
            }
            // pasado los controles según configuracion añadir linea a pedidos...dejar de esta forma que parece redundante
            // porque en un futuro las cosas segun la configuracuion, podran ser diferentes.
            return AddLineaCompra(lineaOrigen, referencia, documentoCompra);
        }

        /// <summary>
        /// Delegates to the supplier-code search using the reference's supplier.
        /// </summary>
        private ewDocCompraPEDIDO LocalizarDocumentoDelDiaPorReferencia(_Extension_Lin_PV lineaOrigen, Referencia referencia)
        {
            return LocalizarDocumentoDelDiaPorCodigoProveedor(lineaOrigen, referencia._Proveedor);
        }

        /// <summary>
        /// Same search as ReutilizarDocumentosExistentes plus the condition that the order's date
        /// is today. It returns the order only when it reloads with a non-blank number, and null in
        /// every other case.
        /// </summary>
        private ewDocCompraPEDIDO LocalizarDocumentoDelDiaPorCodigoProveedor(_Extension_Lin_PV lineaOrigen, string codgioProveedor)
        {
            var msg = string.Empty;
            var dtable = new DataTable();
            var fecha = ((obveVanLinPED)lineaOrigen._LineaDocumento)._Entrega;
            var empresa = lineaOrigen._LineaDocumento._Empresa;
            var obra = GetObra(lineaOrigen);
            if (DB.SQLExec(
                    "SELECT TOP (1) C.EMPRESA, C.NUMERO, C.PROVEEDOR" +
                    " FROM " + DB.SQLDatabase("GESTION", "C_PEDICO") + " C " + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PEDICO") + " D" + " ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.PROVEEDOR = D.PROVEEDOR " +
                    " WHERE C.EMPRESA = " + DB.SQLString(empresa) + " and C.PROVEEDOR = " + DB.SQLString(codgioProveedor) + " " +
                    " and C.IMPRESO = 0 and C.TRASPASADO = 0 and C.CANCELADO = 0 AND C.ENTREGA <= " + DB.SQLString(fecha.GetValueOrDefault(DateTime.Today)) + " " +
                    " AND C.ALMACEN = " + DB.SQLString(GetAlmacen(lineaOrigen)) + " " +
                    " AND C.OBRA = " + DB.SQLString(obra) + " " +
                    " AND C.FECHA = " + DB.SQLString(DateTime.Today) + " " +
                    " ORDER BY C.OBRA DESC, C.ENTREGA ASC, C.NUMERO DESC ",
                    ref dtable) && (dtable.Rows.Count > 0))
            {
                var numero = Convert.ToString(dtable.Rows[0]["NUMERO"]);
                var oPedCompra = GAPED._GetPedCompra(empresa, numero, codgioProveedor);
                if (DocumentoDeCompraValido(oPedCompra))
                {
                    return oPedCompra;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// An order that loads but has a blank number counts as not found.
        /// </summary>
        private bool DocumentoDeCompraValido(ewDocCompraPEDIDO documentoDeCompra)
        {
            if (documentoDeCompra != null && !string.IsNullOrWhiteSpace(documentoDeCompra._Numero))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for every document, so the calls that check it never stop the process.
        /// </summary>
        private bool ControlDeDocumentoUtilizable(ewDocCompraPEDIDO documentoCompra)
        {
            return true;
        }

        /// <summary>
        /// Rejects lines with a blank article code and articles marked _NoTenerEnCuentaStock,
        /// filling mensaje with the matching text. GetArticulo throws for lines that are not sales
        /// lines.
        /// </summary>
        private bool ArticuloValidoParaRelacionarConCompras(IExtensionDocsDocumentoLinea lineaOrigen, out string mensaje)
        {
            mensaje = "";
            if (string.IsNullOrWhiteSpace(lineaOrigen._LineaDocumento._Articulo)) { mensaje = "La línea no es de un artículo valido."; return false; }
            if (GetArticulo(lineaOrigen)._NoTenerEnCuentaStock) { mensaje = "El artículo asociado a esta línea no controla stock."; return false; }
            return true;
        }

        #region Metodo Get

        /// <summary>
        /// Only sales lines are supported; any other line type raises NotSupportedException.
        /// </summary>
        private Articulo GetArticulo(IExtensionDocsDocumentoLinea toLinea)
        {
            var doc = toLinea._LineaDocumento as IDocVentaLin;
            if (doc != null)
                return doc._oArticulo;
            else
                throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the sales header's obra with trailing spaces removed, or null when the line has
        /// no document. The direct cast throws when the line is not a sales-order line.
        /// </summary>
        private string GetObra(IExtensionDocsDocumentoLinea toLinea)
        {
            var str = string.Empty;
            var linea = (obveVanLinPED)toLinea._LineaDocumento;
            var documento = (obveVanPED)linea?.DocVenta;
            str = documento?._Cabecera._Obra.TrimEnd();
            return str;
        }

        /// <summary>
        /// Prefers the line's own warehouse and falls back to the header's when the line's is
        /// blank.
        /// </summary>
        private string GetAlmacen(IExtensionDocsDocumentoLinea toLinea)
        {
            var str = string.Empty;
            str = toLinea._LineaDocumento._Almacen;
            if (string.IsNullOrWhiteSpace(str))
            {
                var linea = (obveVanLinPED)toLinea._LineaDocumento;
                var documento = (obveVanPED)linea?.DocVenta;
                str = documento?._Cabecera._Almacen;
            }
            return str;
        }

        /// <summary>
        /// Returns the header's client code, or null when the line has no document.
        /// </summary>
        private string GetCliente(IExtensionDocsDocumentoLinea toLinea)
        {
            var str = string.Empty;
            var linea = (obveVanLinPED)toLinea._LineaDocumento;
            var documento = (obveVanPED)linea?.DocVenta;
            return documento?._Cabecera._Cliente;
        }

        #endregion Metodo Get
    }
}
