/*
 * Turns a feature on or off in the company data by writing a code into the series column of the
 * GESTION counter table, and reads that state back. The constructor reads the current company's
 * counter row once to set Visible, and Condition returns that value unchanged. Install and
 * uninstall run the base step first. Then, only in the After phase, they write the code (or "0")
 * and add or remove the MONTAJES program entry. GetActivoGrupos works per group: it finds each
 * group's latest exercise and checks that exercise's counter table for the code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using CallaBex.S50.AddonsVirtuales.Clases;

namespace CallaBex.S50.AddonsVirtuales
{
    public class SeriesAddOn : ModuloVirtual
    {
        /// <summary>
        /// Value stored in CONTADOR.series while active; deactivation writes "0" instead, and every
        /// check compares against this exact string.
        /// </summary>
        private string _CodigoSeries = "8758";
        public SeriesAddOn() : base()
        {
            this.Id = 4;
            this.Nombre = "Series";
            this.Revision = 1;
            this.Nombre2 = "Series";
            this.Activo = true;
            this.Libreria = "Sage.50";
            this.Clase = "SeriesAddOn";
            // Evaluated once per instance, so the flag reflects the current company's counter row
            // at construction time.
            this.Visible = AddonActivo();
            this.Instalado = true;
            this.Tipo = 1;
            this.Solucion = 1;
            this.SmallProf = 5;
            this.Descripcion = "Habilita el control de productos serializados y montajes";
            this.Observaciones = "Permite gestionar todo el ciclo de venta, compra y stock de los productos y montajes serializados con posibilidad de gestionar RMAs de devolución a clientes y proveedores. De igual forma complementa el Addon de Servicios incorporando detalle adicional en los trabajos realizados.";
        }


        /// <summary>
        /// Returns the value cached in the constructor, so a later _Instalar or _Desinstalar on
        /// this instance does not change what Condition reports.
        /// </summary>
        protected override bool Condition()
        {
            return this.Visible;
        }

        public override bool _Instalar(brinoria.interficies.TipoExecute tcExecute)
        {
            bool lbRetorno = base._Instalar(tcExecute);
            // The counter is written only if the base install succeeded and only in the After
            // phase; the Before phase leaves the data untouched.
            if (lbRetorno && tcExecute == brinoria.interficies.TipoExecute.After)
            {
                lbRetorno = AddonActivar(true);
            }
            return lbRetorno;
        }
        public override bool _Desinstalar(brinoria.interficies.TipoExecute tcExecute)
        {
            bool lbRetorno = true;
            lbRetorno = base._Desinstalar(tcExecute);
            // Mirrors _Instalar: the counter is reset to "0" only once the base uninstall has
            // succeeded in the After phase.
            if (lbRetorno && tcExecute == brinoria.interficies.TipoExecute.After)
            {
                lbRetorno = AddonActivar(false);
            }
            return lbRetorno;
        }
        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            DataTable ltbDatos = new DataTable();
            // One connection name per group; an empty group list yields an empty query, which is
            // not run, so the result is false.
            List<string> llstEjercicios = ObtenerEjercicios(tlstGrupos);
            string lcConsulta = "";
            foreach (string lcEje in llstEjercicios)
            {
                // Joins the per-exercise selects with UNION so one query answers for all groups.
                // For example, groups A and B with latest exercises E1 and E2 give two SELECTs,
                // and the result is true if either counter table holds the code.
                lcConsulta += !string.IsNullOrWhiteSpace(lcConsulta) ? " UNION " : "";
                lcConsulta += $@"
                            SELECT series FROM {DB.SQLDatabaseReal(lcEje, "CONTADOR")}
                             WHERE series = {DB.SQLString(_CodigoSeries)}";
            }
            if (!string.IsNullOrWhiteSpace(lcConsulta))
                DB.SQLExec(lcConsulta, ref ltbDatos);
            bool lbRetorno = ltbDatos != null && ltbDatos.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(ltbDatos);

            return lbRetorno;
        }

        /// <summary>
        /// Analiza el estado de este addon para la empresa del usuario
        /// </summary>
        /// <returns></returns>
        private bool AddonActivo()
        {
            // Filters by both company and code, so a row belonging to another company, or one
            // holding "0", gives false.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable ltbDatos = new DataTable();
            DB.SQLExec($@"
                            SELECT series FROM {DB.SQLDatabase("GESTION", "CONTADOR")}
                             WHERE empresa = {DB.SQLString(lcEmpresa)} and series = {DB.SQLString(_CodigoSeries)}", ref ltbDatos);
            bool lbRetorno = ltbDatos != null && ltbDatos.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(ltbDatos);
            return lbRetorno;
        }
        private bool ActivarOpcflag(string tcVariable, string tcEmpresa, bool tlValor)
        {
            DataTable ltbDatos = new DataTable();
            bool lbRetorno = false;
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " WHERE upper(VARIABLE) = " + DB.SQLString(tcVariable.ToUpper()) + " ", ref ltbDatos, 0, false);
            if (ltbDatos == null || ltbDatos.Rows.Count == 0)
                return false;
            int lnCodigo = Convert.ToInt16(ltbDatos.Rows[0]["codigo"]);
            List<string> ltsEmp = new List<string>();
            if (!string.IsNullOrEmpty(tcEmpresa))
                ltsEmp.Add(tcEmpresa);
            else
            {
                DataTable emp = new DataTable();
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " ", ref emp);
                if (emp != null && emp.Rows.Count > 0)
                    ltsEmp = emp.AsEnumerable().Select(dr => dr.Field<string>("codigo").Trim()).ToList();
            }
            foreach (string lcEmpresaActual in ltsEmp)
            {
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "OPCEMP") + " WHERE empresa = " + DB.SQLString(lcEmpresaActual) + " AND tipo_opc = " + DB.SQLString(lnCodigo) + " ");
                lbRetorno = DB.SQLExec("Insert into " + DB.SQLDatabase("COMUNES", "OPCEMP") + " (empresa, tipo_opc, estado) Values("
                           + DB.SQLString(lcEmpresaActual) + ", " + DB.SQLString(lnCodigo) + ", " + (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + ")");
            }
            return lbRetorno;
        }
        private bool AddonActivar(bool tlActivar)
        {
            int lnCount = 0;
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcValor = tlActivar ? _CodigoSeries : "0";
            // Updates every CONTADOR row of the current company; the affected row count is not
            // checked, so matching zero rows still returns true.
            bool lbResul = DB.SQLExec(@"
                            UPDATE " + DB.SQLDatabase("GESTION", "CONTADOR") + @"
                                   SET series = " + DB.SQLString(lcValor) + @"
                            WHERE empresa = " + DB.SQLString(lcEmpresa) + " ", out lnCount);
            if (!lbResul)
                DB.Registrar_Error(new Exception(DB.Error_Message));

            // The program entry step runs only after a successful update, and its outcome does not
            // affect the returned value.
            if (lbResul)
                AddonActivarAdicional(lcEmpresa, tlActivar);
            return lbResul;
        }
        private bool AddonActivarAdicional(string tcEmpresa, bool tlActivar)
        {
            if (tlActivar)
            {
                DataTable ldtProgramas = new DataTable();
                DB.SQLExec("select * from " + DB.SQLDatabase("GESTION", "PROGRAMS") + @" WHERE UPPER(NOMBRE)='MONTAJES'", ref ldtProgramas);
                // Adds the entry only when no MONTAJES row exists, so repeated activation does not
                // duplicate it.
                if (ldtProgramas.Rows.Count == 0)
                {
                    DB.SQLExec("select max(numero) as max from " + DB.SQLDatabase("GESTION", "PROGRAMS"), ref ldtProgramas);
                    // The new program number is one past the highest existing one; for example, a
                    // max of 41 gives 42, which is used both as numero and as the first argument
                    // inside Comando.
                    Int64 lnNumero = Convert.ToInt64(ldtProgramas.Rows[0]["max"]) + 1;
                    // Doubled single quotes escape the quotes embedded inside the Comando string
                    // literal.
                    if (!DB.SQLExec(@"INSERT INTO " + DB.SQLDatabase("GESTION", "PROGRAMS") + @" (Nombre,Comando,numero,Exe) VALUES ('Montajes','FPRINCIPAL.MMENU.CANVIARMENUS(" +
                        lnNumero.ToString().Trim() + @",''MONTAJES'',''MONTAJES'',''montajes.hlp'')'," + lnNumero.ToString().Trim() + ",'')"))
                    {
                        DB.Registrar_Error(new Exception(DB.Error_Message));
                    }
                }
            }
            else
            {
                // Deactivation removes every MONTAJES row, whatever its letter case, since the
                // name is compared in upper case.
                if (!DB.SQLExec(@"DELETE FROM " + DB.SQLDatabase("GESTION", "PROGRAMS") + @" WHERE UPPER(NOMBRE)='MONTAJES'"))
                {
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }
            }
            // Always true; SQL failures in this method are only logged through Registrar_Error.
            return true;
        }
        private List<string> ObtenerEjercicios(List<string> tlstGrupos)
        {
            string lcSql = "";
            DataTable lcEjer = new DataTable();
            List<string> llstEjercicios = new List<string>();
            foreach (string lcGe in tlstGrupos)
            {
                string lcConexion = "COMU" + lcGe;
                lcSql += !string.IsNullOrWhiteSpace(lcSql) ? " UNION " : "";
                // The TOP(1) with ORDER BY is wrapped in a derived table because SQL Server does
                // not allow ORDER BY on a single member of a UNION. Each group contributes the
                // connection of its exercise with the highest [ANY].
                lcSql += $@"
                            select conexion from 
                            (select top(1) conexion from {DB.SQLDatabaseReal(lcConexion, "EJERCICI")} 
                             order by[ANY] desc) a";
            }
            if (!string.IsNullOrWhiteSpace(lcSql))
                DB.SQLExec(lcSql, ref lcEjer);

            if (lcEjer != null && lcEjer.Rows.Count > 0)
            {
                // Connection names are trimmed before GetActivoGrupos uses them as database names
                // in SQLDatabaseReal.
                llstEjercicios = lcEjer.AsEnumerable().Select(x => Convert.ToString(x.Field<string>("conexion").Trim())).ToList();
            }
            if (llstEjercicios == null)
                llstEjercicios = new List<string>();
            return llstEjercicios;
        }
    }
}
