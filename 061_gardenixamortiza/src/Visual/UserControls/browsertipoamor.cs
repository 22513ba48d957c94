using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.@base;
using brinoria.bd;
using brinoria.tipos;
using brinoria.bd.@interface;
using brinoria.visform;
using brinoria.mensajes;
using brinoria.mensajes.@interface;
using brinoria.menu;
using brinoria.arlib;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.menu.@interface;
using brinoria.@global;
using brinoria.principal.@interface;
using brinoria.www;
using brinoria.visbase;
using brinoria.objetos;

namespace gardenix.amortiza.Visual.UserControls
{
    /// <summary>
    /// Browser de Tipos de Amortizacion
    /// </summary>
    public class browsertipoamor : btBrowser
    {
        /// <summary>
        /// Picker over the tipoamor table in the AMORTIZA database, listing code and name with the
        /// code as the key.
        /// </summary>
        public browsertipoamor()
        {
            _Campos = "Codigo,Nombre";
            _Campo_Predet = "Nombre";
            _Clave = "Codigo";
            _DataBase = "AMORTIZA";
            _Tabla = "tipoamor";
            _Titulo = "Listado de mantenimiento de tipoamor";
            // Column titles pair by position with _Campos, so both lists must keep the same count
            // and order.
            _Titulos_Campos = "Código,Nombre";

        }
    }
    
}
