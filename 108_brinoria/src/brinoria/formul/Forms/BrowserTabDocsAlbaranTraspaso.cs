/*
 * Sets up a browser tab that lists transfer delivery notes with one row per document line, showing
 * both the origin and the destination warehouse. PopulateBrowser runs the base setup first and
 * then replaces the title, fields, headings, joins, order and default field. Case, weight and size
 * and colour columns are added only when their flags are set, with their headings added in step.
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
    public class BrowserTabDocsAlbaranTraspaso: BrowserTabDocsDocumentosOtros
    {

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor de la clase BrowserTabDocsAlbaranTraspaso
        /// </summary>
        /// <param name="tcClass"></param>
        /// <param name="toTipoObjeto"></param>
        /// <param name="tcPantalla"></param>
        public BrowserTabDocsAlbaranTraspaso(string tcClass, System.Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.AlbaranTraspaso;
        }

        #endregion
        #region PROTECTED

        public override void PopulateBrowser()
        {
            // This is assigned before the base call. Inside that call,
            // BrowserTabDocsDocumentosOtros then sets it to Indeterminado.
            TipoDocumento = eTipoDocumento.AlbaranTraspaso;
            base.PopulateBrowser();
            _Titulo = "Albaranes de traspaso";
            _Campos = "a.NUMERO as DOCUMENTO,CAST(a.FECHA AS date) as fecha, a.ALMORIG, c.NOMBRE as ALMACENORIGEN, a.ALMDEST, d.NOMBRE as ALMACENDESTINO, b.ARTICULO, e.NOMBRE as NOMBREARTICULO";
            if (llCajas)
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
            // UNIDADES always comes last, after any optional columns, matching the final ",
            // Unidades" heading.
            _Campos += ", b.UNIDADES";
            // This line ends in a comma and the next line adds no leading one, so together they
            // give the six document and warehouse headings followed by "Artículo, Nombre
            // artículo".
            _Titulos_Campos = "Documento, Fecha, Almacén origen, Nombre almacén origen, Almacén destino, Nombre almacén destino,"; 
            _Titulos_Campos +=  "Artículo, Nombre artículo";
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
            _Tabla = "C_ALBATR as a";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("d_albatr") + " as b on a.NUMERO=b.NUMERO And a.Empresa=b.Empresa ";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as c on a.ALMORIG=c.CODIGO";
            // The almacen table is joined twice, under aliases c and d, once for each warehouse
            // code, so that both names can appear in one row.
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as d on a.ALMDEST=d.CODIGO";
			_Tabla = _Tabla + " inner join " + DB.SQLDatabase("articulo") + " as e on b.ARTICULO=e.CODIGO";
            // Rows are ordered by newest date, then by highest number, then by line within each
            // document.
            _OrderBy = "a.FECHA desc, a.NUMERO desc, b.LINIA";
            _Campo_Predet = "DOCUMENTO";
        }

        #endregion
    }
}
