/*
 * Configures the browser over CUENTAS in GESTION, with an optional third column. Both
 * _PopulateBrowser and the _MostrarCif setter call _EstablecerColumnas, so a toggle rebuilds the
 * column and heading lists.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowCuenta : btBrowser
{
    private bool _bMostrarCif = true;

    public bool _MostrarCif
    {
        get
        {
            return _bMostrarCif;
        }
        set
        {
            _bMostrarCif = value;
            _EstablecerColumnas();
        }
    }

            protected internal override void _PopulateBrowser()
            {
                _Campo_Predet = "NOMBRE";
                _Clave = "CODIGO";
                _Condicion = "";
                _DataBase = "GESTION";
                _Tabla = "CUENTAS";
                _Titulo = "Listado de cuentas";
                _EstablecerColumnas();
                NombreMantenimiento = "CUENTAS";
                _Codigo = "";
            }

    private void _EstablecerColumnas()
    {
        // With CIF shown, _Campos is "CODIGO, NOMBRE , CIF" and headings end in NIF. Otherwise
        // both keep only two entries with a trailing space. Columns and headings stay paired
        // either way.
        _Campos = string.Format("CODIGO, NOMBRE {0}", _MostrarCif ? ", CIF" : "");
        _Titulos_Campos = string.Format("Código, Nombre {0}", _MostrarCif ? ", NIF" : "");
    }
}
