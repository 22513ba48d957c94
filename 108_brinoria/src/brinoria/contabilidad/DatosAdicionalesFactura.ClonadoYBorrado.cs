/*
 * Copies, deletes, edits and revises the extra invoice data held by this class. _Clonar copies the
 * sub-blocks and SII fields from another instance, but takes the identifying fields, journal entry
 * and document only when this instance has no number or account and the source has both.
 * _ShowAdicionales edits a clone in a dialog and copies it back and saves only when the dialog
 * flags a change. _RevisarReferenciaCatastral turns a client or supplier code into an object for
 * its object overload.
 */
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura : IDatosAdicionalesFactura
    {
        #region Methods
        public void _Clonar(IDatosAdicionalesFactura toDatosAdicionalesFactura)
        {
            // True only when the source has both number and account and this instance has neither.
            // For example, cloning into a fresh instance gives true, while copying between two
            // instances that already have a number leaves the identity untouched.
            bool _lOrigenAdicionalesCliente = !string.IsNullOrWhiteSpace(toDatosAdicionalesFactura._Numero) && !string.IsNullOrWhiteSpace(toDatosAdicionalesFactura._Cuenta) && string.IsNullOrWhiteSpace(this._cNumero) && string.IsNullOrWhiteSpace(this._cCuenta);

            if (_lOrigenAdicionalesCliente)
            {
                this._eOrigenDatos = toDatosAdicionalesFactura._OrigenDatos;
                this._cEmpresa = toDatosAdicionalesFactura._Empresa;
                this._cNumero = toDatosAdicionalesFactura._Numero;
                this._cCuenta = toDatosAdicionalesFactura._Cuenta;
                this._cUsuario = toDatosAdicionalesFactura._Usuario;
            }

            // Each sub-block copies itself, so these steps run whatever the origin flag is.
            this._DatosRectificativa._Clonar(toDatosAdicionalesFactura._DatosRectificativa);
            this._DatosGenerales._Clonar(toDatosAdicionalesFactura._DatosGenerales);
            this._DatosDevengo._Clonar(toDatosAdicionalesFactura._DatosDevengo);
            this._DatosArt25._Clonar(toDatosAdicionalesFactura._DatosArt25);
            this._DatosExenta._Clonar(toDatosAdicionalesFactura._DatosExenta);
            this._DatosReferenciasCatastrales._Clonar(toDatosAdicionalesFactura._DatosReferenciasCatastrales);
            this._DatosDOI._Clonar(toDatosAdicionalesFactura._DatosDOI);

            //SII
            this._nSIICausaNoSujeta = toDatosAdicionalesFactura._SIICausaNoSujeta;
            // The SII fields are overwritten every time, even when the source values are empty.
            this._cSIINumDER = toDatosAdicionalesFactura._SIINumDER;
            this._cSIINumIni = toDatosAdicionalesFactura._SIINumIni;
            this._cSIINumFin = toDatosAdicionalesFactura._SIINumFin;
            this._SIICuotaAIEM = toDatosAdicionalesFactura._SIICuotaAIEM;
            this._cSIICAC = toDatosAdicionalesFactura._SIICAC;
            this._SIICuotaCAC = toDatosAdicionalesFactura._SIICuotaCAC;
            this._SIIExenCAC = toDatosAdicionalesFactura._SIIExenCAC;
            this._SIIRegSusCAC = toDatosAdicionalesFactura._SIIRegSusCAC;

            //BORRAR datos adicionales
            this._lDeletePending = toDatosAdicionalesFactura._DeletePending;

            //Entrega
            this._oEntrega = toDatosAdicionalesFactura._Entrega;

            //Asientos
            if (_lOrigenAdicionalesCliente && this._oAsiento == null && ((DatosAdicionalesFactura)toDatosAdicionalesFactura)._oAsiento != null && !((DatosAdicionalesFactura)toDatosAdicionalesFactura)._oAsiento._Documento_Vacio())
            {
                // The journal entry is taken only if none is set here and the source entry is not
                // empty. The cast assumes the argument is this concrete class.
                this._oAsiento = ((DatosAdicionalesFactura)toDatosAdicionalesFactura)._oAsiento;
            }

            //Documento only for CLONE
            if (_lOrigenAdicionalesCliente && this._oFactura == null && ((DatosAdicionalesFactura)toDatosAdicionalesFactura)._oFactura != null)
            {
                // The document is taken under the same origin rule, and only if this instance has
                // none yet.
                this._oFactura = ((DatosAdicionalesFactura)toDatosAdicionalesFactura)._oFactura;
            }

            // A single cadastral reference with a zero taxable base has its base recomputed from
            // its amount. The Count > 0 test is already implied by Count == 1.
            if (this._DatosReferenciasCatastrales._Referencias.Count > 0 && this._DatosReferenciasCatastrales._Referencias.Count == 1 && this._DatosReferenciasCatastrales._Referencias[0]._BImpo == 0)
            {
                IAsientosDatosReferenciaCatastral oReferenciaCatastral = this._DatosReferenciasCatastrales._Referencias[0];
                ImporteReferencias(ref oReferenciaCatastral, this._DatosReferenciasCatastrales._Referencias[0]._Importe);
            }
        }

        public bool _Delete()
        {
            bool _lOk = true;
            bool _lAvisosOtrosDatosAdicionalesFactura = false;

            // When no origin is set (the default enum value), nothing is deleted and the call
            // still reports success.
            if (this._eOrigenDatos == default(eOrigenDatosAdicionalesFactura))
                return true;

            // The entry is asked whether an invoice exists for this number and account, and its
            // answer decides whether the invoice is deleted.
            if (this._oAsiento != null)
                _lAvisosOtrosDatosAdicionalesFactura = ((Asientos)this._oAsiento).ExisteFacturaCompraVenta(false, true, this._Numero, this._Cuenta, true);

            if (this._oFactura != null || _lAvisosOtrosDatosAdicionalesFactura)
            {
                // The result of DeleteFactura becomes the return value; otherwise the method
                // returns true.
                _lOk = this.DeleteFactura();
            }

            return _lOk;
        }

        public bool _ShowAdicionales(bool tlReadOnly, bool tlDesdeAsientos = false, bool tlChangeTabPage = false)
        {
            bool _lAdded = false;
            using (frmSIIAdicionalesFra _oFrmSII = new frmSIIAdicionalesFra())
            {
                if (_oFrmSII != null)
                {
                    // The dialog works on a clone, so changes reach this instance only through the
                    // _Clonar call after the dialog closes.
                    IDatosAdicionalesFactura _oDatosAdicionales = new DatosAdicionalesFactura();
                    _oDatosAdicionales._Clonar(this);
                    ((DatosAdicionalesFactura)_oDatosAdicionales)._lModoAsientos = tlDesdeAsientos;
                    _oFrmSII._Documento = this._oFactura;
                    ((DatosAdicionalesFactura)_oDatosAdicionales)._oFactura = this._oFactura;

                    ((DatosAdicionalesFactura)_oDatosAdicionales)._RevisarReferenciaCatastral((object)null, 0);

                    _oFrmSII._ReadOnly = tlReadOnly;
                    _oFrmSII._DatosAdicionales = _oDatosAdicionales;
                    _oFrmSII._ShowDialog();

                    //Si se añade información para el XML del SII
                    if (((DatosAdicionalesFactura)_oFrmSII._DatosAdicionales)._lActualizarDatosBD)
                    {
                        // Because this instance already has number and account, copying back
                        // replaces the sub-blocks and SII fields but not the identity.
                        this._Clonar(_oDatosAdicionales);
                        _lAdded = this._Save();
                        // After saving, clears this instance's update flag.
                        this._lActualizarDatosBD = false;                       
                    }
                }
            }
            // Holds the _Save result, or false when the dialog set no update flag.
            return _lAdded;
        }

        public bool _RevisarReferenciaCatastral(string tcCliPro, decimal tnImporte = 0)
        {
            dynamic _oFacturaLinea = null;

            // A blank code, or one that is neither a client nor a supplier, leaves the object
            // null.
            if (!string.IsNullOrWhiteSpace(tcCliPro))
            {
                if (functions.FUNCTIONS._Es_Cliente(tcCliPro))
                {
                    _oFacturaLinea = new cliente.Cliente(tcCliPro);
                }
                else if (functions.FUNCTIONS._Es_Proveedor(tcCliPro))
                {
                    _oFacturaLinea = new docscompra.Proveedor(tcCliPro);
                }
            }

            // The cast to object selects the object overload rather than calling this string
            // overload again.
            if (_oFacturaLinea == null)
                return _RevisarReferenciaCatastral((object)null, tnImporte);

            return _RevisarReferenciaCatastral(_oFacturaLinea, tnImporte);
        }
        #endregion Methods
    }
}
