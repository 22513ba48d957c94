/*
 * Builds the SQL text for three update operations on the COMPRAS table, each keyed by the current
 * serial `_Serie`, and passes every other operation to the base class. Values come from the
 * `cliente` field and from the current document line `_oDocLin`. Both paths go through
 * `__ToConcatenableQuery` before return.
 */
using brinoria.db;
using brinoria.serie;
using System;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
        protected override string ObtenerQueryCompras(eOperacionesCompras teOperacion, string tcSerie = "", string tcEmpresa = "", string tcNumero = "", string tcLetra = "", string tcLinea = "")
        {
            string lcQuery = string.Empty;
            // Reflection checks whether `_oDocLin`'s runtime type declares `_Precio`; if
            // `_oDocLin` is null or lacks it, the sale price is 0.
            decimal lnPrecioVenta = _oDocLin != null && _oDocLin.GetType().GetProperty("_Precio") != null ? _oDocLin._Precio : 0;
            string lcSerieVenta = _oDocLin != null && _oDocLin.GetType().GetProperty("_Letra") != null && _oDocLin._Letra != null ? _oDocLin._Letra : "";
            // A non-blank `cliente` is kept; otherwise the field itself is overwritten with the
            // line's `_Cliente` or "", and that value persists after this call.
            cliente = !string.IsNullOrWhiteSpace(cliente) ? cliente : (_oDocLin != null && _oDocLin.GetType().GetProperty("_Cliente") != null ? _oDocLin._Cliente : "");

            switch (teOperacion)
            {
                case eOperacionesCompras.Modificacion_Cliente:
                    // Clears BAJA and stamps CLIENTE and USUARIO on every row whose SERIE equals
                    // `_Serie`. The `tc*` parameters are unused in the three handled cases.
                    lcQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET BAJA = '', CLIENTE= " +
                              DB.SQLString(cliente) + ", USUARIO= " + DB.SQLString(base._NombreUsuarioToLog()) +
                              " WHERE SERIE = " + DB.SQLString(_Serie);
                    break;
                // Same update as above, except that BAJA is set to 'S'.
                case eOperacionesCompras.SERVICE_cabecera_Alta:
                    lcQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                              "  SET BAJA = 'S', CLIENTE= " + DB.SQLString(cliente) +
                              ", USUARIO= " + DB.SQLString(base._NombreUsuarioToLog()) +
                              " WHERE SERIE = " + DB.SQLString(_Serie);
                    break;
                // Reads `_Numero`, `_Fecha` and `_Empresa` from `_oDocLin` without a null check,
                // so it needs a current line. ALB_VENTA is the number right-aligned to width 10
                // plus the trimmed letter: 123 and "A" give seven spaces, then "123A".
                case eOperacionesCompras.SERVICE_Traspaso_ToAlbaran:
                    lcQuery = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                              "  SET BAJA = 'S', VENTA = " + DB.SQLString(lnPrecioVenta) + ", ALB_VENTA = " +
                              DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10) + lcSerieVenta.ToString().Trim()) +
                              " , " +
                              "FEC_VENTA =  " + DB.SQLString(_oDocLin._Fecha) +
                              " , " +
                              "ALB_DEPO = '', " +
                              "FEC_DEPO =  null , " +
                              "CODEMP = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                              ", " +
                              "FBAJA =  " + DB.SQLString(_oDocLin._Fecha.ToString("d")) +
                              " , " +
                              "CLIENTE= " + DB.SQLString(cliente.ToString().Trim()) + ", " +
                              "USUARIO= " + DB.SQLString(base._NombreUsuarioToLog()) +
                              " " +
                              "WHERE SERIE = " + DB.SQLString(_Serie);
                    break;
                default:
                    lcQuery = base.ObtenerQueryCompras(teOperacion, tcSerie, tcEmpresa, tcNumero, tcLetra, tcLinea);
                    break;
            }

            return lcQuery.__ToConcatenableQuery();
        }
    }
}
