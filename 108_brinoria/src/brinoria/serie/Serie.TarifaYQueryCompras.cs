/*
 * Looks up a rate price for the series' article and builds the SQL text that updates the COMPRAS
 * table when a serial number is replaced. ObtenerQueryCompras chooses statements by operation kind
 * and passes the result through __ToConcatenableQuery plus a newline, so callers can join several
 * queries into one batch. _NormalizarQuery trims a statement and makes sure it ends in a
 * semicolon.
 */
using System;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// Reads PVP from the PVP table by article and rate; a null or blank rate skips the query
        /// and returns 0.
        /// </summary>
        public decimal _PrecioTarifa(string tcTarifa)
        {
            decimal pcPrecio = 0.0m;
            if (!string.IsNullOrWhiteSpace(tcTarifa))
            {
                pcPrecio = Convert.ToDecimal(DB.SQLValor("PVP", new string[] { "ARTICULO", "TARIFA", }, new object[] { this._Articulo, tcTarifa, }, "PVP", "GESTION"));
            }
            return pcPrecio;
        }

        private string ObtenerQueryCompras(eOperacionesCompras teOperacion, ewCampo toSeries)
        {
            string lcQuery = String.Empty;
            // The sale price comes from the document line only when its runtime type exposes a
            // _Precio property; otherwise it is 0.
            decimal lcVenta = _oDocLin != null && _oDocLin.GetType().GetProperty("_Precio") != null ? _oDocLin._Precio : 0;
            switch (teOperacion)
            {
                case eOperacionesCompras.Sustitucion_serie:
                    lcQuery = ("UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS")
                               + " SET SERIE = " + DB.SQLString(Convert.ToString(toSeries._NewVal).TrimEnd(), 0, ' ')
                               + "  WHERE SERIE = " + DB.SQLString(Convert.ToString(toSeries._OldVal).TrimEnd(), 0, ' '));
                    break;
                case eOperacionesCompras.Sustitucion_serie_Abono_Compra:
                    // The old serial's discharge fields are cleared first, then the new serial is
                    // marked discharged with the line price, document date and company.
                    lcQuery = ("UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS")
                               + " SET BAJA = '', VENTA = 0, CODEMP = '', FBAJA = null, USUARIO= " + DB.SQLString(_NombreUsuarioToLog()) + " "
                               + "WHERE SERIE = " + DB.SQLString(Convert.ToString(toSeries._OldVal).TrimEnd(), 0, ' '));
                    // The first statement is made concatenable before the second is appended, so
                    // both travel as one text.
                    lcQuery = lcQuery.__ToConcatenableQuery() + Environment.NewLine;
                    lcQuery += ("UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS")
                                + "  SET BAJA = 'S', VENTA = " + DB.SQLString(lcVenta, 0, ' ') + ", FBAJA = " + FechaDocumento() + " , CODEMP = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", " +
                                "USUARIO= " + DB.SQLString(_NombreUsuarioToLog()) + " "
                                + "WHERE SERIE = " + DB.SQLString(Convert.ToString(toSeries._NewVal).TrimEnd(), 0, ' '));
                    break;
                default:
                    lcQuery = "";
                    break;
            }
            return lcQuery.__ToConcatenableQuery() + Environment.NewLine;
        }

        private string _NormalizarQuery(string tcQuery)
        {
            tcQuery = tcQuery.TrimEnd();
            // A semicolon is added only when one is missing: "UPDATE X " becomes "UPDATE X;",
            // while "UPDATE X;" stays unchanged.
            if (!tcQuery.TrimEnd().EndsWith(";")) tcQuery += ";";
            return tcQuery;
        }
    }
}
