/*
 * Keeps one code per unit of a document line and hands every check, read and write of those codes
 * to a helper object picked from the line's runtime type. Assigning a line through _LineaDocumento
 * (done by each constructor and by _Load) sets both the mode and the helper, so that must happen
 * before _Codigo is set or _Save or _Delete run. _Load builds a BindingList with one entry per
 * stored row, then pads it with empty entries up to the line's unit count. _Save compares the
 * stored and edited code to decide whether the helper adds, clears, replaces or only moves the
 * code.
 */
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.reports;
using velnetor;
using static velnetor.StockAlbRegulari;
using static velnetor.StockAlbTraspaso;
using static velnetor.StockINI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.serie
{
    /// <summary>
    /// Entries sort by code, and an entry whose own code is empty reports itself as greater.
    /// </summary>
    public class LinVenDetSeriesMontajes : brinoria.docventatpv.ILinVenDetalle<LinVenDetSeriesMontajes>, IComparable<LinVenDetSeriesMontajes>
    {
        /// <summary>
        /// Set only through the _LineaDocumento setter, together with _oInstacia.
        /// </summary>
        internal eTipoFuncionamiento _oModoOperacion;

        /// <summary>
        /// The line this entry belongs to; the sign of its _Unidades marks negative (credit)
        /// handling in _Codigo and _Delete.
        /// </summary>
        private IDocumentLinea _oLineaDocumento;

        private Dictionary<string, object> _dicParametrosExtra;

        /// <summary>
        /// Mode-specific helper; validation, loading, saving, deleting and showing all go through
        /// it.
        /// </summary>
        internal ILinVenDetOperable _oInstacia;

        #region Campos
        /// <summary>
        /// _OldVal holds the code as loaded or last saved and _NewVal the edited one; _Save and
        /// _Delete choose their path from these two.
        /// </summary>
        private ewCampo _cCodigo = new ewCampo();
        /// <summary>
        /// Defaults to 1; the _Unidades setter keeps it at 1 or -1.
        /// </summary>
        private decimal _nUnidades = 1;
        /// <summary>
        /// Position is kept as a string; _Posicion converts it both ways.
        /// </summary>
        private ewCampo _cPosicionLista = new ewCampo();
        private bool? _lAbono;
        #endregion

        #region Eventos
        internal delegate void _Validacion_Codigo_Handler(object sender, ValidationEventArgs e);
        private _Validacion_Codigo_Handler _Validacion_Codigo = null;

        internal event _Validacion_Codigo_Handler _Evento_Validacion_Codigo_Before
        {
            add
            {
                _Validacion_Codigo += value;
            }
            remove
            {
                _Validacion_Codigo -= value;
            }
        }

        /// <summary>
        /// When no handler is attached, the message and cancel flag come back unchanged.
        /// </summary>
        private void Raise_Evento_Validacion_Codigo_Before(object sender, string tcValor, ref string tcMensaje, ref bool tlCancelar)
        {
            if (_Validacion_Codigo != null)
            {
                // The args constructor stores copies of the ref values, so the two assignments
                // below are what carry a handler's message and cancel flag back to the caller.
                ValidationEventArgs loArgs = new ValidationEventArgs(tcValor, ref tcMensaje, ref tlCancelar);
                this._Validacion_Codigo(sender, loArgs);
                tcMensaje = loArgs._Mensaje;
                tlCancelar = loArgs._Cancel;
            }
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Every assignment recomputes the mode and replaces _oInstacia, so rebinding a line also
        /// swaps the helper.
        /// </summary>
        private IDocumentLinea _LineaDocumento
        {
            get { return _oLineaDocumento; }
            set
            {
                this._oLineaDocumento = value;

                this._oModoOperacion = DeterminarModoFuncionamiento();
            }
        }

        internal Dictionary<string, object> _ParametrosExtra
        {
            get
            {
                if (this._dicParametrosExtra == null)
                {
                    this._dicParametrosExtra = new Dictionary<string, object>();
                }

                return this._dicParametrosExtra;
            }

            set
            {
                this._dicParametrosExtra = value;
            }
        }

        /// <summary>
        /// Types are tested in order and the first match wins; any line not matching the listed
        /// types is handled as a plain sales document.
        /// </summary>
        internal eTipoFuncionamiento DeterminarModoFuncionamiento()
        {
            eTipoFuncionamiento leModoOperacion = eTipoFuncionamiento.DocumentoVenta;

            if (this._oLineaDocumento is obveVanLinDEPOSITO)
            {
                leModoOperacion = eTipoFuncionamiento.DepositoVenta;

                // Only the deposit helper receives the line at construction; the others get it on
                // each call.
                this._oInstacia = new MontajeDocVentaDeposito(this._oLineaDocumento);
            }
            else if (this._oLineaDocumento is obveVanLinPRESUP ||
                this._oLineaDocumento is obveVanLinPED)
            {
                leModoOperacion = eTipoFuncionamiento.VentaSinMontaje;

                this._oInstacia = new MontajeDocVentaSinMontaje();
            }
            else if (this._oLineaDocumento is ArticuloStockAlbRegulari)
            {
                leModoOperacion = eTipoFuncionamiento.RegularizacionStock;

                this._oInstacia = new MontajeDocStockRegulari();
            }
            else if (this._oLineaDocumento is ArticuloStockAlbTraspaso)
            {
                leModoOperacion = eTipoFuncionamiento.TraspasoStock;

                this._oInstacia = new MontajeDocStockTraspaso();
            }
            else if (this._oLineaDocumento is ArticuloStockINI)
            {
                leModoOperacion = eTipoFuncionamiento.InventarioStock;

                this._oInstacia = new MontajeDocStockInicial();
            }
            else
            {
                leModoOperacion = eTipoFuncionamiento.DocumentoVenta;

                this._oInstacia = new MontajeDocVenta();
            }

            return leModoOperacion;
        }

        #region ILinVenDetalle
        /// <summary>
        /// The setter trims the value and accepts null or empty without any check; otherwise
        /// handlers run first, then the helper's _ComprobarValor, and a rejected value leaves the
        /// stored code as it was. Example: "  A12 " is checked and stored as "A12".
        /// </summary>
        public string _Codigo
        {
            get { return (string)this._cCodigo._NewVal; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }

                if (String.IsNullOrEmpty(value))
                {
                    // _Update runs only when no change is already pending, so a second edit before
                    // _Save does not call it again.
                    if (!this._cCodigo._Changed())
                        this._cCodigo._Update();
                    this._cCodigo._NewVal = value;
                    return;
                }

                String lcError = "";
                Boolean llCancelar = false;

                this.Raise_Evento_Validacion_Codigo_Before(this, value, ref lcError, ref llCancelar);
                if (!llCancelar)
                {
                    // Negativity uses the unit count converted to int, so -0.4 units rounds to 0
                    // and is treated as not negative.
                    bool llNeg = Convert.ToInt32(this._oLineaDocumento._Unidades) < 0;
                    if (this._oInstacia._ComprobarValor(null, value, llNeg, this._oLineaDocumento, ref lcError))
                    {
                        if (!this._cCodigo._Changed())
                            this._cCodigo._Update();
                        this._cCodigo._NewVal = value;
                        return;
                    }
                }

                // Reached both when a handler cancels and when the helper rejects the value; the
                // message is empty if neither supplied one.
                FUNCTIONS._MessageBox(lcError);
            }
        }

        /// <summary>
        /// Any value other than 1 or -1 is ignored, e.g. setting 2 keeps the previous value.
        /// </summary>
        public decimal _Unidades
        {
            get { return this._nUnidades; }
            set
            {
                if (Math.Abs(value) == 1)
                {
                    this._nUnidades = value;
                }
            }
        }

        public decimal _Peso { get; set; }
        public string _Talla { get; set; }
        public string _Color { get; set; }
        public string _Ubicacion { get; set; }
        public bool _DocEntrada { get; set; }
        /// <summary>
        /// The getter converts the stored string, so a non-numeric value throws; the setter always
        /// calls _Update before storing, unlike _Codigo.
        /// </summary>
        public int _Posicion
        {
            get { return Convert.ToInt32(this._cPosicionLista._NewVal); }
            set
            {
                this._cPosicionLista._Update();
                this._cPosicionLista._NewVal = value.ToString();
            }
        }

        public decimal _UniAsig { get; set; }
        public decimal _PesAsig { get; set; }
        public bool? _Abono
        {
            get
            {
                return this._lAbono;
            }

            set
            {
                this._lAbono = value;
            }
        }
        #endregion

        #endregion
        #region Constructores
        /// <summary>
        /// Binds a new line right away so _oInstacia exists before any other member uses it.
        /// </summary>
        public LinVenDetSeriesMontajes()
        {
            this._cCodigo._NewVal = "";
            this._LineaDocumento = new obveVanLinTPV();
        }

        /// <summary>
        /// Old and new values start equal, so a loaded entry has no pending change until edited.
        /// </summary>
        internal LinVenDetSeriesMontajes(IDocumentLinea toDocLin, string tcNumero, int tnPosicion)
        {
            this._LineaDocumento = toDocLin;

            this._cCodigo._NewVal = tcNumero;
            this._cCodigo._OldVal = tcNumero;
            this._cPosicionLista._NewVal = Convert.ToString(tnPosicion);
            this._cPosicionLista._OldVal = Convert.ToString(tnPosicion);
        }

        /// <summary>
        /// Placeholder for a unit without a code yet: only the position is set.
        /// </summary>
        private LinVenDetSeriesMontajes(IDocumentLinea toDocLin, int tnPosicion)
        {
            this._LineaDocumento = toDocLin;
            this._cPosicionLista._NewVal = Convert.ToString(tnPosicion);
            this._cPosicionLista._OldVal = Convert.ToString(tnPosicion);
        }
        #endregion

        #region Metodos
        #region ILinVenDetalle
        #region IComparable<LinVenDetSeriesMontajes>
        int IComparable<LinVenDetSeriesMontajes>.CompareTo(LinVenDetSeriesMontajes other)
        {
            if (String.IsNullOrEmpty(this._Codigo))
            {
                return 1;
            }
            return String.Compare(this._Codigo, other._Codigo);
        }
        #endregion

        /// <summary>
        /// Rebinds this instance to toLineaDoc, so its mode and helper follow the new line; each
        /// row's NUMERO becomes the position and SERIE the code.
        /// </summary>
        public BindingList<LinVenDetSeriesMontajes> _Load(IDocumentLinea toLineaDoc, bool tlAutomatico = false, bool tlPedido = false, bool? tlAbono = null)
        {
            DataTable loSeries = new DataTable();
            BindingList<LinVenDetSeriesMontajes> loList = new BindingList<LinVenDetSeriesMontajes>();

            loList.Clear();
            this._LineaDocumento = toLineaDoc;

            if (this._oInstacia._ConsultarDatos(toLineaDoc, ref loSeries))
            {
                if (loSeries.Rows.Count > 0)
                {
                    int lnNumero = 0;
                    string lcSerie = string.Empty;
                    foreach (DataRow loRow in loSeries.Rows)
                    {
                        lnNumero = Convert.ToInt32(loRow["NUMERO"].ToString().Trim());
                        lcSerie = Convert.ToString(loRow["SERIE"]).Trim();
                        loList.Add(new LinVenDetSeriesMontajes(this._oLineaDocumento, lcSerie, lnNumero));
                    }
                }
            }

            // Example: 5 units in VentaSinMontaje with 2 served and 1 to transfer gives 5 - 2 = 3,
            // then the transfer of 1 is lower and non-zero, so the list is sized to 1.
            int lnUni = Math.Abs(Convert.ToInt32(this._oLineaDocumento._Unidades));
            int lnTraspaso = 0;

            if (this._oLineaDocumento is ILineaTraspasable && this._oModoOperacion == eTipoFuncionamiento.VentaSinMontaje)
            {
                lnTraspaso = Math.Abs(Convert.ToInt32(((ILineaTraspasable)this._oLineaDocumento)._Traspaso));
                lnUni -= Math.Abs(Convert.ToInt32(((ILineaTraspasable)this._oLineaDocumento)._Servidas));

                if (lnTraspaso < lnUni && lnTraspaso != 0)
                {
                    lnUni = lnTraspaso;
                }
            }

            // Only pads: placeholders are numbered from Count + 1, and a list with more rows than
            // units is returned as it is.
            if (lnUni != loList.Count)
            {
                for (int i = loList.Count; i < lnUni; i++)
                {
                    loList.Add(new LinVenDetSeriesMontajes(this._oLineaDocumento, i + 1));
                }
            }

            return loList;
        }

        /// <summary>
        /// A code change takes priority; the position is saved only when the code is unchanged, and
        /// with neither changed the call succeeds without touching the helper.
        /// </summary>
        public virtual bool _Save()
        {
            bool lbReturn = false;
            int lnUni = Convert.ToInt32(this._oLineaDocumento._Unidades);

            if (this._cCodigo._Changed())
            {
                // Empty old code means a code is being assigned for the first time.
                if (String.IsNullOrEmpty((string)this._cCodigo._OldVal))
                {
                    lbReturn = this._oInstacia._Save_NullToValue(this._Codigo, this._oLineaDocumento, this);

                    if (lbReturn)
                        this._cCodigo._Update();
                }
                else
                {
                    Montaje loMontaje = new Montaje(this._cCodigo._OldVal.ToString(), this._oLineaDocumento);
                    if (String.IsNullOrEmpty((string)this._cCodigo._NewVal))
                    {
                        // Empty new code means the stored code is being removed, so the helper
                        // gets the old value.
                        lbReturn = this._oInstacia._Save_ValueToNull(this._cCodigo._OldVal.ToString(), this._oLineaDocumento, this);

                        if (lbReturn)
                            this._cCodigo._Update();
                    }
                    else
                    {
                        // The whole field is passed so the helper sees both old and new codes.
                        lbReturn = this._oInstacia._Save_ValueToValue(this._cCodigo, this._oLineaDocumento, this);
                        if (lbReturn)
                            this._cCodigo._Update();
                    }
                }
            }
            else if (this._cPosicionLista._Changed())
            {
                // The position is right-aligned to five characters, e.g. "7" becomes "    7".
                lbReturn = this._oInstacia._ActualizarPosicionTabla((string)this._cCodigo._NewVal, this._cPosicionLista._NewVal.ToString().TrimEnd().PadLeft(5), this._oLineaDocumento);
            }
            else
            {
                lbReturn = true;
            }

            return lbReturn;
        }

        /// <summary>
        /// An entry counts as a credit if _Abono is true or the line's units, converted to int, are
        /// negative.
        /// </summary>
        public virtual bool _Delete()
        {
            bool lbAbono = this._Abono == true || (Convert.ToInt32(this._oLineaDocumento._Unidades) < 0);

            // Any unsaved edit is discarded first, so the helper deletes the code that was
            // actually stored.
            if (this._cCodigo._Changed())
                this._cCodigo._NewVal = this._cCodigo._OldVal;

            // No stored code means nothing to delete, which counts as success.
            if (String.IsNullOrEmpty(this._Codigo))
                return true;

            return this._oInstacia._Delete(this._cCodigo._NewVal.ToString(), this._oLineaDocumento, lbAbono, this);
        }

        /// <summary>
        /// Returns false when no helper is set instead of throwing.
        /// </summary>
        public virtual bool _Show(object toPadre)
        {
            return (this._oInstacia != null) && this._oInstacia._Show(toPadre, this._oLineaDocumento);
        }

        public virtual bool _Show(object toPadre, bool tlReadOnly)
        {
            return (this._oInstacia != null) && this._oInstacia._Show(toPadre, tlReadOnly, this._oLineaDocumento);
        }

        public void _Refrescar_Stocks()
        {
        }

        public void _Obtener_Asignadas()
        {
        }

        /// <summary>
        /// Fills tlisPermitidas through the helper; false when no helper exists.
        /// </summary>
        internal bool _ObtenerListaPermitidos(ref List<string> tlisPermitidas)
        {
            return (this._oInstacia != null) && this._oInstacia._ObtenerSeriesPermitidas(ref tlisPermitidas);
        }

        #endregion
        #endregion
        #region Enumerados
        /// <summary>
        /// Values produced by DeterminarModoFuncionamiento to describe which document kind the line
        /// belongs to.
        /// </summary>
        internal enum eTipoFuncionamiento : int
        {
            DocumentoVenta = 0,
            DepositoVenta,
            VentaSinMontaje,
            TraspasoStock,
            RegularizacionStock,
            InventarioStock,
            StockInicial
        }
        #endregion
        #region Clases
        /// <summary>
        /// Carries the code under check to handlers; handlers set _Cancel to reject it and _Mensaje
        /// for the text shown.
        /// </summary>
        internal class ValidationEventArgs : EventArgs
        {
            private string lcMensaje = "";
            private string lcSerie = "";
            private bool llCancelar;

            public bool _Cancel
            {
                get { return this.llCancelar; }
                set { this.llCancelar = value; }
            }

            public string _Mensaje
            {
                get { return this.lcMensaje; }
                set { this.lcMensaje = value; }
            }

            public string _Serie
            {
                get { return this.lcSerie; }
                set { this.lcSerie = value; }
            }

            public ValidationEventArgs(string tcSerie, ref string tcMensaje, ref bool tlCancelar)
            {
                this._Serie = tcSerie;
                this._Mensaje = tcMensaje;
                this._Cancel = tlCancelar;
            }
        }
        #endregion
    }
}
