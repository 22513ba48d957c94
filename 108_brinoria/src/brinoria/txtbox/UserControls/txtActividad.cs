/*
 * Configures a code lookup field over table ACTIVI in database GESTION. It is keyed on codigo,
 * takes names from nombre, and browses codigo and nombre under the titles Código and Nombre.
 */
using brinoria.@global;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtActividad : ewtxtcodlabel
    {

        public txtActividad():base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // The base runs first, so each value assigned below replaces what it set.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            // The length is read from EW_GLOBAL with key wn_actividad each time this method runs.
            _Len = EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_actividad);
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "ACTIVI";
            _Nombre = "nombre";
            _Mante = "ACTIVIDAD";
            _Mensaje_No_Existe = "El código de la actividad no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "ACTIVI";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de actividades";


        }
    }
}
