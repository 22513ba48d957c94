/*
 * A one-character code box tied to the C_PARTE table in GESTION, looked up by NUMERO and showing
 * NOMBRE. Its listing and maintenance use the NIVEL1 table, keyed by CODIGO.
 */
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.txtbox.UserControls
{
    public class txtNumeroParte : ewtxtcodlabel
    {
        public txtNumeroParte()
        {
            
        }
        /// <summary>
        /// Runs the base settings first so that each assignment below replaces the base value. The
        /// listing shows CODIGO and NOMBRE under the titles Código and Nombre, and the tooltips and
        /// the missing-code message all refer to level 1.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            this._Valor_Vacio = true; //by default the new value will be ''
            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "NUMERO";
            this._Len = 1;
            this._Expandir = false;

            this._Database = "GESTION";
            this._Tabla = "C_PARTE";
            this._Nombre = "NOMBRE";
            this._Mante = "NIVEL1";
            this._Mensaje_No_Existe = "El código de nivel 1 no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "NOMBRE";
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "NIVEL1";
            this._Browser_Titulos_Campos = "Código,Nombre";
            this._Browser_Titulo = "Listado de nivel 1 ";
            this._TooltipBrowser = "Consultar nivel 1 ";
            this._TooltipMante = "Mantenimiento de nivel 1";
        }
    }
}
