/*
 * Configures the browser over VENDEDOR in GESTION, listing eleven contact and address fields.
 * observacio is cast to char(50).
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowVendedor : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "GESTION";
        _Tabla = "VENDEDOR";
        _Titulo = "Listado de vendedores";
        _Campo_Imagen = "";
        NombreMantenimiento = "VENDEDOR";
        _Campos = "codigo, nombre, dni, email, telefon, mobil, direccion, codpost, poblacion, provincia, Cast(observacio as char(50)) as observacio ";
        _Titulos_Campos = "Código, Nombre, DNI, Email, Teléfono, Móvil, Dirección, C. Postal, Población, Provincia, Observaciones";
        // These nine names are marked not visible. The next line appends the same nine names to
        // the headings, after the eleven titles of the selected fields.
        _Campos_No_Visibles = "GUID,IMPORTAR,EXPORTAR,POBLACERP,DELEGERP,PROVINERP,GUID_EXP,CREATED,MODIFIED";
        _Titulos_Campos = _Titulos_Campos + ",GUID,IMPORTAR,EXPORTAR,POBLACERP,DELEGERP,PROVINERP,GUID_EXP,CREATED,MODIFIED";
        _Codigo = "";
    }
}
