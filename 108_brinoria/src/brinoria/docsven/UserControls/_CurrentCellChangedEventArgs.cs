using System;

namespace brinoria.docsven.UserControls
{

    /// <summary>
    /// Datos del documento seleccionado al cambiar la celda actual
    /// </summary>
    public class _CurrentCellChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Not initialised, so it stays 0 unless the sender sets it.
        /// </summary>
        public Int32 _TipoDoc;
        /// <summary>
        /// String fields start as "" rather than null, so handlers can read them without a null
        /// check.
        /// </summary>
        public string _NumDocOrigen = "";

        public string _Proveedor = "";
        public string _Empresa = "";
        public string _Doc_Num = "";
    }
}
