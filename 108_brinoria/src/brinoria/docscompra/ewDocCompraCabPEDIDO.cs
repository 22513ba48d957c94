/*
 * Keeps the order-specific header data of a purchase document (delivery date, note, cancelled,
 * reservations and sent values) and shows two stamp controls on its form. The order-date and
 * delivery-date setters check each other and ask the user, through the parent document, before
 * pulling delivery back to the order date. A shared flag keeps one setter's checks from
 * re-entering the other's. _Load and _DescargarDatos fill or reset these values before handing
 * over to the base class, and a supplier change offers to recompute delivery from that supplier's
 * day count. Setting the transferred or cancelled mark runs add-on hooks around a save and then
 * toggles the matching stamp, whose control is created and placed lazily.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Data;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Microsoft.CSharp.RuntimeBinder;
    using brinoria.db;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;

    public class ewDocCompraCabPEDIDO: DocsCompra.ewDocCompraCab, IMarcaTraspasado, IMarcaCancelado
    {
        protected internal bool _lCancelado;
        protected internal bool _lReservas;
        protected internal int _nEnviado;
        protected internal ewSelloTraspasado _loSelloTraspasado;
        protected internal ewSelloCancelado _loSelloCancelado;
        /// <summary>
        /// Starts at today, so a new header already has a delivery date; null means the order has
        /// none.
        /// </summary>
        protected internal DateTime? _dEntrega = DateTime.Today;
        protected internal string _cNota = string.Empty;

        public ewDocCompraCabPEDIDO()
        {
        }

        /// <summary>
        /// toParent becomes the document used for prompts, saving and form refresh; delivery is set
        /// through the property so it is checked against the order date.
        /// </summary>
        public ewDocCompraCabPEDIDO(dynamic toParent)
        {
            this._oDocumentoRef = toParent;
            this._Entrega = DateTime.Today;
        }

        /// <summary>
        /// Set while either date setter runs its checks; any write to _Entrega made meanwhile is
        /// dropped rather than checked again.
        /// </summary>
        private bool _lFlagControlFechas;

        public override DateTime _Fecha {
            get {
                return base._Fecha;
            }
            set {
                // Drops the time of day, so 10 Mar 15:30 is stored as 10 Mar 00:00 and compares
                // with delivery by day.
                DateTime ldFecha = new DateTime(value.Year, value.Month, value.Day);
                base._Fecha = ldFecha;

                // The order date itself is stored even on re-entry; only the delivery checks are
                // skipped.
                if (this._lFlagControlFechas) return;

                this._lFlagControlFechas = true;

                // Example: order 10 Mar with delivery 5 Mar asks the user; Yes moves delivery to
                // 10 Mar and refreshes the form, No keeps 5 Mar. A delivery on or after the order
                // date is left alone.
                if (this._dEntrega != null && ldFecha > this._dEntrega)
                {
                    if (this._oDocumentoRef._MessageBox("La fecha del pedido es más grande que la fecha de entrega." + Environment.NewLine + "¿Desea poner la fecha de entrega igual a la fecha del pedido?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes) {
                        this._dEntrega = ldFecha;
                        this._oDocumentoRef._Refrescar_Form();
                    }
                } else if (this._dEntrega == null) {
                    // When delivery is null, an order date change moves delivery to that same
                    // day; a later delivery is kept.
                    this._dEntrega = ldFecha;
                }

                this._lFlagControlFechas = false;
            }
        }

        public DateTime? _Entrega {
            get {
                return this._dEntrega;
            }
            set {
                if (this._lFlagControlFechas) return;

                this._lFlagControlFechas = true;

                // A delivery earlier than the order date is never stored: Yes replaces it with the
                // order date, No keeps the previous delivery. The value keeps its time part, so
                // any time on the order day counts as not earlier, and null clears delivery.
                if (value != null && value < this._Fecha)
                {
                    if (this._oDocumentoRef._MessageBox("La fecha del entrega es menor que la fecha del pedido." + Environment.NewLine + "¿Desea poner la fecha de entrega igual a la fecha del pedido?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes) {
                        this._dEntrega = this._Fecha;
                        this._oDocumentoRef._Refrescar_Form();
                    }
                } else {
                    this._dEntrega = value;
                }

                this._lFlagControlFechas = false;
            }
        }

        public string _Nota {
            get {
                return this._cNota;
            }
            set {
                this._cNota = value;
            }
        }

        public bool _Cancelado {
            get {
                return this._lCancelado;
            }
            set {
                this._lCancelado = value;
                // Also shows or hides the cancelled stamp, so the form follows the flag.
                this._Mostrar_Sellos(_TipoSello.Cancelado, value);
            }
        }

        public bool _Reservas {
            get {
                return this._lReservas;
            }
            set {
                this._lReservas = value;
            }
        }

        public int _Enviado {
            get {
                return this._nEnviado;
            }
            set {
                this._nEnviado = value;
            }
        }

        public override bool _Load(DataRow tdrCab)
        {
            if (!DBNull.Value.Equals(tdrCab["entrega"])) {
                // Written to the field rather than the property, so loading raises no date
                // prompts.
                this._dEntrega = Convert.ToDateTime(tdrCab["entrega"]);
            } else {
                this._dEntrega = null;
            }

            this._cNota = tdrCab["nota"].ToString();
            // Goes through the property so the cancelled stamp matches the loaded row.
            this._Cancelado = Convert.ToBoolean(tdrCab["cancelado"]);
            this._Reservas = Convert.ToBoolean(tdrCab["reservas"]);
            this._Enviado = Convert.ToInt16(tdrCab["enviado"]);

            return base._Load(tdrCab);
        }

        /// <summary>
        /// Returns every order value to its new-document default before the base reset; the
        /// cancelled setter also hides its stamp.
        /// </summary>
        public override bool _DescargarDatos()
        {
            this._dEntrega = DateTime.Today;
            this._cNota = string.Empty;
            this._Traspasado = false;
            this._Cancelado = false;
            this._Reservas = false;
            this._Enviado = 0;

            return base._DescargarDatos();
        }

        public override bool _Cambiar_Caracteristicas_Proveedor(Proveedor toProveedorNuevo)
        {
            // Reads the dias_ent value of the new supplier's row in proveed, found by its codigo.
            Int16 lnDiasEntrega = Convert.ToInt16(DB.SQLValor("proveed", "codigo", toProveedorNuevo._Codigo, "dias_ent", "GESTION"));

            // Example: order 1 Mar and 7 days gives 8 Mar; if delivery is already 8 Mar nothing is
            // asked. A null delivery never equals that date, so it also reaches the prompt, whose
            // default button is No.
            if (this._Entrega != this._Fecha.AddDays(lnDiasEntrega)) {
                if (this._oDocumentoRef._MessageBox("¿Desea calcular la fecha de entrega del pedido para este proveedor?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes) {
                    // Assigned through the property, so a result earlier than the order date, as
                    // with a negative day count, is checked again.
                    this._Entrega = this._Fecha.AddDays(lnDiasEntrega);
                }
            } else {
                if (this._Entrega == null)
                {
                    this._Entrega = this._Fecha;
                }
            }

            return base._Cambiar_Caracteristicas_Proveedor(toProveedorNuevo);
        }

        public override void _Clonar(dynamic toCabecera)
        {
            // The dynamic argument is converted at run time, so anything but an order header
            // throws here.
            ewDocCompraCabPEDIDO loCabeceraPedido = toCabecera;

            // Base data is copied first; then only delivery and note are taken over, written to
            // fields so no prompts appear.
            base._Clonar(loCabeceraPedido);
            this._dEntrega = loCabeceraPedido._Entrega;
            this._cNota = loCabeceraPedido._Nota;
        }

        public override void _Activar_Sello(_TipoSello teSello, bool tlActivo)
        {
            switch (teSello)
            {
                case _TipoSello.Traspasado:

                    // The Before hook can veto the change; when it returns false the flag, the
                    // saved data and the stamp stay as they were.
                    if (this._AddOns_MarcaTraspasar(TipoExecute.Before, tlActivo))
                    {
                        this._lTraspasado = tlActivo;

                        // _Solo_Lectura_disabled is raised only for the duration of _Save; the
                        // stamp and the After hook follow once the mark is saved.
                        this._oDocumentoRef._Solo_Lectura_disabled = true;
                        this._oDocumentoRef._Save();
                        this._oDocumentoRef._Solo_Lectura_disabled = false;

                        this._Mostrar_Sellos(teSello, tlActivo);

                        this._AddOns_MarcaTraspasar(TipoExecute.After, tlActivo);
                    }

                    break;
                case _TipoSello.Cancelado:

                    if (this._AddOns_MarcaCancelar(TipoExecute.Before, tlActivo))
                    {
                        // Same sequence as the transferred mark: hook, field, save, stamp, hook.
                        this._lCancelado = tlActivo;

                        this._oDocumentoRef._Solo_Lectura_disabled = true;
                        this._oDocumentoRef._Save();
                        this._oDocumentoRef._Solo_Lectura_disabled = false;

                        this._Mostrar_Sellos(teSello, tlActivo);

                        this._AddOns_MarcaCancelar(TipoExecute.After, tlActivo);
                    }

                    break;
            }
        }

        //Mostrado de Sellos
        protected internal override void _Mostrar_Sellos()
        {
            base._Mostrar_Sellos();
            // Stamps are handled here only when the document has a linked form.
            if (this._oDocumentoRef._LinkForm)
            {
                this._Mostrar_Sellos(_TipoSello.Traspasado, this._lTraspasado);
                this._Mostrar_Sellos(_TipoSello.Cancelado, this._lCancelado);
            }
        }

        //MOSTRAR_SELLOS: Función que permite poner o quitar los diferentes sellos.
        protected internal override void _Mostrar_Sellos(_TipoSello teSello, bool tlActivo)
        {
            base._Mostrar_Sellos(teSello, tlActivo);

            if (this._oDocumentoRef._LinkForm)
            {
                switch (teSello)
                {
                    case _TipoSello.Traspasado:
                        // The control is created on first use, so showing a stamp needs no earlier
                        // _Cargar_Sellos call.
                        if  (this._loSelloTraspasado == null)
                        {
                            this._Cargar_Sellos(false);
                        }

                        // Stays hidden while _lTraspasadoEjercicio is set, even for a transferred
                        // order.
                        this._loSelloTraspasado.Visible = tlActivo & !this._lTraspasadoEjercicio;

                        break;
                    case _TipoSello.Cancelado:

                        if (this._loSelloCancelado == null) {
                            this._Cargar_Sellos(false);
                        }

                        this._loSelloCancelado.Visible = tlActivo;

                        break;
                }
            }
        }

        //CARGAR_SELLOS: Función que permite cargar los controles de sellos
        public override void _Cargar_Sellos(bool tlForzar = false)
        {
            base._Cargar_Sellos(tlForzar);

            // With tlForzar, existing controls are brought to front and repositioned without being
            // recreated.
            if (this._loSelloTraspasado == null || tlForzar) {
                if (this._loSelloTraspasado == null) {
                    // Created hidden; its name is how the next line finds it on the form again.
                    this._loSelloTraspasado = new ewSelloTraspasado() { _Documento = this._oDocumentoRef, Visible = false, Name = "sello_traspasado" };
                    this._oDocumentoRef._oForm.Controls.Add(this._loSelloTraspasado);
                }
                ((Control)this._oDocumentoRef._oForm.Controls["sello_traspasado"]).BringToFront();

                //Posicionamos el sello en el documento
                this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloTraspasado, null);

                //En el caso particular del traspasado tenemos otros sellos relacionados con este que dependen en su posición, con lo que descolgamos
                if (this._loSelloTraspEjer != null) {
                    // Placed relative to the transferred stamp, so it follows whenever that stamp
                    // is repositioned.
                    this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloTraspEjer, this._loSelloTraspasado);
                }
            }

            // Handled after the transferred stamp because that stamp is the reference for its
            // position.
            if (this._loSelloCancelado == null || tlForzar) {
                if (this._loSelloCancelado == null) {
                    this._loSelloCancelado = new ewSelloCancelado() { Visible = false, Name = "sello_cancelado" };
                    this._oDocumentoRef._oForm.Controls.Add(this._loSelloCancelado);
                }
                ((Control)this._oDocumentoRef._oForm.Controls["sello_cancelado"]).BringToFront();

                //Posicionamos el sello en el documento
                this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloCancelado, this._loSelloTraspasado);
            }

        }
    }
}
