using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.formul;

namespace brinoria.tpv
{
    /// <summary>
    /// Clase para gestionar la entidad Mantenimiento de definiciones de vales
    /// </summary>
    public class DefVales : ewMante
    {
        /// <summary>
        /// Sets the table metadata only. Nothing is loaded.
        /// </summary>
        public DefVales()
        {
            this.init();
        }

        public DefVales(string lcCodigo)
        {
            this.init();
            this._Codigo = lcCodigo;
            // Builds the entity and loads the record for the given code straight away.
            this._Load();
        }

        private void init()
        {
            this._Clave = "Codigo";
            this._DataBase = "Tpv";
            this._Tabla = "Defvales";
            this._TituloMantenimiento = "Mantenimiento de definiciones de vales";
            this._FormManteBaseType = typeof(brinoria.formul.Forms.frmDefinicionNotas);
            this._Nombre_Multiline = true;
            this._Pantalla = "DEFVALES"; //esta es la que permite acceso a seguridad o no.
            // NOMBRE is cast to char(200) so the browser can list it and compare it as plain text.
            // The condition below hides rows whose name is empty.
            this._Browser_Campos = "codigo,cast(NOMBRE As char(200)) as NOMBRE";
            this._Browser_Condicion = "cast(NOMBRE As char(200)) <> ''";
            this._Campo_Nombre = "NOMBRE";
            this._Browser_Campo_Predet = "CODIGO";
        }


    }
}
