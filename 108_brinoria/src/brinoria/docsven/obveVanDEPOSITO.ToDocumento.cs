using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.docsven
{
    public partial class obveVanDEPOSITO : Docsven.obveVan<obveVanCabDEPOSITO, obveVanLinDEPOSITO, obveVanPieDEPOSITO>, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocumentoImprimibleVFP
    {

        private string To_Documento(int tnTipoDoc, DateTime tdFecha, int tnDocumentoOrigen, dynamic toDocumento, bool tlEsNuevo, Docsven.ConfiguracionTraspasoVenta toConfig, string tcCliente = "", string tcVendedor = "", string tcOperario = "", string tcObra = "", bool tlActCoste = true, string tcAlmacen = "", string tcFormaPago = "", bool tlInsertComen = false, bool recalcularCambio = true, string codigoDivisa = "000", decimal cambioDivisa = 1, bool tlTraspasoPortes = false, brinoria.interficies.IPortes toPortes = null)
        {

            // final parámetros para el traspaso general
            _Solo_Lectura_disabled = true;

            //inicio específico del tipo de documento (Cabecera)
            string lcLetraNumero = "";
            // Holds the destination's save result, and every later save, copy and marking depends
            // on it.
            bool _lTraspasado = false;

            // The header must be built before the lines; a failed step abandons the destination
            // and returns an empty string to the caller.
            if (!To_Documento_Cabecera_Destino(tnTipoDoc, tdFecha, tnDocumentoOrigen, toDocumento, tlEsNuevo, tcCliente, tcVendedor, tcOperario, tcObra, tlActCoste, tcAlmacen, tcFormaPago))
            {
                toDocumento._Abandonar_Documento();
                return "";
            }
            // The currency is set only on a new destination, between the header and line steps.
            if(tlEsNuevo)
                toDocumento._Cabecera._TraspasoEstablecerDivisa(codigoDivisa, cambioDivisa);

            if (!To_Documento_Lineas_Destino(tnTipoDoc, tdFecha, tnDocumentoOrigen, toDocumento, tlEsNuevo, tlActCoste, tlInsertComen))
            {
                toDocumento._Abandonar_Documento();
                return "";
            } 

            // The flag passed is !tlEsNuevo, so only an existing destination gets true.
            if (recalcularCambio)
                toDocumento._Cabecera._TraspasoRecalcularCambioLineas(!tlEsNuevo, tdFecha);

            if (toConfig._TraspasoPortes)
            {
                Dictionary<string, object> lcParametros = new Dictionary<string, object>
                {
                    {"Destino", toDocumento},
                    { "Portes", toConfig._Portes }
                };
                // The freight on this document is transferred using the destination and the
                // configured freight.
                _Pie._Portes._Traspaso(lcParametros);

                // When tnDocumentoOrigen is 1, the copied freight amount changes sign, so 25.00
                // becomes -25.00.
                if (tnDocumentoOrigen == 1 )
                     toDocumento._Pie._Portes._Importe = -1m * toDocumento._Pie._Portes._Importe;
            }

            // Totalling runs after the lines and freight are in place, so the saved totals include
            // any sign-changed freight.
            toDocumento._Totalizar();

            if (tnDocumentoOrigen == 1)
            {
                // When the origin is 1 and the destination counts as fully transferred, the
                // destination is locked and flagged as transferred before saving.
                if (toDocumento._Documento_Traspasado_Totalmente())
                {
                    toDocumento._Solo_Lectura_disabled = true;
                    toDocumento._Cabecera._Traspasado = true;
                }
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
            {
                toDocumento._Cabecera._Peso = _Cabecera._Peso;
                toDocumento._Cabecera._Litros = _Cabecera._Litros;
            }

            _lTraspasado = (bool)toDocumento._Save();

            if (_lTraspasado && toConfig._TraspasoPortes)
                toDocumento._Pie._Portes._Save();

            // The extra fields and info are copied and saved only after the destination itself has
            // saved.
            if (_lTraspasado && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
            {
                toDocumento._ListCamposAdicionales._CopyInfo(_ListCamposAdicionales);
                toDocumento._InfoAdicional._CopyInfo(_InfoAdicional);
                toDocumento._ListCamposAdicionales._Save();
                toDocumento._InfoAdicional._Save();
            }

            if (_lTraspasado)
            {
                // An empty destination leaves the source unmarked and unsaved, and the result
                // stays empty.
                if (!toDocumento._Documento_Vacio())
                {
                    if (_Documento_Traspasado_Totalmente())
                        _Cabecera._Traspasado = true;

                    // If the source save fails, an error is shown and an empty string is returned
                    // even though the destination was already saved; on success the result is
                    // built, e.g. letter "A" and number 123 give " A-123" followed by seven
                    // spaces.
                    if (!_Save())
                        _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    else
                        lcLetraNumero = (string)(toDocumento._Letra.ToString().PadLeft(2, ' ') + "-" + toDocumento._Numero.ToString().PadRight(10, ' '));
                }
                else
                {
                    _MessageBox("No se ha traspasado ningún artículo.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            // The destination is destroyed on every path that reaches this point, whatever the
            // save outcome.
            toDocumento._Destroy();
            _Solo_Lectura_disabled = false;

            return lcLetraNumero;
        }

    }
}
