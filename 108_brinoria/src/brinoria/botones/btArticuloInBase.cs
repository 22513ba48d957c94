/*
 * Adds a button tied to one article and one document object. Setting _Codigo fills an empty
 * caption once: a code of "$" is shown as is, and any other code is replaced by the article's
 * ABREV value from the ARTICULO table. The click handler is subscribed but has no body.
 */
#region Using Directives

using brinoria.@global;

using brinoria.interficies;
using System;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

#endregion Using Directives

namespace brinoria.botones
{
    public class btArticuloInBase : objetos.ewbutton, IObjetoDocumento
    {
        #region Constructors

        public btArticuloInBase()
            : base()
        {
            this.Text = "";
            // A Cancel dialog result makes a click on a modally shown form close it with Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Click += new System.EventHandler(btArticuloIN_Click);
        }

        #endregion Constructors

        #region Properties

        public object _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
        public string _Codigo
        {
            get { return _cCodigo; }
            set
            {
                // The raw value is stored even when it is null or blank. Only the caption update
                // below depends on it having content.
                this._cCodigo = value;

                // The lookup key is the trimmed code padded to the article field length. For
                // example, with a length of 6, " A1 " becomes "A1" followed by four spaces.
                int iNLen = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
                // The caption is only filled while it is empty, so later code changes do not
                // update the text already shown.
                if ((String.IsNullOrWhiteSpace(value) == false) && (String.IsNullOrWhiteSpace(this.Text) == true))
                {
                    if (_cCodigo.Trim() == "$")
                    {
                        this.Text = "$";
                    }
                    else
                    {
                        this.Text = db.DB.SQLValor("ARTICULO", "CODIGO", this._Codigo.Trim().PadRight(iNLen), "ABREV", "GESTION").ToString();
                    }
                }
            }
        }

        public object _GridArt;

        #endregion Properties

        #region Methods

        public void btArticuloIN_Click(object sender, System.EventArgs e)
        {
        }

        #endregion Methods

        #region Fields

        private object _oDocumento;
        private string _cCodigo = string.Empty;

        #endregion Fields
    }
}
