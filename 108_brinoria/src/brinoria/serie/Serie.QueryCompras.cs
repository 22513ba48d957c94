// Written from its callers (Serie.QueryTransserYCompras.cs, Serie.CosteAbonoYCompra.cs, the serial-number operations) and its
// override (Montaje.ObtenerQueryCompras.cs), with the COMUNES.COMPRAS columns as the purchase insert of
// _Generar_Serie (Serie.DisponibilidadGarantiaYStock.cs) and the stock documents' Baja/Alta (MontajeDocStockInicial.cs,
// MontajeDocStockRegulari.cs) write them: the statement on a serial's purchase record for each
// operation of a document line. Montaje keeps the same operations on COMUNES.MODELO.
// The initial stock, inventory, production and transformation documents bring a serial into stock
// (bought there when it has no purchase record yet, as the purchase insert does) or take it out
// (BAJA, as the purchase return's AbonoCompra). Operations with no case here (the other purchase
// deposit operations, quotes, services) yield an empty statement, as in Montaje; the stock
// documents override the operations they use.
using brinoria.articulo;
using brinoria.db;
using brinoria.@global;
using System;

namespace brinoria.serie
{
    public partial class Serie
    {
        /// <summary>Devuelve la query de la operación indicada sobre COMUNES.COMPRAS</summary>
        /// <param name="teOperacion">Operación origen</param>
        /// <param name="tcSerie">Serie de la operación (Cambiar_Documento)</param>
        /// <param name="tcEmpresa">Empresa de la operación (Cambiar_Documento)</param>
        /// <param name="tcNumero">Número del documento de la operación</param>
        /// <param name="tcLetra">Letra del documento (Cambiar_Documento)</param>
        /// <param name="tcLinea">Línea del documento</param>
        protected virtual string ObtenerQueryCompras(eOperacionesCompras teOperacion, string tcSerie = "", string tcEmpresa = "", string tcNumero = "", string tcLetra = "", string tcLinea = "")
        {
            string lcSql = "";
            string lcTabla = DB.SQLDatabase("COMUNES", "COMPRAS");
            string lcWhere = " WHERE SERIE = " + DB.SQLString(_Serie);

            // Sales lines carry the customer and the sale price; other lines write them empty.
            string lcCliente = (_oDocLin != null && _oDocLin.GetType().GetProperty("_Cliente") != null) ? Convert.ToString(_oDocLin._Cliente).Trim() : "";
            decimal lnVenta = (_oDocLin != null && _oDocLin.GetType().GetProperty("_Precio") != null) ? Convert.ToDecimal(_oDocLin._Precio) : 0m;
            // Purchase lines carry the supplier; stock and manufacturing lines write it empty.
            string lcProveedor = (_oDocLin != null && _oDocLin.GetType().GetProperty("_Proveedor") != null) ? Convert.ToString(_oDocLin._Proveedor).Trim() : "";

            switch (teOperacion)
            {
                case eOperacionesCompras.INICIALSER_Alta:
                case eOperacionesCompras.REGULARISER_Alta:
                case eOperacionesCompras.Produccion_ProducirSerie:
                case eOperacionesCompras.Transformacion_TransformarSerie:
                    // Into stock: bought here without a purchase record, else back in stock.
                    if (!string.IsNullOrWhiteSpace(DB.SQLValor("COMPRAS", "SERIE", _Serie, "SERIE", "COMUNES").ToString()))
                        goto case eOperacionesCompras.Alta;
                    goto case eOperacionesCompras.Insertar;

                case eOperacionesCompras.DEPCOM_Traspaso_ToAlbaran:
                case eOperacionesCompras.Insertar:
                    {
                        // Like _Generar_Serie: only a serial not yet in COMPRAS is inserted; a
                        // deposit's serials transferred to the delivery note are bought in it.
                        if (!string.IsNullOrWhiteSpace(DB.SQLValor("COMPRAS", "SERIE", _Serie, "SERIE", "COMUNES").ToString()))
                            break;
                        string lcArticulo = Convert.ToString(_oDocLin._Articulo);
                        Articulo loArticulo = new Articulo(lcArticulo, "", "");
                        DateTime ldFecha = _oDocLin._Fecha;
                        string lcEmpresa = Convert.ToString(_oDocLin._Empresa).Trim();
                        lcSql = "INSERT INTO " + lcTabla + " (USUARIO,SERIE,ARTICULO,NOMBRE,COSTE,FAMILIA,GARANTIA,FECHA,ALBARAN,EMPRESA,LINEA,ALMACEN,CODEMP,ALMAINI,PROVEEDOR) Values("
                              + DB.SQLString(_NombreUsuarioToLog()) + ", "
                              + DB.SQLString(_Serie) + ", "
                              + DB.SQLString(lcArticulo) + ", "
                              + DB.SQLString(Convert.ToString(loArticulo._Campo("nombre"))) + ", "
                              + DB.SQLString(Convert.ToDecimal(_oDocLin._Coste)) + ", "
                              + DB.SQLString(Convert.ToString(loArticulo._Campo("familia"))) + ", "
                              + DB.SQLString(ldFecha.AddDays(Convert.ToInt32(loArticulo._Campo("garantia")))) + ", "
                              + DB.SQLString(ldFecha) + ", "
                              + DB.SQLString(Convert.ToString(_oDocLin._Numero)) + ", "
                              + DB.SQLString(DB.SQLValor("EMPRESA", "CODIGO", lcEmpresa, "NOMBRE", "GESTION").ToString()) + ", "
                              + DB.SQLString(Convert.ToInt32(_oDocLin._Linea)) + ", "
                              + DB.SQLString(Convert.ToString(_oDocLin._Almacen)) + ", "
                              + DB.SQLString(lcEmpresa) + ", "
                              + DB.SQLString(Convert.ToString(_oDocLin._Almacen)) + ", "
                              + DB.SQLString(lcProveedor) + ") ";
                        break;
                    }

                case eOperacionesCompras.Delete:
                    lcSql = "DELETE FROM " + lcTabla + lcWhere;
                    break;

                case eOperacionesCompras.Baja:
                    // The serial leaves stock with the sale: document, date, customer and price,
                    // and any deposit data is cleared.
                    lcSql = "UPDATE " + lcTabla + " SET USUARIO = " + DB.SQLString(_NombreUsuarioToLog())
                          + ", TECNICO = '', ALB_DEPO = '', FEC_DEPO = " + DB.SQLString(null)
                          + ", ALB_VENTA = " + DB.SQLString(Convert.ToString(_oDocLin._Numero).TrimEnd().PadLeft(10) + Convert.ToString(_oDocLin._Letra).Trim())
                          + ", FEC_VENTA = " + DB.SQLString(_oDocLin._Fecha)
                          + ", CLIENTE = " + DB.SQLString(lcCliente)
                          + ", BAJA = " + DB.SQLString("S")
                          + ", FBAJA = " + DB.SQLString(_oDocLin._Fecha)
                          + ", CODEMP = " + DB.SQLString(Convert.ToString(_oDocLin._Empresa).Trim())
                          + ", VENTA = " + DB.SQLString(lnVenta)
                          + lcWhere;
                    break;

                case eOperacionesCompras.Produccion_CancelarConsumo:
                case eOperacionesCompras.Transformacion_CancelarConsumo:
                case eOperacionesCompras.Alta:
                    // Back in stock: every sale, deposit and retirement field is cleared.
                    lcSql = "UPDATE " + lcTabla + " SET TECNICO = '', ALB_DEPO = '', FEC_DEPO = " + DB.SQLString(null)
                          + ", ALB_VENTA = '', FEC_VENTA = " + DB.SQLString(null)
                          + ", CLIENTE = '', MODELO = '', BAJA = '', FBAJA = " + DB.SQLString(null)
                          + ", CODEMP = '', DEVOLUCION = '', VENTA = " + DB.SQLString(0)
                          + lcWhere;
                    break;

                case eOperacionesCompras.INICIALSER_Baja:
                case eOperacionesCompras.REGULARISER_Baja:
                case eOperacionesCompras.Produccion_Consumo:
                case eOperacionesCompras.Produccion_CancelarProducionSerie:
                case eOperacionesCompras.Transformacion_Consumo:
                case eOperacionesCompras.Transformacion_CancelarTransformacionSerie:
                    // Out of stock without a sale (taken out, consumed, or its entry cancelled).
                    lcSql = "UPDATE " + lcTabla + " SET BAJA = " + DB.SQLString("S")
                          + ", FBAJA = " + DB.SQLString(_oDocLin._Fecha)
                          + ", CODEMP = " + DB.SQLString(Convert.ToString(_oDocLin._Empresa).Trim())
                          + ", USUARIO = " + DB.SQLString(_NombreUsuarioToLog())
                          + lcWhere;
                    break;

                case eOperacionesCompras.AbonoCompra:
                    // Returned to the supplier, as the purchase return's serial substitution marks
                    // it (Serie.TarifaYQueryCompras.cs); Alta undoes it.
                    lcSql = "UPDATE " + lcTabla + " SET BAJA = " + DB.SQLString("S")
                          + ", VENTA = " + DB.SQLString(lnVenta)
                          + ", FBAJA = " + DB.SQLString(_oDocLin._Fecha)
                          + ", CODEMP = " + DB.SQLString(Convert.ToString(_oDocLin._Empresa).Trim())
                          + ", USUARIO = " + DB.SQLString(_NombreUsuarioToLog())
                          + lcWhere;
                    break;

                case eOperacionesCompras.Cambiar_Documento:
                    lcSql = "UPDATE " + lcTabla + " SET ALB_VENTA = " + DB.SQLString(tcNumero.TrimEnd().PadLeft(10) + tcLetra.Trim())
                          + ", CODEMP = " + DB.SQLString(tcEmpresa.Trim())
                          + " WHERE SERIE = " + DB.SQLString(tcSerie);
                    break;

                case eOperacionesCompras.Modificacion_Cliente:
                    lcSql = "UPDATE " + lcTabla + " SET CLIENTE = " + DB.SQLString(lcCliente) + lcWhere;
                    break;

                case eOperacionesCompras.Modificacion_Proveedor:
                    lcSql = "UPDATE " + lcTabla + " SET PROVEEDOR = " + DB.SQLString(Convert.ToString(_oDocLin._Proveedor).Trim()) + lcWhere;
                    break;

                case eOperacionesCompras.Modificacion_Coste:
                    lcSql = "UPDATE " + lcTabla + " SET COSTE = " + DB.SQLString(Convert.ToDecimal(_oDocLin._Coste)) + lcWhere;
                    break;

                case eOperacionesCompras.Modificacion_Fecha_Compra:
                    lcSql = "UPDATE " + lcTabla + " SET FECHA = " + DB.SQLString(_oDocLin._Fecha) + lcWhere;
                    break;

                case eOperacionesCompras.Modificacion_Fecha_Venta:
                    lcSql = "UPDATE " + lcTabla + " SET FEC_VENTA = " + DB.SQLString(_oDocLin._Fecha)
                          + ", FBAJA = " + DB.SQLString(_oDocLin._Fecha) + lcWhere;
                    break;

                case eOperacionesCompras.Modificacion_Fecha_Deposito:
                    lcSql = "UPDATE " + lcTabla + " SET FEC_DEPO = " + DB.SQLString(_oDocLin._Fecha) + lcWhere;
                    break;

                case eOperacionesCompras.DEPOVEN_Alta:
                    lcSql = "UPDATE " + lcTabla + " SET VENTA = 0"
                          + ", ALB_DEPO = " + DB.SQLString(Convert.ToString(_oDocLin._Numero).TrimEnd().PadLeft(10) + Convert.ToString(_oDocLin._Letra).Trim())
                          + ", FEC_DEPO = " + DB.SQLString(_oDocLin._Fecha)
                          + ", CODEMP = " + DB.SQLString(Convert.ToString(_oDocLin._Empresa).Trim())
                          + ", CLIENTE = " + DB.SQLString(lcCliente)
                          + lcWhere;
                    break;

                case eOperacionesCompras.DEPOVEN_Borrar_Alta:
                case eOperacionesCompras.DEPOVEN_Abonar:
                    lcSql = "UPDATE " + lcTabla + " SET VENTA = 0, ALB_DEPO = '', FEC_DEPO = " + DB.SQLString(null)
                          + ", CLIENTE = ''" + lcWhere;
                    break;

                case eOperacionesCompras.DEPOVEN_Cancelar_Abono:
                    {
                        string lcUltimoDepositoVenta = "";
                        DateTime ltFechaDepVenta = DateTime.Today;
                        if (!ObtenerUltimoDepositoVenta(ref lcUltimoDepositoVenta, ref ltFechaDepVenta))
                            throw new NotSupportedException();
                        lcSql = "UPDATE " + lcTabla + " SET VENTA = 0"
                              + ", ALB_DEPO = " + DB.SQLString(lcUltimoDepositoVenta.TrimEnd())
                              + ", FEC_DEPO = " + DB.SQLString(ltFechaDepVenta)
                              + ", CODEMP = " + DB.SQLString(Convert.ToString(_oDocLin._Empresa).Trim())
                              + ", CLIENTE = " + DB.SQLString(lcCliente)
                              + lcWhere;
                        break;
                    }

                case eOperacionesCompras.DEPOVEN_Traspaso_ToAlbaran:
                    lcSql = "UPDATE " + lcTabla + " SET VENTA = " + DB.SQLString(lnVenta)
                          + ", ALB_VENTA = " + DB.SQLString(Convert.ToString(_oDocLin._Numero).TrimEnd().PadLeft(10) + Convert.ToString(_oDocLin._Letra).Trim())
                          + ", FEC_VENTA = " + DB.SQLString(_oDocLin._Fecha)
                          + ", BAJA = " + DB.SQLString("S")
                          + ", FBAJA = " + DB.SQLString(_oDocLin._Fecha)
                          + ", CODEMP = " + DB.SQLString(Convert.ToString(_oDocLin._Empresa).Trim())
                          + ", CLIENTE = " + DB.SQLString(lcCliente)
                          + lcWhere;
                    break;

                case eOperacionesCompras.DEPOVEN_Cancelar_Traspaso_ToAlbaran:
                    lcSql = "UPDATE " + lcTabla + " SET ALB_DEPO = " + DB.SQLString(tcNumero)
                          + ", FEC_DEPO = " + DB.SQLString(_oDocLin._Fecha)
                          + ", ALB_VENTA = '', FEC_VENTA = " + DB.SQLString(null)
                          + ", BAJA = '', FBAJA = " + DB.SQLString(null)
                          + ", CODEMP = " + DB.SQLString(Convert.ToString(_oDocLin._Empresa).Trim())
                          + lcWhere;
                    break;
            }
            return lcSql.__ToConcatenableQuery();
        }
    }
}
