/*
 * Adapts the sales-document browser extension to the documents stored in c_presuv and d_presuv.
 * The constructor hides the source-document box, and also hides the destination box under the
 * AsesorContable flavour. It supplies per-document SQL totalling units, served units and pending
 * amount, and resolves the destination row through two chained transfer lookups.
 */
using CallaBex.ERP.SEPA;
using brinoria.@global;
using brinoria.db;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.interficies;
using String = System.String;

namespace brinoria.docsven.formularios
{
    public class PresupuestoVentaBrowserExtension : DocsVentaBrowserExtension
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Evaluated during field initialization, before the constructor body runs, so the
        /// constructor's check sees the flavour fixed at creation.
        /// </summary>
        bool asesorcontable = EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable;
        public PresupuestoVentaBrowserExtension()
        {
            this.InitializeComponent();
            this.Controls["ewRecuadroDocOrigen"].Visible = false;
            if (asesorcontable)
            {
                this.Controls["ewRecuadroDocDestino"].Visible = false;
            }
        }

        protected internal override string _GetSqlPorTipoDocumento(string empresa, string numero, string letra)
        {
            // Pending amount uses unit price times unserved units. For example, importe 100,
            // unidades 4 and servidas 1 give 25 × 3 = 75. Nullif drops zero-unit lines from the
            // sum, and coalesce turns an all-null sum into 0.
            return
                "Select sum(d.unidades) as unidades, sum(d.servidas) as servidas, " +
                    "coalesce(sum((d.importe / nullif(d.unidades, 0)) * (d.unidades - d.servidas)), 0) as imppendiente, " +
                    "0 as doc, '' as doc_num, c.cancelado, c.traspasado " +
                "From " + DB.SQLDatabase("c_presuv") + " c " +
                    "Inner Join " + DB.SQLDatabase("d_presuv") + " d on c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " +
                "Where c.empresa = " + DB.SQLString(empresa) + " and c.letra = " + DB.SQLString(letra) + " and c.numero = " + DB.SQLString(numero) + " " +
                "Group by c.empresa, c.letra, c.numero, c.cancelado, c.traspasado";
        }

        protected internal override System.Data.DataRow _GetDocDestinoPorTipoDocumento(string empresa, string numero, string letra)
        {
            System.Data.DataRow odr = null;
            // The albarán lookup runs first and its row is passed to the pedido lookup, whose
            // return value is the final result.
            odr = this._TraspasadoAAlbaran(empresa, numero, letra, 3, odr);
            odr = this._TraspasadoAPedido(empresa, numero, letra, 3, odr);

            return odr;
        }

        /// <summary>
        /// Limpia los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Container components are released only on explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
