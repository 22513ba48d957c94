/*
 * Sets up a browser tab that lists regularization delivery notes with one row per document line,
 * joining each header to its lines, its warehouse and each line's article. PopulateBrowser first
 * lets the base fill in the shared settings. It then overwrites the title, field list, headings,
 * table expression, ordering and default field for this listing, adding case, weight or size and
 * colour columns only when those flags are on.
 */
using System;
using System.Web;
using System.Windows.Forms;

using brinoria.formul;
using brinoria.db;
using brinoria.interficies;
using brinoria.botones;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.formul.Forms
{
	/// <summary>
	/// Descripció d'un document.
	/// </summary>
    public class BrowserTabDocsAlbaranRegularizacion: BrowserTabDocsDocumentosOtros
    {

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor de la clase BrowserTabDocsAlbaranRegularizacion
        /// </summary>
        /// <param name="tcClass"></param>
        /// <param name="toTipoObjeto"></param>
        /// <param name="tcPantalla"></param>
        public BrowserTabDocsAlbaranRegularizacion(string tcClass, System.Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.AlbaranRegularizacion;
        }

        #endregion
        #region PROTECTED

        public override void PopulateBrowser()
        {
            // This is set before the base call, which leaves it as Indeterminado, because
            // BrowserTabDocsDocumentosOtros.PopulateBrowser reassigns it after its own base call.
            TipoDocumento = eTipoDocumento.AlbaranRegularizacion;
            base.PopulateBrowser();
            _Titulo = "Albaranes de regularización";
            // Optional columns are appended in the same order as their headings below (cajas,
            // peso, talla and color, then UNIDADES), so each heading stays aligned with its
            // column. With only llCajas set, the list ends in ", b.cajas, b.UNIDADES ".
            _Campos = "a.NUMERO as DOCUMENTO,CAST(a.FECHA AS date) as fecha, a.ALMACEN, c.NOMBRE as NOMBREALMACEN, b.ARTICULO, e.NOMBRE as NOMBREARTICULO";
            if(llCajas)
            {
                _Campos += ", b.cajas";
            }
            if (llPeso)
            {
                _Campos += ", b.peso";
            }
            if (llTallaColor)
            {
                _Campos += ", b.talla, b.color";
            }
            _Campos += ", b.UNIDADES ";
			_Titulos_Campos = "Documento, Fecha, Almacén, Nombre almacén, Artículo, Nombre artículo";
            if (llCajas)
            {
                _Titulos_Campos += ", Cajas";
            }
            if (llPeso)
            {
                _Titulos_Campos += ", Peso";
            }
            if (llTallaColor)
            {
                _Titulos_Campos += ", Talla, Color";
            }
            _Titulos_Campos += ", Unidades";
            _Tabla = "C_ALBARE as a";
            // These are inner joins, so a header without lines, or a line whose warehouse or
            // article code has no match, is not listed. Only the header-to-lines join also matches
            // on Empresa.
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("D_ALBARE") + " as b on a.NUMERO=b.NUMERO And a.Empresa=b.Empresa ";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as c on a.ALMACEN=c.CODIGO";
			_Tabla = _Tabla + " inner join " + DB.SQLDatabase("articulo") + " as e on b.ARTICULO=e.CODIGO";
            // Rows run from the newest date first, then from the highest number, then in line
            // order within each document.
            _OrderBy = "a.FECHA desc, a.NUMERO desc, b.LINIA";
            _Campo_Predet = "DOCUMENTO";
        }

        #endregion
    }
}
