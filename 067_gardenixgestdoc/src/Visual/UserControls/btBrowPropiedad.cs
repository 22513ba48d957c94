/*
 * A browse button preset to list the propiedad table of the GESTDOC database, showing the Codigo
 * and Nombre columns, defaulting to Nombre and keyed by Codigo.
 */
using brinoria.botones;

namespace gardenix.gestdoc.Visual.UserControls
{
  public class btBrowPropiedad : btBrowser
  {
    #region "Constructores"
    public btBrowPropiedad()
    {
        _Campos = "Codigo,Nombre";
        _Campo_Predet = "Nombre";
        _Clave = "Codigo";
        _DataBase = "GESTDOC";
        _Tabla = "propiedad";
        _Titulo = "Listado de mantenimiento de propiedades";
        _Titulos_Campos = "Código,Nombre";
    }
    #endregion
  }
}
