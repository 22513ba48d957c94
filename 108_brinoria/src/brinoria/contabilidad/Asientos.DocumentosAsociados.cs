using log4net;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using Sage.FileDialog;
using brinoria.interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
	// Clase para trabajar con los asientos en menu y en el resto del sistema.
	public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
	{
		#region M É T O D O S


		// Revisa si la fecha en las líneas de IVA son iguales a la proporcionada y si no cambia esas líneas para que sean iguales a la fecha de la factura.
		protected internal void _RevisionFechaFactura(DateTime tdFecha, string tcFactura, bool tlFechaOperacion = false, int tnLinea = 0)
		{
			// Sales entries match the customer output VAT type and every other entry type matches
			// the supplier input VAT type. The operation-date branch below also uses this value,
			// so it must be set before the branch.
			eTipoCuenta leTipo = _eTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado;

			// When tlFechaOperacion is false the invoice date is aligned on VAT, retention, exempt
			// and EOS data; when true only the operation date is aligned, and retention lines are
			// left alone. The line numbered tnLinea is skipped so the line that started the change
			// keeps its own value; the default 0 skips only a line numbered 0.
			if (!tlFechaOperacion)
			{
				// Revisamos las líneas de IVA
				_Lineas.Where(lin => lin._EsIva && lin._DatosIva != null
				&& lin._DatosIva._Factura == tcFactura && lin._DatosIva._eTipoIVA == leTipo && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && lin._Linea != tnLinea
				&& lin._DatosIva._Fecha != tdFecha).ToList().ForEach(lin => lin._DatosIva._Fecha = tdFecha);

				// Lo mismo para las de retenciones si es una factura.
				leTipo = _eTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? eTipoCuenta.RetencionSoportada : eTipoCuenta.RetencionRepercutida;
				// leTipo is reassigned here to the retention type, so the VAT pass above must run
				// first. EOS data is compared after Trim, but VAT, retention and exempt lines
				// compare the invoice number exactly.
				_Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && lin._Linea != tnLinea
				&& lin._DatosRetencion._Factura == tcFactura && lin._DatosRetencion._eTipoRet == leTipo
				&& lin._DatosRetencion._Fecha != tdFecha).ToList().ForEach(lin => lin._DatosRetencion._Fecha = tdFecha);

				// Líneas IVA exento
				_Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._Linea != tnLinea
				&& lin._DatosIvaExento._Factura == tcFactura
				&& lin._DatosIvaExento._Fecha != tdFecha).ToList().ForEach(lin => lin._DatosIvaExento._Fecha = tdFecha);

				// Ahora el EOS si existe, Estos nunca tiene linea.
				_DatosEOS.Where(lin => lin._Factura.Trim() == tcFactura.Trim() && lin._Fecha != tdFecha).ToList().ForEach(lin => lin._Fecha = tdFecha);
			}
			else
			{
				// Estamos revisando la fecha de operación ya que tlFechaOperacion == true.
				// Revisamos las líneas de IVA.
				_Lineas.Where(lin => lin._EsIva && lin._DatosIva != null
				&& lin._DatosIva._Factura == tcFactura && lin._DatosIva._eTipoIVA == leTipo && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
				&& lin._Linea != tnLinea && lin._DatosIva._FechaOper != tdFecha).ToList().ForEach(lin => lin._DatosIva._FechaOper = tdFecha);

				// Ahora la fecha de operación de las líneas de IVA exento
				_Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._Linea != tnLinea
				&& lin._DatosIvaExento._Factura == tcFactura
				&& lin._DatosIvaExento._FechaOper != tdFecha).ToList().ForEach(lin => lin._DatosIvaExento._FechaOper = tdFecha);

				// Para las líneas de EOS.
				_DatosEOS.Where(lin => lin._Factura.Trim() == tcFactura.Trim() && lin._FechaOper != tdFecha).ToList().ForEach(lin => lin._FechaOper = tdFecha);
			}
		}

		// Comprueba si el asiento está asociado a una factura.
		protected internal bool ExisteFacturaCompraVenta(bool tlPresentarMensaje = false, bool tlAsiento = true, string tcFactura = "", string tcCuenta = "", bool tlForzarComprobacion = false)
		{
			bool lreturn = false;
			// Only type "0" entries are checked; every other type returns false without a lookup.
			if (_Tipo == "0")
			{
				// Revisar Para F4. Entrada a modo botón, no revisa la existencia de alb venta y cómpra.
				if (_lEsTipoEntradaAsientosNegocio | _lValidaciones | tlForzarComprobacion)
				{
					// si no nos han pasado factura o cuenta buscamos en todas las líneas de IVA con datos.
					if (string.IsNullOrWhiteSpace(tcFactura))
					{
						// With no invoice given, every invoice of the entry is searched and the
						// first match returns true, leaving its message in _Mensaje_Error.
						foreach (var item in _Facturas)
						{
							if (BuscarFacturaCompraVenta(item._Factura, item._Cuenta, tlPresentarMensaje, tlAsiento))
							{
								return true;
							}
						}
					}
					else
					{
						// With an explicit invoice, tcCuenta is used as the account that decides
						// whether it is treated as a purchase invoice.
						lreturn = BuscarFacturaCompraVenta(tcFactura, tcCuenta, tlPresentarMensaje, tlAsiento);
					}
				}
			}
			return lreturn;
		}

		// Comprueba si el asiento está asociado a una remesa.
		protected internal bool ExisteRemesa(bool tlPresentarMensaje = false, bool tlAsiento = true)
		{
			bool lreturn = false;

			// Revisar el tipos de movimiento. Para la 20,21,22
			if ((_Tipo_mov == 20) || (_Tipo_mov == 21) || (_Tipo_mov == 22))
			{
				// Revisar por los botones, para F4.
				if (_lEsTipoEntradaAsientosNegocio || _lValidaciones)
				{
					if (tlAsiento)
					{
						_Mensaje_Error = "No se puede borrar el asiento." + Environment.NewLine
									 + "Está relacionado con una remesa." + Environment.NewLine
									 + "Para eliminar el asiento deberá descontabilizar la remesa.";
					}
					else
					{
						// Mensaje x si eliminamos la línea.
						_Mensaje_Error = "No se puede borrar la línea. " + Environment.NewLine
									 + "El asiento está relacionado con una remesa.";
					}

					// Mostramos el mensaje.
					if (tlPresentarMensaje)
					{
						// Once shown, the message is cleared, so callers only find it in
						// _Mensaje_Error when tlPresentarMensaje is false.
						_MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
						_Mensaje_Error = "";
					}

					// No table is queried here: any movement type 20, 21 or 22 entered from
					// business entries or under validation counts as tied to a remittance.
					lreturn = true;
				}
			}
			return lreturn;
		}


		//Comprueba si el asiento está asociado a un pagaré.
		protected internal bool _ExistePagare(bool tlPresentarMensaje = false, bool tlAsiento = true)
		{
			bool lreturn = false;

			// Revisar el tipos de movimiento. Para la 30,31
			if ((_Tipo_mov == 30) || (_Tipo_mov == 31))
			{
				// Revisar por los botones, para F4.
				if (_lEsTipoEntradaAsientosNegocio || _lValidaciones)
				{
					// Primero revisar que existe el pagaré en las tablas.
					if (!verifExistPagare())
					{
						// Unlike the remittance check, a matching row must exist; without one the
						// result is false and _Mensaje_Error is not touched.
						return false;
					}

					if (tlAsiento)
					{
						_Mensaje_Error = "No se puede borrar el asiento." + Environment.NewLine
									 + "Esta relacionado con un pagaré." + Environment.NewLine
									 + "Si desea realizar cualquier cambio lo deberá hacer desde " + ((_Tipo_mov == 30) ? "recepción" : "emisión") + " de pagarés.";
					}
					else
					{
						// Mensaje x si eliminamos la línea.
						_Mensaje_Error = "No se puede borrar la línea. " + Environment.NewLine
									 + "El asiento está relacionado con un pagaré.";
					}

					// Mostramos el mensaje.
					if (tlPresentarMensaje)
					{
						_MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
						_Mensaje_Error = "";
					}

					lreturn = true;
				}
			}
			return lreturn;
		}


		// La primera línea al manejarlo con el número es la que puede tner las facturas.
		private bool _ExisteEntregaCuenta()
        {
            bool lreturn = false;

            string lcAsiento = _Asi_Primera_Linea();
            DataTable dtMirar;

            // The check only runs when the first-line entry number is filled and the global
            // variable wl_entfac converts to true; Convert.ToBoolean throws if it holds an
            // unconvertible value.
            if (!string.IsNullOrWhiteSpace(lcAsiento) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac")))
            {
                dtMirar = new DataTable();

                // Only advance payments with LIQUIDADO greater than zero block deletion.
                DB.SQLExec("SELECT ASI FROM " + DB.SQLDatabase("GESTION", "ENTRE_CL") + " WHERE ASI = " + DB.SQLString(lcAsiento) + " AND LIQUIDADO > 0", ref dtMirar);
                if (dtMirar.Rows.Count > 0)
                {
                    // The message is only stored, never shown here, so the caller must display
                    // _Mensaje_Error.
                    _Mensaje_Error = string.Format("No se puede borrar el asiento." + @"{0}" +
                                                   "Esta relacionado con una entrega a cuenta liquidada." + @"{0}" +
                                                   "Para poder eliminar el asiento deberá desliquidar la entrega.",
                                                   Environment.NewLine);

                    lreturn = true;
                }

                // Eliminamos DataTable
                FUNCTIONS._DisposeDatatable(ref dtMirar);
            }

            return lreturn;
        }

        // Funcion para mirar si la cuenta tiene previsiones cobradas, pagadas, remesadas o pagarés.
        protected internal bool _ExistePrevisionCobradaPagada(string tcCuenta)
        {
            bool lreturn = false;
            string lcCuenta = string.Empty;

            switch (_TipoAsiento)
            {
                case eTipoAsiento.AsientoFacturaVenta:
                    // An empty tcCuenta falls back to the customer account; if that is empty too
                    // the result is false without a lookup. Entry types other than sale and
                    // purchase invoices always return false.
                    lcCuenta = string.IsNullOrWhiteSpace(tcCuenta) ? _Cuenta_Cliente() : tcCuenta;
                    lreturn = !string.IsNullOrWhiteSpace(lcCuenta) && CONTABILIDAD._PrevisionesCobradas(_cEmpresa, _Factura, lcCuenta);

                    if (lreturn)
                    {
                        _Mensaje_Error = "Hay previsiones de la factura cobradas, remesadas, agrupadas o en pagarés." + Environment.NewLine + Environment.NewLine + "Para poder borrar esta factura antes debe deshacer el proceso que corresponda (remesa bancaria, agrupación de previsiones, pagaré).";
                    }
                    break;

                case eTipoAsiento.AsientoFacturaCompra:
                    // Same fallback as for sales, using the supplier account and paid forecasts.
                    lcCuenta = string.IsNullOrWhiteSpace(tcCuenta) ? _Cuenta_Proveedor() : tcCuenta;
                    lreturn = !string.IsNullOrWhiteSpace(lcCuenta) && CONTABILIDAD._PrevisionesPagadas(_cEmpresa, _Factura, lcCuenta);

                    if (lreturn)
                    {
                        _Mensaje_Error = "Hay previsiones de la factura pagadas, remesadas, agrupadas o en pagarés." + Environment.NewLine + Environment.NewLine + "Para poder borrar esta factura antes debe deshacer el proceso que corresponda (remesa bancaria, pagaré).";
                    }
                    break;
            }

            return lreturn;
        }


        // Si tenemos la factura rellena, sacar la cuenta y las previs¡ones cabradas pagadas en base a la cuenta y la factura.
        protected internal bool ExistePrevisionCobradaPagada()
        {
            // Passing an empty account makes the check use the entry's own customer or supplier
            // account.
            return _ExistePrevisionCobradaPagada("");
        }


        // Verifica si existe el pagaré.
        protected internal bool verifExistPagare()
        {
            bool lreturn = false;
            string lcAsiento = _Asi_Primera_Linea();

            // Without a first-line entry number no lookup is made, so _ExistePagare also treats
            // the entry as not tied to a promissory note.
            if (string.IsNullOrWhiteSpace(lcAsiento))
            {
                return false;
            }

            switch (_Tipo_mov)
            {
                case 30:
                    DataTable dtMirarPagare = new DataTable();
                    // A match in any of the three entry columns of the receivable notes counts as
                    // existing.
                    DB.SQLExec("select pagare from " + DB.SQLDatabase("gestion", "pagare_c") + " where " +
                               "asiefecob=" + DB.SQLString(lcAsiento) + " or " +
                               "asiento=" + DB.SQLString(lcAsiento) + " or " +
                               "asiefedesc=" + DB.SQLString(lcAsiento),
                               ref dtMirarPagare);
                    lreturn = dtMirarPagare.Rows.Count > 0;
                    FUNCTIONS._DisposeDatatable(ref dtMirarPagare);
                    break;

                case 31:
                    DataTable dtMirarPagaree = new DataTable();
                    // For payable notes only the effects entry and the main entry columns are
                    // checked.
                    DB.SQLExec("select pagare from " + DB.SQLDatabase("gestion", "pagare_p") + " where " +
                               "asi_efectos=" + DB.SQLString(lcAsiento) + " or " +
                               "asiento=" + DB.SQLString(lcAsiento),
                               ref dtMirarPagaree);
                    lreturn = dtMirarPagaree.Rows.Count > 0;
                    FUNCTIONS._DisposeDatatable(ref dtMirarPagaree);
                    break;

                default:
                    break;
            }

            return lreturn;
        }


        // Visualizar la partida inventario si del asiento se creó automáticammente.
        protected internal void VerPartidaInventario()
        {
            if ((_Tipo == "0") && _lEsTipoEntradaAsientosNegocio)
            {
                string lcReferencia = string.Empty;

                // The dialog is opened even when no line has a reference; then no code is set on
                // the maintenance button.
                btMantes lomante = new btMantes();
                lomante._NombreMante = "PARTINV";

                foreach (var item in _Lineas)
                {
                    lcReferencia = BuscarPartidaInventario(item._Asi);
                    if (!string.IsNullOrWhiteSpace(lcReferencia))
                    {
                        // The code is built as company|account|reference, and the first line with
                        // a reference wins.
                        lomante._Codigo = _cEmpresa + "|" + item._Cuenta + "|" + lcReferencia;
                        break;
                    }
                }

                lomante._ShowDialog = true;
                lomante.PerformClick();
            }
        }

        // Devuelve la descripción del concepto en función de un código.
        protected internal string _DefinicionConcepto(string tcConcepto)
        {
            // Codes longer than three characters return an empty description; shorter ones are
            // zero-padded, so "7" is looked up as "007".
            if (string.IsNullOrWhiteSpace(tcConcepto.Trim()) || tcConcepto.Trim().Length > 3)
            {
                return "";
            }

            string lcConcepto = tcConcepto.Trim().PadLeft(3, '0');

            return System.Convert.ToString(DB.SQLValor("des_asi", "codigo", lcConcepto, "nombre", "GESTION")).Trim();
        }

        // Buscar partida referencia.
        private string BuscarPartidaInventario(string tcAsi)
        {
            string lreturn = string.Empty;

            DataTable dtBuscar = new DataTable();

            DB.SQLExec("Select cuenta, referencia "
            + " From " + DB.SQLDatabase("AMORTIZA", "PARTINVE")
            + " Where empresa = " + DB.SQLString(_Empresa)
            + "  and ASICOMPRA = " + DB.SQLString(tcAsi), ref dtBuscar);

            if (dtBuscar.Rows.Count > 0)
            {
                // Only the first matching row's reference is used.
                lreturn = System.Convert.ToString(dtBuscar.Rows[0]["referencia"]);
            }

            FUNCTIONS._DisposeDatatable(ref dtBuscar);

            return lreturn;
        }

        // Busca las facturas de compra o venta (en función de la cuenta) en las tablas de albaranes de venta y de compra.
        private bool BuscarFacturaCompraVenta(string tcFactura, string tcProveedor = "", bool tlPresentarMensaje = false, bool tlAsiento = true)
        {
            bool lreturn = false;

            string lcAsiento = string.Empty;
            string lcMensaje = string.Empty;

            // Ahora la longitud del número de factura de proveedor se guarda en la variable de clase.
            eTipoAsiento leTipoAsiento = _eTipoAsiento;
            // A supplier account on an entry that is not a purchase invoice makes the search use
            // purchase delivery notes. The number is right-aligned with spaces to
            // _nLongFactCompra, so "15" with length 10 becomes eight spaces followed by "15".
            if (!string.IsNullOrWhiteSpace(tcProveedor) && CONTABILIDAD._EsProveedor(tcProveedor) && _eTipoAsiento != eTipoAsiento.AsientoFacturaCompra)
            {
                // Es una factura de compra
                leTipoAsiento = eTipoAsiento.AsientoFacturaCompra;
                tcFactura = tcFactura.Trim().PadLeft(_nLongFactCompra);
            }

            DataTable dtBuscar = new DataTable();

            switch (leTipoAsiento)
            {
                case eTipoAsiento.AsientoFacturaVenta:
                    lcMensaje = "albarán de venta";
                    // A failed query is handled like an empty result. Entry types other than sale
                    // and purchase run no query and return false.
                    if (DB.SQLExec("Select asi "
                               + " From " + DB.SQLDatabase("Gestion", "c_albven")
                               + " Where empresa = " + DB.SQLString(_Empresa)
                               + "  and factura = " + DB.SQLString(tcFactura),
                               ref dtBuscar) && dtBuscar.Rows.Count > 0)
                    {
                        lcAsiento = System.Convert.ToString(dtBuscar.Rows[0]["asi"]);
                    }
                    break;

                case eTipoAsiento.AsientoFacturaCompra:
                    lcMensaje = "albarán de compra";
                    if (DB.SQLExec("Select asi "
                               + " From " + DB.SQLDatabase("Gestion", "c_albcom")
                               + " Where empresa = " + DB.SQLString(_Empresa)
                               + "  and factura = " + DB.SQLString(tcFactura)
                               + " and proveedor = " + DB.SQLString(tcProveedor), // Añadimos el proveedor
                               ref dtBuscar) && dtBuscar.Rows.Count > 0)
                    {
                        lcAsiento = System.Convert.ToString(dtBuscar.Rows[0]["asi"]);
                    }
                    break;
            }

            FUNCTIONS._DisposeDatatable(ref dtBuscar);

            if (!string.IsNullOrWhiteSpace(lcAsiento))
            {
                if (tlAsiento)
                {
                    _Mensaje_Error = "No se puede borrar el asiento. " + Environment.NewLine
                   + "Esta relacionado con un " + lcMensaje + "." + Environment.NewLine
                   + "Para poder eliminar el asiento deberá eliminar la factura.";
                }
                else
                {
                    // Mensaje x si eliminamos la línea.
                    _Mensaje_Error = "No se puede borrar la línea. " + Environment.NewLine
                 + "El asiento está relacionado con un " + lcMensaje + ".";
                }

                // Mostramos el mensaje.
                if (tlPresentarMensaje)
                {
                    _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    _Mensaje_Error = "";
                }

                lreturn = true;
            }

            return lreturn;
        }


        // Comprobar que si hay previsiones relacionadas con el número de factura se deshabilita por si se cambia.
        protected internal bool _ConsultarPrevisionesAlbaranes(string tcFactura, string tcCuenta, bool tlDelete = false, bool tlAsiento = true)
        {
            bool lreturn = true; string lcConsulta = "";
            DataTable dtBuscar = new DataTable();

            // The early true needs all three conditions: a non-"0" type that is also neither a
            // sale nor a purchase invoice.
            if (_Tipo != "0" && _eTipoAsiento != eTipoAsiento.AsientoFacturaVenta && _eTipoAsiento != eTipoAsiento.AsientoFacturaCompra)
            {
                return true;
            }

            // Primero revisar en los albaranes de venta y compra.
            if (ExisteFacturaCompraVenta(false, tlAsiento, tcFactura, tcCuenta, false))
            {
                // In delete mode no message is set here; the caller relies on the result alone.
                if (!tlDelete)
                {
                    _Mensaje_Error = "No es posible modificar el número de factura. " + Environment.NewLine + "Existe un albarán relacionado.";
                }
                return false;
            }

            // Si la factura es de venta en previ_cl y si es de compra en la previs.
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                // Sales forecasts are filtered by the period derived from the invoice date, while
                // purchase forecasts use the year of the entry date and also the supplier account.
                lcConsulta = "Select * FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + "  WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                             " and factura = " + DB.SQLString(tcFactura) + " and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(_FechaFactura()));
            }
            else
            {
                lcConsulta = "Select * FROM " + DB.SQLDatabase("COMUNES", "PREVIS") + "  WHERE EMPRESA = " + DB.SQLString(_Empresa) +
                         " and factura = " + DB.SQLString(tcFactura) + " and proveedor = " + DB.SQLString(tcCuenta) + " and periodo = " + DB.SQLString(_Fecha.Year);
            }

            // Consultamos en las previsiones.
            lreturn = DB.SQLExec(lcConsulta, ref dtBuscar);

            if (lreturn && dtBuscar.Rows.Count > 0)
            {
                if (!tlDelete)
                {
                    _Mensaje_Error = "No es posible modificar el número de factura. Existen previsiones relacionadas.";
                }
                else
                {
                    _Mensaje_Error = "No se puede borrar. Existen previsiones relacionadas.";
                }

                return false;
            }

            // Eliminamos dataTable
            FUNCTIONS._DisposeDatatable(ref dtBuscar);

            // The message is cleared so a text left over from an earlier check does not survive a
            // successful one.
            _Mensaje_Error = "";
            return lreturn;
        }

        #region D O C U M E N T A C I Ó N

        // Actualizamos el despósito asociado cuando elegimos el documento con el explorador y no desde el mantenimiento.
        public bool _ActualizarDocumentoAsociado(string tcDocumento)
        {
            bool lreturn = true;

            // The table is only updated in this mode; otherwise true is returned and _Archivo
            // keeps its value.
            if (_Solo_Lectura_SinAccesos) // Si estamos en apps del tipo asiento actualizamos la tabla.
            {
                _Archivo = tcDocumento;
                lreturn = DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, _Tabla) + "  SET ARCHIVO = " + DB.SQLString(_Archivo) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " WHERE EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " + DB.SQLString(_Numero));
            }

            return lreturn;
        }

        #endregion

        #region F a c t u r a s   

        // Lista con todas las facturas, para trabajar con un solo bucle.
        protected internal List<IAsientosBaseDatosIva> _ListaFacturasAsiento()
        {
            var loFacturas = new List<IAsientosBaseDatosIva>();

            if (_Lineas != null)
            {
                IEnumerable<IAsientosLinea> loIvas = _Lineas.Where(lin => ((AsientosLinea)lin)._oDatosIVA != null || ((AsientosLinea)lin)._oDatosRetencion != null || ((AsientosLinea)lin)._oDatosIvaExento != null);

                if (loIvas != null)
                {
                    foreach (var item in loIvas)
                    {
                        IAsientosBaseDatosIva loInf = new AsientosBaseDatosIva();

                        ((AsientosLinea)item)._CuentaFacturaLinea(ref loInf);

                        // Duplicates are dropped by invoice number; for type "C" the account must
                        // match as well, so equal numbers from different accounts are kept.
                        if (loInf != null && !string.IsNullOrWhiteSpace(loInf._Factura)
                        && loFacturas.Where(lin => lin._Factura == loInf._Factura && (loInf._Tipo == "C" ? loInf._Cuenta == lin._Cuenta : true)).Count() == 0)
                        {
                            loFacturas.Add(loInf);
                        }
                    }


                    // Para facturas de compra quitamos las facturas que se repiten.
                    if (_TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        // The snapshot taken by ToList lets items be removed while iterating. An
                        // order-0 invoice whose numeric number equals another invoice's _Orden is
                        // dropped; for example, invoice "3" goes when some invoice has _Orden 3.
                        foreach (var lin in loFacturas.Where(l => l._Orden == 0).ToList())
                        {
                            if (lin._Factura.__IsNumeric()
                            && loFacturas.Where(l => l._Orden == Convert.ToInt32(lin._Factura)).Count() != 0)
                            {
                                loFacturas.Remove(lin);
                            }
                        }
                    }
                }
            }

            return loFacturas;
        }

        #endregion

        // Función para poder trabajar con la base de datos donde está guardado los documentos del asiento.
        protected internal string _DatabaseDocumento
        {
            get
            {
                // Documents of a prior year are read from their own database; all others come from
                // GESTION.
                if (_llDocumentoEjercicioAnterior)
                {
                    return _cDatabaseDocumento;
                }
                else
                {
                    return "GESTION";
                }
            }
        }

        protected internal void _DisparaEventLinea(CamposAsientosLinea teCamposAsientos, IAsientosLinea toLinea, ewCampo toewCampo)
        {
            // The event only fires in entry mode, with a subscriber and a field that actually
            // changed.
            if (!_lEsTipoEntradaAsientos || _EventCamposLinChange == null || !toewCampo._Changed()) { return; }


            // The key joins the line number and the field name, so one field on one line is
            // handled at a time.
            string lcValor = $"{toLinea._Linea}{teCamposAsientos.ToString()}";
            if (_ListaCamposLineaAsientos.Contains(lcValor))
            {
                // Por si la aplicación provoca una entrada a validar de nuevo las líneas.
            }
            else
            {
                // The key is registered before invoking, so if the handler changes the same field
                // on the same line again, that nested call is ignored instead of re-entering.
                _ListaCamposLineaAsientos.Add(lcValor);
                _EventCamposLinChange.Invoke(teCamposAsientos, toLinea, toewCampo, out string tcError);

                if (!string.IsNullOrWhiteSpace(tcError))
                {
                    _MessageBox(tcError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // Removing the key afterwards lets later changes to the same field fire the event
                // again.
                _ListaCamposLineaAsientos.Remove(lcValor);
            }
        }

        #endregion
    }
}
