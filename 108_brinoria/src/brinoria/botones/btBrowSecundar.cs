/*
 * Provides a lookup of analytic secondary codes whose rows come from a custom query rather than
 * the browser's own table settings. Before each click the query is rebuilt by ConsultaSecundar,
 * which picks one of three forms: the full-plan detail for _Plan, the codes used at level _Nivel
 * of _Plan, or every code filtered by _Condicion. The text of the last query is remembered, so an
 * identical query is not run again unless a refresh is forced through
 * _RefreshDatatablePersonalizado. An empty query leaves the previous table shown.
 */
using System;
using System.Linq;
using brinoria.functions;
using brinoria.db;
using System.ComponentModel;
using brinoria.@global;

namespace brinoria.botones
{
    public partial class btBrowSecundar : btBrowser
    {
        /// <summary>
        /// Set by _RefreshDatatablePersonalizado and not reset afterwards, so a forced refresh also
        /// applies to later click-triggered rebuilds until it is called again with false.
        /// </summary>
        bool _lbRefrescar = false;
        /// <summary>
        /// Holds the text of the last query that was run, compared against each new one.
        /// </summary>
        string _cConsultaAnterior = string.Empty;


        // Para indicar si se quiere listar todos o solo los niveles definidos
        bool _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));

        bool _lPlanAnaliticoCompleto
        {
            get
            {
                // An _ImputarPor of zero selects full analytic plan mode, which changes the title,
                // the column titles and the query used.
                return EW_GLOBAL._Empresa._ImputarPor == 0;
            }
        }

        // Para poder indicar el NIVEL en tiempo de diseño
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _Nivel = 1;

        // Para poder indicar el PLAN en tiempo de diseño
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Plan = string.Empty;

        protected internal override void _PopulateBrowser()
        {
            _Campo_Predet = "CODIGO";
            _Campos = "codigo,nombre,nivel";
            _Clave = "CODIGO";
            _Condicion = "";
            _DataBase = "GESTION";
            _Tabla = "SECUNDAR";
            _Titulo = "Listado de " + (_lPlanAnaliticoCompleto ? "códigos" : "niveles") + " analíticos";
            // With the full plan only two column titles are given, while the other mode also shows
            // the level.
            _Titulos_Campos = (_lPlanAnaliticoCompleto ? "Codigo, Nombre" : "Código,Nombre,Nivel");
            NombreMantenimiento = "SECUNDAR";

            _Codigo = "";
            _Click_Before += btBrowSecundar__Click_Before;
        }

        void btBrowSecundar__Click_Before(ref bool tlOk)
        {
            RefreshDatatablePersonalizado();

        }

        string ConsultaDetalleNivelesPlanAnaliticoCompleto()
        {
            // With no plan chosen an empty query is returned, which means the table is not
            // reloaded.
            if (string.IsNullOrWhiteSpace(_Plan))
                return "";

            return brinoria.functions.FUNCTIONS._ConsultaDetalleNivelesPlanAnaliticoCompleto(_Plan);
        }

        /// <summary>
        /// Consulta que termina devolviendo las columnas codigo, nombre y nivel
        /// </summary>
        /// <returns></returns>
        string ConsultaSecundar()
        {
            string consulta = string.Empty;

            if (_lPlanAnaliticoCompleto)
            {
                if (!_Titulo.Contains("Listado de códigos analíticos"))
                {
                    _Titulo = "Listado de códigos analíticos";
                }

                consulta = ConsultaDetalleNivelesPlanAnaliticoCompleto();
            }
            else
            {
                string camposSecund = string.Empty;
                string condicion = _Condicion;

                if (_lSoloNivelesDefinidos) // SALE LISTADO DE SECUNDARIOS DE UN PLAN Y UN NIVEL
                {
                    if (string.IsNullOrWhiteSpace(_Plan))
                        return "";

                    // Level 1 reads the first-level column of PLAN_D, and any other level reads
                    // the second-level one.
                    if (_Nivel == 1)
                        camposSecund = "secnivel1";
                    else
                        camposSecund = "secnivel2";

                    consulta = $@"SELECT DISTINCT(d.{camposSecund}) AS codigo, s.nombre  FROM {DB.SQLDatabase("GESTION", "PLANS")} p 
                                          INNER JOIN {DB.SQLDatabase("GESTION", "PLAN_D")} d ON p.codigo = d.plancont 
                                          INNER JOIN {DB.SQLDatabase("GESTION", "SECUNDAR")} s ON s.codigo = d.{camposSecund} 
                                        WHERE p.codigo = {DB.SQLString(_Plan)} AND s.nivel = {DB.SQLString(_Nivel)}";
                }
                else // SALE LISTADO DE TODOS LOS SECUNDARIOS, SIN IMPORTAR LOS PLANES
                {
                    // The condition follows WHERE 1=1, so it needs a leading And; 'nivel = 2'
                    // becomes ' And nivel = 2'.
                    if (!string.IsNullOrWhiteSpace(condicion) && condicion.Trim().Substring(0, 3).ToLower() != "and")
                    {
                        condicion = $" And {condicion}";
                    }

                    // The two left joins to PLAN_D can repeat a code once per plan line, and
                    // DISTINCT collapses those repeats to one row.
                    consulta = $@"SELECT DISTINCT(a.codigo) AS CODIGO, a.nombre AS NOMBRE, a.nivel AS NIVEL 
                                  FROM {DB.SQLDatabase("GESTION", "SECUNDAR")} AS a 
                                  LEFT JOIN {DB.SQLDatabase("GESTION", "PLAN_D")} AS d1 ON a.codigo = d1.secnivel1 
                                  LEFT JOIN {DB.SQLDatabase("GESTION", "PLAN_D")} AS d2 ON a.codigo = d2.secnivel2 
                                  WHERE 1=1 {condicion}";
                }

            }

            // lbRefrescar sirve en el caso de que al consulta sea la misma que la anterior, por lo que se puede evitar el reconsultar la tabla
            if(_cConsultaAnterior == consulta && !_lbRefrescar)
            {
                // An empty string tells RefreshDatatablePersonalizado to keep the table already
                // loaded.
                consulta = "";
            }
            else
            {
                _cConsultaAnterior = consulta;
            }
            

            return consulta;
        }

        public void _RefreshDatatablePersonalizado(bool lbRefrescar = false)
        {   
            _lbRefrescar = lbRefrescar;
            RefreshDatatablePersonalizado();
        }

        void RefreshDatatablePersonalizado()
        {
            System.Data.DataTable tablaNiveles = new System.Data.DataTable();
            string consulta = ConsultaSecundar();
            
            if (!string.IsNullOrWhiteSpace(consulta))
            {
                DB.SQLExec(consulta, ref tablaNiveles);
                // Se asigna a DatatablePersonalizado para que se muestre
                _DatatablePersonalizado = tablaNiveles;
                
            }
        }
    }
}
