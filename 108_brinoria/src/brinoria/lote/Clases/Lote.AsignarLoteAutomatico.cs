/*
 * Builds a lot code for the current document line according to the configured construction type
 * and returns it, setting the expiry date through the ref parameter. Types 1 and 3 advance the
 * counter held in _oLotesConfig, and type 2 uses only the line's date and document number. Save is
 * then called on the configuration. Expiry is null when the configuration disables it; otherwise
 * _Buscar_Caducidad looks it up.
 */
using System;
using brinoria.db;
using System.Data.SqlClient;
using brinoria.ewbase;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        protected string _Asignar_Lote_Automatico(ref System.Nullable<DateTime> tdCaducidad)
        {
            string vsLote = string.Empty;
            // Any other type leaves the code empty, but Save and the expiry lookup still run.
            switch (_oLotesConfig._Tipo_Construccion)
            {
                case 1:
                    {
                        _oLotesConfig._Contador += 1;
                        vsLote = _oLotesConfig._Prefijo_Contador.Trim().Replace(' ', '_');
                        // Example: prefix "AB C" with counter 41 becomes "AB_C000042"; PadLeft
                        // only pads, so counters past six digits are not cut.
                        vsLote = vsLote + Convert.ToString(_oLotesConfig._Contador).Trim().PadLeft(6, '0');
                        break;
                    }

                case 2:
                    {
                        // The year is not padded; month 3 becomes "03", and the day is padded the
                        // same way.
                        vsLote = Convert.ToString(_oLinVenDetLotes._Lineas._Fecha.Year).Trim() + Convert.ToString(_oLinVenDetLotes._Lineas._Fecha.Month).Trim().PadLeft(2, '0');
                        vsLote = vsLote + Convert.ToString(_oLinVenDetLotes._Lineas._Fecha.Day).Trim().PadLeft(2, '0');
                        vsLote = vsLote + _oLinVenDetLotes._Lineas._Numero.Trim();
                        break;
                    }

                case 3:
                    {
                        _oLotesConfig._Contador += 1;
                        vsLote = Convert.ToString(_oLinVenDetLotes._Lineas._Fecha.Year).Trim() + Convert.ToString(_oLinVenDetLotes._Lineas._Fecha.Month).Trim().PadLeft(2, '0');
                        vsLote = vsLote + Convert.ToString(_oLinVenDetLotes._Lineas._Fecha.Day).Trim().PadLeft(2, '0');
                        vsLote = vsLote + Convert.ToString(_oLotesConfig._Contador).Trim().PadLeft(6, '0');
                        break;
                    }
            }

            // Saving here stores any counter increment before the expiry lookup.
            _oLotesConfig.Save();


            if (_oLotesConfig._Sin_Caducidad)
                tdCaducidad = null;
            else
            {
                var l_ClAlbCom = new oAlbaranCompraProduccion();
                l_ClAlbCom._Empresa = _oLinVenDetLotes._Lineas._Empresa;
                l_ClAlbCom._Numero = _oLinVenDetLotes._Lineas._Numero;
                l_ClAlbCom._Linia = _oLinVenDetLotes._Lineas._LineaReal;
                // Only purchase lines supply the supplier and use the three-argument call; other
                // lines pass null in third position.
                if (_oLinVenDetLotes._Lineas is brinoria.docscompra.DocsCompra.ewDocCompraLin)
                {
                    l_ClAlbCom._Proveedor = _oLinVenDetLotes._Lineas._Proveedor;
                    tdCaducidad = _Buscar_Caducidad(vsLote, _oLinVenDetLotes._Lineas._Articulo, l_ClAlbCom);

                }
                else
                    tdCaducidad = _Buscar_Caducidad(vsLote, _oLinVenDetLotes._Lineas._Articulo, null, l_ClAlbCom);
            }
            return vsLote;
        }
    }
}
