/*
 * A code-and-label text box that looks up data types in table tpdato_log of the OFFLINE database.
 * All of its settings are applied in the _Cargar_Propiedades override, after the base defaults.
 * The browser settings describe the search list: the key column, the shown columns and their
 * titles.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    ///     Componente para seleccionar tipos de datos a los que realizar seguimiento.
    /// </summary>

    public partial class txtTipoDato : ewtxtcodlabel
    {
        #region Init_

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public txtTipoDato()
        {
        }
        /// <summary>   
        /// cargar las propiedades puestas en defecto  
        /// </summary>
  
        protected override void _Cargar_Propiedades()
        {
            // The base is called first so the assignments below override its defaults.
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            // Codes are two characters long, with '0' as the fill character.
            this._Relleno = '0';
            this._Clave = "codigo";
            this._Len = 2;
            this._Expandir = false;
            this._Database = "OFFLINE";
            this._Tabla = "tpdato_log";
            this._Nombre = "tipodato";
            this._Concepto = "tipodato";

            this._Mostrar_Mante = false;
            this._Mostrar_Mensaje = true;
            // With _Validar_Codigo and _Mostrar_Mensaje both on, an unknown code shows the message
            // defined below.
            this._Validar_Codigo = true;
            this._ReadOnly = false;

            // {0} is a format placeholder for the code that was entered.
            this._Mensaje_No_Existe = "El código {0} de tipo de dato no existe.";

            //Information to the Browser:
            this._Browser_Clave = "Codigo";
            this._Browser_Database = "OFFLINE";
            this._Browser_Campos = "Codigo,Grupo,TipoDato";
            this._Browser_Campo_Predet = "codigo";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "tpdato_log";
            this._Browser_Titulo = "Listado de tipos de datos";
            // The titles match the columns in _Browser_Campos one by one and in order: Codigo,
            // Grupo, TipoDato.
            this._Browser_Titulos_Campos = "Código,Grupo de tipo de dato,Tipo de dato";
        }

        #endregion
    }
}
