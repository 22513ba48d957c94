/*
 * Adds delivery-note line fields to the inherited purchase line: an order code, a guarantee date,
 * a lot flag, a rappel amount and a sales delivery-note code. Most setters wrap the old and new
 * values in an ewCampo and raise a line event on the parent document (_oDocumentoRef) only when
 * ewCampo reports a change. The article, size and colour overrides record the pending value before
 * the base setter runs. If the base setter changes it, they call _Referpro_Documento_Update with
 * the header's supplier and the previous article, size and colour.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea
    {
        
        /// <summary>
        /// Starts empty rather than null, so the setter can call Trim on the stored value from the
        /// first assignment.
        /// </summary>
        protected internal string _cPedido = string.Empty;
        
        /// <summary>
        /// Nullable so that a line with no guarantee date can be told apart; the getter fills it
        /// with today's date on the first read.
        /// </summary>
        protected internal DateTime? _dGarantia;
        
        protected internal bool _lLote;
        
        /// <summary>
        /// The decimal constructor arguments are lo, mid, hi, sign and scale, so this is zero
        /// stored with one decimal place (0.0).
        /// </summary>
        protected internal decimal _nRappel = new decimal(0, 0, 0, false, ((byte)(1)));
        
        protected internal string _cAlbaranVenta = string.Empty;
        
        protected internal bool _lTraspasarLinea;

        /// <summary>
        /// Written from its caller (formul/frmTraspaso.cs): the customer code of the line, the
        /// value of _Cliente under the name the transfer screen reads.
        /// </summary>
        public string _CodigoCliente { get { return _Cliente; } }
        
        public ewDocCompraLinALBARAN()
        {
        }
        
        public ewDocCompraLinALBARAN(object toParent)
        {
            // The setters that raise events call through _oDocumentoRef, so a parent must be set
            // before those values change.
            _oDocumentoRef = toParent;
        }
        
        public ewDocCompraLinALBARAN(object toDocCompra, brinoria.articulo.Articulo toArticulo, decimal tnUnidades=1, decimal tnPrecio=0, int tnInsertLinea=-1)
        {
            // The base initializer receives the defaults when they are omitted: 1 unit, price 0
            // and insert position -1.
            this.Inicializar_Constructor_ewDocCompra_Lin(toDocCompra, toArticulo, tnUnidades, tnPrecio, tnInsertLinea);
        }
        
        public string _Pedido
        {
            get
            {
                return this._cPedido;
            }
            set
            {
                // The comparison trims both sides, so "P1 " replacing "P1" raises no event, yet
                // the untrimmed value is still stored. A null value throws here.
                brinoria.ewbase.ewCampo ewCampo1 = new brinoria.ewbase.ewCampo(this._cPedido.Trim(), value.Trim());
                this._cPedido = value;
                if (ewCampo1._Changed())
                {
                    this._oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Pedido, this, ewCampo1);
                }
            }
        }
        
        public System.DateTime _Garantia
        {
            get
            {
                if ((this._dGarantia.HasValue == false))
                {
                    // Reading the property therefore also writes the field, and later reads keep
                    // that same date.
                    this._dGarantia = new System.Nullable<System.DateTime>(DateTime.Now.Date);
                }
                return Convert.ToDateTime(this._dGarantia);
            }
            set
            {
                brinoria.ewbase.ewCampo ewCampo1 = new brinoria.ewbase.ewCampo(this._dGarantia, value);
                this._dGarantia = value;
                if (ewCampo1._Changed())
                {
                    this._oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Garantia, this, ewCampo1);
                }
            }
        }

        public bool _Lote
        {
            get
            {
                return this._lLote;
            }
            set
            {
                brinoria.ewbase.ewCampo ewCampo1 = new brinoria.ewbase.ewCampo(this._lLote, value);
                this._lLote = value;
                if (ewCampo1._Changed())
                {
                    this._oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Lote, this, ewCampo1);
                }
            }
        }

        public decimal _Rappel
        {
            get
            {
                return this._nRappel;
            }
            set
            {
                brinoria.ewbase.ewCampo ewCampo1 = new brinoria.ewbase.ewCampo(this._nRappel, value);
                this._nRappel = value;
                if (ewCampo1._Changed())
                {
                    this._oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Rappel, this, ewCampo1);
                }
            }
        }

        public string _AlbaranVenta
        {
            get
            {
                return this._cAlbaranVenta;
            }
            set
            {
                // Plain assignment: no ewCampo is built and no line event is raised.
                this._cAlbaranVenta = value;
            }
        }

        public override string _Articulo
        {
            get
            {
                return base._Articulo;
            }
            set
            {
                // The pending article is captured before base._Articulo replaces it. Size and
                // colour are captured too, so the update receives the values that belonged to the
                // old article.
                string ewCampo1 = this._ewCampoArticulo._NewVal == null ? string.Empty : this._ewCampoArticulo._NewVal.ToString();
                string tcTalla = this._Talla;
                string tcColor = this._Color;
                base._Articulo = value;
                // A blank previous article, as on the first assignment, skips the update. Example:
                // the previous article is "A1" and the new one is "B2", so the update runs with
                // "A1".
                if (string.IsNullOrWhiteSpace(ewCampo1) == false && ewCampo1 != this._ewCampoArticulo._NewVal.ToString())
                {
                    this._Referpro_Documento_Update(this._oDocumentoRef._Cabecera._oProveedor, ewCampo1, teBorradoDocumento: eBorrarDocumento.Linia, tcTalla: tcTalla, tcColor: tcColor);
                }
            }
        }

        public override string _Talla
        {
            get
            {
                return base._Talla;
            }
            set
            {
                // Same pattern as the article setter, but only the size is previous; the article
                // and colour passed are the current ones.
                string ewCampo1 = this._cTalla._NewVal == null ? string.Empty : this._cTalla._NewVal.ToString();
                base._Talla = value;
                if (string.IsNullOrWhiteSpace(ewCampo1) == false && ewCampo1 != this._cTalla._NewVal.ToString())
                {
                    this._Referpro_Documento_Update(this._oDocumentoRef._Cabecera._oProveedor, this._Articulo, teBorradoDocumento: eBorrarDocumento.Linia, tcTalla: ewCampo1, tcColor: this._Color);
                }
            }
        }

        public override string _Color
        {
            get
            {
                return base._Color;
            }
            set
            {
                // Captures the pending colour, so the update below receives the colour the line
                // had before this assignment.
                string ewCampo1 = this._cColor._NewVal == null ? string.Empty : this._cColor._NewVal.ToString();
                base._Color = value;
                if (string.IsNullOrWhiteSpace(ewCampo1) == false && ewCampo1 != this._cColor._NewVal.ToString())
                {
                    this._Referpro_Documento_Update(this._oDocumentoRef._Cabecera._oProveedor, this._Articulo, teBorradoDocumento: eBorrarDocumento.Linia, tcTalla: this._Talla, tcColor: ewCampo1);
                }
            }
        }
    }
}
