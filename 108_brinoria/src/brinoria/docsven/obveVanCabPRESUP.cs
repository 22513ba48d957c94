/*
 * Holds the header of a quote-type sales document, adding a delivery date, note, time, production
 * flag, served and acceptance dates, a prospective customer code and three status stamps
 * (transferred, cancelled, accepted) to the base header. Most setters report a change to the
 * owning document through _Control_Modificado before storing the value. _Load fills these fields
 * from a DataRow and then calls the base, and _DescargarDatos resets them to defaults. Stamp
 * controls are created on demand on the owner's form and shown or hidden only while the owner's
 * _LinkForm is true. _Activar_Sello flips a stamp, runs add-on hooks and saves the document.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
namespace brinoria.docsven
{
	public class obveVanCabPRESUP : Docsven.obveVanCab, brinoria.interficies.IMarcaCancelado, brinoria.interficies.IMarcaAceptado
	{
		public obveVanCabPRESUP() : base()
		{
		} // Public Sub New()

		public obveVanCabPRESUP(object toParent) : base()
		{
			this._oDocVentaRef = toParent;
			// Assigned through the _Entrega setter rather than the field, so the check against
			// _Fecha and the change notification to the owner both run.
			_Entrega = DateTime.Today.AddDays(this._oDocVentaRef._lnDias);
		}//obveVanCabPRESUP(object toParent)

		#region DECLARACION DE VARIABLES
		protected internal brinoria.objetos.UserControls.ewSelloTraspasado _loSelloTraspasado;
		protected internal brinoria.objetos.UserControls.ewSelloCancelado _loSelloCancelado;
		protected internal brinoria.objetos.UserControls.ewSelloAceptado _loSelloAceptado;
		protected internal bool _lTraspasado;
		protected internal bool _lCancelado;
		protected internal bool _lFuturo;
		protected internal bool _lAceptado;
		/// <summary>
		/// The owner-aware constructor and _DescargarDatos replace this default with today plus the
		/// owner's _lnDias.
		/// </summary>
		protected internal System.DateTime? _dEntrega = DateTime.Today;
		protected internal System.DateTime? _dServido;
		protected internal System.DateTime? _dFechaAcep;
		protected internal int _nFuturoCliente = -1;
		/// <summary>
		/// Keeps the previous and current prospective customer code so that _Futuro_Cliente can
		/// tell whether a new value really differs.
		/// </summary>
		protected internal brinoria.ewbase.ewCampo _ewCampoFuturoCliente = new brinoria.ewbase.ewCampo();
		protected internal brinoria.cliente.FuturoCliente _oFuturo = new brinoria.cliente.FuturoCliente();
		protected internal string _cNota = string.Empty;
		protected internal string _dHora = string.Empty;
		protected internal bool _lProduccion;
		/// <summary>
		/// Guard shared by the _Fecha and _Entrega setters, so that each can adjust the delivery
		/// date without one setter re-entering the other's checks and prompts.
		/// </summary>
		private bool _lFlagControlFechas;
		#endregion

		#region PROPIEDADES PUBLICAS
		public override DateTime _Fecha
		{
			get 
            { 
                return base._Fecha; 
            }
			set
			{
				// The time part is dropped, so a value at 15:30 is stored as midnight of the same
				// day.
				var ldValorFecha = new System.DateTime(value.Year, value.Month, value.Day);

				base._Fecha = ldValorFecha;
				// When the guard is already set, only the date is stored and the delivery date is
				// left alone.
				if (_lFlagControlFechas) return;

				_lFlagControlFechas = true;
				
				// If the date passes the delivery date, the user is asked; Yes moves delivery to
				// the date and No leaves it earlier. Otherwise, including a null delivery,
				// delivery becomes the date plus _lnDias, e.g. with _lnDias 7 it lands one week
				// later. Both branches write _dEntrega directly, so no change notification or
				// delivery event is raised.
				if ((_Entrega != null) && (ldValorFecha > _Entrega))
				{
					if (_oDocVentaRef._MessageBox("La fecha del presupuesto es más grande que la fecha de entrega.\r\n¿Desea poner la fecha de entrega igual a la fecha del presupuesto?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.Yes)
					{
						_dEntrega = ldValorFecha;
					}
				}
				else
				{
					_dEntrega = ldValorFecha.AddDays(_oDocVentaRef._lnDias);
				}

				_lFlagControlFechas = false;
			}
		}

		public System.DateTime? _Entrega
		{
			get{ return _dEntrega;}
			set
			{
				// Returns silently while the _Fecha setter holds the guard, so the value passed in
				// is discarded.
				if (_lFlagControlFechas) return;

				_lFlagControlFechas = true;
				
				// A null delivery date is accepted as is; only a date earlier than _Fecha triggers
				// the prompt, and answering No keeps the old delivery date.
				if ((value != null) && (value < _Fecha))
				{
					if (_oDocVentaRef._MessageBox("La fecha de entrega es inferior a la fecha del presupuesto.\r\n¿Desea poner la fecha de entrega igual a la fecha del presupuesto?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.Yes)
					{
						_dEntrega = _Fecha;
                        // Runs after the assignment, so it compares _Fecha with the rejected
                        // value; since that value was earlier than _Fecha, this always reports a
                        // change.
                        _oDocVentaRef._Control_Modificado(_dEntrega != value);
                        _oDocVentaRef._Dispara_Event_Cab_Presup(CampsDocVentaCab.EntregaPedido, null);
                    }
				}
				else
				{
                    // The change is reported before storing so the comparison still sees the old
                    // value; the EntregaPedido event follows the store.
                    _oDocVentaRef._Control_Modificado(_dEntrega != value);
                    _dEntrega = value;
                    _oDocVentaRef._Dispara_Event_Cab_Presup(CampsDocVentaCab.EntregaPedido, null);
                }

				_lFlagControlFechas = false;
			}
		}

		public string _Nota
		{
			get{return _cNota;}
			set
			{
                _oDocVentaRef._Control_Modificado(_cNota != value);
                _cNota = value;
			}
		}
		#endregion

		#region PROPIEDADES SELLO TRASPASADO
		/// <summary>
		/// The stamp setters mark the document modified, store the flag and show or hide the stamp,
		/// but unlike _Activar_Sello they call no add-on hooks and do not save.
		/// </summary>
		public bool _Traspasado
		{
			get{return _lTraspasado;}
			set
			{
                _oDocVentaRef._Control_Modificado(!(_lTraspasado == value));
                _lTraspasado = value;
                _Mostrar_Sellos(brinoria.@global._TipoSello.Traspasado, value);
			}
		}
		#endregion

		#region PROPIEDADES SELLO CANCELADO
		public bool _Cancelado
		{
			get{return _lCancelado;}
			set
			{
                _oDocVentaRef._Control_Modificado(!(_lCancelado == value));
				_lCancelado = value;
				_Mostrar_Sellos(brinoria.@global._TipoSello.Cancelado, value);
			}
		}
		#endregion

		#region PROPIEDADES SELLO ACEPTADO
		public bool _Aceptado
		{
			get{return _lAceptado;}
			set
			{
                _oDocVentaRef._Control_Modificado(!(_lAceptado == value));
                _lAceptado = value;
				_Mostrar_Sellos(brinoria.@global._TipoSello.Aceptado, value);
			}
		}
		#endregion

		#region PROPIEDADES SELLO FUTURO
		/// <summary>
		/// Only the flag changes here; no stamp exists for it and no customer lookup runs.
		/// </summary>
		public bool _Futuro
		{
			get{return _lFuturo;}
			set
			{
                _oDocVentaRef._Control_Modificado(!(_lFuturo == value));
                _lFuturo = value;
			}
		}
		public brinoria.cliente.FuturoCliente _oFuturo_Cliente
		{
			get { return _oFuturo; }
			set { _oFuturo = value; }
		}

        public string _Futuro_Cliente
        {
            get
            {
                // A null current value is replaced by an empty string, so the getter never returns
                // null.
                if(_ewCampoFuturoCliente._NewVal == null)
                {
                    _ewCampoFuturoCliente._NewVal = "";
                }

                return Convert.ToString(_ewCampoFuturoCliente._NewVal);
            }
            set
            {
                if (_ewCampoFuturoCliente._NewVal == null)
                {
                    _ewCampoFuturoCliente._NewVal = string.Empty;
                }

                // The current value moves to the old slot before the trimmed new one is stored, so
                // _Changed compares the previous code with the new one. The value must not be
                // null, because it is trimmed.
                _ewCampoFuturoCliente._OldVal = _ewCampoFuturoCliente._NewVal;
                _ewCampoFuturoCliente._NewVal = value.Trim();

                if (_ewCampoFuturoCliente._Changed())
                {
                    _oFuturo._Codigo = value.Trim();
                    // A nonblank code without a matching record returns here, leaving the new code
                    // stored in the field and in _oFuturo but _lFuturo unchanged. A blank code
                    // falls through, and _lFuturo is taken from _Existe_Registro for that blank
                    // code.
                    if (!string.IsNullOrWhiteSpace(value) && _oFuturo._Existe_Registro() == false)
                    {
                        return;
                    }
                    else
                    {
                        _lFuturo = _oFuturo._Existe_Registro();
                        if (_lFuturo)
                        {
                            // The code is written to both slots of the base customer field, so
                            // that field shows no pending change.
                            _ewCampoCliente._OldVal = _ewCampoCliente._NewVal = value.Trim();
                            // The prospective customer change process runs only for a nonblank
                            // code, while the add-on after-hook and the form refresh run whenever
                            // a record exists.
                            if (!string.IsNullOrWhiteSpace(_ewCampoFuturoCliente._NewVal.ToString()))
                            {
                                _oDocVentaRef._Proceso_Cambio_Cliente_Potencial();
                            }
                            _oDocVentaRef._Addons_CodigoCambiado(brinoria.interficies.TipoExecute.After, CampsDocVentaCab.ClientePotencial, _ewCampoFuturoCliente);
                            _oDocVentaRef._Refrescar_Form();
                        }
                    }
                }
            }
        }
        #endregion

        public string _Hora
		{
			get{ return _dHora; }
			set
			{
                _oDocVentaRef._Control_Modificado(_dHora != value);
                _dHora = value;
			}
		}

		public bool _Produccion
		{
			get {return _lProduccion;}
			set
			{
                _oDocVentaRef._Control_Modificado(!(_lProduccion == value));
				_lProduccion = value;
			}
		}

		public DateTime? _Servido
		{
			get{return _dServido;}
			set
			{
                _oDocVentaRef._Control_Modificado(_dServido != value);
                _dServido = value;
			}
		}

		public System.DateTime? _FechaAcep
		{
			get{return _dFechaAcep;}
			set
			{
                _oDocVentaRef._Control_Modificado(_dFechaAcep != value);
                _dFechaAcep = value;
			}
		}

		/// <summary>
		/// Reapplies all three stamps from the stored flags, only when the document is linked to a
		/// form.
		/// </summary>
		protected internal override void _Mostrar_Sellos()
		{
			base._Mostrar_Sellos(); 
			if (_oDocVentaRef._LinkForm)
			{
				_Mostrar_Sellos(brinoria.@global._TipoSello.Traspasado, _lTraspasado);
				_Mostrar_Sellos(brinoria.@global._TipoSello.Cancelado, _lCancelado);
				_Mostrar_Sellos(brinoria.@global._TipoSello.Aceptado, _lAceptado);
			} // if(_oDocVentaRef._LinkForm)
		} //protected internal override void _Mostrar_Sellos()

		/// <summary>
		/// A missing stamp control is created by _Cargar_Sellos before its visibility is set.
		/// </summary>
		protected internal override void _Mostrar_Sellos(brinoria.@global._TipoSello teSello, bool tlActivo)
		{
			base._Mostrar_Sellos(teSello, tlActivo);
			if (_oDocVentaRef._LinkForm)
			{
				switch (teSello)
				{
					case brinoria.@global._TipoSello.Traspasado:
						if (_loSelloTraspasado == null)
						{
							_Cargar_Sellos();
						} // if (_loSelloTraspasado == null)
						// The transferred stamp stays hidden while _lTraspasadoEjercicio is true,
						// even when tlActivo is true.
						_loSelloTraspasado.Visible = (tlActivo && !_lTraspasadoEjercicio);
						break;
					case brinoria.@global._TipoSello.Cancelado:
						if (_loSelloCancelado == null)
						{
							_Cargar_Sellos();
						} // if (_loSelloCancelado == null)
						_loSelloCancelado.Visible = (tlActivo);
						break;
					case brinoria.@global._TipoSello.Aceptado:
						if (_loSelloAceptado == null)
						{
							_Cargar_Sellos();
						} // if (_loSelloAceptado == null)
						_loSelloAceptado.Visible = (tlActivo);
						break;
				}
			} // if (_oDocVentaRef._LinkForm)
		} //	protected internal override void _Mostrar_Sellos(brinoria.@global._TipoSello teSello, bool tlActivo)

		/// <summary>
		/// Each stamp is created, named and added hidden to the owner's form when null or disposed.
		/// It is then found by name on the form, brought to front and positioned against
		/// "gridArtDocVenta". With tlForzar, live controls are not recreated but are raised and
		/// repositioned again. The non-short-circuit | gives the same result as || here.
		/// </summary>
		public override void _Cargar_Sellos(bool tlForzar = false)
		{
			base._Cargar_Sellos(tlForzar);
			if (_loSelloTraspasado == null | tlForzar)
			{
				if (_loSelloTraspasado == null || _loSelloTraspasado.IsDisposed)
				{
					_loSelloTraspasado = new brinoria.objetos.UserControls.ewSelloTraspasado();
					// Only the transferred stamp receives a reference to the document.
					_loSelloTraspasado._Documento = _oDocVentaRef;
					_loSelloTraspasado.Visible = false;
					_loSelloTraspasado.Name = "sello_traspasado";
					_oDocVentaRef._oForm.Controls.Add(_loSelloTraspasado);
				} // if (_loSelloTraspasado == null || _loSelloTraspasado.IsDisposed)
				System.Windows.Forms.Control loSelloTraspasadoForm = _oDocVentaRef._oForm.Controls["sello_traspasado"];
				loSelloTraspasadoForm.BringToFront();
				_Posicion_Objeto_Documento("gridArtDocVenta", _loSelloTraspasado, null);
			} // if(_loSelloTraspasado == null || tlForzar)

			if (_loSelloCancelado == null | tlForzar)
			{
				if (_loSelloCancelado == null || _loSelloCancelado.IsDisposed)
				{
					_loSelloCancelado = new brinoria.objetos.UserControls.ewSelloCancelado();
					_loSelloCancelado.Visible = false;
					_loSelloCancelado.Name = "sello_cancelado";
					_oDocVentaRef._oForm.Controls.Add(_loSelloCancelado);
				} // if (_loSelloCancelado == null || _loSelloCancelado.IsDisposed)
				System.Windows.Forms.Control loSelloCanceladoForm = _oDocVentaRef._oForm.Controls["sello_cancelado"];
				loSelloCanceladoForm.BringToFront();
				// The cancelled stamp, and later the accepted one, are positioned using the
				// transferred stamp as the third argument.
				_Posicion_Objeto_Documento("gridArtDocVenta", _loSelloCancelado, _loSelloTraspasado);
			} // if(_loSelloCancelado == null || tlForzar)

			if (_loSelloAceptado == null | tlForzar)
			{

				if (_loSelloAceptado == null || _loSelloAceptado.IsDisposed)
				{
					_loSelloAceptado = new brinoria.objetos.UserControls.ewSelloAceptado();
					_loSelloAceptado.Visible = false;
					_loSelloAceptado.Name = "sello_aceptado";
					_oDocVentaRef._oForm.Controls.Add(_loSelloAceptado);
				} // if (_loSelloAceptado == null || _loSelloAceptado.IsDisposed)
				System.Windows.Forms.Control loSelloAceptadoForm = _oDocVentaRef._oForm.Controls["sello_aceptado"];
				loSelloAceptadoForm.BringToFront();
				_Posicion_Objeto_Documento("gridArtDocVenta", _loSelloAceptado, _loSelloTraspasado);
				if(_loSelloTraspEjer != null)
				{
					// The stamp held in _loSelloTraspEjer is positioned relative to the accepted
					// stamp, and only when it already exists.
					_Posicion_Objeto_Documento("gridArtDocVenta", _loSelloTraspEjer, _loSelloAceptado);
				}				
			} // if(_loSelloAceptado == null || tlForzar)

		} // Public Sub _Cargar_Sellos()

		public override bool _Load(DataRow tdrCab)
		{
			// A database null delivery is loaded as null rather than as a computed default.
			if(System.DBNull.Value.Equals(tdrCab["entrega"]) == false)
			{
				_dEntrega = Convert.ToDateTime(tdrCab["entrega"]);
			}
			else
			{
				_dEntrega = null;
			}
			_cNota = tdrCab["nota"].ToString();
			// Set before _Traspasado, whose setter shows the stamp using _lTraspasadoEjercicio.
			_TraspasadoEjercicio = Convert.ToBoolean(tdrCab["traspejer"]);
			// The stamp flags load through their setters, so _Control_Modificado is called and the
			// stamps are shown. The other fields are written directly.
			_Traspasado = Convert.ToBoolean(tdrCab["traspasado"]);
			_Cancelado = Convert.ToBoolean(tdrCab["cancelado"]);
			_dHora = tdrCab["hora"].ToString();
			_lFuturo = Convert.ToBoolean(tdrCab["futuro"]);
			// When the row is a prospective customer, its "cliente" column holds that code and is
			// copied into both slots so no change is pending; otherwise _oFuturo keeps its
			// previous object.
			if (_lFuturo == true)
            {
                _oFuturo = new brinoria.cliente.FuturoCliente(tdrCab["cliente"].ToString().Trim());
                _ewCampoFuturoCliente._NewVal = _ewCampoFuturoCliente._OldVal = tdrCab["cliente"].ToString().Trim();
            }
			_Aceptado = Convert.ToBoolean(tdrCab["aceptado"]);
			_lProduccion = Convert.ToBoolean(tdrCab["produccion"]);
			// A value is loaded only when the column's runtime type is DateTime, so a database
			// null leaves the previous value in place.
			if(tdrCab["servido"].GetType().ToString().Trim().ToLower() == "system.datetime")
			{
				_dServido = Convert.ToDateTime(tdrCab["servido"]);
			}
			if(tdrCab["fechaacep"].GetType().ToString().Trim().ToLower() == "system.datetime")
			{
				_dFechaAcep = Convert.ToDateTime(tdrCab["fechaacep"]);
			}
			// The base loads its own fields last and supplies the return value.
			return base._Load(tdrCab);
		}//public override bool _Load(DataRow tdrCab)

		public override bool _DescargarDatos()
		{
			_dEntrega = DateTime.Today.AddDays(_oDocVentaRef._lnDias);
			_cNota = string.Empty;
			_Traspasado = false;
			_Cancelado = false;
			_dHora = string.Empty;
			_Aceptado = false;
			_lProduccion= false;
			// Served and acceptance dates are reset to a fixed early DateTime rather than to null.
			_dServido = new DateTime(1900,1,1);
			_dFechaAcep = new DateTime(1900,1,1);
			_lFuturo = false;
			_nFuturoCliente = -1;
            _oFuturo_Cliente._Codigo = string.Empty;
            _ewCampoFuturoCliente._NewVal = _ewCampoFuturoCliente._OldVal = string.Empty;

            // The base reset runs after the fields here are cleared, and a fresh Cliente is
            // assigned after it.
            bool Res = base._DescargarDatos();

            _oCliente = new brinoria.cliente.Cliente();

            return Res;
        }

        public override void _Activar_Sello(brinoria.@global._TipoSello teSello, bool tlActivo)
		{
            // Stays true for Aceptado and for any other stamp type, so those cases always reach
            // the save.
            bool continuar = true;
            switch (teSello)
            {
                case brinoria.@global._TipoSello.Traspasado:
                    // The assignment stores the Before hook result; when the hook returns false
                    // nothing changes and nothing is saved. The flag field is written directly, so
                    // _Control_Modificado is not called for it.
                    if (continuar = _AddOns_MarcaTraspasar(brinoria.interficies.TipoExecute.Before, tlActivo))
                    {
                        _lTraspasado = tlActivo;
                        _Mostrar_Sellos(teSello, tlActivo);
                        _AddOns_MarcaTraspasar(brinoria.interficies.TipoExecute.After, tlActivo);
                    }
                    break;
                case brinoria.@global._TipoSello.Cancelado:
                    if (continuar = _AddOns_MarcaCancelar(brinoria.interficies.TipoExecute.Before, tlActivo))
                    {
                        _lCancelado = tlActivo;
                        _Mostrar_Sellos(teSello, tlActivo);
                        _AddOns_MarcaCancelar(brinoria.interficies.TipoExecute.After, tlActivo);
                    }
                    break;
                case brinoria.@global._TipoSello.Aceptado:
                    // Accepted runs no add-on hooks; the acceptance date is set through its
                    // property, becoming today when accepted and null when not.
                    _lAceptado = tlActivo;
                    if (_lAceptado)
                    {
						_FechaAcep = DateTime.Now.Date;
					}
					else
					{
						_FechaAcep = null;
					}
					_Mostrar_Sellos(teSello, tlActivo);
                    break;
            }

            if (continuar)
            {
                // Read-only handling is turned off only for the duration of the save and turned
                // back on afterwards.
                _oDocVentaRef._Solo_Lectura_disabled = true;

                _oDocVentaRef._Save();

                _oDocVentaRef._Solo_Lectura_disabled = false;
            }
		}//public override void _Activar_Sello(brinoria.@global._TipoSello teSello, bool tlActivo)

		public override bool _AplicarPuntoVerdeCliente()
		{
            var wc_emppais = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_emppais"));
            var llPV = _oDocVentaRef._llPVerde;
            // Returns false unless either green-point flag is set on the owner.
            if (llPV || _oDocVentaRef._llPVerdeInf)
            {
                if (_Futuro == true)
                {
                    // For a prospective customer the result is true when its country matches the
                    // company country read from wc_emppais or is blank, and false when there is no
                    // prospective customer object.
                    return _oFuturo_Cliente != null && (_oFuturo_Cliente._Pais == wc_emppais || string.IsNullOrWhiteSpace(_oFuturo_Cliente._Pais));
                }
                else
                {
                    return base._AplicarPuntoVerdeCliente();
                }
            }
            return false;
		}

		public override void _Clonar(dynamic toCabecera)
		{
			// The cast throws InvalidCastException when the argument is not of this type. Delivery
			// date and note are then copied into the fields directly, which skips the setter
			// prompts and change notifications.
			base._Clonar((obveVanCabPRESUP)toCabecera);
            this._dEntrega = toCabecera._Entrega;
			this._cNota = toCabecera._Nota;
        }
	} //	public class obveVanCabPRESUP : obveVanCab, IMarcaCancelado, IMarcaAceptado
} //namespace brinoria.docsven
