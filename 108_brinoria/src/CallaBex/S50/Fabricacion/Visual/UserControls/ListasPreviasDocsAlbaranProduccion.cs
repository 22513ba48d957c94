/*
 * Sets up the browse list of production delivery notes. PopulateBrowser creates a
 * btBrowAlbaranProduccion and hands it to the base overload. That browser's _PopulateBrowser reads
 * global variables and one company option, then builds the title, column list, headings, joined
 * tables, company filter and sort order. _Cargar_Documento switches the open document to the
 * selected number. Optional columns and their headings are appended in the same order under the
 * same flags, so they stay paired.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul.UserControls;
using System;

using brinoria.@global;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public class ListasPreviasDocsAlbaranProduccion : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsAlbaranProduccion(string tcClass, Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            // The constructor sets DocumentoBase. PopulateBrowser sets it again before it builds
            // the browser.
            _TipoDocumento = eTipoDocumento.DocumentoBase;
        }

        /// <summary>
        /// Mètode que s'encarrega de configurar i iniciar l'exploració de dades per als albarans de producció
        /// </summary>
        /// <history>
        /// <change date="11/06/2014">
        /// Creació
        /// </change>
        /// </history>
        public override void PopulateBrowser()
        {
            this._TipoDocumento = eTipoDocumento.DocumentoBase;
            // Each call builds a fresh browser and replaces any earlier one held in
            // btBrowDocuments.
            this.btBrowDocuments = new btBrowAlbaranProduccion();
            base.PopulateBrowser(this.btBrowDocuments);
        }
    }

    public class btBrowAlbaranProduccion : btBrowDocumentoBase
    {
        /// <summary>
        /// Mètode que s'encarrega de configurar i iniciar l'exploració de dades per als albarans de producció
        /// </summary>
        /// <history>
        /// <change date="11/06/2014">
        /// Creació
        /// </change>
        /// </history>
        protected internal override void _PopulateBrowser()
        {
            // The base runs first so that every assignment below overrides what it set.
            base._PopulateBrowser();
            // wl_obra adds the works columns and wl_color adds size and colour. Company option
            // "10500" for the current company adds the operator columns.
            bool bObras=Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            string wc_empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            bool wl_colores=Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            
            bool bOperarios = EW_GLOBAL._Empresa._GetOpcEmp("10500", wc_empresa);
            
            _Titulo = "Albaranes de producción";
            // Each optional block here has a matching heading block below in the same order. For
            // example, with only colours on, the list ends PMCOM, TALLA, COLOR, totalcoste and the
            // headings end Coste unitario, Talla, Color, Total coste.
            _Campos ="a.NUMERO as NUMERO,a.REFERENCIA as REFERENCIA, a.ALMACEN as ALMACEN, CAST(a.FECHA AS date) as fecha, CAST(a.F_ACABADO AS date) as F_ACABADO, a.ARTICULO as ARTICULO, e.NOMBRE as NOMBRE, a.entrada as ENTRADA, a.pmcom as PMCOM ";
            if (bObras)
            {
                _Campos += ", a.obra as OBRA, c.nombre as NOMBREOBRAS ";
            }
            if (bOperarios)
            {
                _Campos += ", a.OPERARIO as OPERARIO, d.NOMBRE AS NOMBRE_OPERARIO ";
            }
            if (wl_colores)
            {
                _Campos += ", a.TALLA, A.COLOR ";
            }
            _Campos += ", a.totalcoste as totalcoste ";
            _Titulos_Campos = "Documento, Referencia, Almacén, Fecha, Fecha acabado, Artículo, Nombre artículo a producir, Unidades, Coste unitario ";
            if (bObras)
            {
                // A blank label falls back to "Obras". Otherwise the first letter is upper-cased
                // and the rest lower-cased, so "OBRAS" gives the headings "Obras, Nombre obras".
                string obras = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();
                if (string.IsNullOrWhiteSpace(obras))
                {
                    obras = "Obras";
                }
                else
                {
                    obras = obras.Substring(0, 1).ToUpper() + obras.Substring(1).ToLower();
                }
                _Titulos_Campos = _Titulos_Campos + ", " + obras + ", Nombre " + obras.ToLower();
            }
            if (bOperarios)
            {
                _Titulos_Campos += ", Operario, Nombre operario";
            }
            if (wl_colores)
            {
                _Titulos_Campos += ", Talla, Color";
            }
            _Titulos_Campos += ", Total coste";
            _Tabla = "C_PROD as a";
            // Left joins keep rows that have no matching operator, article or work. The operator
            // and work joins are added even when their columns are off.
            _Tabla += " left join " + DB.SQLDatabase("COMUNES", "OPERARIO") + " as d on a.OPERARIO=d.CODIGO";
            _Tabla += " left join " + DB.SQLDatabase("articulo") + " as e on a.ARTICULO=e.CODIGO";
            _Tabla += " left join " + DB.SQLDatabase("COMUNES", "obra") + " as c on a.obra=c.CODIGO";
            // Only rows of the current company are listed. The code is formatted through
            // DB.SQLString.
            _Condicion = " a.EMPRESA = " + DB.SQLString(wc_empresa, 0, ' ', false);
            _DataBase = "GESTION";
            // The newest date comes first, and documents on the same date are ordered by number,
            // highest first.
            _OrderBy = "a.FECHA desc, a.NUMERO desc";
            _Campo_Predet = "NUMERO";
            _Clave = "NUMERO";            
            _TipoDocumento = eTipoDocumento.AlbaranProduccion;
        }

        /// <summary>
        /// Mètode que s'encarrega de tancar i carregar el document seleccionat
        /// </summary>
        /// <history>
        /// <change date="11/11/2014">
        /// Creació
        /// </change>
        /// </history>
        protected internal override bool _Cargar_Documento(bool aceptar)
        {
            // The base decides whether the selection is accepted. Picking the number that is
            // already open returns false, so that document is not abandoned and reloaded.
            // Otherwise the current one is abandoned before the new number is assigned.
            aceptar = base._Cargar_Documento(aceptar);
            if (aceptar)
            {
                if (_Codigo == _Documento._Numero)
                {
                    return false;
                }
                _Documento._Abandonar_Documento();
                _Documento._Numero = _Codigo;
            }
            return aceptar;
        }
    }

}
