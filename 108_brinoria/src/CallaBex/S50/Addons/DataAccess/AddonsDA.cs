/*
 * Data access for addon modules. Each public method wraps a private Internal_ helper that builds
 * SQL against the Comunes Modulos table or the INFORAUT option tables and runs it through DB. The
 * listing queries add an ADDON_VIRTUAL column set to the database false value and a
 * LIBRERIA_MODULO column copied from Libreria, so every list has the same columns. The update
 * helpers return the bool that DB.SQLExec reports, and Registrar_Error hands exceptions to
 * DB.Registrar_Error.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;

namespace CallaBex.S50.Addons.DataAccess
{
    public class AddonsDA : IAddonsDA
    {
        public void Registrar_Error(Exception toEx)
        {
            DB.Registrar_Error(toEx);
        }

        public DataTable GetAddons(int asesorContable)
        {
            return Internal_GetAddons(asesorContable);
        }

        public DataTable GetAddonsDisabled(int asesorContable)
        {
            return Internal_GetAddonsDisabled(asesorContable);
        }

        public DataTable GetINFORAUT_OPCEMP(string lcEmpresa)
        {
            return Internal_GetInfoAutOPCEMP(lcEmpresa);
        }

        public bool DesmarcaInstall()
        {
            return Internal_DesmarcaInstall();
        }

        public bool DesmarcaInstallModulo(string lcMoculo)
        {
            return Internal_DesmarcaInstallModulo(lcMoculo);
        }

        public DataTable GetAddonsVirtuales()
        {
            return Internal_GetAddonsVirtuales();
        }

        public bool UpdateChecksumModulos(string checksum, string modulo)
        {
            return Internal_UpdateChecksumModulos(checksum,modulo);
        }
        private DataTable Internal_GetAddons(int asesorContable)
        {
            DataTable loListaAddon = new DataTable();
            // Only visible rows that have both a library and a class name are listed, ordered by
            // Ordencarga.
            string sql =
                $"SELECT *, {DB.SQLFalse()} as ADDON_VIRTUAL, Libreria as LIBRERIA_MODULO FROM " +
                $"{DB.SQLDatabase("Comunes", "Modulos")} " +
                $"WHERE Libreria != '' " +
                $"AND Clase != '' " +
                $"AND Visible = 1 ";

                // A positive asesorContable filters by smallprof instead of by the global
                // solution. For example, 3 keeps rows with smallprof up to 3, while 0 or a
                // negative value falls back to the solucion limit.
                if (asesorContable > 0)
                {
                    //Insertamos los addons con asesor
                    sql += $" And smallprof <= {asesorContable.ToString().Trim()}";
                }
                else
                {
                    sql += $" And solucion <= {DB.SQLString(EW_GLOBAL._Solucion)}";
                }
                
                sql += " Order by Ordencarga";

                DB.SQLExec(sql, ref loListaAddon);
            return loListaAddon;
        }

        private DataTable Internal_GetAddonsDisabled(int asesorContable)
        {
            DataTable loListaAddon = new DataTable();
            // Uses the same columns, advisor or solution filter and ordering as
            // Internal_GetAddons, but picks hidden rows that are not installed.
            string sql =
                $"SELECT *, {DB.SQLFalse()} as ADDON_VIRTUAL, Libreria as LIBRERIA_MODULO FROM " +
                $"{DB.SQLDatabase("Comunes", "Modulos")} " +
                $"WHERE Libreria != '' " +
                $"AND Clase != '' " +
                $"AND Visible = 0 " +
                 $"AND Instalado = 0 ";

            if (asesorContable > 0)
            {
                //Insertamos los addons con asesor
                sql += $" And smallprof <= {asesorContable.ToString().Trim()}";
            }
            else
            {
                sql += $" And solucion <= {DB.SQLString(EW_GLOBAL._Solucion)}";
            }

            sql += " Order by Ordencarga";

            DB.SQLExec(sql, ref loListaAddon);
            return loListaAddon;
        }

        private DataTable Internal_GetInfoAutOPCEMP(string lcEmpresa)
        {
            DataTable dtOpcEmp = new DataTable();

            // The filter on p.empresa sits in the join condition, so options with no stored row
            // get state 0 through coalesce; a null company matches the empty code.
            DB.SQLExec("select o.codigo,o.nombre,o.variable,coalesce(p.estado,cast(0 as bit)) as estado from " + DB.SQLDatabase("INFORAUT", "OPCFLAG" ) + " o  left join " + DB.SQLDatabase("INFORAUT", "OPCEMP" ) + " p on o.codigo=p.tipo_opc and p.empresa=" + DB.SQLString(lcEmpresa ?? string.Empty) + " where o.variable!=' '", ref dtOpcEmp);
            return dtOpcEmp;

        }

        private bool Internal_DesmarcaInstall()
        {
            // Clears the INSTALL flag on every module that has it set, returning DB.SQLExec's
            // success flag.
            return DB.SQLExec("update " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET INSTALL = 0 WHERE INSTALL = 1");
        }

        private bool Internal_DesmarcaInstallModulo(string lcModulo)
        {
            // A null name throws before any SQL is built; an empty name still runs the update.
            if(lcModulo == null)
                throw new ArgumentNullException("Nombre de modulo no puede ser nulo");



            return DB.SQLExec("update " + DB.SQLDatabase("COMUNES", "MODULOS") + " SET INSTALL = 0 WHERE NOMBRE = " + DB.SQLString(lcModulo));
        }

        private DataTable Internal_GetAddonsVirtuales()
        {
            DataTable loListaAddon = new DataTable();
            // WHERE 1=0 returns no rows but keeps the same columns as the other listings, giving
            // an empty table of that shape.
            string sql = string.Format("SELECT *, {1} as ADDON_VIRTUAL, Libreria as LIBRERIA_MODULO FROM {0} WHERE 1=0 ",
DB.SQLDatabase("Comunes", "Modulos"),DB.SQLFalse());
            DB.SQLExec(sql, ref loListaAddon);
            return loListaAddon;
        }

        private bool Internal_UpdateChecksumModulos(string checksum, string modulo)
        {   
            // Stores the checksum on the row whose nombre matches the module; if no row matches,
            // nothing changes and the result is whatever DB.SQLExec reports.
            return DB.SQLExec($@"
                             update {DB.SQLDatabase("COMUNES", "MODULOS")}
                             SET checksum = {DB.SQLString(checksum)} WHERE nombre = {DB.SQLString(modulo)}");
        }
    }
}
