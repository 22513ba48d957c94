/*
 * Reads the serial numbers stored for opening-stock lines in the INICIALSER table of the GESTION
 * database. Every query filters on the company, warehouse, date and article of the line or
 * configuration, and three of the four always filter on the line too. The methods either fill a
 * caller-supplied DataTable and return whether SQLExec succeeded, or return a count or a list
 * built from the rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using brinoria.serie.DataAccess.Interfaces;
using brinoria.db;


namespace brinoria.serie.DataAccess.Clases
{
    [SuppressMessage("Maintainability", "CA1515:Consider making public types internal", Justification = "Referenciado por la factoría (helper)")]
    public class SerieDocStockInicialDA : BaseDA, ISerieDocStockInicialDA
    {

        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            string lsSQL = string.Empty;
            // Each serial row counts as one unit, signed like the line: a line of -3 units yields
            // rows with UNIDADES -1. PESO is always 0.
            lsSQL = "SELECT SERIE AS CODIGO, " + ((toLinea._Unidades >= 0) ? "1" : "-1") + " AS UNIDADES, 0 AS PESO " 
                  + "FROM "  + this.SQLDatabase("GESTION", "INICIALSER") + " "
                  + "WHERE EMPRESA = "    + this.SQLString(toLinea._Empresa) + " "
                  + "AND ALMACEN  = "     + this.SQLString(toLinea._Almacen) + " "
                  + "AND FECHA  = "       + this.SQLString(toLinea._Fecha) + " "
                  + "AND ARTICULO = "     + this.SQLString(toLinea._Articulo) + " "
                  + "AND LINEA   = "      + this.SQLString(toLinea._LineaReal);


            return this.SQLExec(lsSQL, ref tdtResultados, 0, false);
        }

        /// <summary>
        /// Lists the stored serials for the configured company, warehouse, date and article, joined
        /// to COMPRAS to bring guarantee and cost and to flag whether the serial exists there.
        /// </summary>
        public bool ConsultarDatos(IConsultaDatosConfigDTO config, ref DataTable datos)
        {
            string lsSQL = string.Empty;
            lsSQL = "SELECT INICIALSER.EMPRESA, INICIALSER.ALMACEN, INICIALSER.FECHA, INICIALSER.ARTICULO, INICIALSER.LINEA, " +
                "INICIALSER.MODELO, INICIALSER.NUMERO, INICIALSER.SERIE, INICIALSER.BAJA, INICIALSER.DEPOSITO, " +
                "(CASE COALESCE(COMPRAS.SERIE, 'noexiste') WHEN 'noexiste' THEN 0 " +
                " ELSE 1 END) AS EXISTE ," +
                "COMPRAS.GARANTIA, COMPRAS.COSTE " + Environment.NewLine +
                "FROM " + this.SQLDatabase("GESTION", "INICIALSER") + " " + Environment.NewLine +
                "LEFT JOIN " + this.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS on INICIALSER.SERIE = compras.SERIE " + Environment.NewLine +
                "WHERE INICIALSER.EMPRESA = " + this.SQLString(config.Empresa) + " " +
                "AND INICIALSER.ALMACEN  = " + this.SQLString(config.Almacen) + " " +
                "AND INICIALSER.FECHA  = " + this.SQLString(config.Fecha) + " " +
                "AND INICIALSER.ARTICULO = " + this.SQLString(config.Articulo);
            // The line and serial filters are optional; a blank or whitespace serial adds no
            // condition.
            if (config.FiltrarLineas)
            {
                lsSQL += " AND INICIALSER.LINEA   = " + this.SQLString(config.Linea);
            }
            if (!String.IsNullOrWhiteSpace(config.Serie))
            {
                lsSQL += " AND INICIALSER.SERIE   = " + this.SQLString(config.Serie);
            }
            // Rows come back in NUMERO order.
            lsSQL += " ORDER BY INICIALSER.NUMERO ";

            return this.SQLExec(lsSQL, ref datos, 0, false);
        }

        /// <summary>
        /// Counts the line's serials with BAJA 0. Grouping by BAJA under that filter yields at most
        /// one row, so CONTA of the first row is the total, for example 3 for three active serials.
        /// </summary>
        public decimal RecuentoSeriesAltaLinea(IDocStockLinea toLinea)
        {
            DataTable ldtDatos = new DataTable();

            string lsSQL = "SELECT BAJA, COUNT(*) AS CONTA "
                 + "FROM " + this.SQLDatabase("GESTION", "INICIALSER") + " "
                 + "WHERE EMPRESA = " + this.SQLString(toLinea._Empresa) + " "
                 + "AND ALMACEN  = " + this.SQLString(toLinea._Almacen) + " "
                 + "AND FECHA  = " + this.SQLString(toLinea._Fecha) + " "
                 + "AND ARTICULO = " + this.SQLString(toLinea._Articulo) + " "
                 + "AND LINEA   = " + this.SQLString(toLinea._LineaReal) + " "
                 + "AND BAJA = cast(0 as bit) " // Si es cero quiere decir que está de alta
                 + " GROUP BY BAJA ";

            if (this.SQLExec(lsSQL, ref ldtDatos, 0, false) && ldtDatos.Rows.Count > 0)
            {
                return Convert.ToDecimal(ldtDatos.Rows[0]["CONTA"]);
            }

            // A failed query and a query with no matching rows both give 0.
            return 0.0M;
        }
        /// <summary>
        /// Returns the line's serials with BAJA 0 and a non-empty SERIE, with trailing spaces
        /// trimmed. The list is empty when the query fails or finds nothing.
        /// </summary>
        public List<string> DetalleSeriesAltaLinea(IDocStockLinea toLinea)
        {
            DataTable ldtDatos = new DataTable();
            List<string> lstSeries = new List<string>();

            string lsSQL = "SELECT SERIE "
                 + "FROM " + this.SQLDatabase("GESTION", "INICIALSER") + " "
                 + "WHERE EMPRESA = " + this.SQLString(toLinea._Empresa) + " "
                 + "AND ALMACEN  = " + this.SQLString(toLinea._Almacen) + " "
                 + "AND FECHA  = " + this.SQLString(toLinea._Fecha) + " "
                 + "AND ARTICULO = " + this.SQLString(toLinea._Articulo) + " "
                 + "AND LINEA   = " + this.SQLString(toLinea._LineaReal) + " "
                 + "AND BAJA = cast(0 as bit) " // Si es cero quiere decir que está de alta
                 + "AND SERIE != '' ";

            if (this.SQLExec(lsSQL, ref ldtDatos, 0, false) && ldtDatos.Rows.Count > 0)
            {
                foreach (DataRow row in ldtDatos.Rows)
                {
                    string lsSerie = Convert.ToString(row["SERIE"]);
                    lstSeries.Add(lsSerie.TrimEnd());

                }
            }

            return lstSeries;
        }
    }
}
