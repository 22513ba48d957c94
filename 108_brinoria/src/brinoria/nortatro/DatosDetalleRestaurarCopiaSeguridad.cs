/*
 * Property bag describing the source of a backup restore: its group, licence, versions and
 * per-module flags.
 */
using System.Collections.Generic;

namespace brinoria.nortatro
{
    public class DatosDetalleRestaurarCopiaSeguridad
    {
        public string GrupoOrigen { get; set; }
        public string NombreGrupoOrigen { get; set; }
        public string LicenciaOrigen { get; set; }
        public string VersionS50Origen { get; set; }
        public string VersionSQLServerOrigen { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until a caller assigns it.
        /// </summary>
        public Dictionary<string, bool> Modulos { get; set; }
    }
}
