/*
 * Builds the e-mail history listing. _ReportColumns registers how the user, client and supplier
 * codes are turned into descriptions, and it lists the result columns. _DataTable reads the e-mail
 * header table, joined to clients and suppliers, for the consolidated companies and non-empty
 * destinations only. The user's date, client, supplier and user filters narrow the rows, which
 * come back newest first. The caption and width overrides pass their own dictionaries to the base
 * class.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.reports;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listado Histórico de Emails
    /// </summary>
    public class HistoricoEmail : Clases.Listados
    {
        public override string _ReportFile => "historico_email.report";

        public override List<string> _ReportColumns
        {
            get
            {
                // The entity map is rebuilt each time the property is read. Each key matches a
                // result column whose code is looked up by CODIGO in the given database and table.
                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>()
                {
                    { "usuario", new DefEntidad(){ _DB = "COMUNES", _Tabla = "USUARIOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                    { "cliente", new DefEntidad(){ _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                    { "proveedor", new DefEntidad(){ _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false} }
                };
                return new List<string>()
                {
                    "usuario", "cliente", "proveedor", "nombre", "origen", "destino", "tempshora", "resumen"
                };
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>()
            {
                { "tempshora", "Fecha y hora" },
                { "origen", "Email origen" },
                { "destino", "Email destino" }
            };

            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            var ldtTranslate = new Dictionary<string, int>()
            {
                { "nombre", 200 }
            };

            base._SetColumnWidth(ldtTranslate);
        }

        public override DataTable _DataTable()
        {
            DataTable ldtDatos = new DataTable();
            var filtroConsolidado = "";
            var filtrosFijos = string.Empty;
            var filtrosOpcionales = string.Empty;

            // nombre is the client's name when the row has a client code, otherwise the supplier's
            // name, otherwise empty. The LEFT JOINs keep e-mails whose code has no match, and
            // those rows get a null name.
            var sql = @"SELECT c.usuario, c.cliente, c.proveed as proveedor, CASE WHEN c.cliente <> '' THEN cli.nombre WHEN c.proveed <> '' THEN pro.nombre ELSE '' END as nombre,  c.origen, c.destino, c.tempshora, c.resum AS resumen " +
" FROM " + DB.SQLDatabase("COMUNES", "C_EMAIL") + " AS c " +
" LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " AS cli ON c.cliente = cli.codigo " +
" LEFT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + " AS pro ON c.proveed = pro.codigo " +
" WHERE " + EW_GLOBAL._Consolida("c.empresa", false, false) + " AND c.destino <> ''";

            // The timestamp is converted to a date with SQL Server style 103 before the date
            // filter applies, so the filter works on dates without the time part.
            filtrosFijos += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "(CONVERT(date, c.tempshora, 103))", _Operador_Condicional.And);
            filtrosFijos += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And);
            filtrosFijos += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "c", "proveed", _Operador_Condicional.And);
            filtrosFijos += _Filtro_String(_Filtros, _Tipo_Filtro_String.Usuario, "c", "usuario", _Operador_Condicional.And);

            var sqlOrden = " ORDER BY c.tempshora DESC ";

            // The filter fragments are appended after the WHERE conditions as AND terms, so ORDER
            // BY has to stay at the very end of the statement.
            DB.SQLExec(sql + filtroConsolidado + filtrosFijos + filtrosOpcionales + sqlOrden, ref ldtDatos);


            return ldtDatos;
        }

    }
}
