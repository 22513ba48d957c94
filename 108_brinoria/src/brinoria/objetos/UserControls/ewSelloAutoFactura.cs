/*
 * Shows a self-invoice stamp image and, on double-click, opens the sales self-invoice linked to
 * the purchase invoice it sits on. The document is read from the host form's _Documento property
 * on first use and cached. A double-click goes on only for a purchase invoice of the current
 * exercise (global wc_any). It saves the invoice when it has a number. If the invoice has a
 * posting and is flagged as a self-invoice, it builds a key from the invoice field, then loads and
 * shows the sales document.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using brinoria.interficies;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos.UserControls 
{
    public partial class ewSelloAutoFactura : ewSello, IObjetoDocumento
    {
        #region DECLARACIONES
        private dynamic _oDocumento = null;
        #endregion

        #region PROPIEDADES

        /// <summary>
        /// When nothing is cached, checks that the host form has a _Documento property and reads it
        /// dynamically; stays null with no form or no such property, and is retried on the next
        /// get.
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                if (_oDocumento == null)
                {
                    dynamic oForm = this.FindForm();
                    if (oForm != null && oForm.GetType().GetProperty("_Documento") != null)
                        _oDocumento = oForm._Documento;
                }
                return _oDocumento;
            }
            // Setting null makes the next get look the document up on the form again.
            set { _oDocumento = value; }
        }
        #endregion

        #region CONSTRUCTORES

        public ewSelloAutoFactura()
        {
            // The defaults and the handler are set only at run time, so the designer keeps its own
            // size.
            if (!this.DesignMode)
            {
                this.Size = new System.Drawing.Size(200, 200);
                _TipoSello = enumTipoSellos.Imagen;
                _Imagen = images.Properties.Resources.sello_Autofactura;
                this.DoubleClick += new System.EventHandler(ewSelloAutoFactura_DoubleClick);
            }
        }
        #endregion

        #region EVENTOS
        void ewSelloAutoFactura_DoubleClick(object sender, EventArgs e)
        {
            if (_Documento == null)
                return;

            if (!(this._Documento is docscompra.ewDocCompraFACTURA))
                return;

            // Compares as strings against the trimmed global value; a mismatch shows a message and
            // stops before any save.
            if (_Documento._EjercicioDB != Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim())
            {
                _Documento._MessageBox("El documento pertenece a otro ejercicio." +
                    Environment.NewLine +
                    "No se puede navegar.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1,
                                    DialogResult.OK);  
                return;
            }

            // Saves pending changes before opening the linked document, but only when the invoice
            // already has a number.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero))
                _Documento._Save();

            if (!string.IsNullOrWhiteSpace(_Documento._Asi))
            {
                docscompra.ewDocCompraFACTURA oFraCompra = this._Documento as docscompra.ewDocCompraFACTURA;
                if (oFraCompra._FacturaCompraEsAutoFacturaFactura)
                {
                    //Visible false this control when linked vent doc is open
                    this.Visible = false;
                    //get the key field
                    int iLen = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                    // Takes the 10 characters that end at position iLen, e.g. iLen 15 reads
                    // indices 5 to 14; this needs iLen of at least 10 and a field at least iLen
                    // long.
                    string sID = oFraCompra._Cabecera._Factura.Substring(iLen - 10, 10); //only the last 10 characters are used this way
                    docsven.obveVanFraAutoFactura oFraVenta = new docsven.obveVanFraAutoFactura();
                    oFraVenta._Load(oFraCompra._Empresa, sID);
                    oFraVenta._Show();
                    //Visible true this control when linked doc is destroyed
                    this.Visible = true;
                }
            }
        }
        #endregion
    }
}
