/*
 * Specializes the base entity definition from the brinoria listings library for communications by
 * adding an expression type, and can be built from any existing entity definition.
 */
using brinoria.interficies;
using brinoria.listados.Clases;



namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class ComunicadoDefEntidad : DefEntidad, IDefEntidad
    {
        public ComunicadoDefEntidad()
        { }

        /// <summary>
        /// Copies the database, field, table and relation from the given definition; _TipoExpresion
        /// is not copied and keeps its default.
        /// </summary>
        public ComunicadoDefEntidad(IDefEntidad toDefEntidad)
            :this()
        {
            this._DB = toDefEntidad._DB;
            this._Campo = toDefEntidad._Campo;
            this._Tabla = toDefEntidad._Tabla;
            this._Relacion = toDefEntidad._Relacion;
        }
        #region Miembros propios de la construcción

        public TipoExpresion _TipoExpresion { get; set; }
        #endregion
    }

}
