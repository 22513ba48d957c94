/*
 * Checks each company group under the current main group for consistent control rows in
 * ZALLAVIASYS gruposemp and CTRLGRUPOS, matched through the COMU-prefixed group name. For each
 * group it first confirms that a CTRLGRUPOS row exists. It then recomputes two VALIDCHECK hashes
 * with FUNCTIONS._SHA1 and compares them case-insensitively with the stored values. Each group
 * yields one result, and if all of them are Correcto they collapse into a single summary. If
 * CTRLGRUPOS cannot be read or has no rows, a single Warning is returned instead.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.tools;
using brinoria.usuario.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class GruposDeEmpresaCreadosExternamente : PruebaDiagnostica
    {
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.ValidDatos;
        private static string nombre = "Grupos de empresa creados externamente";
        private static string descripcion = "Comprueba si los grupos de empresa de la instalación se han creado correctamente utilizando las opciones disponibles para dicha función.";

        public GruposDeEmpresaCreadosExternamente() :
            base(categoria, nombre, descripcion)
        {
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var listaResultados = new List<IResultadoPruebaDiagnostica>();

            // The trimmed _Codigo_Licencia value is the first part of the gruposemp hash computed
            // below.
            var LStrKeyImpExt = FUNCTIONS._Codigo_Licencia().Trim();

            var dtGrupos = new DataTable();
            // A CTRLGRUPOS query that returns no rows takes the same Warning branch as a failed
            // query.
            if (DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("ZALLAVIASYS", "CTRLGRUPOS") + " ", ref dtGrupos) && dtGrupos.Rows.Count > 0)
            {
                // The four characters after the first four of DbComunes are used to look up the
                // main group code. gruposemp is then filtered to groups whose codpripal equals
                // that code.
                string codGrupPripal = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Substring(4, 4));
                DataTable dt = new DataTable();
                DB.SQLExec("Select * FROM [ZALLAVIASYS].[dbo].[gruposemp] where codpripal = " + DB.SQLString(codGrupPripal), ref dt);
                foreach (DataRow dr in dt.Rows)
                {
                    string codgrupo = Convert.ToString(dr["CODIGO"]).TrimEnd();
                    string comunes = "COMU" + codgrupo;

                    // CTRLGRUPOS COMUNES values are upper-cased and stripped of trailing spaces
                    // before being compared with comunes.
                    if (dtGrupos.AsEnumerable().Any(r => r.Field<string>("COMUNES").ToUpper().TrimEnd().Equals(comunes)) == false)
                    {
                        var resultado = GetResultadoPreconfigurado();
                        resultado.Resultado = TipoResultadoPruebaDiagnostica.Error;
                        resultado.Descripcion = $"{comunes} sin registro en la tabla CTRLGRUPOS";
                        listaResultados.Add(resultado);
                        continue;
                    }

                    var created = dr["CREATED"].ToString().Trim();
                    var validcheck = dr["VALIDCHECK"].ToString().Trim();
                    // The gruposemp hash is the licence value, comunes and CREATED, concatenated
                    // and trimmed. For code K, group 0001 and created C it is _SHA1("K" +
                    // "COMU0001" + "C").
                    var valcheckValidacion = FUNCTIONS._SHA1(LStrKeyImpExt + comunes + created).Trim();
                    if (!validcheck.Equals(valcheckValidacion, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var resultado = GetResultadoPreconfigurado();
                        resultado.Resultado = TipoResultadoPruebaDiagnostica.Error;
                        resultado.Descripcion = $"{comunes} con valor incorrecto de VALIDCHECK en GRUPOSEMP";
                        listaResultados.Add(resultado);
                        continue;
                    }

                    //obtenemos los datos de ctrlgrupo
                    var drCtrlGrupo = dtGrupos.AsEnumerable().Where(r => r.Field<string>("COMUNES").ToUpper().TrimEnd().Equals(comunes)).First();
                    var ctrlGrupoId = Convert.ToString(drCtrlGrupo["ID"]).Trim();
                    var ctrlGrupoTipo = Convert.ToString(drCtrlGrupo["TIPO"]).Trim();
                    var ctrlGrupoCreated = Convert.ToString(drCtrlGrupo["CREATED"]).Trim();
                    var ctrlGrupoValidCheck = Convert.ToString(drCtrlGrupo["VALIDCHECK"]).Trim();
                    // The CTRLGRUPOS hash is ID, TIPO, the COMU-prefixed code and CREATED,
                    // concatenated. Unlike the gruposemp hash, it does not include the licence
                    // value.
                    var ctrlGrupoValidcheckValidacion = FUNCTIONS._SHA1(ctrlGrupoId + ctrlGrupoTipo + "COMU" + codgrupo + ctrlGrupoCreated);

                    if (!ctrlGrupoValidCheck.Equals(ctrlGrupoValidcheckValidacion.Trim(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        var resultado = GetResultadoPreconfigurado();
                        resultado.Resultado = TipoResultadoPruebaDiagnostica.Error;
                        resultado.Descripcion = $"{comunes} con valor incorrecto de VALIDCHECK en CTRLGRUPOS";
                        listaResultados.Add(resultado);
                        continue;
                    }

                    var resultadoOK = GetResultadoPreconfigurado();
                    resultadoOK.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                    resultadoOK.Descripcion = $"{comunes} validado correctamente";
                    listaResultados.Add(resultadoOK);
                }
            }
            else // Si no existe la tabla ctrlGrupos
            {
                var resultado = GetResultadoPreconfigurado();
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                resultado.Descripcion = $"Prueba cancelada. No se ha podido consultar la tabla CTRLGRUPOS";
                return new List<IResultadoPruebaDiagnostica>() { resultado };
            }

            // All() is true on an empty list, so a main group with no gruposemp rows also returns
            // the all-validated summary.
            if (listaResultados.All(r => r.Resultado.Equals(TipoResultadoPruebaDiagnostica.Correcto)))
            {
                var resultado = GetResultadoPreconfigurado();
                resultado.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                resultado.Descripcion = $"Todos los grupos validados correctamente";
                return new List<IResultadoPruebaDiagnostica>() { resultado };
            }

            return listaResultados;
        }
    }
}
