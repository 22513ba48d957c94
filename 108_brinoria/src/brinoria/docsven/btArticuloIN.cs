/*
 * Adds a line to the sales document it is bound to when the button is clicked, using a preset
 * article code. Setting _Codigo stores the code and, while the caption is blank or still the
 * default, replaces it with the article's ABREV value looked up in the database. The click handler
 * checks the document first, then takes one of two paths: code "$" adds an empty line and opens
 * frmArticulosSinCodificar to fill it, while any other code builds an Articulo, adds it, selects
 * the new line in the form's grid and informs the parent form. If no line comes back, an error
 * message is shown, and the article grid gets focus at the end.
 */
using System;
using System.Windows.Forms;
namespace brinoria.docsven
{
    public class btArticuloIN : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        object _oDocumento;
        private string _cCodigo = string.Empty;
        public brinoria.docsven.UserControls.gridArtDocVenta _GridArt;
        /// <summary>
        /// The document is typed dynamic, so members such as _Numero, _AddLinea and _MessageBox are
        /// resolved only at run time.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public string _Codigo
        {
            set
            {
                _cCodigo = value;
                // The code is padded to this field width before the lookup; with a width of 10,
                // "AB" is sent as "AB" followed by 8 spaces.
                int _len_codigo = brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
                // The label is only filled while it is blank or still shows the constructor's caption,
                // so a caption set beforehand is kept.
                if (!String.IsNullOrWhiteSpace(value) && (String.IsNullOrWhiteSpace(this.Text) || this.Text == "Venta rápida de artículos"))
                {
                    // "$" is shown as the caption directly, and the return skips the database
                    // query.
                    if (_cCodigo.Trim() == "$") { this.Text = "$"; return; }
                    this.Text = brinoria.db.DB.SQLValor("ARTICULO", "CODIGO", _Codigo.Trim().PadRight(_len_codigo), "ABREV", "GESTION").ToString();
                }
            }
            get
            {
                return _cCodigo;
            }
        }

        public btArticuloIN()
        {
            this.Text = "Venta rápida de artículos";
            // When the button sits on a modal form, a click also closes that form with Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Click += new System.EventHandler(this.btArticuloIN_Click);
        }

        /// <summary>
        /// Este botón tiene DialogResult.Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btArticuloIN_Click(object sender, EventArgs e)
        {
            bool _ret = true;
            string _mensaje = "";
            // The checks run in this order, and each returns before any line is added.
            if (_Documento == null) return;
            if (String.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Para añadir una línea debe haber un número de documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return;
            }
            if (String.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Para añadir una línea debe haber código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return;
            }
            // A read-only document returns without a message, unlike the two checks above.
            if (_Documento._Solo_Lectura) return;

            // With a blank code nothing is added and _ret stays true, so only the final focus step
            // runs.
            if (!String.IsNullOrWhiteSpace(_Codigo)) //Si se ha pasado el codigo del articulo en la inicialización del objeto es es este.
            {
                dynamic _oLinea;
                if (_Codigo.Trim() == "$")
                {
                    // The work's IVA type is passed only when this global flag is true; otherwise
                    // the form gets an empty string.
                    bool _es_obra = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra"));
                    // The line is added before the dialog opens, so it exists even if the dialog
                    // is cancelled.
                    _oLinea = _Documento._AddLinea(); //Necesitamos la linea en tipo objeto no obveVanLin obtenida con el gestor generico.
                    brinoria.formul.Forms.frmArticulosSinCodificar _frm = new brinoria.formul.Forms.frmArticulosSinCodificar();
                    _frm._Tipo_IVA_Cliente = _Documento._Cabecera._oCliente._Campo("tipo_iva");
                    _frm._Tipo_IVA_ObraCliente = _es_obra ? _Documento._Cabecera._oObra._Campo("tipo_iva") : "";
                    _frm._DocVentaLin = (Docsven.obveVanLin)_oLinea;
                    _frm._ShowDialog();
                    if (_frm.DialogResult != DialogResult.Cancel)
                    {
                        // This moves the cursor to the "definicion" cell of the last row, taken as
                        // the new line.
                        this._GridArt._Grid.CurrentCell = this._GridArt._Grid["definicion", this._GridArt._Grid.Rows.Count - 1];
                    }
                }
                else
                {
                    brinoria.articulo.Articulo _oArticulo = new brinoria.articulo.Articulo(_Codigo, "", "");
                    _oLinea =  _Documento._AddLinea(_oArticulo); //Necesitamos la linea en tipo objeto no obveVanLin obtenida con el gestor generico.
                    brinoria.perfiles.Forms.frmGestionPerfil _gest = (brinoria.perfiles.Forms.frmGestionPerfil)this.FindForm();
                    if (_gest != null)
                    {
                        if (_oLinea != null)
                        {
                            // The search by name covers nested controls, and only the first match
                            // is used.
                            Control[] _c = _gest.Controls.Find("gridArtDocVenta", true);
                            if (_c.Length > 0)
                            {
                                brinoria.docsven.UserControls.gridArtDocVenta _grid = (brinoria.docsven.UserControls.gridArtDocVenta)_c[0];
                                _grid._Fila_Sel(_oLinea);
                            }
                        }
                        // The parent form is told about the article even when no line was added.
                        _gest.Add_Articulo("btArticuloIN_Click", _oArticulo._Codigo, false);
                    }
                }
                if (Convert.ToBoolean(_oLinea ==null)) _ret = false;
            }       
            if (_ret == false)
            {
                // The document's own error text is preferred over the generic message.
                _mensaje = Convert.ToString(String.IsNullOrWhiteSpace(_Documento._Mensaje_Error)
                    ? "No se ha añadido el artículo en el documento de venta."
                    : _Documento._Mensaje_Error);
                _Documento._MessageBox(_mensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
            }
            if (_GridArt != null) _GridArt.Focus();
        }
    }
}
