/*
 * Runs the supported (input) VAT breakdown dialog for one accounting-entry line. It adds an
 * invoice field, a "received invoice order" counter and an extra tax-data panel to the base VAT
 * form. Edits go to the bound copy _oAsientoLineaBind, while _oAsientoLinea keeps the committed
 * values. Order numbers are reserved from counters as the user works, and any number that gets
 * replaced is handed back through _RestaNumeroOrdenSoportado or RestarOrdenSoportado.
 * _VisibleChanged sets up bindings and handlers, and _Validar must pass before _AceptarBindings
 * copies the bound values onto the committed line and pushes changes to the rest of the entry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.docscompra;
using brinoria.enumerations;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.contabilidad.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Several hooks come in pairs: a *Before override snapshots the community flag, order or
    /// series, and the matching override compares against that snapshot to decide which reserved
    /// order number to return.
    /// </summary>
    public class frmAsientosIvaSoportado : frmAsientosIva
    {

        #region Propiedades locales

        /// <summary>
        /// Copy of _ComunitariForm taken in _CambioCuentaBefore and _CambioTipoIvaBefore. It is
        /// compared after the change to detect a switch, and it picks which counter
        /// RestarOrdenSoportado returns the old order to.
        /// </summary>
        private bool _lComunitari;
        /// <summary>
        /// Order number of the bound line taken in _CambioTipoIvaBefore. _CambioTipoIva returns it
        /// to its counter when it is not the committed line's order.
        /// </summary>
        private int _nOrden;
      
        /// <summary>
        /// Set when community status has been re-evaluated. In _AceptarBindings it makes the
        /// committed line take the bound order and community flag directly, instead of going
        /// through _ActualizarOrdenIVA.
        /// </summary>
        private bool lRevisionCompraComunitaria;
        /// <summary>
        /// Counter series captured with _nOrden, so the old number goes back to the series it came
        /// from, even after the VAT type change picks another series.
        /// </summary>
        private string _cSerieOrdenSoportado = string.Empty;

        /// <summary>
        /// Committed invoice and order taken at the start of _AceptarBindings, before the base
        /// copies the bound values. They are compared afterwards to decide whether the entry must
        /// be updated; -1 only marks that no snapshot has been taken yet.
        /// </summary>
        private string _cFacturaOld = string.Empty;
        private int _nOrdenOld = -1;

        #region Inicializar componentes

        private System.ComponentModel.IContainer components;
        private ewpanel ewpanelSoportado;
        private ewlabel ewlblSoportado;
        private txtNumfactCompraAsiento txtFactura;
        private ewOrdenSoportadoAsiento ewOrdenSoportadoAsiento;
        private IvaDatosVarios ivaDatosVarios;
        private ewImagen imgInfoOrden;

		#endregion
		
        #endregion

        #region Constructor y destructor

        /// <summary>
        /// The order panel is moved down 38 pixels and the invoice panel grows by the same 38
        /// pixels, the same offset _ConfigurarFormulario passes to _VisualizarRegistroContable.
        /// </summary>
        public frmAsientosIvaSoportado()
        {
            InitializeComponent();
            this.imgInfoOrden.Image = brinoria.images.Properties.Resources.info_16;
            this.ewpanelSoportado.Location = new System.Drawing.Point(this.ewpanelSoportado.Location.X, this.ewpanelSoportado.Location.Y + 38);
            this.ewpanelDatosFactura.Height += 38;
        }

        #endregion
        #region Funciones auxiliares protegidas

        
        /// <summary>
        /// Configuramos el formulario
        /// </summary>
        protected override void _ConfigurarFormulario()
        {
            base._ConfigurarFormulario();
            this._VisualizarRegistroContable(38);
        }

        /// <summary>
        /// Restamos el numero de orden de la linea en el caso de que sea de IVA y el orden de la lineabind y la linea sean diferentes
        /// </summary>
        protected override void _ActualizarContadores()
        {
            base._ActualizarContadores();

            // Returns the committed order only for an IVA line with a positive order that the
            // edited copy has replaced. For example, committed order 12 and bound order 13 give 12
            // back; equal orders give nothing back.
            if (this._oAsientoLinea._EsIva && this._oAsientoLineaBind._DatosIva._Orden != this._oAsientoLinea._DatosIva._Orden && this._oAsientoLinea._DatosIva._Orden > 0)
                this._oAsientoLinea._DatosIva._RestaNumeroOrdenSoportado();
        }

        /// <summary>
        /// Resta el numero de orden de las lineas que no son de iva y los registros iva con orden de factura diferente al orden de la linea
        /// Recibira como parámetro true si se esta eliminando un registro siempre que la linea sea de tipo iva.
        /// </summary>
        protected override void _RestarContadores(bool tlDelete = false)
        {
            base._RestarContadores(tlDelete);

            // For a non-IVA line, or when deleting, the committed line's positive order is
            // released.
            if (!this._oAsientoLinea._EsIva || tlDelete)
                if (this._oAsientoLinea._DatosIva._Orden > 0)
                    this._oAsientoLinea._DatosIva._RestaNumeroOrdenSoportado();

            // The bound order is released only when it differs from the committed one, so the same
            // number is never returned twice. With both at 7 on a delete, 7 is returned once, by
            // the branch above.
            if (this._oAsientoLineaBind._DatosIva._Orden > 0 && this._oAsientoLineaBind._DatosIva._Orden != this._oAsientoLinea._DatosIva._Orden)
                this._oAsientoLineaBind._DatosIva._RestaNumeroOrdenSoportado();
        }

		#region Bindings

		/// <summary>
		/// Binging de la orden de factura soportada
		/// </summary>
		private void BindingOrdenSoportado()
        {
            // The control holds at most one binding, so removing index 0 clears it. Adding a
            // second binding to the same property would throw, and this method is called
            // repeatedly from _VisibleChanged, BuscarOrden and _CambioTipoIva.
            if (this.ewOrdenSoportadoAsiento.DataBindings.Count > 0)
                this.ewOrdenSoportadoAsiento.DataBindings.RemoveAt(0);
            // Binds to the edited copy's IVA data, so a typed order changes _oAsientoLineaBind
            // only.
            this.ewOrdenSoportadoAsiento.DataBindings.Add("_Orden", this._oAsientoLineaBind._DatosIva, "_Orden", true);
            this.ewOrdenSoportadoAsiento.Refresh();
        }

		#endregion

		#region Validaciones

		/// <summary>
		/// Valida la factura y orden que se estan guardando para asegurarse de que no exîsta ninguna que sea igual
		/// </summary>
		private bool ValidarFacturaOrden()
        {
            bool bValido = true;
            // The bound invoice is trimmed and left-padded with spaces to the purchase-invoice
            // field length before comparing it with the committed invoice. With a length of 8, "
            // 45 " becomes "      45".
            int nLenFactucom = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            string cFactura = this._oAsientoLineaBind._Factura.Trim().PadLeft(nLenFactucom);
            // First check: an IVA line whose invoice is changing, that is the last IVA record of
            // its invoice, and for which _ConsultarPrevisionesAlbaranes returns false, is refused.
            // The error text comes from the entry and is cleared after display so it does not
            // reappear.
            if (this._oAsientoLinea._EsIva && this._oAsientoLinea._Factura != cFactura && ((Asientos)this._oAsiento)._EsUltimoRegistroIva(this._oAsientoLinea._Linea, this._oAsientoLinea._Factura)
                && !((Asientos)this._oAsiento)._ConsultarPrevisionesAlbaranes(this._oAsientoLinea._Factura, this._oAsientoLinea._DatosIva._Cuenta))
            {
                this._MessageBox(this._oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                this._oAsiento._Mensaje_Error = string.Empty;
                this.txtFactura.Focus();
                return false;
            }
            else if (this._oAsientoLinea._Factura != cFactura || (!this._oAsientoLinea._EsIva && this._oAsientoLinea._DatosIva._Cuenta != this._oAsientoLineaBind._DatosIva._Cuenta))
            {
                if (((Asientos)this._oAsientoBind)._ExisteFacturaAsiento(eTipoCuenta.IVASoportado, cFactura, this._oAsientoLineaBind._DatosIva._Cuenta))
                {
                    this._MessageBox(this._oAsientoBind._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                    this._oAsientoBind._Mensaje_Error = string.Empty;
                    this.txtFactura.Focus();
                    return false;
                }
            }
            // An IVA line is checked under its committed invoice and a non-IVA line under the
            // edited one. The order must not already be used in the entry for that invoice,
            // account and community state.
            var factura = this._oAsientoLinea._EsIva ? this._oAsientoLinea._DatosIva._Factura : this._oAsientoLineaBind._DatosIva._Factura;
            if (((Asientos)this._oAsientoBind)._ExisteOrdenSoportadoAsiento(this._oAsientoLineaBind._DatosIva._Orden, this._ComunitariForm, factura, this._oAsientoLineaBind._DatosIva._Cuenta, this._oAsientoLineaBind._DatosIva._Asi))
            {
                this._MessageBox(this._oAsientoBind._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                this._oAsientoBind._Mensaje_Error = string.Empty;
                this.ewOrdenSoportadoAsiento.Focus();
                return false;
            }
            // Every failing path has already returned, so reaching here means true.
            return bValido;
        }
		#endregion

		#region Eventos de controles

		/// <summary>
		/// Se asocian los eventos necesarios del formulario
		/// </summary>
		private void SubscripcionEventos()
        {
            // Handlers for the order field, the invoice text box, the invoice number advance and
            // account code changes; called from _VisibleChanged.
            this.ewOrdenSoportadoAsiento._OrdenSoportado.KeyPress += ewOrdenSoportadoAsiento_KeyPress;
            this.txtFactura.txtFacturaCompra.Leave += txtFacturaCompra_Leave;
            this.txtFactura.txtFacturaCompra.TextChanged += TxtFacturaCompra_TextChanged;
            this.txtFactura._SumaNumeroBefore += TxtFactura__SumaNumeroBefore;
            this.txtCuenta._Codigo_Cambiado += TxtCuenta__Codigo_Cambiado;
            this.ewOrdenSoportadoAsiento._OrdenSoportado.Validating += OrdenSoportado_Validating;
		}

		private void TxtCuenta__Codigo_Cambiado()
		{
			this.MostrarDatosVarios();
		}

		private void TxtCuenta_Leave(object sender, EventArgs e)
		{
			this.MostrarDatosVarios();
		}

		/// <summary>
		/// Runs before the invoice control advances its number. A previously reserved automatic
		/// number that no longer matches the field is returned and forgotten, so it is released
		/// only once.
		/// </summary>
		private void TxtFactura__SumaNumeroBefore(object sender, KeyPressEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this._cFactura) && this.txtFactura._Factura != this._cFactura)
            {
                CONTABILIDAD._Resta_Numero_Factura_Compra(this._oAsientoLineaBind._Empresa, this._cFactura);
                this._cFactura = string.Empty;
            }
        }

        private void TxtFacturaCompra_TextChanged(object sender, EventArgs e)
        {
            // When the text departs from the committed invoice, _ModificarNumeroFactura decides.
            // If it refuses, the control is reset to the committed invoice; if it allows, nothing
            // more is needed.
            if (this._oAsientoLinea._Factura != this.txtFactura._Factura)
            {
                if (this._ModificarNumeroFactura()) { }
                else
                {
                    this.txtFactura._Factura = this._oAsientoLinea._Factura;
                }
            }
        }

        private void txtFacturaCompra_Leave(object sender, EventArgs e)
        {
            // With _lFactucom on, a stale reserved number is returned first, then the new
            // automatic number is remembered so it can be returned later. An empty field switches
            // automatic numbering off.
            if (this._lFactucom)
            {
                if (!string.IsNullOrWhiteSpace(this._cFactura) && this.txtFactura._Factura != this._cFactura)
                {
                    CONTABILIDAD._Resta_Numero_Factura_Compra(this._oAsientoLineaBind._Empresa, this._cFactura);
                    this._cFactura = string.Empty;
                }
                if (this.txtFactura._ContadorAutomatico && !string.IsNullOrWhiteSpace(this.txtFactura._Factura))
                    this._cFactura = this.txtFactura._Factura;
                if (string.IsNullOrWhiteSpace(this.txtFactura._Factura) && this.txtFactura._ContadorAutomatico)
                    this.txtFactura._ContadorAutomatico = false;
            }
            // Once there is an invoice, or automatic numbering is on, and the bound order is still
            // 0, an order is proposed.
            if (!string.IsNullOrWhiteSpace(this.txtFactura._Factura) || this.txtFactura._ContadorAutomatico)
            {
                if (this._oAsientoLineaBind._DatosIva._Orden == 0)
                    BuscarOrden();
            }
        }

        private void ewOrdenSoportadoAsiento_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on an empty order (0) asks for the next number instead of leaving a blank.
            if (this.ewOrdenSoportadoAsiento._Orden == 0 && e.KeyChar == (char) Keys.Return)
                this.BuscarOrden();
        }

        private void OrdenSoportado_Validating(object sender, CancelEventArgs e)
        {
            // _OldValue is the order shown before editing. If it was positive and the user typed
            // another one, the old number is released. For example, old value 15 and typed 20
            // return 15.
            var orden = this.ewOrdenSoportadoAsiento._OldValue;
            if (orden > 0 && orden != this.ewOrdenSoportadoAsiento._OrdenSoportado.Value)
            {
                this._oAsientoLinea._DatosIva._RestaNumeroOrdenSoportado(orden);
            }
        }

		#endregion

		/// <summary>
		/// Controla el numero de orden de la factura para cuentas comunitarias
		/// </summary>
		private void BuscarOrden()
        {
            // Any order already held by the bound copy is returned first, so asking for a new one
            // does not leak a number. The control is then rebound so it shows the order written by
            // _OrdenSoportado.
            var orden = this._oAsientoLineaBind._DatosIva._Orden;
            if (orden > 0)
            {
                this._oAsientoLinea._DatosIva._RestaNumeroOrdenSoportado(orden);
            }
            ((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._OrdenSoportado(false, true, true, true);
            this.BindingOrdenSoportado();
        }

        private void RevisarOrden()
        {
            var datosIvaBind = (AsientosDatosIva)this._oAsientoLineaBind._DatosIva;
            // Without a bound invoice there is no order to revise.
            if (string.IsNullOrWhiteSpace(datosIvaBind._Factura))
                return;
            // The line counts as community if the form flag is set, the VAT type is equivalent to
            // community, or the supplier is a community supplier.
            bool lComunitario = this._ComunitariForm || ((AsientosLinea)this._oAsientoLineaBind)._EquivalenteComunitario(this._oAsientoLineaBind._DatosIva._eTipoIVA,
                this._oAsientoLineaBind._DatosIva._TipoIva, this._oAsientoLineaBind._DatosIva._IVA) || datosIvaBind._oProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario;
            if (this._lComunitari != lComunitario)
            {
                this.lRevisionCompraComunitaria = true;
                bool lModificarCuenta = datosIvaBind._Orden != ((AsientosDatosIva)this._oAsientoLinea._DatosIva)._Orden;
                this._ComunitariForm = lComunitario;
                var datosIvaLinea = (AsientosDatosIva)this._oAsientoLinea._DatosIva;
                // Going back to the committed line's community state with the same series reuses
                // the committed order and releases the bound one, if different. Otherwise a fresh
                // order is requested.
                if (lComunitario == datosIvaLinea._Comunitari && (datosIvaBind._SerieContadorOrdenSoportado == datosIvaLinea._SerieContadorOrdenSoportado)) // Se evita asignar otro orden de factura si se vuelve al valor de comunitario inicial.
                {
                    if (datosIvaBind._Orden != datosIvaLinea._Orden)
                        this.RestarOrdenSoportado(datosIvaBind._Orden, this._lComunitari, datosIvaBind._SerieContadorOrdenSoportado);
                    datosIvaBind._Orden = datosIvaLinea._Orden;
                }
                else
               
                    datosIvaBind._OrdenSoportado(true, true, lModificarCuenta, true);
                ((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._FacturaCompraComunitaria(lComunitario);
            }

        }
        /// <summary>
        /// Método para restar la variable de orden de facturas (recibidas) de forma global
        /// </summary>
        /// <param name="tnOrden">Numero de factura a restar</param>
        /// <param name="tlComunitari">Marca si es comunitaria o no</param>
        /// <param name="tcSerieContadorOrdenSoportado"></param>
        private void RestarOrdenSoportado(int tnOrden, bool tlComunitari, string tcSerieContadorOrdenSoportado)
        {
            // Order 0 means nothing was reserved. Community orders go back through
            // FUNCTIONS._RestaNumero with fixed table arguments; others go back to the counter for
            // the given series.
            if (tnOrden == 0)
                return;
            if (tlComunitari)
                FUNCTIONS._RestaNumero(_oAsientoBind._Empresa, tnOrden, "FRACEE", "EMPRESA", "GESTION", "CODIGO");
            else CONTABILIDAD._Resta_Numero_Orden_Soportado(_oAsientoBind._Empresa, tcSerieContadorOrdenSoportado, tnOrden);
        }
        
        /// <summary>
        /// Only for a non-community form on a purchase-invoice entry. It recomputes the flag from
        /// the bound line and marks the revision for _AceptarBindings.
        /// </summary>
        private void RevisionCompraComunitaria()
        {
            if (!this._ComunitariForm && ((Asientos)this._oAsientoBind)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                this.lRevisionCompraComunitaria = true;
                this._ComunitariForm = ((AsientosLinea)this._oAsientoLineaBind)._Comunitario() || ((AsientosLinea)this._oAsientoLineaBind)._EquivalenteComunitario(((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._eTipoIVA,
                    ((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._TipoIva, ((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._IVA);
                ((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._FacturaCompraComunitaria(this._ComunitariForm);
            }
        }

        private void imgInfoOrden_Click(object sender, EventArgs e)
        {
            string cMensaje = "El campo orden de factura recibida se utiliza para llevar un control en el registro correlativo de las facturas recibidas. Por defecto la aplicación propone el número siguiente no utilizado. Se puede modificar por un número no utilizado para ajustes del orden.";
            this._MessageBox(cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
        }



        /// <summary>
        /// Actualizar datos varios asociados cuentas compra
        /// </summary>
        private void MostrarDatosVarios()
        {
            // The previous visibility is kept so the form is resized only when it changes.
            var lDatosVarios = this.ivaDatosVarios.Visible;
            // A CIF already on the bound line keeps the panel visible. Otherwise the panel shows
            // only when the supplier built from the account has an empty NIF, and never when there
            // is no account.
            if (!string.IsNullOrWhiteSpace(this._oAsientoLineaBind._DatosIva._Cif))
            {
                this.ivaDatosVarios.Visible = true;
                return;
            }
            else
            {
                
                string cCuenta = this._oAsientoLineaBind._DatosIva._Cuenta;
                if (!string.IsNullOrWhiteSpace(cCuenta))
                {
                    var oProveedor = new Proveedor(cCuenta);
                    this.ivaDatosVarios.Visible = string.IsNullOrWhiteSpace(oProveedor._NIF);
                }
                else
                    this.ivaDatosVarios.Visible = false;
            }
            // The form grows or shrinks by the panel's height, for example 123 pixels with the
            // designer size.
            if(lDatosVarios != this.ivaDatosVarios.Visible)
                this.Height = this.Height + (this.ivaDatosVarios.Visible ? 1 : -1) * this.ivaDatosVarios.Height;
        }

        private void ewOrdenSoportadoAsiento_Leave(object sender, EventArgs e)
        {
	        // Leaving the order field goes to the CIF box when the extra panel is visible, and to
	        // the grid otherwise.
	        if (!ivaDatosVarios.Visible) _PasarFocoGrid();
	        else this.ivaDatosVarios.ewTxtCIF.Focus();
        }

        private void ivaDatosVarios_Leave(object sender, EventArgs e)
        {
            this._PasarFocoGrid();
        }

        #endregion

        #region Funciones virtuals protegidas


        protected override void _VisibleChanged()
        {
            // Hiding the form returns early. The base runs only when showing or while disposing,
            // and then setup stops if the form is being disposed.
            if (this.IsDisposed || this.Disposing || this.Visible)
            { base._VisibleChanged(); }
            else return ;
            if (this.IsDisposed || this.Disposing)
                return;

            // The entry's own type is used unless there is no entry or its type is the default, in
            // which case the form treats it as a purchase invoice.
            if (_oAsientoBind != null && ((Asientos)_oAsientoBind)._eTipoAsiento != eTipoAsiento.AsientoDefecto)
                _eTipoAsiento = ((Asientos)_oAsientoBind)._eTipoAsiento;
            else
                _eTipoAsiento = eTipoAsiento.AsientoFacturaCompra;


            this.ivaDatosVarios._TipoAsiento = this._eTipoAsiento;
            this.MostrarDatosVarios();
            this.Text = "Desglose de " + this._cIva + " Soportado";
            // Duplicate invoices are checked by ValidarFacturaOrden at save time, not by the
            // control.
            this.txtFactura._ValidarFacturaExistente = false;
            this.BindingOrdenSoportado();
            this.SubscripcionEventos();
            // An editable line that has an invoice but no order gets one proposed as soon as it
            // opens.
            if (!this._ReadOnly && !string.IsNullOrWhiteSpace(this._oAsientoLinea._Factura) && this._oAsientoLineaBind._DatosIva._Orden == 0)
                this.BuscarOrden();
        }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
            this._PresentarMensajeError();
		}

		/// <summary>
		/// Guarda el valor de comunitario
		/// </summary>
		protected override void _CambioCuentaBefore()
        {
            this._lComunitari = this._ComunitariForm;
        }

        /// <summary>
        /// Actualizaremos las cuentas tanto en el linebinding como en el linedatosiva
        /// </summary>
        /// <param name="tcCuenta"></param>
        protected override void _CambioCuenta(string tcCuenta)
        {
            // Keeps the bound IVA data's account in step with the chosen account, then recomputes
            // community status from the account, VAT type and supplier.
            base._CambioCuenta(tcCuenta);
            AsientosDatosIva oDatosIvaBind = (AsientosDatosIva)_oAsientoLineaBind._DatosIva;
            if (oDatosIvaBind._Cuenta != tcCuenta)
                oDatosIvaBind._Cuenta = tcCuenta;

            //Valido si se el tipo de la cuenta es comunitario o es un iva comunitario
            bool lComunitario = ((AsientosLinea)this._oAsientoLineaBind)._Comunitario() || ((AsientosLinea)this._oAsientoLineaBind)._EquivalenteComunitario(this._oAsientoLineaBind._DatosIva._eTipoIVA,
                this._oAsientoLineaBind._DatosIva._TipoIva, this._oAsientoLineaBind._DatosIva._IVA)
                || oDatosIvaBind._oProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario;
            if (this._lComunitari != lComunitario)
            {//Indico si varia el indicador de comunitario.
                // Computed before _ComunitariForm changes; tells _OrdenSoportado whether the bound
                // order already differs from the committed one.
                bool lModificarCuenta = oDatosIvaBind._Orden != ((AsientosDatosIva)this._oAsientoLinea._DatosIva)._Orden;
                this._ComunitariForm = lComunitario;
                var datosIvaLinea = (AsientosDatosIva)this._oAsientoLinea._DatosIva;
                if (lComunitario == datosIvaLinea._Comunitari && (oDatosIvaBind._SerieContadorOrdenSoportado == datosIvaLinea._SerieContadorOrdenSoportado)) // Se evita asignar otro orden de factura si se vuelve al valor de comunitario inicial.
                {
                    // Here the bound order is released without comparing it first;
                    // RestarOrdenSoportado ignores 0. Example: committed order 5, non-community. A
                    // community account draws order 3; switching back returns 3 to the community
                    // counter, because _lComunitari is then true, and restores 5.
                    this.RestarOrdenSoportado(oDatosIvaBind._Orden, this._lComunitari, oDatosIvaBind._SerieContadorOrdenSoportado);
                    oDatosIvaBind._Orden = datosIvaLinea._Orden;
                }
                else
                    oDatosIvaBind._OrdenSoportado(true, true, lModificarCuenta, true);
            }
        }

        /// <summary>
        /// Guarda el valor de linea.datosiva en _cFacturaOld y _nOrdenOld
        /// </summary>
        protected override void _AceptarBindings()
        {
            this._cFacturaOld = this._oAsientoLinea._DatosIva._Factura;

            this._nOrdenOld = this._oAsientoLinea._DatosIva._Orden;

            AsientosDatosIva oLineaDatosIva = (AsientosDatosIva)this._oAsientoLinea._DatosIva;


            //Si la linea es de tipo contable (no iva)
            //y la factura que tiene es diferente a la de
            //la linea en edicion y el orden de la factura 
            //de la linea es igual al orden de la fac de la
            //linea en edicion entonces
            //actualizo el orden de factura con un numero nuevo.
            if (!_oAsientoLinea._EsIva)
            {      
                if (!String.Equals(_oAsientoLinea._Factura.Trim(),this._oAsientoLineaBind._Factura.Trim()))                
                    if (_oAsientoLinea._DatosIva._Orden == this._oAsientoLineaBind._DatosIva._Orden)                                                 
                        ((AsientosDatosIva)_oAsientoLineaBind._DatosIva)._OrdenSoportado(false, false, false, true);                
            }

            // After a community revision, a positive bound order and the form flag are written
            // onto the committed line, and its community invoice data is refreshed with that
            // order.
            if (this.lRevisionCompraComunitaria)
            {
                var nOrden = this._oAsientoLineaBind._DatosIva._Orden;
                if (nOrden > 0)
                {
                    this._oAsientoLinea._DatosIva._Comunitari = this._ComunitariForm;
                    this._oAsientoLinea._DatosIva._Orden = this._oAsientoLineaBind._DatosIva._Orden;
                    ((AsientosDatosIva)this._oAsientoLinea._DatosIva)._FacturaCompraComunitaria(((AsientosDatosIva)this._oAsientoLinea._DatosIva)._Comunitari, nOrden, false);
                }
			}
            else if (this._oAsientoLinea._DatosIva._Orden != this._oAsientoLineaBind._DatosIva._Orden)
				((Asientos)this._oAsiento)._ActualizarOrdenIVA(this._oAsientoLineaBind._Factura,this._oAsientoLineaBind._DatosIva._Orden, this._oAsientoLineaBind._DatosIva._Cuenta);
            // After the base copies the bindings, a change in account, invoice or order, measured
            // against the snapshots and _cCuentaOld, is passed to the entry together with the old
            // values.
            base._AceptarBindings();
            if (this._oAsientoLinea._EsIva)
                if (this._cCuentaOld != this._oAsientoLineaBind._DatosIva._Cuenta
                    || this._cFacturaOld != this._oAsientoLineaBind._DatosIva._Factura
                    || this._nOrdenOld != this._oAsientoLineaBind._DatosIva._Orden)
                    ((Asientos)this._oAsiento)._ActualizarCompraFacturaCuentaOrden(_oAsientoLineaBind._DatosIva._Cuenta, _oAsientoLineaBind._DatosIva._Factura, _oAsientoLineaBind._DatosIva._Orden, this._cCuentaOld, this._cFacturaOld, this._nOrdenOld, 0);
            // CIF and name are copied only when they differ after trimming, so padding alone does
            // not count as a change.
            if (this._oAsientoLineaBind._Cif.Trim() != this._oAsientoLinea._Cif.Trim())
                this._oAsientoLinea._Cif = this._oAsientoLineaBind._Cif;
            if (this._oAsientoLineaBind._Nombre.Trim() != this._oAsientoLinea._Nombre.Trim())
                this._oAsientoLinea._Nombre = this._oAsientoLineaBind._Nombre;

            // A changed invoice on an IVA line updates the community invoice data, using the
            // invoice it had before.
            if (this._oAsientoLinea._EsIva && this._oAsientoLineaBind._DatosIva._Factura != this._cFacturaOld)
                ((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._ActualizarFraCEE(this._cFacturaOld);
        }

        /// <summary>
        /// Insertamos los bindings necesarios
        /// </summary>
        protected override void _Binding()
        {
            // Community status is revised after the base bindings exist and before the invoice
            // field is rebound, using the same remove-then-add pattern as the order field.
            base._Binding();
            this.RevisarOrden();
            if (this.txtFactura.DataBindings.Count > 0)
                this.txtFactura.DataBindings.RemoveAt(0);
            this.txtFactura.DataBindings.Add("_Factura", this._oAsientoLineaBind, "_Factura", true);
            this.ivaDatosVarios._AsientoLineaBind = this._oAsientoLineaBind;
            this.ivaDatosVarios._Binding();
        }

        /// <summary>
        /// Guarda el valor de comunitario
        /// </summary>
        protected override void _CambioTipoIvaBefore()
        {
            // Order, community flag and series are taken before the VAT type changes, because the
            // change can move the line to another counter.
            this._nOrden = this._oAsientoLineaBind._DatosIva._Orden; 
            this._lComunitari = this._ComunitariForm;
            this._cSerieOrdenSoportado = ((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._SerieContadorOrdenSoportado;
        }

        /// <summary>
        /// Control del numero de orden/factura en el registro individual IVA
        /// </summary>
        protected override void _CambioTipoIva()
        {
            // The pre-change order is released unless it is the committed one, then a new order is
            // drawn and shown. With committed order 8, a bound order of 9 is returned and a bound
            // order of 8 is kept.
            if (this._nOrden != ((AsientosDatosIva)this._oAsientoLinea._DatosIva)._Orden)
                this.RestarOrdenSoportado(this._nOrden, this._lComunitari, this._cSerieOrdenSoportado);
            ((AsientosDatosIva)this._oAsientoLineaBind._DatosIva)._OrdenSoportado(true, true, false, true);
            this.BindingOrdenSoportado();
        }
        /// <summary>
        /// Validacion de la fecha:
        /// La fecha del liquidacion devengo se encargara de las comparaciones necearias contra la fecha de registro del IVA
        /// </summary>
        /// <returns></returns>
        protected override bool _ValidarFecha()
        {
            // Only the registration date is checked here.
            return this._ValidarFechaRegistro();
        }

        /// <summary>
        /// Sobreescribimos la función para validar la orden factura soportado
        /// </summary>
        /// <returns></returns>
        protected override bool _Validar()
        {
            // Checks run in order: base rules, an invoice is present, the order is non-zero, the
            // extra panel is valid, then no duplicates. Each message-producing failure focuses the
            // field to fix.
            if (!base._Validar())
                return false;
            if (string.IsNullOrWhiteSpace(this._oAsientoLineaBind._Factura))
            {
                this._MessageBox("Es necesario indicar la factura.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                this.txtFactura.Focus();
                return false;
            }
            if (this._oAsientoLineaBind._DatosIva._Orden == 0)
            {
                this._MessageBox("Es necesario indicar el número de orden soportado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                this.ewOrdenSoportadoAsiento.Focus();
                return false;
            }
            if (!this.ivaDatosVarios._Valid())
                return false;

            return this.ValidarFacturaOrden();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the order panel goes inside ewpanelDatosFactura, the invoice box inside
        /// ewpanelFacturaIVA, and the extra data panel directly on the form, with inherited panels
        /// suspended while they are adjusted.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosIvaSoportado));
            this.ewpanelSoportado = new brinoria.objetos.ewpanel();
            this.imgInfoOrden = new brinoria.objetos.ewImagen();
            this.ewOrdenSoportadoAsiento = new brinoria.contabilidad.UserControls.ewOrdenSoportadoAsiento();
            this.ewlblSoportado = new brinoria.objetos.ewlabel();
            this.txtFactura = new txtNumfactCompraAsiento();
            this.ivaDatosVarios = new brinoria.contabilidad.UserControls.IvaDatosVarios();
            this.ewpanelDesgloseIva.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelFacturaIVA.SuspendLayout();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewtabcontrolDetalle.SuspendLayout();
            this.tabIVA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelSoportado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoOrden)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.TabIndex = 5;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelSoportado);
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(751, 238);
            this.ewpanelDatosFactura.Controls.SetChildIndex(this.ewpanelSoportado, 0);
            this.ewpanelDatosFactura.Controls.SetChildIndex(this.ewpanelFactura, 0);
            // 
            // ewpanelFacturaIVA
            // 
            this.ewpanelFacturaIVA.Controls.Add(this.txtFactura);
            this.ewpanelFacturaIVA.Location = new System.Drawing.Point(167, 2);
            this.ewpanelFacturaIVA.TabIndex = 5;
            // 
            // ewPanelTituloDatosFactura
            // 
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(750, 29);
            // 
            // txtCuenta
            // 
            this.txtCuenta._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this.txtCuenta.TabIndex = 0;
            // 
            // ewtabcontrolDetalle
            // 
            this.ewtabcontrolDetalle._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolDetalle._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolDetalle.Location = new System.Drawing.Point(12, 449);
            this.ewtabcontrolDetalle.TabIndex = 2;
            // 
            // txtConcepto
            // 
            this.txtConcepto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtConcepto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // 
            // gridDesgloseIva
            // 
            this.gridDesgloseIva.TabIndex = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.Location = new System.Drawing.Point(12, 552);
            this.btBorrar.TabIndex = 5;
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(645, 552);
            this.btDocCancelar1.TabIndex = 4;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(664, 551);
            this.btSalir1.Size = new System.Drawing.Size(90, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(518, 552);
            this.btDocAceptar1.TabIndex = 3;
            this.btDocAceptar1.Text = "Aceptar";
            // 
            // ewpanelSoportado
            // 
            this.ewpanelSoportado.Controls.Add(this.imgInfoOrden);
            this.ewpanelSoportado.Controls.Add(this.ewOrdenSoportadoAsiento);
            this.ewpanelSoportado.Controls.Add(this.ewlblSoportado);
            this.ewpanelSoportado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSoportado.Location = new System.Drawing.Point(9, 198);
            this.ewpanelSoportado.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelSoportado.Name = "ewpanelSoportado";
            this.ewpanelSoportado.Size = new System.Drawing.Size(738, 35);
            this.ewpanelSoportado.TabIndex = 7;
            // 
            // imgInfoOrden
            // 
            this.imgInfoOrden.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgInfoOrden.Location = new System.Drawing.Point(318, 10);
            this.imgInfoOrden.Name = "imgInfoOrden";
            this.imgInfoOrden.Size = new System.Drawing.Size(20, 17);
            this.imgInfoOrden.TabIndex = 18;
            this.imgInfoOrden.TabStop = false;
            this.imgInfoOrden.Click += new System.EventHandler(this.imgInfoOrden_Click);
            // 
            // ewOrdenSoportadoAsiento
            // 
            this.ewOrdenSoportadoAsiento.Location = new System.Drawing.Point(162, 5);
            this.ewOrdenSoportadoAsiento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewOrdenSoportadoAsiento.Name = "ewOrdenSoportadoAsiento";
            this.ewOrdenSoportadoAsiento.Size = new System.Drawing.Size(150, 25);
            this.ewOrdenSoportadoAsiento.TabIndex = 1;
            this.ewOrdenSoportadoAsiento.Leave += new System.EventHandler(this.ewOrdenSoportadoAsiento_Leave);
            // 
            // ewlblSoportado
            // 
            this.ewlblSoportado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblSoportado.AutoSize = true;
            this.ewlblSoportado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSoportado.Location = new System.Drawing.Point(4, 10);
            this.ewlblSoportado.Name = "ewlblSoportado";
            this.ewlblSoportado.Size = new System.Drawing.Size(143, 17);
            this.ewlblSoportado.TabIndex = 0;
            this.ewlblSoportado.Text = "Orden factura recibida:";
            // 
            // txtFactura
            // 
            this.txtFactura._Documento = null;
            this.txtFactura._Factura = "";
            this.txtFactura._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura._ReadOnly = false;
            this.txtFactura._txtNumero = null;
            this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(0, 0);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.Size = new System.Drawing.Size(140, 29);
            this.txtFactura.TabIndex = 0;
            // 
            // ivaDatosVarios
            // 
            this.ivaDatosVarios.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ivaDatosVarios.Location = new System.Drawing.Point(13, 323);
            this.ivaDatosVarios.Margin = new System.Windows.Forms.Padding(0);
            this.ivaDatosVarios.Name = "ivaDatosVarios";
            this.ivaDatosVarios.Size = new System.Drawing.Size(750, 123);
            this.ivaDatosVarios.TabIndex = 1;
            this.ivaDatosVarios.Leave += new System.EventHandler(this.ivaDatosVarios_Leave);
            // 
            // frmAsientosIvaSoportado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 603);
            this.Controls.Add(this.ivaDatosVarios);
            this.Name = "frmAsientosIvaSoportado";
            this.Text = "Desglose de IVA Soportado";
            this.Controls.SetChildIndex(this.ewtabcontrolDetalle, 0);
            this.Controls.SetChildIndex(this.btBorrar, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewpanelDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosFactura, 0);
            this.Controls.SetChildIndex(this.ivaDatosVarios, 0);
            this.ewpanelDesgloseIva.ResumeLayout(false);
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelFacturaIVA.ResumeLayout(false);
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewtabcontrolDetalle.ResumeLayout(false);
            this.tabIVA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelSoportado.ResumeLayout(false);
            this.ewpanelSoportado.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfoOrden)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
