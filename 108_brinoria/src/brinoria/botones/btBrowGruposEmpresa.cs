/*
 * Builds a browser over GRUPOSEMP in ZALLAVIASYS whose SQL condition can limit rows to one main
 * group (CODPRIPAL) and can also leave out the current company group. The two-argument constructor
 * stores both filters and then calls the _PopulateBrowser override, which sets the listing fields
 * and builds _Condicion from them.
 */
using System;


namespace brinoria.botones
{
    /// <summary>
    /// Browser de los grupos de empresa
    /// </summary>
    public class btBrowGruposEmpresa : btBrowser
    {
        /// <summary>
        /// By default there is no main-group filter and the current group is kept; the
        /// parameterless constructor keeps these defaults and does not call _PopulateBrowser
        /// itself.
        /// </summary>
        private string _GrupoPrincipalAFiltar = "";
        private bool _IncluirGrupoActual = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public btBrowGruposEmpresa()
        {
        }


        /// <summary>
        /// Constructor 2
        /// </summary>
        public btBrowGruposEmpresa(string grupoPrincipalAFiltar, bool incluirGrupoActual = true)
        {
            _GrupoPrincipalAFiltar = grupoPrincipalAFiltar;
            _IncluirGrupoActual = incluirGrupoActual;
            _PopulateBrowser();

        }

        /// <summary>
        /// Rellena el browser
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            // The base setup runs first, so the assignments below override whatever it sets.
            base._PopulateBrowser();

            string filtroCodigoActual = "";
            string grupoActual = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual();
            _Tabla = "GRUPOSEMP";
            _Campo_Predet = "NOMBRE";
            _Clave = "CODIGO";
            if (!_IncluirGrupoActual && !string.IsNullOrWhiteSpace(grupoActual))
            {
                // Single quotes are doubled before the value goes into the SQL. For example, main
                // group A with current group B excluded gives "CODPRIPAL = 'A'  AND CODIGO <>
                // 'B'".
                filtroCodigoActual = (string.IsNullOrWhiteSpace(_GrupoPrincipalAFiltar) ? "" : " AND ") + "CODIGO <> '" + grupoActual.Replace("'", "''") + "'";
            }
            // Without a main group the condition holds only the current-group exclusion, if any.
            _Condicion = string.IsNullOrWhiteSpace(_GrupoPrincipalAFiltar) ? filtroCodigoActual : "CODPRIPAL = '" + _GrupoPrincipalAFiltar.Replace("'", "''") + "' " + filtroCodigoActual;
            _DataBase = "ZALLAVIASYS";
            _Titulo = "Listado de grupos de empresa";
            NombreMantenimiento = "GRUPOSEMP";
            _Clave = "CODIGO";
            _Titulos_Campos = "Código,Nombre";
            _Campos = "CODIGO,NOMBRE";
            _Codigo = "";

        }
    }
}
