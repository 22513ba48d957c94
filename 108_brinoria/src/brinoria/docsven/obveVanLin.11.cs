#region

using System;
using brinoria.@global;
using brinoria.ErroresNegocio;
using brinoria.exceptions;
using brinoria.globalavisos;
using brinoria.helper;
using brinoria.interficies;
using brinoria.interficies.Extensiones;
using brinoria.interficies.Extensiones.Modelos;
using brinoria.interficies.Extensiones.Modelos.Docsven;
using brinoria.interficies.Modelos;
using brinoria.interficies.Modelos.Docsven;
using brinoria.interficies.Modelos.Docsven.Servicios;
using brinoria.libs.Interface;
using brinoria.libs.Modelos.enums;
using brinoria.llvenc;
using brinoria.proper;
using brinoria.table;
using brinoria.txtrtf.service;
using brinoria.valida;
using brinoria.llvenc.Modelos;
using brinoria.perfiles.Extensiones.Modelos;
using brinoria.perfiles.Modelos;
using brinoria.libs.Modelos;
using brinoria.perfiles.Servicios.Interfaces;
using System.Linq.Expressions;
using brinoria.repositorio.vistas.FiltroLoteSerieVista;
using brinoria.interficies.Modelos.Docsven.Servicios.Venta;
using brinoria.interficies.Servicios.Docsven.Venta;
using brinoria.txtrtf.Interface;
using brinoria.impor_exp;
using brinoria.interficies.@delegate;
using brinoria.djgestion.Modelos;
using brinoria.txtrtf.Modelos.Interfaces;
using brinoria.importex.Servicios.Ocultar;
using brinoria.databases;
using brinoria.sqlServer;
using brinoria.libs.Delegados;
using brinoria.repositorio.vistas;
using brinoria.tablas.@delegate;
using brinoria.txtrtf.Negocio.Interfaces;
using brinoria.interficies.Modelos.Perfiles.Interface;
using brinoria.docsven.Modelos;

#endregion

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
        {
            /// <summary>
            /// Opens the source document named by tcTipo in a modal window and returns once the
            /// user closes it. Types not listed here fall through the switch and open nothing.
            /// tcLetra is passed to the sales forms, and tcProveedor only to the purchase delivery
            /// note.
            /// </summary>
            private void Presentar_Documento(string tcTipo, string tcEmpresa, string tcNumero, string tcLetra = "", string tcProveedor = "")
            {
                // The match is on exact display text, accents included, so a type string that
                // differs in any character opens no window.
                switch (tcTipo)
                {
                    case "Albarán de venta":
                    case "Ticket":
                        // A delivery note or ticket opens in the point-of-sale view only when both
                        // flags hold: wl_sage50 is true and wc_cajatpv holds a non-blank till
                        // code. If either fails, the regular delivery note form is used.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString()))
                        {
                            // Each form is created inside a using block, so it is disposed as soon
                            // as _ShowDialog returns.
                            using (var _Formulario = new perfiles.Forms.frmDocVentaTpv(true))
                            {
                                _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                                _Formulario._ShowDialog();
                            }
                        }
                        else
                        {
                            using (var _Formulario = new Forms.frmDocVentaAlbaran())
                            {
                                _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                                _Formulario._ShowDialog();
                            }
                        }
                        break;
                    case "Pedido de venta":
                        using (var _Formulario = new Forms.frmDocVentaPed())
                        {
                            _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                            _Formulario._ShowDialog();
                        }
                        break;
                    case "Presupuesto de venta":
                        using (var _Formulario = new Forms.frmDocVentaPresupuesto())
                        {
                            _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                            _Formulario._ShowDialog();
                        }
                        break;
                    // A deposit and a deposit return share the same form.
                    case "Depósito de venta":
                    case "Devolución depósito de venta":
                        using (var _Formulario = new Forms.frmDocVentaDeposito())
                        {

                            _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                            _Formulario._ShowDialog();
                        }
                        break;
                    case "Factura de venta":
                        // An invoice is loaded by company and number only; tcLetra is not passed
                        // on.
                        PresentarFacturaVenta(tcEmpresa, tcNumero);
                        break;
                    case "Albarán de compra":
                        using (var _Formulario = new docscompra.Forms.frmDocCompraAlbaran())
                        {
                            // A purchase delivery note is keyed by supplier, so tcProveedor takes
                            // the place of tcLetra here.
                            _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcProveedor);
                            _Formulario._ShowDialog();
                        }
                        break;
                }
            }
            private void PresentarFacturaVenta(string tcEmpresa, string tcNumero)
            {
                using (var _Formulario = new Forms.frmDocVentaFra())
                {
                    _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero);
                    _Formulario._ShowDialog();
                }
            }
        }
    }
}
