/*
 * For each group whose database exists, marks its highest exercise as the default when none of its
 * exercises is marked yet, then sets Mensaje.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    /// <summary>
    /// Acción correctora que predetermina el ejercicio mayor para el grupo activo
    /// </summary>
    public class AccionCorrectoraPredeterminarEjercicio : AccionCorrectora
    {
        private static readonly bool automatica = false;
        private static readonly string pregunta = "¿Desea designar el ejercicio mas grande como ejecicio predeterminado?";
        private static readonly string descripcion = "Acción correctora que marca como predeterminado el mayor de los ejercicios existentes";

        public AccionCorrectoraPredeterminarEjercicio() : base(automatica, pregunta, descripcion) {}


        public override void Execute()
        {
            string codigoUsuario = DB.DbComunes.Substring(4, 4);
            GruposEmpDA gruposEmpDA = new GruposEmpDA();

            // Only groups with Existe true are kept. Their exercises are read in one call and then
            // matched to each group by Comunes.
            var listadoGrupos = gruposEmpDA.ObtenerDatosDeGruposemp(codigoUsuario).ToList().Where(g => g.Existe.Equals(true)).ToList();
            var listadoEjercicios = gruposEmpDA.ObtenerDatosEjercicios(listadoGrupos).ToList();

            foreach(var grupo in listadoGrupos)
            {
                var ejerciciosPorGrupo = listadoEjercicios.Where(e => e.Comunes.Equals(grupo.Comunes)).ToList();
                if(!ejerciciosPorGrupo.Any(e => e.Predeterminado.Equals(true)))
                {
                    // Example: exercises 3, 5 and 7 with no default make 7 the default. A group
                    // with no exercises makes First throw.
                    gruposEmpDA.PredeterminarEjercicio(ejerciciosPorGrupo.OrderByDescending(e => e.Ejercicio).First());
                }
            }

            // The message is the same whether or not any exercise was changed.
            Mensaje = "Proceso ejecutado.";

        }



    }
}
