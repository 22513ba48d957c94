/*
 * Declares an extension a browser can attach. It holds a key, the document and the current row,
 * and collects values to return. It also reacts to cell changes, checks required fields against
 * the grid's columns and raises a DoMethod event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.interficies
{
    public interface IBrowserPropiedadesExtendidas
    {
        string _Clave { get; set; }
        object _Documento { get; set; }
        DataRow _CurrentRow { get; set; }
        Dictionary<string, object> _ReturnValuesList { get; set; }

        void _CurrentCellChanged(object sender, EventArgs e);

        List<string> _RequiredFields // Campos requeridos
        {
            get;
            set;
        }

        bool _ValidateRequiredFields(DataGridViewColumnCollection gridcolumns);

        void _Dispose(bool disposing);

        void _DoMethod(object sender, string method, TipoExecute tipoexecute, EventArgs e);

         event Delegate_DoMethod BrowserPropiedadesExtendidas_DoMethod;
    }
}
