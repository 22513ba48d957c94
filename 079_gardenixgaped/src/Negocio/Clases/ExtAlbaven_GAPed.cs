using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using velnetor;

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    /// Extension on delivery notes: deleting one reopens the source sales-order lines, and
    /// quantities on carried-over lines cannot be edited.
    /// </summary>
    public class ExtAlbaven_GAPed : _ExtensionDocVentaDocumento
    {
        public string _Error_Message = "";
        private List<_Extension_Lin_PV> list_Extension_Lin_PV;
        private obveVanPED pedidoventa;
        /// <summary>
        /// Función para validar la modificación de unidades de la línea del documento
        /// </summary>
        /// <param name="tlOrigenUnidades">Indica que la línea provien de otro documento.</param>
        /// <param name="tnUnidadesOld">Unidades originales de la línea en el documento.</param>
        /// <param name="toResultados">Datatable con los datos de origen de la línea.</param>
        /// <param name="toLineaDocumento">La línea del documento de venta.</param>
        public override bool _ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados, IDocumentLinea toLineaDocumento)
        {
            // Editing is blocked only when the line comes from another document and that source
            // still exists; a line whose origin table is empty may still be edited.
            if (tlOrigenUnidades && toResultados.Rows.Count > 0)
            {
                _Mensaje_Error = "Esta línea proviene de otro documento, no se permite modificarla." +
                    " Puede añadir una línea nueva o eliminar esta y volver a realizar el traspaso.";
                _Documento._MessageBox(_Mensaje_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return false;
            }
            return true;
        }
        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            bool llOk = true;

            obveVanLin loLinea = (obveVanLin)toLineaDocumento;
            // Only lines whose source document type is 1 (sales order) touch the order; other
            // origins are ignored and the deletion goes ahead.
            if (loLinea._Doc == 1) // Pedido
            {
                string cEmpresa = loLinea._Empresa;
                // Doc_Num holds the series in its first 10 characters and the number after them; a
                // value shorter than 10 characters throws here.
                string cSerie = loLinea._Doc_Num.Substring(0, 10);
                string cNumero = loLinea._Doc_Num.Substring(10);
                int cLinia = loLinea._Doc_Lin;
                // Runs only in the after-execution pass, so the order is changed only once the
                // delivery line is gone.
                if (_eBeforeAfter != TipoExecute.Before)
                {
                    // recuperamos el pedido y actualizamos el estado de la línea y las servidas a 0.
                    _Extension_Lin_PV _lextPV = GAPED._GetPedVentaExtLin(cEmpresa, cSerie, cNumero, cLinia, ref pedidoventa);
                    if (_lextPV != null)
                    {
                        // The order is marked as not carried over and made editable so the cleared
                        // served quantities can be saved.
                        pedidoventa._Cabecera._Traspasado = false;
                        pedidoventa._Solo_Lectura_disabled = true;
                        ((dynamic)_lextPV._LineaDocumento)._Servidas = 0;
                        ((dynamic)_lextPV._LineaDocumento)._CajaServ = 0;

                        // The list is non-null only while the whole note is being deleted: the
                        // state is cleared now and the recalculation is left to _Delete, so it
                        // runs once per line.
                        if (list_Extension_Lin_PV != null)  // optimizamos el proceso.
                        {
                            _lextPV._Estado._SetEstadoPorCodigo(""); 
                            _lextPV._Estado_d_pedivees = "";
                            list_Extension_Lin_PV.Add(_lextPV);  // la guardamos en la lista y procesamos al final.
                        }
                        else
                        {
                            // Single-line deletion recalculates at once; prices are kept during
                            // the recalculation so the reopened line keeps its original prices.
                            if (_lextPV._NoExistePrincipalEscandallo())
                            { 
                                _lextPV._LetPreciosLinea();
                                _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = true;
                                _lextPV._RecalcularEstado(true);
                                _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = false;
                            }
                            else
                            { 
                                // A line with a missing kit header gets its state cleared and is
                                // not recalculated.
                                _lextPV._Estado._SetEstadoPorCodigo(""); 
                                _lextPV._Estado_d_pedivees = _lextPV._Estado.CodigoEstado;
                            }
                        }
                    }
                }
            }
            return llOk;
        }
        public override bool _Delete()
        {
            bool retorno = false;
            retorno = base._Delete();

            // The before pass creates the list that _Delete_Linea fills; the after pass saves the
            // order and then recalculates each line.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                list_Extension_Lin_PV = new List<_Extension_Lin_PV>();
            }
            else
            {
                if (pedidoventa != null)
                {
                    pedidoventa._Save();

                    // The stock snapshot is used only when the helper allows it for this many
                    // lines; without the snapshot each line reads stock on its own.
                    if (GAPED.PuedeUsarOptimizacion(list_Extension_Lin_PV.Count))
                    {
                        GAPED.CalculadorStocks.UsarSnapshot = true;
                        StockSnapshot.SetFechaStocks(GAPED.CalculadorStocks.FechaParaStock ?? DateTime.Now);
                    }
                    else
                    {
                        GAPED.CalculadorStocks.UsarSnapshot = false;
                    }

                    // Recorremos los lineas pasadas a la factura y recalculamos el estado
                    foreach (_Extension_Lin_PV _lextPV in list_Extension_Lin_PV)
                    {
                        // Kit component lines are skipped so that the recalculation of the header
                        // line covers them.
                        if ((_lextPV._LineaDocumento is obveVanLinPED) && (!string.IsNullOrWhiteSpace(((obveVanLinPED)_lextPV._LineaDocumento)._Escandal)) && ((((obveVanLinPED)_lextPV._LineaDocumento)._Escandal.Contains("LIN")) || (((obveVanLinPED)_lextPV._LineaDocumento)._Escandal.EndsWith("AMP"))))
                            continue;  // saltamos las que forma parte de una compuesta para que se recalcule en el pricipal y no aplicar descuentos específicos a los escandollos individualmente.
                        // Discounts are saved and restored because the recalculation would
                        // otherwise overwrite them.
                        decimal nDto1 = ((dynamic)_lextPV._LineaDocumento)._Dto1;
                        decimal nDto2 = ((dynamic)_lextPV._LineaDocumento)._Dto2;
                        ((dynamic)_lextPV._LineaDocumento).DocVenta.OmitirMensajes = true;  // Anulamos los mensajes de información.
                        _lextPV._RecalcularEstado(false);
                        ((dynamic)_lextPV._LineaDocumento)._Dto1 = nDto1;
                        ((dynamic)_lextPV._LineaDocumento)._Dto2 = nDto2;
                        ((dynamic)_lextPV._LineaDocumento).DocVenta.OmitirMensajes = false;  // Activamos los mensajes de información.
                    }
                    list_Extension_Lin_PV = null;
                }
            }
            // Reset on every path, including the before pass, so the snapshot never carries over
            // into a later operation.
            GAPED.CalculadorStocks.UsarSnapshot = false;
            StockSnapshot.Reset();
            return retorno;
        }
    }
}
