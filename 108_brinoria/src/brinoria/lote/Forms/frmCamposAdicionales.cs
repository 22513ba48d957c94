/*
 * Shows and edits the additional fields of one lot for an article. The constructor builds a lookup
 * key from the article and lot codes, loads the matching list and hands it to the fields control.
 * The Accept button saves that same list back.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.objetos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.lote.Forms
{
    public partial class frmCamposAdicionales : brinoria.formul.Forms.FormDialog
    {
        private brinoria.ewbase.ListCamposAdicionales _oListCamposAdicionales;
        public brinoria.ewbase.ListCamposAdicionales _ListCamposAdicionales
        {
            get { return _oListCamposAdicionales; }
            set { _oListCamposAdicionales = value; }
        }

        /// <summary>
        /// Constructor pasando el código del artículo
        /// </summary>
        /// <param name="tcCodigoArticulo"></param>
        public frmCamposAdicionales(string tcCodigoArticulo, string tcCodigo)
        {
            InitializeComponent();
            // The article code is right-padded to the configured length of the article field, then
            // the lot code is appended, so a width of 6 turns "A1" and "L7" into "A1    L7"; a
            // null article code throws here.
            string lcClaveBuscar = String.Format("{0}{1}",
                                tcCodigoArticulo.PadRight(System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo))),
                                tcCodigo);
            _ListCamposAdicionales = new brinoria.ewbase.ListCamposAdicionales(ListCamposAdicionales.TipoDocumento.Lotes, lcClaveBuscar);
            // Loads the list before the control receives it, so the dialog opens with the stored
            // values.
            _ListCamposAdicionales._Load();
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            this.ewLblArticulo.Text = tcCodigoArticulo;
            this.ewLblCodigo.Text = tcCodigo;
            this.ewCamposAdicionales1._ListCamposAdicionales = _ListCamposAdicionales;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Saves the list instance the constructor assigned to the control, including any edits
            // made in the dialog.
            this.ewCamposAdicionales1._ListCamposAdicionales._Save();
        }
    }
}
