/*
 * Checks each company group returned by GruposEmpDA. Groups whose Existe flag is false are
 * reported together in one Error. Each remaining group that has no predeterminado ejercicio gets
 * its own Error. Results accumulate in one list, so a run can return several errors, and a
 * Correcto result is added only when none were found.
 */
using brinoria.db;
using brinoria.ewbase.DataAccess;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class GruposEmpresaInaccesibles : PruebaDiagnostica
    {
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.ValidDatos;
        private static string nombre = "Grupos de empresa inaccesibles";
        private static string descripcion = "Comprueba que existen y son accesibles los grupos de empresa.";

        public GruposEmpresaInaccesibles() : base(categoria, nombre, descripcion)
        {
            //Nada que inicializar
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var accesosDA = new GruposEmpDA();
            // Passes the four characters of DB.DbComunes starting at index 4; Substring throws if
            // that string is shorter than eight characters.
            var datosAccesos = accesosDA.ObtenerDatosDeGruposemp(DB.DbComunes.Substring(4, 4));
            var gruposInaccesibles = datosAccesos.Where(g => g.Existe.Equals(false)).ToList();
            var resultadosPrueba = new List<IResultadoPruebaDiagnostica>();
            if (gruposInaccesibles.Any())
            {
                var mensaje = "";
                // Codes are joined with commas, and the prefix switches to plural for more than
                // one group; codes 01 and 03 give 'Grupos no accesibles: 01,03'.
                var grupos = string.Join(",", gruposInaccesibles.Select(g => g.Codigo));
                mensaje += gruposInaccesibles.Count > 1 ? "Grupos no accesibles: " : "Grupo no accesible: ";
                mensaje += grupos;
                var error = GetResultadoPreconfigurado();
                error.Resultado = TipoResultadoPruebaDiagnostica.Error;
                error.Descripcion = mensaje;
                error.AccionCorrectora = new AccionCorrectoraGruposInaccesibles();
                resultadosPrueba.Add(error);
            }

            // Only the remaining accessible groups are checked for ejercicios. Their ejercicios
            // are loaded in one call and then filtered per group by Comunes.
            var gruposAccesibles = datosAccesos.Except(gruposInaccesibles).ToList();
            var ejercicios = accesosDA.ObtenerDatosEjercicios(gruposAccesibles).ToList();
            foreach (var grupo in gruposAccesibles)
            {
                var ejerciciosGrupo = ejercicios.Where(e => e.Comunes.Equals(grupo.Comunes)).ToList();
                // A group with no ejercicios at all also fails this test, since Any over an empty
                // list is false.
                if (!ejerciciosGrupo.Any(e => e.Predeterminado.Equals(true)))
                {
                    var error = GetResultadoPreconfigurado();
                    error.Resultado = TipoResultadoPruebaDiagnostica.Error;
                    error.Descripcion = "El grupo " + grupo.Codigo + " no tiene ejercicio predeterminado";
                    error.AccionCorrectora = new AccionCorrectoraPredeterminarEjercicio();
                    resultadosPrueba.Add(error);
                }
            }

            // Reached with an empty list only when both checks found nothing, so one Correcto
            // result is returned instead of an empty sequence.
            if (resultadosPrueba.Count == 0)
            {
                var todosLosGruposAccesibles = GetResultadoPreconfigurado();
                todosLosGruposAccesibles.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                todosLosGruposAccesibles.Descripcion = "Todos los grupos existen y tienen ejercicio predeterminado";
                resultadosPrueba.Add(todosLosGruposAccesibles);
            }
            return resultadosPrueba;
        }
    }
}
