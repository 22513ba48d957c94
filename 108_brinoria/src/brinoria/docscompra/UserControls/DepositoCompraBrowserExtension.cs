using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos;

namespace brinoria.docscompra.UserControls
{
    public class DepositoCompraBrowserExtension : DocsCompraBrowserExtension
    {
        System.ComponentModel.IContainer components;

        public DepositoCompraBrowserExtension() :
            base()
        {
            this.InitializeComponent();
        }

        protected internal override string _GetSqlPorTipoDocumento(string empresa, string numero, string letra)
        {
            // Pending amount prorates each line's amount by its unserved units, e.g. amount 100
            // over 4 units with 1 served gives 75; a line with zero units adds nothing to the
            // sum.
            return "Select sum(d.unidades) as unidades, sum(d.servidas) as servidas, " +
                "coalesce(sum((d.importe / nullif(d.unidades, 0)) * (d.unidades - d.servidas)), 0) as imppendiente," +
                "max(d.doc) as doc, max(d.doc_num) as doc_num, c.cancelado, c.traspasado " +
                "From " + DB.SQLDatabase("c_depcom") + " c " +
                "Inner Join " + DB.SQLDatabase("d_depcom") + " d on c.empresa = d.empresa and c.numero = d.numero" +
                " Where c.empresa = " + DB.SQLString(empresa) + " and c.numero = " + DB.SQLString(numero) +
                "Group by c.empresa, c.numero, c.cancelado, c.traspasado";
        }

        protected internal override DataRow _GetDocDestinoPorTipoDocumento(string empresa, string numero, string letra)
        {
            DataRow rToret = null;
            // The letter is passed on unchanged, and the deposit document type selects which
            // delivery note link is looked up (3: the line came from a purchase deposit).
            rToret = _TraspasadoAAlbaran(empresa, numero, letra, 3, rToret);
            return rToret;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
