using brinoria.ewbase;

namespace brinoria.contabilidad
{
    public class GrupoContribuyentes : ewMante
    {
        #region "Constructores"
        public GrupoContribuyentes() : base()
        {
            // The table settings must be loaded before _Codigo is set, because the code assignment
            // depends on the base configuration.
            this._CargaPropiedades();
        }

        public GrupoContribuyentes(string tcCodigo) : base()
        {
            this._CargaPropiedades();
            this._Codigo = tcCodigo;
        }
        #endregion
       

        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Codes shorter than two characters are padded with leading zeros, so "5" becomes
                // "05". Null, empty and longer values are left unchanged.
                if (!string.IsNullOrEmpty(value) && value.Length<2)
                    value = value.PadLeft(2, '0');

                base._Codigo = value;
            }

        }

        #region "Métodos privados"
        /// <summary>
        /// Determina las propiedades de la clase para que funciones correctamente. 
        /// </summary>
        private void _CargaPropiedades()
        {
            //No es necesario introducir contraseña
            this._lTodos = true;            
            //Define el nombre de la clave primaria
            this._Clave = "CODIGO";
            //Define a qué base de datos pertenece la tabla a tratar
            this._DataBase = "COMUNES";
            //Define la tabla a tratar
            this._Tabla = "G_CONTRI";
            //Define el título de la pantalla de mantenimiento
            this._TituloMantenimiento = "Mantenimiento de grupos de contribuyentes";
            //Define el título de la cabecera de la pantalla de mantenimiento
            this._TituloCabecera = "Grupos de contribuyentes";
            //Define el título en las barras y/o menus 
            this._TituloMenu = "Grupo de contribuyentes";
            //Nombre de la pantalla para comprobar si está abierta.
            this._Pantalla = "G_CONTRI";
        }
        #endregion

        
        #region "Métodos Públicos"
        /// <summary>
        /// Borrar un registro  de la tabla g_contri
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            // Deletion is refused while TIPO_RET records in GESTION still point to this group, and
            // the error message names the group.
            if (!this._Existen_Registros("GESTION", new System.Collections.Generic.List<string>() {"TIPO_RET"}, "G_CONTRI"))
            {
                return base._Delete();
            }
            this._Error_Message = string.Format("Existen registros vinculados al grupo de contribuyentes {0} ({1})",this._Nombre, this._Codigo);
            return false;
        }
        #endregion



    }
}
