/*
 * Inserts or deletes rows of the COSTEMOD table in the COMUNES database for a montaje, building
 * SQL text with the DB helpers and running it through DB.SQLExec. The operation value picks the
 * branch, and the SQLExec outcome is returned; any other operation returns false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using brinoria.db;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace brinoria.serie
{
    public partial class Montaje : Serie
    {
        /// <summary>
        /// Only Insertar reads toMontaje, and it needs the keys modelo, linea, articulo,
        /// definicion, coste, tipo, precio and unidades, or the indexer throws.
        /// </summary>
        protected internal bool ActualizarCostemod(eOperacionesCostemod teOperacion, Dictionary<String, dynamic> toMontaje = null)
        {
            bool lbReturn = false;
            String lSql = string.Empty;

            switch (teOperacion)
            {
                case eOperacionesCostemod.Insertar:
                    #region Insertar Costemod

                    // The serie code defaults to "C-" plus the article, so articulo "A12" gives
                    // "C-A12". A "serie" key replaces that default.
                    String lCodigo = "C-" + toMontaje["articulo"];
                    if (toMontaje.ContainsKey("serie")) { lCodigo = (String)toMontaje["serie"]; }
                    
                    // The montaje column takes the server's getdate() time. Albaran, proveedor and
                    // nombre are stored as empty strings.
                    lSql = "insert into " + DB.SQLDatabase("COMUNES", "COSTEMOD")
                        + " ( modelo, montaje, linea, serie,  articulo, producto, coste, "
                        + " tipo, venta, unidades, albaran, proveedor, nombre) values ("
                        + DB.SQLString(toMontaje["modelo"])
                        + ", getdate(), " + DB.SQLString(toMontaje["linea"]) + ", "
                        + DB.SQLString(lCodigo, 0, ' ', false) + ", " + DB.SQLString(toMontaje["articulo"])
                        + ", " + DB.SQLString(toMontaje["definicion"]) 
                        + ", " + DB.SQLString(toMontaje["coste"]) 
                        + ", " + DB.SQLString(toMontaje["tipo"])
						+ ", " + DB.SQLString(toMontaje["precio"])
						+ ", " + DB.SQLString(toMontaje["unidades"])
                        + ", '', '', '' "
                        + ")";

                    lbReturn = DB.SQLExec(lSql);
                    #endregion
                    break;
                case eOperacionesCostemod.Borrar:
                    // This removes every row whose modelo equals this instance's _Serie.
                    lbReturn = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "COSTEMOD") + " WHERE modelo=" + DB.SQLString(_Serie));
                    break;
            }

            return lbReturn;
        }
    }
}
