/*
 * User control tied to an IAsientoCierre, with visibility and generation flags and a list of
 * related controls of the same type. _Validar returns a bool and writes any error text into its
 * ref argument, and _Reload takes no arguments.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IUserControlAsientoCierreAsiento
    {
        bool                       _CheckVisible { get; set; }
        bool                       _GenerarAsiento { get; set; }
        List<IUserControlAsientoCierreAsiento> _UserControlRelacionados { get; set; }
        IAsientoCierre             _AsientoCierre { get; set; }

        bool                       _Validar(ref string tcError);
        void                       _Reload();
    }
}
