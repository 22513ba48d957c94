/*
 * Bundles the process, method name, version number and group info that the
 * ProcesoAdicionalBase._EjecutarMetodo overload reads to decide whether a method step runs.
 */
namespace Instalador.Clases
{
    public class ProcesoParams
    {

        public string NombreMetodo { get; set; } = "";
        public ProcesoAdicionalBase Proceso { get; set; }
        /// <summary>
        /// The Version7840 check on NumVersion applies only when it is above zero.
        /// </summary>
        public int NumVersion { get; set; }
        public InfoGrupo InfoGrupo { get; set; }

        public ProcesoParams() { }
        public ProcesoParams(ProcesoAdicionalBase proceso, string nombreMetodo, int numVersion, InfoGrupo infoGrupo)
        {
            this.Proceso = proceso;
            this.NombreMetodo = nombreMetodo;
            this.NumVersion = numVersion;
            this.InfoGrupo = infoGrupo;
        }
    }
}
