/*
 * Verifies the VALIDCHECK of every user in every company group of the current main group. It
 * unions the USUARIOS table of each group's COMU database into one query and tags each row with
 * its group code. For each row it recomputes _SHA1 of the licence value, comunes, the user code
 * and CREATED, and compares the result case-insensitively with the stored value. A failed or empty
 * query and each mismatch each add a result. When there are no results, a single Correcto summary
 * is returned.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class UsuariosCreadosExternamente : PruebaDiagnostica
    {
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.ValidDatos;
        private static string nombre = "Usuarios de Sage 50 creados externamente";
        private static string descripcion = "Comprueba si los usuarios de la instalación se han creado correctamente utilizando las opciones disponibles para dicha función.";

        public UsuariosCreadosExternamente() :
            base(categoria, nombre, descripcion)
        {
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var listaResultados = new List<IResultadoPruebaDiagnostica>();

            var LStrKeyImpExt = FUNCTIONS._Codigo_Licencia().Trim();

            var dtGrupos = GrupoempTools.ObtenerTodosLosGrupos(GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Substring(4, 4)));

            var sql = "";
            var sqlConector = "";
            var dtUsuarios = new DataTable();

            var gruposNombre = new Dictionary<string, string>();
            foreach (DataRow dr in dtGrupos.Rows)
            {
                string codgrupo = Convert.ToString(dr["CODIGO"]).TrimEnd();
                string comunes = "COMU" + codgrupo;
                // Dictionary.Add throws if two group rows share the same trimmed CODIGO.
                gruposNombre.Add(codgrupo, GrupoempTools._Obtener_NombreGrupo(codgrupo));
                // Each group adds one SELECT, joined to the previous one with UNION ALL.
                // VALIDCHECK is given a single explicit collation across all the unioned
                // databases.
                sql += sqlConector + "SELECT " + DB.SQLString(codgrupo) + " as GRUPO, CODIGO, NOMBRE, CREATED, VISIBLE, VALIDCHECK COLLATE Modern_Spanish_CS_AI AS VALIDCHECK FROM " + DB.SQLDatabaseReal(comunes, "USUARIOS") + " ";
                sqlConector = "UNION ALL ";
            }

            // If there are no groups, the query is empty. If the query is empty or fails, a warning
            // result is added, as the base class does for a test that cannot be evaluated.
            var consultaCorrecta = sql != "" && DB.SQLExec(sql, ref dtUsuarios);
            if (!consultaCorrecta)
            {
                var resultadoConsulta = GetResultadoPreconfigurado();
                resultadoConsulta.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                resultadoConsulta.Descripcion = "No se han podido consultar los usuarios de los grupos";
                listaResultados.Add(resultadoConsulta);
            }

            // A successful query with zero rows adds nothing and falls through to the Correcto
            // summary.
            if (consultaCorrecta && dtUsuarios.Rows.Count > 0)
            {
                foreach (DataRow dr in dtUsuarios.Rows)
                {
                    var codGrupo = Convert.ToString(dr["GRUPO"]).Trim();
                    var comunes = "COMU" + codGrupo;
                    var codigo = Convert.ToString(dr["CODIGO"]).Trim();
                    var created = Convert.ToString(dr["CREATED"]).Trim();
                    var validcheck = Convert.ToString(dr["VALIDCHECK"]).Trim();
                    // The hash is the licence value, comunes, the trimmed CODIGO and the trimmed
                    // CREATED, concatenated in that order.
                    var valcheckValidacion = FUNCTIONS._SHA1(LStrKeyImpExt + comunes + codigo + created);

                    if (validcheck.Equals(valcheckValidacion, StringComparison.InvariantCultureIgnoreCase) == false)
                    {
                        var resultado = GetResultadoPreconfigurado();
                        resultado.Resultado = TipoResultadoPruebaDiagnostica.Error;
                        resultado.Descripcion = $"Grupo: {codGrupo} usuario: {codigo} con valor incorrecto de VALIDCHECK ";
                        listaResultados.Add(resultado);
                    }
                }
            }

            // The Warning from a failed query also counts as a result here, so a failed query
            // never produces the Correcto summary.
            if (listaResultados.Any())
            {
                return listaResultados;
            }
            else
            {
                var resultado = GetResultadoPreconfigurado();
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                resultado.Descripcion = $"Todos los usuarios de todos los grupos validados correctamente";
                return new List<IResultadoPruebaDiagnostica>() { resultado };
            };
        }
    }
}
