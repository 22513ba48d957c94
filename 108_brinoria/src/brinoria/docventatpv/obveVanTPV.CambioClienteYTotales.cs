/*
 * Adds point-of-sale rules to a sales delivery note document: currency and customer changes,
 * totalling with loyalty points, validation before saving or leaving, and a few helpers. Each
 * override calls its base implementation and then applies its own checks, which can turn a true
 * (allowed) result into false, usually after showing a message. Totalling with recalculation
 * passes the header's old points to the customer before the base recomputes them and the new
 * points afterwards. Leaving an unpaid ticket either parks it or asks for confirmation before the
 * base abandon runs. A private helper builds a stock regularization note that mirrors the document
 * lines with negated quantities.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using brinoria.db;
using brinoria.cliente;
using brinoria.tpv;
using brinoria.perfiles.Forms;
using brinoria.functions;
using static brinoria.docsven.Docsven;
using brinoria.interficies;
using velnetor;
using eTipoDocumento = brinoria.docsven.eTipoDocumento;
using _TipoSello = brinoria.global._TipoSello;
using EW_GLOBAL = brinoria.global.EW_GLOBAL;

#pragma warning disable CS1591, CS0108
namespace brinoria.docventatpv
{
    #region " Clases brinoria.docventatpv "
	
	#region " Clase obveVanTPV "
	public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>,

		IDocumentoImprimible
        , ISageReportsFilterProvider
        , ISageReportsDataProvider
        , IDocumentoImprimibleVFP
        , IMarcaImpreso
        , IDocumentoMarcas
    {
        #region " Métodos públicos "

        /// <summary>
        /// A true result means the change is allowed. The base check runs first, and the two local
        /// checks only refuse a currency other than the company one, with the reason returned in
        /// lcMensaje.
        /// </summary>
        protected internal override bool _CambioDivisa(string tcNewDivisa, out string lcMensaje)
        {
            bool lError = base._CambioDivisa(tcNewDivisa, out lcMensaje);

            // Example: with Recc marked, a company currency of EUR and a new currency of USD, the
            // result is false with the Recc message. Switching back to EUR is still allowed.
            if (lError && _Cabecera._Recc && tcNewDivisa != EW_GLOBAL._Moneda._Codigo)
            {
                lcMensaje = "No se puede modificar la divisa ya que el documento tiene marcada la casilla de criterio de caja (Recc).";
                lError = false;
            }
            // This check is skipped once the Recc check has failed, so only one message is
            // reported.
            if (lError && !string.IsNullOrWhiteSpace(_Cabecera._Mandato) && tcNewDivisa != EW_GLOBAL._Moneda._Codigo)
            {
                lcMensaje = "No se puede modificar la divisa porque tiene mandatos asignados, para poder asignar una divisa diferente" +
                    " a la de la empresa en el documento se debe desasignar el mandato previamente.";
                lError = false;
            }
            return lError;
        }

        /// <summary>
        /// Left empty so that a customer change loads no document tariff at this level.
        /// </summary>
        public override void _Proceso_Cambio_Cliente_Cargar_Tarifa_Documento()
        {
        }

        public override bool _Procesos_Cambio_Cliente(Cliente toClienteAnterior, Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0)
        {
            bool lError = false;

            // The header's before-hook can cancel the change before the base process runs at all.
            if (!_Cabecera._ProcesosCambioClienteBefore(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios))
            {
                return false;
            }

            lError = base._Procesos_Cambio_Cliente(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios);

            // If the after-hook fails, the result is false even when the base succeeded; otherwise
            // the base result is returned.
            if (!_Cabecera._ProcesosCambioClienteAfter(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios))
            {
                return false;
            }

            return lError;
        }

        /// <summary>
        /// Crea un albarán de regularización de stock invertido por traspaso de albarán a ticket
        /// </summary>
        /// <param name="tcNumTiquet">Número del ticket de venta</param>
        private string CrearAlbaranRegulari(string tcNumTiquet)
        {
            // Stays empty, and is returned as such, when the note cannot be saved.
            string lcNumero = "";
            StockAlbRegulari loStockRegulari = new StockAlbRegulari();
            loStockRegulari._New();
            loStockRegulari._Almacen = _Cabecera._Almacen;
            loStockRegulari._Numero = loStockRegulari._Obten_Nuevo_Numero();
            loStockRegulari._Fecha = System.DateTime.Now;
            // The letter prefix appears only when one exists. Example: letter "A" and number "123"
            // give "A - 123".
            loStockRegulari._Observaciones = "Alb.Reg. AUTOMÁTICO por traspaso albarán " +
                (!string.IsNullOrWhiteSpace(_Letra) ? _Letra.Trim() + " - " : "") + _Numero.Trim() + " de fecha " + _Fecha.ToShortDateString()
                + " a ticket de venta nº " + tcNumTiquet.Trim();

            // The operator is filled only when wl_operari is set: first from the cash register's
            // operario field, then from the first row of CODIGOS, and finally "01" when that table
            // is empty.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
            {
                string lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

                if (!string.IsNullOrWhiteSpace(lcCajaTPV))
                {
                    CajaVenta loCaja = new CajaVenta(lcCajaTPV);
                    loStockRegulari._Operario = Convert.ToString(loCaja._Campo("operario"));
                }

                if (string.IsNullOrWhiteSpace(loStockRegulari._Operario))
                {
                    DataTable loOperarios = new DataTable();
                    // The query has no filter, so the first row returned decides the operator.
                    DB.SQLExec(" Select operario From " + DB.SQLDatabase("GESTION", "CODIGOS"), ref loOperarios);

                    if (loOperarios.Rows.Count > 0)
                    {
                        loStockRegulari._Operario = loOperarios.Rows[0].ItemArray[0].ToString();
                    }
                    else
                    {
                        loStockRegulari._Operario = "01";
                    }

                    FUNCTIONS._DisposeDatatable(ref loOperarios);
                }
            }


            // Lines with no VAT type or zero units are skipped. Each remaining line is added with
            // its units negated and the fixed 0.1M values.
            foreach (obveVanLinTPV loTpvLin in _Lineas)
            {
                if (string.IsNullOrWhiteSpace(loTpvLin._TipoIva) || loTpvLin._Unidades == 0)
                {
                    continue;
                }

                StockAlbRegulari.ArticuloStockAlbRegulari loArticulo = new StockAlbRegulari.ArticuloStockAlbRegulari(loStockRegulari);
                loArticulo._Add(loTpvLin._Articulo, loTpvLin._Unidades * -1, loTpvLin._Talla, loTpvLin._Color, 0.1M, 0.1M);
                loArticulo._Establecer_Propiedades_AlbRegulari(loTpvLin._Articulo, loTpvLin._Talla, loTpvLin._Color,
                    loTpvLin._Unidades * -1, 0.1M, true);
                loArticulo._NombreArticulo = loTpvLin._Definicion;

                // Boxes and weight are copied only when nonzero, negated as well. Example: 3 boxes
                // become -3.
                if (loTpvLin._Cajas != 0)
                {
                    loArticulo._Cajas = loTpvLin._Cajas * -1;
                }

                if (loTpvLin._Peso != 0)
                {
                    loArticulo._Peso = loTpvLin._Peso * -1;
                }

                loStockRegulari._AddLinea(loArticulo);
            }

            // The number is returned only after a successful save.
            if (loStockRegulari._Save())
            {
                lcNumero = loStockRegulari._Numero;
            }

            return lcNumero;
        }

        /// <summary>
        /// Returns false and leaves the header untouched when wl_facturaser is set, there is no
        /// header, or there are no lines.
        /// </summary>
        internal bool _Evaluar_Facturable()
        {
            bool lResu = false;

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser"))
                && _Cabecera != null && _Lineas != null && _Lineas.Count > 0)
            {
                // True only if every line is billable. Example: three lines, one of them not
                // billable, give false, and that value is stored in the header.
                lResu = !_Lineas.Any(loEle => loEle._LineaFacturable == false);

                _Cabecera._Facturable = lResu;

                // Traces only while a debugger is attached.
                Trace.WriteLineIf(Debugger.IsAttached, "Evaluar_Facturable => " + lResu.ToString());
            }
            return lResu;
        }

        /// <summary>
        /// Always reports the document as not fully transferred.
        /// </summary>
        public override bool _Documento_Traspasado_Totalmente()
        {
            return false;
        }

        public override void _DescargarDatos()
        {
            // After the base unload, resets the deletion permission, the giros lists, the invoiced
            // flag and both invoice totals, and clears the Cobrado stamp when a header exists.
            base._DescargarDatos();
        
            _lPermitirBorrarDocumento = false;
			_Cabecera._blGiros.Clear();
			_Cabecera._blGirosPrc.Clear();

			_lAlbaranFacturado = false;

			_nTotalFactura = 0;
			_nTotalFacturaDivisaBase = 0;

			if (_oCabecera != null)
			{
                _oCabecera._Activar_Sello(_TipoSello.Cobrado, false);
			}
		}
		
		public System.Data.DataTable _Albaranes_Factura(string tcFactura, string tcLetra = "")
		{
			// Returns the letra and numero of the current company's sales delivery notes whose
			// left-trimmed invoice equals the number built below.
			System.Data.DataTable loDatas = new System.Data.DataTable();

			string lcFactura = tcFactura.Trim();
			string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

			// Numbers starting with T or V are used trimmed, as are all numbers unless both series
			// flags are set. Otherwise the letter is prefixed and the number is left-padded with
			// spaces to a total width of 10. Example: letter "A" and invoice "25" give lnLargo 9
			// and "A" plus seven spaces plus "25". A number longer than lnLargo is left as is.
			if (!lcFactura.StartsWith("T") &&  !lcFactura.StartsWith("V") && _llFactSer && _llSerFact)
			{
				int lnLargo = 10 - tcLetra.Trim().Length;

				if (tcFactura.Trim().Length <= lnLargo)
				{
					lcFactura = tcLetra.Trim() + tcFactura.Trim().PadLeft(lnLargo);
				}
			}
			
			DB.SQLExec("Select letra, numero From " + DB.SQLDatabase("gestion","c_albven")
					+ " where empresa=" + DB.SQLString(lcEmpresa) + " and LTRIM(factura) = " + DB.SQLString(lcFactura), ref loDatas);

			return loDatas;
		}
		
        public override bool _Permitir_Cambio_Cliente(Cliente toCliAnterior, Cliente toClienteNuevo, bool tlRiesgo = false)
        {
			bool lError = false;

            // The local checks only run when the base allows the change.
            lError = base._Permitir_Cambio_Cliente(toCliAnterior, toClienteNuevo, tlRiesgo);

            if (lError)
            {
                // A document that already has an invoice refuses the change without a message.
                if (!string.IsNullOrWhiteSpace(_oCabecera._Factura))
                {
                    return false;
                }

                // Document type 1 accepts only cash customers and warns otherwise.
                if (this._oCabecera._Tipo_Doc == 1 && !toClienteNuevo._Es_Contado())
                {
                    _MessageBox("Este no es un cliente al contado\nEn los tickets solo se pueden introducir clientes al contado."
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

			return lError;
        }
		
		/// <summary>
		/// Asigna el cliente de facturacion al documento cargando sus caracteristicas.
		/// </summary>
		/// <param name="tcClienteFra">Código del cliente a facturar</param>
        public void _AsignarClienteFactura(string tcClienteFra)
        {
            // No-op for the same customer code, which also skips the save and refresh below.
            if (_oCabecera._CliFinal == tcClienteFra)
            {
                return;
            }

            _oCabecera._CliFinal = tcClienteFra;

            using (Cliente loCli = new Cliente(tcClienteFra))
            {
                // A customer without a payment method passes all of its change-customer
                // characteristics to the header. Otherwise the billing information is
                // reinitialised and only the payment method is copied.
                if (string.IsNullOrWhiteSpace(loCli._FormaPago))
                {
                    _Cabecera._CaracteristicasCambioCliente(loCli);
                }
                else
                {
                    _oCabecera._InicializarInformacionFacturacion();
                    _oCabecera._FormaPago = loCli._FormaPago;
                }
            }

            // The header is saved and the form refreshed after every effective change.
            _Save_Capsalera();
            _Refrescar_Form();
        }

        public override void _Totalizar(bool llRecalcular = true)
        {
            // Example: the header holds 12 points and recalculation yields 15. The customer update
            // is called with (0, 12) before the base totalling and with (15, 0) after it. Points
            // and cost are zeroed so the base recomputes them from scratch.
            if (llRecalcular)
            {
                if (_Cabecera._llPuntos)
                {
                    _Cabecera._oCliente._Actualizar_Puntos(0, _Cabecera._Puntos);
                }

                _Cabecera._Puntos = 0;
                _Cabecera._Coste = 0;
            }

			base._Totalizar(llRecalcular);
						
			if (_Cabecera._llPuntos && llRecalcular)
			{
				_Cabecera._oCliente._Actualizar_Puntos(_Cabecera._Puntos, 0);
			}

            // The flag is cleared before evaluation, so each time it is set, billability is
            // evaluated only once.
            if (_lSeries && _Validar_Facturable)
            {
                _Validar_Facturable = false;
                _Evaluar_Facturable();
            }
        }

        /// <summary>
        /// Delegates to the base parameterless overload.
        /// </summary>
        public override void _Totalizar()
        {
            base._Totalizar();
        }

        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
			bool lError;

            // Marks the document as leaving for the duration. The flag is reset on the cancel path
            // and after the base abandon.
            _SaliendoDelDocumento = true;
            bool lBackOffice = false;

            if (_LinkForm)
            {
                frmGestionPerfil loGestionPerfil = (frmGestionPerfil)_oForm;

                // Back-office means a linked form on the "albaven" screen with the S50 profile;
                // that case skips the ticket prompt.
                lBackOffice = (loGestionPerfil._Pantalla == "albaven")
                              && loGestionPerfil._PerfilS50;
            }

            // For an unpaid, non-empty, editable and unparked ticket, a user with special option
            // "0088" has it parked automatically. Other users are asked, and a No answer cancels
            // leaving.
            if (!lBackOffice && _TipoDocumento == eTipoDocumento.Ticket && string.IsNullOrWhiteSpace(_Cabecera._Factura) && !_Documento_Vacio()
                && !_Solo_Lectura && !_Cabecera._Aparcado)
            {
                if (_oUsuario._Opcesp("0088"))
                {
                    _Cabecera._Aparcado = true;
                }
                else if (_MessageBox("¿Está seguro de dejar el ticket a crédito?", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                {
                    _SaliendoDelDocumento = false;
                    return false;
                }
            }

            // A type 3 document with a number but no invoice becomes type 2 before the base
            // abandon.
            if (_Cabecera._Tipo_Doc == 3 && string.IsNullOrWhiteSpace(_Cabecera._Factura) && !string.IsNullOrWhiteSpace(_Numero))
            {
                _Cabecera._Tipo_Doc = 2;
            }

			lError = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

            _SaliendoDelDocumento = false;

            return lError;
        }

		public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
			bool lError = base._Es_Valido(tlAbandonaDocumento);
			
			// The extra checks run only when the base validation passed and the document is
			// editable, numbered, has a customer and is not empty. Each failed check shows a
			// warning and returns false.
			if (lError && !_Solo_Lectura && !string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(_Cabecera._Cliente) && !_Documento_Vacio())
			{
                if (_lValfpag && string.IsNullOrWhiteSpace(_Cabecera._FormaPago) 
                    && _TipoDocumento != eTipoDocumento.Ticket)
                {
                    _MessageBox("No se ha entrado forma de pago.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

				if (string.IsNullOrWhiteSpace(_Cabecera._Almacen))
				{
					_MessageBox("No se ha entrado el almacen.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				if (string.IsNullOrWhiteSpace(_Cabecera._Vendedor))
				{
					_MessageBox("No se ha entrado el vendedor.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

                // Without a linked form, the operator is required only when _lOperario is set.
                bool lvalOperarioValido = _lOperario;

                // Cuanto el usuario no tenga seleccionado el perfil S50 se debe validar el campo de capsalera _Cabecera._Operario
                // y obligar a introducir un valor si procede
                if (_LinkForm && !_lOperario)
                {
                    frmGestionPerfil loGestionPerfil = (frmGestionPerfil)_oForm;
                    lvalOperarioValido = loGestionPerfil._Pantalla == "albatpv" && !loGestionPerfil._PerfilS50;
                }

                // No operator is required once an invoice is assigned.
                if (lvalOperarioValido && string.IsNullOrWhiteSpace(_Cabecera._Operario) && string.IsNullOrWhiteSpace(_Cabecera._Factura))
				{
					_MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				// For type 1, a date before the period start only shows a reminder. A date after
				// the period end asks for confirmation, and any answer but Yes fails validation.
				if (_Cabecera._Tipo_Doc == 1)
				{
					DateTime ldFecha = _Cabecera._Fecha;
					if (ldFecha < Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")))
					{
						_MessageBox("Recuerde!" + Environment.NewLine + "Está modificando un ticket del ejercicio anterior.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else if (ldFecha > Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) {
                       if (_MessageBox("La fecha del ticket es posterior al final del ejercicio actual." + Environment.NewLine + "¿Está seguro de continuar?",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) != DialogResult.Yes) {
                            return false;
                        }                        
					}
				}

                // The final result is whatever the date validation returns.
                lError = _Validar_Fecha(1, _LinkForm);
			}
			
			return lError;
        }
        #endregion
	}	
	#endregion

	#endregion

}
