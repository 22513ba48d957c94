/*
 * Holds the order-specific header fields of a sales document and keeps them in step with the
 * parent document in _oDocVentaRef. Setters report changes through _Control_Modificado. The order
 * date and delivery date setters share one guard flag, so one can adjust the other without
 * re-entering it. The Traspasado and Cancelado stamps are controls created lazily on the linked
 * order form and are shown only when the parent has _LinkForm set. _Load fills the fields from a
 * header row, _DescargarDatos resets them to defaults, and _Clonar copies them from another
 * header; each then defers to the base class.
 */
using System;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.db;
using System.Windows.Forms;
using System.Data;
using brinoria.functions;
using brinoria.docsven;
using brinoria.formul.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Resources;

namespace brinoria.docsven
{
    /// <summary>
    /// Implements the IMarcaTraspasado and IMarcaCancelado marking interfaces through
    /// _Activar_Sello, on top of the base sales header.
    /// </summary>
    public class obveVanCabPED : Docsven.obveVanCab, IMarcaTraspasado, IMarcaCancelado
    {
        // Declarar Sellos
        protected internal ewSelloTraspasado _loSelloTraspasado;
        /// <summary>
        /// Both stamps stay null until _Cargar_Sellos creates them on the linked order form, and
        /// they are replaced there if disposed.
        /// </summary>
        protected internal ewSelloCancelado _loSelloCancelado;
        // Controlar el Estado del Sello
        protected internal Boolean _lTraspasado = false;
        /// <summary>
        /// _Activar_Sello writes these flags directly, so changes made there are not reported
        /// through _Control_Modificado the way the property setters report them.
        /// </summary>
        protected internal Boolean _lCancelado = false;
        protected internal Boolean _lTraspasar_Central = false;
        protected internal Boolean _lEvitar_Control_Solo_Lectura = false;

        // Añadimos este nuevo campo para decir que si ha cambiado en el formulario vinculado, no entre en la función.
        private Boolean _lFlagControlFechas = false;

        // Definir los campos PEDIVE
        protected internal DateTime? _dEntrega = DateTime.Today;
        protected internal string _cNota = string.Empty;
        protected internal string _cRefercli = string.Empty;
        /// <summary>
        /// This default is only a starting value, since _DescargarDatos replaces it with 1900-01-01
        /// and _Load replaces it with the stored time.
        /// </summary>
        protected internal DateTime _dHora = System.DateTime.Now;

        public obveVanCabPED() { }

        public obveVanCabPED(object toParent)
        {
            // The delivery date is assigned through the _Entrega setter rather than the field, so
            // it is checked against _Fecha, reported to the parent and raises the EntregaPedido
            // header event.
            _oDocVentaRef = toParent;
            // Ahora mi delay de entrega es delay cliente.
            _Entrega = (DateTime?)DateTime.Today.AddDays(_oDocVentaRef._lnDias);
        }

        // _Fecha
        public override DateTime _Fecha
        {
            get { return base._Fecha; }

            // Time of day is dropped before comparing: 5 March at 10:35 is stored as 5 March at
            // 00:00, so changing only the time counts as no change.
            set
            {
                // Limpiamos los segundos y milisegundos de la fecha
                DateTime ldFecha = new DateTime(value.Year, value.Month, value.Day);

                // An unchanged date returns without storing anything or prompting.
                if (!_Fecha.Equals(ldFecha))
                {
                    // Que no guarde la fecha entrega si la fecha es más pequeña que la entrega.
                    base._Fecha = ldFecha;

                    // The base date is already stored at this point. When the flag is set because
                    // the _Entrega setter is running, the delivery adjustment below is skipped.
                    if (_lFlagControlFechas) { return; }
                    _lFlagControlFechas = true;
                    // Si tienen valor las dos.
                    if (this._dEntrega.HasValue && ldFecha > this._dEntrega)
                    {
                        // Answering No leaves the delivery date earlier than the order date.
                        if (this._oDocVentaRef._MessageBox(
                        "La fecha del pedido es más grande que la fecha de entrega." + Environment.NewLine +
                        "¿Desea poner la fecha de entrega igual a la fecha del pedido?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1)
                        == DialogResult.Yes)
                        {
                            this._dEntrega = ldFecha;
                        }
                    }
                    else
                    {
                        // This runs when there is no delivery date or the order date does not pass
                        // it, and it recomputes delivery from _lnDias. For example, an order on 5
                        // March with _lnDias = 3 gives 8 March. It writes the field directly, so
                        // no modification is reported and no event fires.
                        this._dEntrega = (DateTime?)ldFecha.AddDays(this._oDocVentaRef._lnDias);
                    }
                    _lFlagControlFechas = false;
                }
            }
        }

        // _Entrega
        public System.DateTime? _Entrega
        {
            get
            {
                return this._dEntrega;
            }
            // A null value skips the date check, because lifted comparison with null is false, and
            // is stored as is.
            set
            {
                // No permitimos exceptuar la fecha de entrega para que no lo coga automáticamente desde la cabecera del otro formulario y se editen los dos.

                if (_lFlagControlFechas) { return; }
                _lFlagControlFechas = true;
                if (value.HasValue && value < this._Fecha)
                {
                    // Answering No keeps the previous delivery date and raises no event.
                    if (this._oDocVentaRef._MessageBox(
                    "La fecha del entrega es menor que la fecha del pedido." + Environment.NewLine + 
                    "¿ Desea poner la fecha de entrega igual a la fecha del pedido?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1)
                    == DialogResult.Yes)
                    {
                        this._dEntrega = this._Fecha;
                        // The stored date is compared with the requested one. Since the requested
                        // date was earlier than _Fecha, this reports a modification.
                        this._oDocVentaRef._Control_Modificado(_dEntrega != value);
                        // Si hay una relacion con formularioPedido
                        this._oDocVentaRef._Dispara_Event_Cab_Ped(CampsDocVentaCab.EntregaPedido, null);
                    }
                }
                else
                {
                    // Comparison happens before assignment so that it tells the old value from the
                    // new one.
                    this._oDocVentaRef._Control_Modificado(_dEntrega != value);
                    this._dEntrega = value;
                    // Si hay una relacion con formularioPedido
                    this._oDocVentaRef._Dispara_Event_Cab_Ped(CampsDocVentaCab.EntregaPedido, null);
                }
                _lFlagControlFechas = false;
            }
        }

        // _Nota
        public string _Nota
        {
            get
            {
                return this._cNota;
            }
            // The comparison trims both sides, so whitespace-only differences do not count as a
            // modification. The value must not be null, because Trim is called on it.
            set
            {
                // Control de Modificacion
                this._oDocVentaRef._Control_Modificado(this._cNota.Trim() != value.Trim());
                this._cNota = value;
            }
        }

        //_Traspasado
        public Boolean _Traspasado
        {
            get { return this._lTraspasado; }
            // The stamp is redrawn on every assignment, including when the value does not change.
            set
            {
                // Control de Modificacion
                this._oDocVentaRef._Control_Modificado(this._lTraspasado != value);

                this._lTraspasado = value;
                // Mostrar su Valor
                this._Mostrar_Sellos(_TipoSello.Traspasado, value);
            }
        }

        //_Cancelado
        public Boolean _Cancelado
        {
            get { return this._lCancelado; }
            set
            {
                // Control de Modificacion
                this._oDocVentaRef._Control_Modificado(this._lCancelado != value);

                this._lCancelado = value;
                // Mostrar su Valor
                this._Mostrar_Sellos(_TipoSello.Cancelado, value);
            }
        }

        //_Refercli
        public string _Refercli
        {
            get
            {
                return this._cRefercli;
            }
            // Every assignment runs the duplicate-reference lookup, even with an unchanged value.
            // _Load and _Clonar write the field directly and so do not trigger it.
            set
            {
                // Control de Modificacion
                this._oDocVentaRef._Control_Modificado(this._cRefercli.Trim() != value.Trim());
                this._cRefercli = value;

                this.Consultar_Referencias_Cliente();
            }
        }

        //_Hora
        public DateTime _Hora
        {
            get
            {
                return this._dHora;
            }
            // The comparison is exact to the tick, unlike _Fecha, which ignores the time of day.
            set
            {
                // Control de Modificacion
                this._oDocVentaRef._Control_Modificado(this._dHora != value);
                this._dHora = value;
            }
        }

        /// <summary>
        /// Read from the trasperp column in _Load and reset to false by _DescargarDatos.
        /// </summary>
        public Boolean _Traspasar_Central
        {
            get
            {
                return _lTraspasar_Central;
            }
            set
            {
                // Control de Modificacion
                this._oDocVentaRef._Control_Modificado(this._lTraspasar_Central != value);

                _lTraspasar_Central = value;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one reports no modification to the parent.
        /// </summary>
        public Boolean _Evitar_Control_Solo_Lectura
        {
            get
            {
                return _lEvitar_Control_Solo_Lectura;
            }
            set
            {
                _lEvitar_Control_Solo_Lectura = value;
            }
        }

        /// <summary>
        /// Redraws both stamps from the stored flags, and does so only when the parent has a linked
        /// form.
        /// </summary>
        protected internal override void _Mostrar_Sellos()
        {
            base._Mostrar_Sellos();

            if (this._oDocVentaRef._LinkForm)
            {
                this._Mostrar_Sellos(_TipoSello.Traspasado, _lTraspasado);
                this._Mostrar_Sellos(_TipoSello.Cancelado, _lCancelado);
            }
        }

        /// <summary>
        /// Without a linked form only the base handling runs, so neither stamp control is touched
        /// or created.
        /// </summary>
        protected internal override void _Mostrar_Sellos(_TipoSello teSello, Boolean tlActivo)
        {
            base._Mostrar_Sellos(teSello, tlActivo);

            if (this._oDocVentaRef._LinkForm)
            {
                // Primero Cargo los Sellos.
                switch (teSello)
                {
                    // Traspasado
                    case _TipoSello.Traspasado:
                        // _Cargar_Sellos creates both stamps, so the first call for either one
                        // prepares the other as well.
                        if (this._loSelloTraspasado == null) { this._Cargar_Sellos(); }

                        // The Traspasado stamp stays hidden while _lTraspasadoEjercicio is set,
                        // even when tlActivo is true.
                        this._loSelloTraspasado.Visible = tlActivo & (!this._lTraspasadoEjercicio);
                        break;
                    // Cancelado
                    case _TipoSello.Cancelado:
                        if (this._loSelloCancelado == null) { this._Cargar_Sellos(); }

                        this._loSelloCancelado.Visible = tlActivo;
                        break;
                }
            }
        }

        /// <summary>
        /// With tlForzar the stamps are re-added if disposed, then brought to the front and
        /// repositioned even when they already exist.
        /// </summary>
        public override void _Cargar_Sellos(Boolean tlForzar = false)
        {
            base._Cargar_Sellos(tlForzar);
            // Traspasado
            if (this._loSelloTraspasado == null | tlForzar)
            {
                // A disposed control cannot be shown again, so a new one is built and added to the
                // order form.
                if (this._loSelloTraspasado == null || this._loSelloTraspasado.IsDisposed)
                {
                    // This Name is what the Controls lookup below relies on to bring the stamp to
                    // the front.
                    this._loSelloTraspasado = new ewSelloTraspasado() { _Documento = this._oDocVentaRef, Visible = false, Name = "sello_traspasado" };
                    this._oDocVentaRef._loformularioPedido.Controls.Add(this._loSelloTraspasado);
                }
                this._oDocVentaRef._loformularioPedido.Controls["sello_traspasado"].BringToFront();
                this._Posicion_Objeto_Documento("gridArtDocVenta", this._loSelloTraspasado);
                if (this._loSelloTraspEjer != null)
                {
                    // The year-transfer stamp from the base class is placed relative to the
                    // Traspasado stamp, so it is handled after that stamp has been positioned.
                    this._Posicion_Objeto_Documento("gridArtDocVenta", this._loSelloTraspEjer, this._loSelloTraspasado);
                }
            }
            // Cancelado
            if (this._loSelloCancelado == null | tlForzar)
            {
                if (this._loSelloCancelado == null || this._loSelloCancelado.IsDisposed)
                {
                    this._loSelloCancelado = new ewSelloCancelado() { Visible = false, Name = "sello_cancelado" };
                    this._oDocVentaRef._loformularioPedido.Controls.Add(this._loSelloCancelado);
                }
                this._oDocVentaRef._loformularioPedido.Controls["sello_cancelado"].BringToFront();
                // Placed relative to the Traspasado stamp. The Traspasado block runs first, so on
                // the first call that reference already exists.
                this._Posicion_Objeto_Documento("gridArtDocVenta", this._loSelloCancelado, _loSelloTraspasado);
            }
        }

        /// <summary>
        /// Looks for other orders of the same company and customer that carry the same customer
        /// reference, and lists them only when the parent has a linked form.
        /// </summary>
        private void Consultar_Referencias_Cliente()
        {
            if (this._oDocVentaRef._LinkForm)
            {
                // Sino nula y no vacia
                if (this._Refercli != string.Empty)
                {
                    String lcQuery = string.Empty;
                    DataTable ldtDatos = new DataTable();

                    // Montamos la consulta 
                    lcQuery = "SELECT NUMERO,LETRA,TOTALPED AS TOTAL FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE");
                    lcQuery += " C WHERE C.EMPRESA  = " + DB.SQLString(this._oDocVentaRef._Empresa);
                    lcQuery += " AND  C.CLIENTE  = " + DB.SQLString(this._oDocVentaRef._Cabecera._Cliente);
                    // The reference is trimmed at the end and then padded to 25 characters, so
                    // "ABC  " is searched as "ABC" followed by 22 spaces.
                    lcQuery += " AND  C.REFERCLI = " + DB.SQLString(this._Refercli.ToString().TrimEnd().PadRight(25));
                    // EXCEPT removes the row of the document being edited, matched by company,
                    // number and letter, so the current order never lists itself. It also drops
                    // duplicate rows.
                    lcQuery += " " + "EXCEPT ";
                    lcQuery += "SELECT NUMERO,LETRA,TOTALPED AS TOTAL ";
                    lcQuery += "FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE") + " X ";
                    lcQuery += "WHERE X.EMPRESA = " + DB.SQLString(this._oDocVentaRef._Empresa);
                    lcQuery += " AND  X.NUMERO  = " + DB.SQLString(this._oDocVentaRef._Numero);
                    lcQuery += " AND  X.LETRA   = " + DB.SQLString(this._oDocVentaRef._Letra);

                    // The dialog opens only if the query succeeds and returns at least one other
                    // order. A failed query shows nothing.
                    if (DB.SQLExec(lcQuery, ref ldtDatos) && ldtDatos.Rows.Count > 0)
                    {
                        this._Show_Referencias_Cliente(ref ldtDatos);
                    }
                    // The table is disposed whether or not rows were found.
                    FUNCTIONS._DisposeDatatable(ref ldtDatos);
                }
            }
        }

        /// <summary>
        /// The Before hook can veto the change, and then nothing is set, shown or saved. Otherwise
        /// the flag is stored and the stamp shown. The document is then saved with the read-only
        /// block lifted, and the After hook runs last.
        /// </summary>
        public override void _Activar_Sello(_TipoSello teSello, Boolean tlActivo)
        {
            Boolean llEjecutar = true;
            switch (teSello)
            {
                    case _TipoSello.Traspasado:
                        if (llEjecutar = this._AddOns_MarcaTraspasar(TipoExecute.Before, tlActivo))
                        {
                            this._lTraspasado = tlActivo;
                            this._Mostrar_Sellos(teSello, tlActivo);

                            if (llEjecutar) {
                                // The read-only block is lifted only around _Save, so marking
                                // works on a read-only document and is restored right after.
                                this._oDocVentaRef._Solo_Lectura_disabled = true;
                                this._oDocVentaRef._Save();
                                this._oDocVentaRef._Solo_Lectura_disabled = false;
                            }

                            this._AddOns_MarcaTraspasar(TipoExecute.After, tlActivo);
                        }
                    break;
                    case _TipoSello.Cancelado:
                        if (llEjecutar = this._AddOns_MarcaCancelar(TipoExecute.Before, tlActivo))
                        {
                            this._lCancelado = tlActivo;
                            this._Mostrar_Sellos(teSello, tlActivo);

                            if (llEjecutar) {
                                this._oDocVentaRef._Solo_Lectura_disabled = true;
                                this._oDocVentaRef._Save();
                                this._oDocVentaRef._Solo_Lectura_disabled = false;
                            }

                            this._AddOns_MarcaCancelar(TipoExecute.After, tlActivo);
                        }
                    break;
            }
        }

        /// <summary>
        /// This method is virtual, so a derived class can replace how the matching orders are
        /// presented.
        /// </summary>
        public virtual void _Show_Referencias_Cliente(ref DataTable tdtReferencias)
        {
            Seleccionar loForm = new Seleccionar();
            loForm._Titulo = "Otros pedidos cliente con la misma referencia";
            loForm._Boto_Aceptar = true;
            loForm._Width = 345;
            loForm._Height = 245;
            loForm._Texto_Aceptar = "Ver pedido";
            loForm._Texto_Cancelar = "Salir";
            loForm._ReadOnly = true;
            loForm._Solo_lectura = true;
            loForm._Redimensionable = false;
            loForm._DataTable = tdtReferencias;
            loForm._ShowDialog();

            if (DialogResult.OK == loForm.DialogResult)
            {
                if(loForm._DataRowSelect != null)
                {
                    String lcEmpresa = this._oDocVentaRef._Empresa;
                    // Columns 0 and 1 are NUMERO and LETRA, following the SELECT order in
                    // Consultar_Referencias_Cliente.
                    String lcNumero = loForm._DataRowSelect[0].ToString();
                    String lcLetra = loForm._DataRowSelect[1].ToString();

                    // The selected order is loaded only if the current document can be left, as
                    // decided by _Abandonar_Documento.
                    if (this._oDocVentaRef._Abandonar_Documento())
                    {
                        this._oDocVentaRef._Load(lcEmpresa, lcNumero, lcLetra);
                    }
                }
            }
        }

        /// <summary>
        /// Most fields are written straight to their backing fields, so no modification or lookup
        /// runs. _Traspasado and _Cancelado go through their setters, so the stamps update, and
        /// they also report through _Control_Modificado.
        /// </summary>
        public override Boolean _Load(DataRow tdrCab)
        {
            // A database null delivery date stays null here instead of being defaulted.
            this._dEntrega = System.DBNull.Value.Equals(tdrCab["entrega"]) ? null : Convert.ToDateTime(tdrCab["entrega"]);
            this._cNota = tdrCab["nota"].ToString();
            // _TraspasadoEjercicio is assigned before the _Traspasado setter shows its stamp.
            this._TraspasadoEjercicio = Convert.ToBoolean(tdrCab["traspejer"]);
            this._Traspasado = Convert.ToBoolean(tdrCab["traspasado"]);
            this._Cancelado = Convert.ToBoolean(tdrCab["cancelado"]);
            this._cRefercli = tdrCab["refercli"].ToString();
            this._dHora = Convert.ToDateTime(tdrCab["hora"]);
            this._lTraspasar_Central = Convert.ToBoolean(tdrCab["trasperp"]);


            // The base class loads its own columns after the order fields are set.
            return base._Load(tdrCab);
        }

        /// <summary>
        /// Defaults are today plus _lnDias for delivery and 1900-01-01 for the time. Traspasado and
        /// Cancelado are cleared through their setters so that the stamps are hidden.
        /// </summary>
        public override Boolean _DescargarDatos()
        {
            this._dEntrega = (DateTime?)DateTime.Today.AddDays(this._oDocVentaRef._lnDias);
            this._cNota = string.Empty;
            this._Traspasado = false;
            this._Cancelado = false;
            this._cRefercli = string.Empty;
            this._dHora = new DateTime(1900, 1, 1);
            this._lTraspasar_Central = false;

            return base._DescargarDatos();
        }

        /// <summary>
        /// Only delivery date, note and customer reference are copied. Time, the marking flags and
        /// _Traspasar_Central keep their current values.
        /// </summary>
        public override void _Clonar(object toCabecera)
        {
            // Any object that is not an obveVanCabPED throws InvalidCastException.
            base._Clonar((obveVanCabPED)toCabecera);
            // Definir los campos PEDIVE
            this._dEntrega = ((obveVanCabPED)toCabecera)._Entrega;
            // The reads go through the source's getters, and the writes go to this object's
            // fields, so nothing is reported as modified and no lookup runs.
            this._cNota = ((obveVanCabPED)toCabecera)._Nota;
            this._cRefercli = ((obveVanCabPED)toCabecera)._Refercli;
        }

    }
}
