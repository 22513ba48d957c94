/*
 * Runs the collation correction offered by the extensible-fields diagnostic. Execute gathers the
 * common database, the exercise databases and the add-on databases into one list. It first
 * corrects inconsistent principal fields in the common and add-on databases, then re-detects
 * extensible fields across the whole list and rewrites only those whose collation differs from the
 * expected one.
 */
using brinoria.ewbase.DataAccess;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class AccionCorrectoraCollationCamposAmpliables : AccionCorrectora
    {
        /// <summary>
        /// Passed with the question and description to the base constructor; nothing else in this
        /// class reads it.
        /// </summary>
        private static readonly bool automatica = false;
        private static readonly string pregunta = "¿Desea corregir el collation de los campos con valor incorrecto?";
        private static readonly string descripcion = "Acción correctora que modifica el collation de un campo para que coincida con el collation del campo principal";

        public AccionCorrectoraCollationCamposAmpliables()
            : base(automatica, pregunta, descripcion)
        {

        }

        public override void Execute()
        {
            CollationDA collationDA = new CollationDA();
            // Kept in its own variable because it is passed on its own to the principal-field
            // correction as well as being part of the full list.
            DatabaseDTO databaseComunesDTO = new DatabaseDTO("COMUNES", brinoria.db.DB.DbComunes, true);
            List<DatabaseDTO> listaDatabasesCorrectas = new List<DatabaseDTO>() { databaseComunesDTO };
            listaDatabasesCorrectas.AddRange(collationDA.ObtenerConexionEjercicios());
            // Kept apart because the principal-field correction receives only the add-ons, while
            // the extensible-field check receives every database.
            IEnumerable<DatabaseDTO> listaDatabasesAddonsCorrectas = collationDA.ObtenerConexionAddons();
            listaDatabasesCorrectas.AddRange(listaDatabasesAddonsCorrectas);

            //Corregimos primero los campos principales, ya que si un campo principal tiene el collation incorrecto, aunque su campo ampliable
            //sea correcto lo mostraría como error
            collationDA.CorregirCamposPrincipalesInconsistentes(databaseComunesDTO, listaDatabasesAddonsCorrectas);
            IEnumerable<ConfigFieldDTO> listaCamposAmpliablesConfiguracionIncorrecta;
            IEnumerable<ConfigFieldDTO> listaCamposAmpliablesLongitudIncorrecta;
            //Recuperamos los campos ampliables que tengan errores
            if (collationDA.ContieneCamposAmpliablesIncorrectos(listaDatabasesCorrectas, out listaCamposAmpliablesConfiguracionIncorrecta, out listaCamposAmpliablesLongitudIncorrecta))
            {
                //Si hay campos ampliables con errores de collation, los corregimos
                if (listaCamposAmpliablesConfiguracionIncorrecta.Any())
                {
                    // Length mismatches returned by the same check are left untouched; only
                    // collation mismatches are rewritten here.
                    collationDA.ModificarCollation(listaCamposAmpliablesConfiguracionIncorrecta);
                }
            }

            // Set even when nothing needed correcting.
            Mensaje = "Proceso ejecutado.";
        }
    }
}
