using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.db;

// Extensión para Depósitos de venta.

namespace brinoria.docsven.UserControls
{
    /// <summary>
    /// Summary description for DepositoVentaBrowserExtension.
    /// </summary>
    public class DepositoVentaBrowserExtension : DocsVentaBrowserExtension
    {
        /// <summary>
        /// Created in InitializeComponent; Dispose frees it only when non-null, so it stays null
        /// until the constructor has run that call.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// InitializeComponent must run here so that components exists before any Dispose(true)
        /// call.
        /// </summary>
        public DepositoVentaBrowserExtension() : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        /// <summary>
        /// Cálculo, para este tipo de documento, del número de líneas que se han servido en total y del número de líneas
        /// </summary>
        protected internal override string _GetSqlPorTipoDocumento(string empresa, string numero, string letra)
        {
            //Proposición SQL para calcular en un depósito de venta
            //el número de líneas que se han servido en total y el número de líneas pendientes de servir.
            return " Select sum(d.unidades) as unidades, sum(d.servidas) as servidas" +
                   ", coalesce(sum((d.importe / nullif(d.unidades, 0)) * (d.unidades - d.servidas)), 0) as imppendiente" +
                   ",max(d.doc) as doc, max(d.doc_num) as doc_num, c.traspasado " +
                " From " + DB.SQLDatabase("c_albdep") + " c Inner Join " + DB.SQLDatabase("d_albdep") + " d" +
                " on c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " +
                " Where c.empresa = " + DB.SQLString(empresa) +
                    " and c.letra = " + DB.SQLString(letra) +
                    " and c.numero = " + DB.SQLString(numero) +
                " Group by c.empresa, c.letra, c.numero, c.traspasado";
        }

        /// <summary>
        /// Busca en la tabla <c>c_albclie</c> el documento de albarán al que ha traspasado
        /// el documento cuyo número pasamos como parámetro.
        /// </summary>
        /// <param name="empresa">Código de la empresa del documento</param>
        /// <param name="numero">Número del documento</param>
        /// <param name="letra">Letra del documento</param>
        /// <returns>Si el documento ha sido traspasado a albarán devuelve la fila 
        /// correspondiente en la tabla <c>c_albclie</c>, en otro caso null.
        /// </returns>
        protected internal override DataRow _GetDocDestinoPorTipoDocumento(string empresa, string numero,
                                                                           string letra)
        {
            // buscar documento destino

            DataRow documento_destino = null;

            // si el documento está traspasado buscar documento destino
            documento_destino = _TraspasadoAAlbaran(empresa, numero, letra, 2, documento_destino);

            // Stays null when _TraspasadoAAlbaran finds no delivery note; callers must handle a
            // null row.
            return documento_destino;
        }

        /// <summary>
        /// Libera los recursos que se están utilizando.
        /// </summary>
        /// <param name="disposing">
        /// true si los recursos gestionados se deben desechar; de lo contrario, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag restricts this to an explicit Dispose call, where managed objects
            // may still be touched.
            if (disposing && (components != null))
            {
                // Releases whatever the designer added to the container before the base class
                // cleans up its own resources.
                components.Dispose();
            }
            // Always called, even when components is null, so the base class frees its own
            // resources in every case.
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
