/*
 * A btBrowser preset to list table MODREFEC of database COMUNES, keyed and defaulted on CODIGO. It
 * shows five columns whose titles follow the same order as _Campos.
 */
using brinoria.botones;

namespace brinoria.botones
{
    public class btBrowserReferenciaCatrastrales: btBrowser
    {

        protected internal override void _PopulateBrowser()
        {
            // Outside design mode, the preset replaces any values set earlier.
            if (!this.DesignMode)
                ConfigurarBrowser();
        }

        private void ConfigurarBrowser()
        {
            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Campo_Predet = "CODIGO";
            _Tabla = "MODREFEC";
            _Campos = "REFERENCIA,CODIGO,NOMVIA,MUNICIPIO,PROVINCIA";
            _Condicion = "";
            _Titulos_Campos = "Referencia,Código,Dirección,Municipio,Provincia";
            _Titulo = "Listado de referencias catastrales";            
        }
    }
}
