// Written from its callers: no file held it. DocPrintPagarePago shows it as the extra print
// options of supplier promissory notes, fills it with its issue date and codes on every read
// and reads back the print format, issue date, bank entity, bank, letter and copies.
using System;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class OpcionesImpresionPagares : UserControl
    {
        public DocPrintPagarePago.TipoImpresion _TipoImpresion
        {
            get { return (DocPrintPagarePago.TipoImpresion)cmbTipoImpresion.SelectedIndex; }
            set { cmbTipoImpresion.SelectedIndex = (int)value; }
        }

        public DateTime _FechaEmision
        {
            get { return dtpFechaEmision.Value; }
            set { dtpFechaEmision.Value = value; }
        }

        public string _CodigoEntidad
        {
            get { return txtEntidad.Text; }
            set { txtEntidad.Text = value; }
        }

        public string _CodigoBanco
        {
            get { return txtBanco.Text; }
            set { txtBanco.Text = value; }
        }

        public string _CodigoCarta
        {
            get { return txtCarta.Text; }
            set { txtCarta.Text = value; }
        }

        public int _Copias
        {
            get { return Convert.ToInt32(nudCopias.Value); }
            set { nudCopias.Value = Math.Max(nudCopias.Minimum, value); }
        }

        public OpcionesImpresionPagares()
        {
            InitializeComponent();
            cmbTipoImpresion.Items.AddRange(new object[] { "Pagaré entidad", "Formato pagaré estándar", "Formato pagaré entidad" });
            cmbTipoImpresion.SelectedIndex = (int)DocPrintPagarePago.TipoImpresion.PagareEntidad;
        }

        /// <summary>
        /// The bank code only counts for the standard letter and the letter code only for the
        /// bank's letter (DocPrintPagarePago blanks the others), so only those boxes are enabled.
        /// </summary>
        private void cmbTipoImpresion_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtBanco.Enabled = _TipoImpresion == DocPrintPagarePago.TipoImpresion.CartaPagareStandar;
            txtCarta.Enabled = _TipoImpresion == DocPrintPagarePago.TipoImpresion.CartaPagareEntidad;
        }
    }
}
