/*
 * Sets up the browser tab for initial stock, listed straight from one table joined to warehouse
 * and article names, one row per stored line and with no document number. After the base setup it
 * replaces the field list, headings, database, table, order, default field and key. The key
 * becomes EMPRESA,ALMACEN,FECHA instead of the inherited DOCUMENTO.
 */
using System;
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
    public class BrowserTabDocsStockInicial: BrowserTabDocsDocumentosOtros
    {

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor de la clase BrowserTabDocsStockInicial
        /// </summary>
        /// <param name="tcClass"></param>
        /// <param name="toTipoObjeto"></param>
        /// <param name="tcPantalla"></param>
        public BrowserTabDocsStockInicial(string tcClass, System.Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.StockInicial;
        }

        #endregion
        #region PROTECTED

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.StockInicial;
            base.PopulateBrowser();
            _Titulo = "Stock inicial";
            // No DOCUMENTO column is selected, so FECHA is the default field set below.
            _Campos = "CAST(a.FECHA AS date) as fecha, a.ALMACEN, b.NOMBRE as NOMBREALMACEN, a.ARTICULO, c.NOMBRE as NOMBREARTICULO";
            if (llCajas)
            {
                _Campos += ", a.cajas";
            }
            if (llPeso)
            {
                _Campos += ", a.peso";
            }
            if (llTallaColor)
            {
                _Campos += ", a.talla, a.color";
            }
            // UNIDADES is appended after any optional columns, matching the last heading, ",
            // Unidades".
            _Campos += ", a.UNIDADES";
			_Titulos_Campos = "Fecha, Almacén, Nombre almacén, Artículo, Nombre artículo";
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
            // The database is named here, unlike in the delivery note tabs, which keep whatever
            // the base left.
            _DataBase = "GESTION";
            _Tabla = "STOCKINI as a";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as b on a.ALMACEN=b.CODIGO";
			_Tabla = _Tabla + " inner join " + DB.SQLDatabase("articulo") + " as c on a.ARTICULO=c.CODIGO";
            // Rows are ordered by newest date first, then by line.
            _OrderBy = "a.FECHA desc, a.LINIA";
            _Campo_Predet = "FECHA";
            // This is assigned outright, replacing the "DOCUMENTO" key that
            // BrowserTabDocsDocumentosOtros set during the base call.
            _Clave = "EMPRESA,ALMACEN,FECHA";
        }

        #endregion
    }
}
