/*
 * Static helpers that read the MODULOS table in the COMUNES database to list installed or disabled
 * addons, plus a class that holds settable delegates. The installed query drops rows of tipo 4,
 * then appends one row for each visible virtual addon from the addons manager, and commits all
 * changes at the end. An optional caller condition is appended verbatim after the fixed where
 * clause, so it must begin with its own connector such as AND.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using CallaBex.S50.Addons;
using CallaBex.S50.Addons.Virtual;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Reflection.Emit;
using System.Data.SqlClient;
using static CallaBex.S50.Addons.Command;

namespace CallaBex.S50.Addons
{
    public static class FunctionsAddons
    {
        public static DataTable _ConsultarAddonsInstalados(string tcCondicion = "")
        {
            string sql = string.Empty;
            DataTable ret = new DataTable();

            // Columns are shaped for display: visible becomes a one-character '1' or '0',
            // desactivar is the SQL false value, and disponible, mensaje and ftp are constants, so
            // virtual rows can fill the same schema.
            sql = "SELECT nombre as bd, nombre2 as nombre, activo, libreria, clase, id, CAST(CASE WHEN visible = 1 THEN '1' ELSE '0' END AS char(1)) as visible, instalado, tipo, descrip, url, " + DB.SQLFalse() + " as desactivar, observa, 1 as disponible, '' as mensaje, '' as ftp, checkupdat as checksumupdate" +
                " FROM " + DB.SQLDatabase("COMUNES", "MODULOS") +
                " where visible = " + DB.SQLTrue() + " and instalado = " + DB.SQLTrue() + " ";

            if (!string.IsNullOrWhiteSpace(tcCondicion))
            {
                sql += tcCondicion;
            }
                        
            DB.SQLExec(sql, ref ret);
            // Tipo 4 rows are only marked Deleted here; the AcceptChanges call below removes them
            // for good.
            _RevisarAddonsTipo4(ret);

            //addon Virtual
            foreach (IAddonVirtual addon in AddonsController.Instance.AddonsManager.GetAddonsVirtuales().Where(loAddon => loAddon.Visible).ToList())
            {
                // Virtual addons fill only the columns they have, so libreria, clase, url, ftp and
                // checksumupdate stay DBNull for them.
                DataRow row = ret.NewRow();
                row["id"] = addon.Id;
                row["bd"] = addon.Nombre;
                row["nombre"] = addon.Nombre2;
                row["activo"] = true;
                row["instalado"] = true;
                row["visible"] = "1";
                row["desactivar"] = false;
                // Virtual rows are added after the tipo 4 check and are given tipo 1, so that
                // filter never applies to them.
                row["tipo"] = 1;
                row["disponible"] = 1;
                row["mensaje"] = "";
                row["descrip"] = addon.Descripcion;
                row["observa"] = addon.Observaciones;

                ret.Rows.Add(row);
            }
            
            // AcceptChanges turns the deleted tipo 4 rows into real removals and marks added rows
            // as unchanged, so callers get a table with no pending edits.
            ret.AcceptChanges();

            return ret;
        }

        public static DataTable _ConsultarAddonsDeshabilitados(string tcCondicion = "")
        {
            string sql = "";
            DataTable ret = new DataTable();

            // Same column shape as the installed query, minus the availability columns, and it
            // selects rows where both visible and instalado are false.
            sql = "SELECT nombre as bd, nombre2 as nombre, activo, libreria, clase, id, CAST(CASE WHEN visible = 1 THEN '1' ELSE '0' END AS char(1)) as visible, instalado, tipo, descrip, url, " + DB.SQLFalse() + " as desactivar, observa" +
                " FROM " + DB.SQLDatabase("COMUNES", "MODULOS") +
                " where visible = " + DB.SQLFalse() + " and instalado = " + DB.SQLFalse() + " ";

            if (!string.IsNullOrWhiteSpace(tcCondicion))
            {
                sql += tcCondicion;
            }

            DB.SQLExec(sql, ref ret);

            return ret;
        }

        /// <summary>
        /// Marks every tipo 4 row as Deleted without accepting the change, so callers must call
        /// AcceptChanges, as _ConsultarAddonsInstalados does. Deleting inside the loop is fine
        /// because Select returns an array of the matches taken before the loop starts.
        /// </summary>
        public static void _RevisarAddonsTipo4(DataTable dtRevisar)
        {
            foreach (DataRow row in dtRevisar.Select("tipo=4"))
            {
                row.Delete();
            }
        }
    }

    /// <summary>
    /// Holds settable delegates for checksum generation, library path, licence code, plugin state
    /// and warning notifications; nothing in this file assigns or calls them.
    /// </summary>
    public class FunctionsDependencies
    {
        public Func<string, string, string> GenerarChecksumOpciones { get; set; }
        public Func<string> GetSage50PathLibrerias { get; set; }
        public Func<string> CodigoLicencia { get; set; }
        public Func<bool> PluginActivo { get; set; }
        public Action<string, string, string, string, string, string, bool> CrearNotificacionWarning { get; set; }
    }
}
