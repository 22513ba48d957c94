// Written from its callers (_ExtensionDocumento and the add-ons' extensions): no file held it.
using brinoria.interficies;

namespace brinoria.ewbase
{
    /// <summary>
    /// The lines grid column of an extension property.
    /// </summary>
    public class DefColumna
    {
        public _TiposColumnaGrid _TipoColumna { get; set; } = _TiposColumnaGrid.Texto;
        public string _Header { get; set; } = "";
        public bool _Visible { get; set; } = true;
        public bool _ReadOnly { get; set; }
        public bool _NoPararEnColumna { get; set; }

        /// <summary>
        /// Display position; -1 keeps the column's default order.
        /// </summary>
        public int _PosicionColumna { get; set; } = -1;

        /// <summary>
        /// Width in the framework's units (multiplied by 15 into pixels); 0 keeps the default.
        /// </summary>
        public int _Width { get; set; }

        public int _MaxInputLength { get; set; }

        /// <summary>
        /// Input format of the formatted text columns.
        /// </summary>
        public string _FormatString { get; set; } = "";

        /// <summary>
        /// Mask of the numeric columns.
        /// </summary>
        public ewMascara _Mascara { get; set; }

        /// <summary>
        /// Browser button opened by F4 on the column.
        /// </summary>
        public brinoria.botones.btBrowser _Browser { get; set; }

        /// <summary>
        /// Maintenance button opened by F5 on the column.
        /// </summary>
        public brinoria.botones.btMante _Mante { get; set; }
    }
}
