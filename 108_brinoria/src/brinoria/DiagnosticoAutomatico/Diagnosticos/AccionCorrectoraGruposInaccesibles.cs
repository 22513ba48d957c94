/*
 * Deletes the group records whose database does not exist, as a non-automatic corrective action,
 * and reports in Mensaje whether anything was deleted.
 */
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.usuario.Clases;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class AccionCorrectoraGruposInaccesibles : AccionCorrectora
    {
        private static readonly bool automatica = false;
        private static readonly string pregunta = "¿Desea borrar los registros cuya base de datos no existe?";
        private static readonly string descripcion = "Acción correctora que elimina los registros de códigos de comunes de los que no existe base de datos";

        public AccionCorrectoraGruposInaccesibles() : base(automatica, pregunta, descripcion) {}


        public override void Execute()
        {
            // Characters 5 to 8 of the current common database name are passed as the filter for
            // ObtenerDatosDeGruposemp. A name shorter than eight characters makes Substring throw.
            string codigoUsuario = DB.DbComunes.Substring(4, 4);
            GruposEmpDA accesoDatos = new GruposEmpDA();

            IEnumerable<DatosGruposempDTO> lista = accesoDatos.ObtenerDatosDeGruposemp(codigoUsuario);
            if(lista.Any(g => g.Existe.Equals(false)))
            {
                // ToList collects the groups to delete before the first Delete call runs.
                foreach(DatosGruposempDTO grupo in lista.Where(g => g.Existe.Equals(false)).ToList())
                {
                    accesoDatos.Delete(grupo.Codigo);
                }

                Mensaje = "Proceso completado correctamente.";
            } else
            {
                Mensaje = "No se han encontrado registros que borrar";
            }

        }
    }
}
