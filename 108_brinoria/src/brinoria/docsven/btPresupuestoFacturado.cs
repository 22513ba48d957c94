namespace brinoria.docsven
{
    /// <summary>
    /// Description of btPresupuestoFacturado.
    /// </summary>
    public partial class btPresupuestoFacturado : btBaseFacturado
    {
        /// <summary>
        /// All invoicing behaviour comes from btBaseFacturado; this class only sets the caption.
        /// </summary>
        public btPresupuestoFacturado()
        {
            ///
            /// The InitializeComponent() call is required for Windows Forms designer support.
            ///
            InitializeComponent();
        }
    }
}
