/*
 * Inserts one label configuration row into the shared labels table, tagging it with the current
 * terminal, the current user name plus a suffix, and the given label type.
 */
using System;
using System.Data;

using brinoria.@global;
using brinoria.db;
using System.Data.Common;

namespace brinoria.articulo.DataAccess
{
    public class EtiquetasDA : IEtiquetasDA
    {
        public bool Insert(DataRow loRegistro, string TipoEtiqueta)
        {
            // Each value goes through DB.SQLString before concatenation, the row must have
            // 'nombre' and 'config' columns, and DB.SQLExec's result is returned unchanged.
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " (terminal, usuario, tipo, nombre, config) " +
                     " VALUES(" + DB.SQLString(EW_GLOBAL._GetVariable("wc_terminal")) +
                     ", " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET") +
                     ", " + DB.SQLString(TipoEtiqueta) +
                     ", " + DB.SQLString(loRegistro["nombre"]) +
                     ", " + DB.SQLString(loRegistro["config"]) + ")");
        }
    }
}
