/*
 * Sets up a document browser that lists NUMERO and FECHA, newest number first, limited to the
 * company held in wc_empresa.
 */
using System;
using brinoria.@global;

namespace brinoria.botones
{
    public partial class btBrowDocumentoBase : btBrowDocuments
    {
        public btBrowDocumentoBase()
        {
        }


        protected internal override void _PopulateBrowser()
        {
            //btBrowser mantenimiento donde el SQL se cargará en _DatatablePersonalizado
            _DataBase = "";
            _Tabla = "";

            _Clave = "NUMERO";
            // The company code is quoted through SQLString before it is placed in the condition.
            _Condicion = "EMPRESA = " + db.DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            _Campos = "NUMERO, FECHA";
            _OrderBy = "NUMERO desc";
            _Campo_Predet = "NUMERO";
            _Titulos_Campos = "Número, Fecha";
            _GroupBy = "";
        }
    }
}
