/*
 * Maintains rows of the PROGRAMS table in the logical GESTION database, matching them by NOMBRE
 * compared in upper case. InsertarRegistro adds a row only when no row with that name exists,
 * numbering it one past the current maximum and building a menu command from the key.
 * ActualizarRegistro changes solucion and smallProf of matching rows, and BorrarRegistro deletes
 * them. Each method returns without touching the database when its key argument is blank.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.ewbase.DataAccess
{
    public class ProgramsDA : BaseDA, IProgramsDA
    {
        public void InsertarRegistro(string clave, string nombre)
        {
            if (String.IsNullOrWhiteSpace(clave))
            {
                return;
            }

            // Both are upper-cased for the lookup and the command; nombre is not checked for null,
            // so a null nombre throws here, and the insert itself stores nombre in its original
            // case.
            string lcClave = clave.ToUpper();
            string lcNombre = nombre.ToUpper();

            DataTable tdtPrograms = new DataTable();
            List<IQueryParams> parametrosBusqueda = new List<IQueryParams>()
            {
                new QueryParams("@nombre", lcNombre, SqlDbType.NVarChar),
            };
            SQLExecParams("select * from " + SQLDatabase("GESTION", "PROGRAMS") + " WHERE UPPER(NOMBRE)=@nombre", ref tdtPrograms, parametrosBusqueda);

            // The insert runs only when no NOMBRE matches case-insensitively, so repeated calls
            // with the same name add a single row.
            if (tdtPrograms.Rows.Count == 0)
            {
                // Reuses the same table for the max; after the reset its first row holds the
                // value. On an empty table max is null and counts as 0, so the first number is
                // 1. Two callers running at once can get the same number.
                SQLExec("select max(numero) as max from " + SQLDatabase("GESTION", "PROGRAMS"), ref tdtPrograms);

                // Sumamos +1 a la última fila que hay (no quitar el 0 por debajo de tdtCampos, ya que buscamos el campo 
                // de la primera fila y de ahí su valor).
                string lcValorMaxNumero = ((tdtPrograms.Rows[0]["max"] == DBNull.Value ? 0 : Convert.ToInt32(tdtPrograms.Rows[0]["max"])) + 1).ToString().Trim();

                // Example: a maximum of 7 and clave abc give number 8 and the command
                // FPRINCIPAL.MMENU.CANVIARMENUS(8,'ABC','ABC','ABC.hlp').
                string lcComando = "FPRINCIPAL.MMENU.CANVIARMENUS(" + lcValorMaxNumero + ",'" + lcClave + "','" + lcClave + "','" + lcClave + ".hlp')";
                List<IQueryParams> parametrosInsert = new List<IQueryParams>()
                {
                    new QueryParams("@nombre", nombre, SqlDbType.NVarChar),
                    new QueryParams("@comando", lcComando, SqlDbType.NVarChar),
                };

                // The number is spliced into the SQL as text while nombre and the command go as
                // parameters; Exe, Solucion and SmallProf get the fixed values empty string, 2 and
                // 1000.
                string laSQLInsert = "INSERT INTO " + SQLDatabase("GESTION", "PROGRAMS") + " (Nombre,Comando,numero,Exe,Solucion,SmallProf) VALUES (@nombre,@comando," + lcValorMaxNumero + ",'',2,1000)";
                SQLExecParams(laSQLInsert, parametrosInsert);
            }
        }

        public void ActualizarRegistro(string nombre, string solucion, string smallprof)
        {
            if (String.IsNullOrWhiteSpace(nombre))
            {
                return;
            }

            string lcNombre = nombre.ToUpper();

            DataTable tdtPrograms = new DataTable();
            List<IQueryParams> parametrosBusqueda = new List<IQueryParams>()
            {
                new QueryParams("@nombre", lcNombre, SqlDbType.NVarChar),
            };
            SQLExecParams("select * from " + SQLDatabase("GESTION", "PROGRAMS") + " WHERE UPPER(NOMBRE)=@nombre", ref tdtPrograms, parametrosBusqueda);

            // The UPDATE applies to every row whose upper-cased NOMBRE matches, not just the first
            // row found.
            if (tdtPrograms.Rows.Count > 0)
            {
                List<IQueryParams> parametrosUpdate = new List<IQueryParams>()
                {
                    new QueryParams("@solucion", solucion, SqlDbType.NVarChar),
                    new QueryParams("@smallprof", smallprof, SqlDbType.NVarChar),
                    new QueryParams("@nombre", lcNombre, SqlDbType.NVarChar),
                };

                string laSQLUpdate = "UPDATE " + SQLDatabase("GESTION", "PROGRAMS") + " SET solucion=@solucion, smallProf=@smallprof WHERE UPPER(NOMBRE)=@nombre";
                SQLExecParams(laSQLUpdate, parametrosUpdate);
            }
        }

        public void BorrarRegistro(string clave)
        {
            if (String.IsNullOrWhiteSpace(clave))
            {
                return;
            }

            string lcClave = clave.ToUpper();

            List<IQueryParams> parameters = new List<IQueryParams>()
            {
                new QueryParams("@nombre", lcClave, SqlDbType.NVarChar),
            };

            // Removes every row whose upper-cased NOMBRE equals the upper-cased clave.
            SQLExecParams("DELETE " + SQLDatabase("GESTION", "PROGRAMS") + " WHERE UPPER(NOMBRE)=@nombre", parameters);
        }
    }
}
