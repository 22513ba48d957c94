/*
 * Static helper for the GAPED add-on, with shared state held in static fields. It finds the add-on
 * instance and decides whether a stock optimisation may run, based on the order's line count and
 * the article × warehouse count. It maps two-letter state codes to Spanish labels. It keeps
 * in-memory lists of loaded sales and purchase orders, so lookups read the listed instance first
 * and otherwise load a fresh copy from "GESTION". On top of those lookups, the navigation methods
 * go from a sales-order line extension to its linked purchase-order line extension and back by
 * matching the relation id both carry, reaching each extension through the order's _Addons entry
 * named _NombreAddOn.
 */
using gardenix.gaped.Negocio;
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.gaped
{
    public static class GAPED
    {
        /// <summary>
        /// Starts as null and is public and static, so whichever code assigns it shares one
        /// configuration across the process.
        /// </summary>
        public static GAPedConfig _GAPedConfig = null;

        /// <summary>
        /// Asks the add-on manager for the instance registered under _NombreAddOn and returns null
        /// when nothing is registered. A registered object of another type makes the direct cast
        /// throw InvalidCastException.
        /// </summary>
        public static gaped _Get_Objeto_Modulo()
        {
            gaped _oMod = null;
            object oMod = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(GAPED._NombreAddOn);
            if (oMod != null)
            {
                _oMod = (gaped)oMod;
            }
            return _oMod;
        }

        /// <summary>
        /// Orders with 15 lines or fewer never use the optimisation.
        /// </summary>
        private static int MAX_LINEAS = 15;
        /// <summary>
        /// Upper limit for articles multiplied by warehouses, i.e. the number of possible stock
        /// combinations.
        /// </summary>
        private static int MAX_STOCK = 100000;
        /// <summary>
        /// Returns true only when there are more than MAX_LINEAS lines and the product of article
        /// and warehouse counts is at most MAX_STOCK. For example, 20 lines with 500 articles and
        /// 200 warehouses gives 100000, which is not greater than the limit, so the result is true;
        /// with 300 warehouses it is 150000 and the result is false. A failed query or an empty
        /// result also gives false.
        /// </summary>
        public static bool PuedeUsarOptimizacion(int numeroLineas)
        {
            if (numeroLineas <= MAX_LINEAS)
            {
                return false;
            }
            else
            {
                // One query returns a single row holding both counts as subqueries, so only one
                // round trip is needed.
                string SQLStr = "SELECT " +
                    "(SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + ") as ARTICULOS, " +
                    "(SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "ALMACEN") + ") as ALMACENES ";

                DataTable dt = new DataTable();
                if (DB.SQLExec(SQLStr, ref dt, 0, false) && dt.Rows.Count>0)
                {
                    int articulos = Convert.ToInt32(dt.Rows[0]["ARTICULOS"]);
                    int almacenes = Convert.ToInt32(dt.Rows[0]["ALMACENES"]);

                    if (articulos * almacenes > MAX_STOCK)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }

        }


        /// <summary>
        /// Builds a new 20-character relation id. Line extensions of sales and purchase orders
        /// store this value, and the _GetLineaByRelacion lookups below match on it.
        /// </summary>
        public static string _NewRelacionId()
        {
            return FUNCTIONS._Random_Asi(20, '0');
        }

        /// <summary>
        /// An unknown code, or null or an empty string, falls to the default case and yields "Sin
        /// estado", so callers always get a label.
        /// </summary>
        public static string _GetEstadoNombre(string codigoEstado)
        {
            string cEstadoNombre = "";
            switch (codigoEstado)
            {
                case "PP": cEstadoNombre = "Pedir al proveedor"; break;
                case "PR": cEstadoNombre = "Producto en producción"; break;
                case "PC": cEstadoNombre = "Relacionado con pedido de compra"; break;
                case "PE": cEstadoNombre = "Pendiente de entrega"; break;
                case "DI": cEstadoNombre = "Stock disponible"; break;
                case "RE": cEstadoNombre = "Stock reservado"; break;
                case "AN": cEstadoNombre = "Anulada"; break;
                case "SV": cEstadoNombre = "Servida"; break;
                case "FA": cEstadoNombre = "Facturada"; break;
                default: cEstadoNombre = "Sin estado"; break;
            }

            return cEstadoNombre;
        }

        /// <summary>
        /// The same key is used for the AddonsManager lookup and as the index into each document's
        /// _Addons collection.
        /// </summary>
        public static string _NombreAddOn = "GAPED";


        /// <summary>
        /// Loaded orders shared by every caller. A sales order is identified by company, number and
        /// letter; a purchase order only by company and number.
        /// </summary>
        public static List<obveVanPED> _PedVentaCargados = new List<obveVanPED>() { };
        public static List<ewDocCompraPEDIDO> _PedCompraCargados = new List<ewDocCompraPEDIDO>() { };
        /// <summary>
        /// Replace-or-add: an order with a blank number is ignored, and any listed order with the
        /// same company, number and letter is removed first, so the list holds at most one entry
        /// per key. The new instance goes to the end of the list. A null argument throws when
        /// _Numero is read.
        /// </summary>
        public static void _AddPedVenta(obveVanPED pedventa)
        {

            if (string.IsNullOrWhiteSpace(pedventa._Numero))
            {
                return;
            }

            obveVanPED antiguoPedido = null;
            if (_PedVentaCargados.Count > 0)
            {
                antiguoPedido = _PedVentaCargados
                    .Where(pedido => pedido._Empresa == pedventa._Empresa && pedido._Numero == pedventa._Numero && pedido._Letra == pedventa._Letra)
                    .Select(pedido => pedido).FirstOrDefault();
            }

            if (antiguoPedido != null)
            {
                _PedVentaCargados.Remove(antiguoPedido);
            }

            _PedVentaCargados.Add(pedventa);
        }

        /// <summary>
        /// Same replace-or-add as for sales orders, but the supplier is not part of the match. Two
        /// purchase orders with the same company and number therefore replace each other.
        /// </summary>
        public static void _AddPedCompra(ewDocCompraPEDIDO pedcompra)
        {

            if (string.IsNullOrWhiteSpace(pedcompra._Numero))
            {
                return;
            }

            ewDocCompraPEDIDO antiguoPedido = null;
            if (_PedCompraCargados.Count > 0)
            {
                antiguoPedido = _PedCompraCargados
                    .Where(pedido => pedido._Empresa == pedcompra._Empresa && pedido._Numero == pedcompra._Numero)
                    .Select(pedido => pedido).FirstOrDefault();
            }

            if (antiguoPedido != null)
            {
                _PedCompraCargados.Remove(antiguoPedido);
            }

            _PedCompraCargados.Add(pedcompra);
        }

        /// <summary>
        /// Removes the first entry matching company, number and letter; no match does nothing.
        /// Unlike _AddPedVenta, there is no blank-number check.
        /// </summary>
        public static void _RemovePedVenta(obveVanPED pedventa)
        {
            obveVanPED antiguoPedido = null;
            if (_PedVentaCargados.Count > 0)
            {
                antiguoPedido = _PedVentaCargados
                    .Where(pedido => pedido._Empresa == pedventa._Empresa && pedido._Numero == pedventa._Numero && pedido._Letra == pedventa._Letra)
                    .Select(pedido => pedido).FirstOrDefault();
            }

            if (antiguoPedido != null)
            {
                _PedVentaCargados.Remove(antiguoPedido);
            }
        }


        /// <summary>
        /// Removes by company and number only, matching the key used when adding.
        /// </summary>
        public static void _RemovePedCompra(ewDocCompraPEDIDO pedcompra)
        {
            ewDocCompraPEDIDO antiguoPedido = null;
            if (_PedCompraCargados.Count > 0)
            {
                antiguoPedido = _PedCompraCargados
                    .Where(pedido => pedido._Empresa == pedcompra._Empresa && pedido._Numero == pedcompra._Numero)
                    .Select(pedido => pedido).FirstOrDefault();
            }

            if (antiguoPedido != null)
            {
                _PedCompraCargados.Remove(antiguoPedido);
            }
        }

        /// <summary>
        /// A listed order is returned as the same instance, so changes made through it are seen by
        /// every holder. On a miss, a new order is loaded from "GESTION" and returned whatever
        /// _Load reports. It is not added to the list; only _AddPedVenta does that.
        /// </summary>
        public static obveVanPED _GetPedVenta(string empresa, string numero, string letra)
        {
            obveVanPED pedventa = null;
            if (_PedVentaCargados.Count > 0)
            {
                pedventa = _PedVentaCargados
                    .Where(pedido => pedido._Empresa == empresa && pedido._Numero == numero && pedido._Letra == letra)
                    .Select(pedido => pedido).FirstOrDefault();
            }

            if (pedventa == null)
            {
                pedventa = new obveVanPED();
                pedventa._Load(empresa, numero, letra, "GESTION");
            }

            return pedventa;
        }

        /// <summary>
        /// The supplier is used only when loading; the list lookup matches company and number
        /// alone.
        /// </summary>
        public static ewDocCompraPEDIDO _GetPedCompra(string empresa, string numero, string proveedor)
        {
            ewDocCompraPEDIDO pedcompra = null;
            if (_PedCompraCargados.Count > 0)
            {
                pedcompra = _PedCompraCargados
                    .Where(pedido => pedido._Empresa == empresa && pedido._Numero == numero)
                    .Select(pedido => pedido).FirstOrDefault();
            }

            if (pedcompra == null)
            {
                pedcompra = new ewDocCompraPEDIDO();
                pedcompra._Load(empresa, numero, proveedor, "GESTION");
            }

            return pedcompra;
        }




        /// <summary>
        /// A purchase-line extension stores the company, number and letter of the sales order it
        /// serves, and those fields drive the lookup.
        /// </summary>
        public static obveVanPED _GetPedVenta(_Extension_Lin_PC extensionLiniaPedidoCompra)
        {
            return _GetPedVenta(extensionLiniaPedidoCompra._Empresa_d_pedicoes, extensionLiniaPedidoCompra._Pdv_Num_d_pedicoes, extensionLiniaPedidoCompra._Pdv_Let_d_pedicoes);
        }

        /// <summary>
        /// Uses the sales-line extension's own order fields.
        /// </summary>
        public static obveVanPED _GetPedVenta(_Extension_Lin_PV extensionLiniaPedidoVenta)
        {
            return _GetPedVenta(extensionLiniaPedidoVenta._Empresa_d_pedivees, extensionLiniaPedidoVenta._Numero_d_pedivees, extensionLiniaPedidoVenta._Letra_d_pedivees);
        }

        /// <summary>
        /// The extension object is read from the order's _Addons under the add-on name and cast to
        /// the sales-order extension type.
        /// </summary>
        public static ExtPediven_GAPed _GetPedVentaExt(obveVanPED pedidoventa)
        {
            return (ExtPediven_GAPed)pedidoventa._Addons[GAPED._NombreAddOn];
        }

        public static ExtPedicom_GAPed _GetPedCompraExt(ewDocCompraPEDIDO pedidocompra)
        {
            return (ExtPedicom_GAPed)pedidocompra._Addons[GAPED._NombreAddOn];
        }

        /// <summary>
        /// The ref parameter lets callers reuse an order they already hold; when it is null, the
        /// fetched order is written back to it, so later calls with the same variable skip the
        /// lookup.
        /// </summary>
        public static ExtPediven_GAPed _GetPedVentaExt(string empresa, string numero, string letra, ref obveVanPED pedidoventa)
        {
            if (pedidoventa == null)
            {
                pedidoventa = _GetPedVenta(empresa, numero, letra);
            }

            if (pedidoventa == null)
            {
                return null;
            }

            return _GetPedVentaExt(pedidoventa);
        }

        /// <summary>
        /// Same reuse-through-ref pattern as the sales version, returning null when either the
        /// order or its extension is missing.
        /// </summary>
        public static ExtPedicom_GAPed _GetPedCompraExt(string empresa, string numero, string proveedor, ref ewDocCompraPEDIDO pedidocompra)
        {
            ExtPedicom_GAPed extension = null;
            if (pedidocompra == null)
            {
                pedidocompra = _GetPedCompra(empresa, numero, proveedor);
            }

            if (pedidocompra != null)
            {
                extension = _GetPedCompraExt(pedidocompra);
            }

            return extension;
        }

        /// <summary>
        /// Convenience overload for callers that do not need the loaded sales order back.
        /// </summary>
        public static _Extension_Lin_PV _GetPedVentaExtLin(_Extension_Lin_PC extensionliniapedidocompra)
        {
            obveVanPED pedidoventa = null;
            return _GetPedVentaExtLin(extensionliniapedidocompra, ref pedidoventa);
        }

        /// <summary>
        /// Goes from a purchase line to its sales line: loads the sales order from the fields the
        /// purchase line stores, takes its extension, and finds the line carrying the same relation
        /// id.
        /// </summary>
        public static _Extension_Lin_PV _GetPedVentaExtLin(_Extension_Lin_PC extensionliniapedidocompra, ref obveVanPED pedidoventa)
        {

            if (pedidoventa == null)
            {
                pedidoventa = _GetPedVenta(extensionliniapedidocompra._Empresa_d_pedicoes, extensionliniapedidocompra._Pdv_Num_d_pedicoes, extensionliniapedidocompra._Pdv_Let_d_pedicoes);
            }

            if (pedidoventa == null)
            {
                return null;
            }
            
            ExtPediven_GAPed extension = _GetPedVentaExt(pedidoventa);

            if(extension == null)
            {
                return null;
            }

            return extension._GetLineaByRelacion(extensionliniapedidocompra._Relacion_d_pedicoes);
        }

        /// <summary>
        /// Finds the sales-line extension by line number rather than by relation id.
        /// </summary>
        public static _Extension_Lin_PV _GetPedVentaExtLin(string empresa, string numero, string letra, int linea, ref obveVanPED pedidoventa)
        {
            if (pedidoventa == null)
            {
                pedidoventa = _GetPedVenta(empresa, numero, letra);
            }

            if (pedidoventa == null)
            {
                return null;
            }

            ExtPediven_GAPed extension = _GetPedVentaExt(pedidoventa);

            if (extension == null)
            {
                return null;
            }

            return extension._GetLineaByLinea(linea);
        }

        /// <summary>
        /// Returns the plain purchase line through _FindLinea, without touching the add-on
        /// extension.
        /// </summary>
        public static IDocCompraLin _GetPedCompraLin(string empresa, string numero, string proveedor, int linea, ref ewDocCompraPEDIDO pedidocompra)
        {
            if (pedidocompra == null)
            {
                pedidocompra = _GetPedCompra(empresa, numero, proveedor);
            }

            if (pedidocompra == null)
            {
                return null;
            }

            IDocCompraLin cLineaPedCompra = pedidocompra._FindLinea(linea);

            return cLineaPedCompra;
        }

        /// <summary>
        /// Purchase-order counterpart of the line-number lookup, returning the extension line.
        /// </summary>
        public static _Extension_Lin_PC _GetPedCompraExtLin(string empresa, string numero, string proveedor, int linea, ref ewDocCompraPEDIDO pedidocompra)
        {
            if (pedidocompra == null)
            {
                pedidocompra = _GetPedCompra(empresa, numero, proveedor);
            }

            if (pedidocompra == null)
            {
                return null;
            }

            ExtPedicom_GAPed extension = _GetPedCompraExt(pedidocompra);

            if (extension == null)
            {
                return null;
            }

            return extension._GetLineaByLinea(linea);
        }

        /// <summary>
        /// Goes from a sales line to its purchase line: the purchase order comes from the sales
        /// line's _Rel_Num_d_pedivees and _Pdc_Pro_d_pedivees, then its extension is searched by
        /// relation id. A non-null pedidocompra is used as given, so it must be the order the line
        /// relates to.
        /// </summary>
        public static _Extension_Lin_PC _GetPedCompraExtLin(_Extension_Lin_PV extensionLiniaPedidoVenta, ref ewDocCompraPEDIDO pedidocompra)
        {
            _Extension_Lin_PC lineaext = null;

            if (pedidocompra == null)
            {
                pedidocompra = _GetPedCompra(extensionLiniaPedidoVenta._Empresa_d_pedivees, extensionLiniaPedidoVenta._Rel_Num_d_pedivees, extensionLiniaPedidoVenta._Pdc_Pro_d_pedivees);
            }

            if (pedidocompra != null)
            {
                ExtPedicom_GAPed extension = _GetPedCompraExt(pedidocompra);

                if (extension != null)
                {
                    lineaext = extension._GetLineaByRelacion(extensionLiniaPedidoVenta._Relacion_d_pedivees);
                }
            }

            return lineaext;
        }


        /// <summary>
        /// Backing field for the lazily created calculator.
        /// </summary>
        private static ICalculadorDeStocks _oCalculadorDeStocks = null;
        //Clase para calcular
        public static ICalculadorDeStocks CalculadorStocks
        {
            // Created on the first read and reused by every later caller.
            get
            {
                if (_oCalculadorDeStocks == null)
                {
                    _oCalculadorDeStocks = new CalculadorDeStocks();
                }

                return _oCalculadorDeStocks;
            }
        }

        /// <summary>
        /// Process-wide flag with plain get and set. Nothing here resets it, so code that sets it
        /// to true must set it back.
        /// </summary>
        private static bool _ComprobandoEstados = false;
        public static bool ComprobandoEstados
        {
            get
            {
                return _ComprobandoEstados;
            }
            set
            {
                _ComprobandoEstados = value;
            }
        }

    }

}
