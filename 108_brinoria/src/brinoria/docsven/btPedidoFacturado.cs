namespace brinoria.docsven
{
    /// <summary>
    /// Description of btPedidoFacturado.
    /// </summary>
    public partial class btPedidoFacturado : btBaseFacturado
    {
        /// <summary>
        /// All invoicing behaviour comes from btBaseFacturado; this class only sets the caption.
        /// </summary>
        public btPedidoFacturado()
        {
            ///
            /// The InitializeComponent() call is required for Windows Forms designer support.
            ///
            InitializeComponent();
        }
    }
}
