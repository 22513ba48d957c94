/*
 * Sets up the browser tab for regularization inventory, listed straight from one table with its
 * document number and joined to warehouse and article names. After the base setup it sets the
 * title, field list, headings, database, table, ordering and default field. It then extends the
 * inherited key with warehouse and date. Case, weight and size and colour columns are added only
 * when their flags are on, with their headings added in step.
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
    public class BrowserTabDocsStockInventario: BrowserTabDocsDocumentosOtros
    {

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor de la clase BrowserTabDocsStockInventario
        /// </summary>
        /// <param name="tcClass"></param>
        /// <param name="toTipoObjeto"></param>
        /// <param name="tcPantalla"></param>
        public BrowserTabDocsStockInventario(string tcClass, System.Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.StockInventario;
        }

        #endregion
        #region PROTECTED

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.StockInventario;
            base.PopulateBrowser();
            _Titulo = "Inventario de regularización";
            // The optional columns come before UNIDADES in the same order as their headings, so
            // columns and headings stay aligned. With llPeso and llTallaColor set, the list ends
            // ", a.peso, a.talla, a.color, a.UNIDADES".
            _Campos = "a.DOCUMENTO,CAST(a.FECHA AS date) as fecha, a.ALMACEN, b.NOMBRE as NOMBREALMACEN, a.ARTICULO, c.NOMBRE as NOMBREARTICULO";
            if(llCajas)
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
            _Campos += ", a.UNIDADES";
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
            // The database is named explicitly here, as in the initial stock tab.
            _DataBase = "GESTION";
            _Tabla = "REGULARI as a";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as b on a.ALMACEN=b.CODIGO";
			_Tabla = _Tabla + " inner join " + DB.SQLDatabase("articulo") + " as c on a.ARTICULO=c.CODIGO";
            // Rows are ordered by newest date, then by highest document, then by line within it.
            _OrderBy = "a.FECHA desc,a.DOCUMENTO desc, a.LINIA";
            _Campo_Predet = "DOCUMENTO";
            // Because the base call resets the key to "DOCUMENTO" every time, each PopulateBrowser
            // call gives "DOCUMENTO,ALMACEN,FECHA" instead of a key that keeps growing.
            _Clave +=",ALMACEN,FECHA";
        }

        #endregion
    }
}
