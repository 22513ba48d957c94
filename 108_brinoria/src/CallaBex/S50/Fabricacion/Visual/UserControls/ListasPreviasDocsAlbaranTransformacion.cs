/*
 * Sets up the browse list of transformation delivery notes. PopulateBrowser creates a
 * btBrowAlbaranTransformacion and passes it to the base overload. Its _PopulateBrowser builds the
 * title, columns, headings, joins, company filter and order from the works, colour and
 * company-option flags. _Cargar_Documento swaps the open document for the selected number. The
 * list control also holds a component container that it releases on disposal.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul.UserControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.@global;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public class ListasPreviasDocsAlbaranTransformacion : ListasPreviasDocsDocumentosOtros
    {
        private IContainer components;

        public ListasPreviasDocsAlbaranTransformacion(string tcClass, Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            // The constructor sets DocumentoBase, and PopulateBrowser sets it again before
            // building the browser.
            _TipoDocumento = eTipoDocumento.DocumentoBase;
        }

        /// <summary>
        /// Mètode que s'encarrega de configurar i iniciar l'exploració de dades per als albarans de transformació
        /// </summary>
        /// <history>
        /// <change date="11/06/2014">
        /// Creació
        /// </change>
        /// </history>
        public override void PopulateBrowser()
        {
            this._TipoDocumento = eTipoDocumento.DocumentoBase;
            // A new browser replaces any earlier instance in btBrowDocuments on every call.
            this.btBrowDocuments = new btBrowAlbaranTransformacion();
            base.PopulateBrowser(this.btBrowDocuments);
        }

        /// <summary>
        /// Components are disposed only on an explicit dispose when the container exists. The base
        /// dispose always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }

    public class btBrowAlbaranTransformacion : btBrowDocumentoBase
    {
        /// <summary>
        /// Mètode que s'encarrega de configurar i iniciar l'exploració de dades per als albarans de transformació
        /// </summary>
        /// <history>
        /// <change date="11/06/2014">
        /// Creació
        /// </change>
        /// </history>
        protected internal override void _PopulateBrowser()
        {
            // The base runs first, so the values assigned below win.
            base._PopulateBrowser();
            bool bObras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            string wc_empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            bool wl_colores = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

            // Operator columns depend on company option "10500" for the current company, not on a
            // global flag.
            bool bOperarios = EW_GLOBAL._Empresa._GetOpcEmp("10500", wc_empresa);

            _Titulo = "Albaranes de transformación";
            // The quantity comes from salida and the unit cost from costeunit, aliased PMCOM. Each
            // optional block has a heading block below in the same order, so a column added here
            // needs its heading in the same position.
            _Campos = "a.NUMERO as NUMERO,a.REFERENCIA as REFERENCIA, a.ALMACEN as ALMACEN, CAST(a.FECHA AS date) as fecha, CAST(a.F_ACABADO AS date) as F_ACABADO, a.ARTICULO as ARTICULO, e.NOMBRE as NOMBRE, a.salida as SALIDA, a.costeunit as PMCOM ";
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
            _Titulos_Campos = "Documento, Referencia, Almacén, Fecha, Fecha acabado, Artículo, Nombre artículo a transformar, Unidades, Coste unitario ";
            if (bObras)
            {
                // A blank wc_desobra gives "Obras". Otherwise it is capitalised, for example
                // "obra" becomes "Obra" with the heading "Nombre obra".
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
            _Tabla = "C_TRANS as a";
            // With left joins, transformations missing an operator, article or work still appear.
            // The operator and work joins stay in even when those columns are hidden.
            _Tabla += " left join " + DB.SQLDatabase("COMUNES", "OPERARIO") + " as d on a.OPERARIO=d.CODIGO";
            _Tabla += " left join " + DB.SQLDatabase("articulo") + " as e on a.ARTICULO=e.CODIGO";
            _Tabla += " left join " + DB.SQLDatabase("COMUNES", "obra") + " as c on a.obra=c.CODIGO";
            // The filter limits rows to the current company.
            _Condicion = " a.EMPRESA = " + DB.SQLString(wc_empresa, 0, ' ', false);
            _DataBase = "GESTION";
            _OrderBy = "a.FECHA desc, a.NUMERO desc";
            _Campo_Predet = "NUMERO";
            _Clave = "NUMERO";
            // This replaces the DocumentoBase type set by the list control.
            _TipoDocumento = eTipoDocumento.AlbaranTransformacion;
        }
        protected internal override bool _Cargar_Documento(bool aceptar)
        {
            // Once the base accepts, picking the already open number returns false and leaves the
            // document untouched. Otherwise the open document is abandoned first and then
            // renumbered to the chosen code.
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
