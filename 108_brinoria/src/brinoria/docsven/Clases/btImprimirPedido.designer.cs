 namespace brinoria.docsven.Clases
{
    partial class btImprimirPedido
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
