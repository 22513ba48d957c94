using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
namespace brinoria.botones
{
    /// <summary>
    ///     Botones diversos.
    /// </summary>
    public class btManteTipoIva : btMante
    {
        /// <summary>
        /// The VFP form name and the .Net screen name are both set so the button works with either
        /// screen type.
        /// </summary>
        public btManteTipoIva()
        {
            _Codigo = "";
            _Form = "Tipo_iva";
            _NombreManteNet = "TIPO_IVA";
        }
    }

    public class btManteSecundar : btMante
    {
        public btManteSecundar()
        {
            _Codigo = "";
            _Form = "Secundar";
            _NombreManteNet = "SECUNDAR";
        }
    }

    public class btMantePlanes : btMante
    {
        public btMantePlanes()
        {
            _Codigo = "";
            _Form = "Plans";
            _NombreManteNet = "PLANS";
        }
    }

    /// <summary>
    /// In the accounting-advisor edition, customers are opened as accounts.
    /// </summary>
    public class btManteClientes : btMante
    {
        public btManteClientes()
        {
            _Codigo = "";
            if (EW_GLOBAL._SaborCallevan == brinoria.@global.EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                _Form = "Cuentas";
                _NombreManteNet = "CUENTAS";
            }
            else
            {
                _Form = "Clientes";
                _NombreManteNet = "CLIENTES";
            }
        }
    }

    public class btManteProveedores : btMante
    {
        public btManteProveedores()
        {
            _Codigo = "";
            _Form = "Proveed";
            _NombreManteNet = "PROVEED";
        }
    }

    public class btManteActividades : btMante
    {
        public btManteActividades()
        {
            _Codigo = "";
            _Form = "Actividad";
            _NombreManteNet = "ACTIVIDAD";
        }
    }

    /// <summary>
    /// The .Net screen name differs from the VFP form name.
    /// </summary>
    public class btManteConfTerminal : btMante
    {
        public btManteConfTerminal()
        {
            _Codigo = "";
            _Form = "ConfTerminal";
            _NombreManteNet = "TERMINAL";
        }
    }
}
