/*
 * Handles the option menus and lookup buttons of the journal-entry form. Most click handlers read
 * the current entry (_oAsiento) or the selected grid line from ObtenerIAsientosLinea, run one
 * operation on it, show any _Mensaje_Error the entry leaves, and end by returning focus to the
 * lines grid. The options menus share one ContextMenuStrip, _MenuContext_Opciones. The Configurar
 * methods fill it through ConfigurarOpcionAdd, and the Presentar methods attach it to a button or
 * the grid only while showing it, then detach it. Opening an invoice saves and releases the entry
 * first, then reloads it by number afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.functions;
using brinoria.formul;
using brinoria.@global;


namespace brinoria.contabilidad
{
	public partial class frmAsientos : FormBaseDocumento
	{
		private void VerFactura_Click(object sender, System.EventArgs e)
		{
			// Only the boolean decides whether an invoice screen can open. Any error text the
			// lookup leaves is cleared below so it does not surface in a later handler.
			bool llExisteFactura = ((Asientos)_oAsiento).ExisteFacturaCompraVenta(false, true, "", "", false);
			if (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
			{
				_oAsiento._Mensaje_Error = "";
			}
			if (!llExisteFactura)
			{
				_MessageBox("No hay documento de factura asociado ya que este asiento se ha introducido manualmente.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);
				FocusGridLineas(0, true);
				return;
			}

			// The number is kept before saving because ReloadAsiento unloads the entry and must
			// look it up again by this number.
			int num = _oAsiento._Numero;

			// The entry is stored and _Bloquear_Documento(false) is called before another screen
			// works with the same invoice.
			Save();
			_oAsiento._Bloquear_Documento(false);

			// Only sales and purchase invoice entries open a screen. Any other type falls through
			// to the reload without showing anything. The purchase screen also needs the supplier.
			switch (((Asientos)_oAsiento)._eTipoAsiento)
			{
				case eTipoAsiento.AsientoFacturaVenta:
				{
					var oPrevisiones = new brinoria.cliente.PrevisionCobro();
					oPrevisiones._Empresa = _oAsiento._Empresa;
					oPrevisiones._Factura = _oAsiento._Factura;

					oPrevisiones._Show_Factura();
					break;
				}
				case eTipoAsiento.AsientoFacturaCompra:
				{
					var oPrevisiones = new brinoria.docscompra.PrevisionPago();
					oPrevisiones._Empresa = _oAsiento._Empresa;
					oPrevisiones._Factura = _oAsiento._Factura;
					oPrevisiones._Proveedor = _oAsiento._Proveedor;

					oPrevisiones._Show_Factura();
					break;
				}
			}

			ReloadAsiento(num);
			FocusGridLineas(0, true);
		}

		/// <summary>
		/// Unloads the entry, then reloads it only if number tnNumero still exists for the company.
		/// Otherwise the form is left without a document and only refreshes the account display and
		/// the last-entry date.
		/// </summary>
		private void ReloadAsiento(int tnNumero)
		{
			_oAsiento._DescargarDatos();
			// After unloading, a zero number means nothing is loaded, so the form state is
			// switched to NoHayDocumento before the existence check.
			if (_oAsiento._Numero == 0)
			{
				_EstadoDocumento = EstadosDocumento.NoHayDocumento;
			}
			if (_oAsiento._Existe(_cEmpresa, tnNumero, "GESTION"))
			{
				LoadAsiento(tnNumero);
			}
			else
			{
				RefrescarCuenta(null);
				CargarFechaUltimoAsiento();
			}
		}

		/// <summary>
		/// Needs a selected line that has an account. With no line selected, nothing opens and
		/// focus simply returns to the grid.
		/// </summary>
		private void ZoomCuenta_Click(object sender, System.EventArgs e)
		{
			var oAsientoLinea = ObtenerIAsientosLinea();
			if (oAsientoLinea != null)
			{
				if (string.IsNullOrWhiteSpace(oAsientoLinea._Cuenta))
				{
					_MessageBox("No se ha indicado una cuenta contable.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				}
				else
				{
					ZoomCuenta oZoomCuenta = new ZoomCuenta();
					{
						var withBlock = oZoomCuenta;
						withBlock._AsientoLinea = oAsientoLinea;
						withBlock._Show();
					}
				}
			}
			FocusGridLineas(0, true);
		}

		// Met214_6
		private void EstadisticaCuenta_Click(object sender, System.EventArgs e)
		{
			var oAsientoLinea = ObtenerIAsientosLinea();
			if (oAsientoLinea != null)
			{
				if (string.IsNullOrWhiteSpace(oAsientoLinea._Cuenta))
				{
					_MessageBox("No se ha indicado una cuenta contable.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				}
				else
				{
					// The statistics dialog is modal and disposed when it closes. It receives the
					// account code and its trimmed name from the selected line.
					using (frmListEstCuentaContables frmList = new frmListEstCuentaContables())
					{
						if (frmList != null)
						{
							frmList._Cuenta = oAsientoLinea._Cuenta;
							frmList._DescripCuenta = oAsientoLinea._oCuenta._Nombre.Trim();

							frmList._ShowDialog();
						}
					}
				}
			}
			FocusGridLineas(0, true);
		}

        private void RevisionAsientos_Click(object sender, EventArgs e)
		{
			EjecutarListado("REV_AS");
		}

		private void DatosFacturaRectificativa_Click(object sender, System.EventArgs e)
		{
			// True means the corrective-invoice data was accepted and is saved at once. False
			// shows the entry's error only if one is set, otherwise nothing is reported.
			if (((Asientos)_oAsiento)._ShowRectificativas(_ReadOnly))
			{
				_oAsiento._Save();
			}
			else if (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
			{
				FUNCTIONS._MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
			}
			FocusGridLineas(0, true);
		}

		private void DatosAdicionalesSII_Click(object sender, System.EventArgs e)
		{
			// The error is cleared first so that only a message produced by this dialog is shown.
			_oAsiento._Mensaje_Error = "";

			if (((Asientos)_oAsiento)._ShowAdicionalesSII(_ReadOnly))
			{
				_oAsiento._Save();
				// The dialog may change the operation, so the form re-applies the entry's current
				// operation after saving.
				EstablecerOperacion(_oAsiento._Operacion);
			}
			else if (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
			{
				FUNCTIONS._MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
			}
			// The pending-delete flag of the additional invoice data is reset whatever the dialog
			// returned.
			_oAsiento._DatosAdicionalesFactura._DeletePending = false;
			FocusGridLineas(0, true);
		}

		private void VerPartidaInventario_Click(object sender, System.EventArgs e)
		{
			((Asientos)_oAsiento).VerPartidaInventario();
			FocusGridLineas(0, true);
		}

		private void ewbtReferenciaMod347i_Click(System.Object sender, System.EventArgs e)
		{
			// Checks run in order: the operation must be 2, then purchase entries are sent to the
			// retentions box, then any other non-sales type is refused. Only sales-invoice entries
			// with operation 2 reach the dialog.
			if (_oAsiento._Operacion != 2)
			{
				_MessageBox("Únicamente se pueden especificar las referencias catrastrales en asientos de facturas de venta con la operación de 'Arrendamiento locales de negocio'.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
				FocusGridLineas(0, true);
				return;
			}

			if (((Asientos)_oAsiento)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
			{
				_MessageBox("En asientos de facturas de compra, debe consultar o especificar la referencia catastral desde el cuadro de retenciones.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
				FocusGridLineas(0, true);
				return;
			}
			else if (((Asientos)_oAsiento)._eTipoAsiento != eTipoAsiento.AsientoFacturaVenta)
			{
				_MessageBox("Únicamente se pueden especificar las referencias catastrales en asientos de facturas de venta.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
				FocusGridLineas(0, true);
				return;
			}

			ShowReferenciaCatastral();
			FocusGridLineas(0, true);
		}

		private void ShowReferenciaCatastral()
		{
			using (var frmref = new frmAsientosReferenciaCatastral())
			{
				if (frmref != null)
				{
					bool tlIsValid;
					string tcError;

					// The dialog becomes read-only when the entry is read-only or its operation
					// fails _ValidacionTipoOperacion. The error text returned is not shown here.
					tlIsValid = ((Asientos)_oAsiento)._ValidacionTipoOperacion(_oAsiento._Operacion, out tcError, null, false);
					frmref._ReadOnly = _oAsiento._Solo_Lectura || !tlIsValid;
					frmref._AsientoLinea = ObtenerIAsientosLinea();
					
					frmref._ShowDialog();
				}
			}
		}

		/// <summary>
		/// True means the new type needs the uniqueness check and a confirmation. Normal and both
		/// exchange-difference types skip both.
		/// </summary>
		private bool AvisarCambioTipoMovimientoAsiento(eTipoMovimientoAsiento teNuevoTipoEnum)
		{
			// de momento los normales y los de diferencias de cambio no avisan
			List<eTipoMovimientoAsiento> oTiposNoAvisar = new List<eTipoMovimientoAsiento>()
			{
				eTipoMovimientoAsiento.Normal,	// Normal
				eTipoMovimientoAsiento.DiferenciasCambioClientesCobros,
				eTipoMovimientoAsiento.DiferenciasCambioProveedoresPagos
			};

			return !oTiposNoAvisar.Contains(teNuevoTipoEnum);
		}

		// Met366
		private void MarcarTipoMovimientoAsiento_Click(System.Object sender, System.EventArgs e)
		{
			frmAsientosTipo frmAst;
			string nuevoTipoAsiento;
			string viejoTipoAsiento;

			// Flow: choose a type in a modal dialog, then stop on cancel. An unchanged type only
			// refreshes the stamps. Next come the company auto-marking rule, the uniqueness check
			// and confirmation, and finally the change is applied and saved.
			frmAst = new frmAsientosTipo((Asientos)_oAsiento);

			if (frmAst == null)
			{
				return;
			}

			frmAst._TipoMovimientoAsiento = _oAsiento._TipoMovimientoAsiento;
			frmAst._ShowDialog();

			if ((DialogResult.Cancel == frmAst.DialogResult))
			{
				frmAst.Dispose();
				return;
			}

			eTipoMovimientoAsiento teNuevoTipoEnum = frmAst._TipoMovimientoAsiento;

			// Selecting the same type changes nothing in the data; only the stamps are redrawn.
			if (teNuevoTipoEnum == _oAsiento._TipoMovimientoAsiento)
			{
				frmAst.Dispose();
				RefrescarSellos();
				return;
			}

			// With company auto-marking of exchange differences enabled, an entry whose _Tipo_mov
			// is 23 or 24 cannot be set back to Normal.
			if (EW_GLOBAL._Empresa._AutoMarcadoDiferenciasCambio && (teNuevoTipoEnum == eTipoMovimientoAsiento.Normal && (_oAsiento._Tipo_mov == 23 || _oAsiento._Tipo_mov == 24)))
			{
				FUNCTIONS._MessageBox("No se puede cambiar el tipo de asiento a Normal porque tiene marcada la opción de empresa 'Marcar asientos de diferencias de cambio automáticamente en introducción manual de asientos'." + Environment.NewLine + Environment.NewLine + "Si desea cambiar el tipo de asiento debe desactivar la opción en el mantenimiento de empresa, pestaña Contabilidad.", "Asientos contable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				frmAst.Dispose();
				return;
			}

			nuevoTipoAsiento = FUNCTIONS._GetEnumDescription(teNuevoTipoEnum).ToLower();
			viejoTipoAsiento = FUNCTIONS._GetEnumDescription(_oAsiento._TipoMovimientoAsiento).ToLower();

			if (AvisarCambioTipoMovimientoAsiento(teNuevoTipoEnum))
			{
				// A positive result is the number of an entry that already has this type, and it
				// blocks the change. For example, if entry 15 has it, the message reports number
				// 15.
				int tnConcordancia = CONTABILIDAD._ExisteTipoMovimientoAsiento(_cEmpresa, teNuevoTipoEnum);

				if (tnConcordancia > 0)
				{
					_MessageBox("No se puede marcar el asiento de " + nuevoTipoAsiento + ". " + Environment.NewLine + "Ya existe con el número " + Conversions.ToString(tnConcordancia) + " en el ejercicio actual.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.No);
					return;
				}
				else if (_MessageBox("Se ha modificado el tipo de asiento de tipo " + viejoTipoAsiento + " al tipo " + nuevoTipoAsiento + "." + Environment.NewLine + "Al cambiar el tipo este asiento pasará a tratarse de forma diferente en los distintos balances, listados y procesos contables de la aplicación." + Environment.NewLine + Environment.NewLine + "¿ Desea continuar ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
				{
					return;
				}
			}

			// Only a successful mark is saved and redrawn. On failure the entry's error, if any,
			// is shown and nothing is saved.
			if (_oAsiento._MarcarTipoMovimientoAsiento(teNuevoTipoEnum))
			{
				_oAsiento._Save();
				RefrescarSellos();
				RefrescarImagenesGrid();
			}
			else
			{
				if (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
				{
					_MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
			}

			// si ha habido cambio de tipo forzar refresco de la linea
			FocusGridLineas(0, false);
		}

		private void DesmarcarAsientoExportadoISV_Click(object sender, System.EventArgs e)
		{
			// On success the document state and stamps are refreshed to reflect that the export
			// mark is removed. On failure only a non-empty error is shown.
			if (_oAsiento._DesmarcarAsientoExportadoISV())
			{
				RefrescarEstadoHayDocumento();
				RefrescarSellos();
			}
			else if (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
			{
				_MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
			}
		}

        private void DesmarcarAsientEnviadoSII_Click(object sender, System.EventArgs e)
        {
            // Three answers: Yes unmarks the entry as sent to the SII, No keeps the sent status
            // but lets later edits skip the SII check, and Cancel does nothing.
            string tcMensaje = "¿Desea modificar datos enviados al SII? " + Environment.NewLine + Environment.NewLine + "- Pulse 'Sí' para desmarcar el asiento como enviado al SII y posteriormente deberá enviar nuevamente las modificaciones desde la pantalla del SII." + Environment.NewLine + Environment.NewLine + "- Pulse 'No' para realizar modificaciones de datos que únicamente afectarán al asiento y el envío al SII no se verá afectado.";

            Dictionary<eBotonesMessagebox, string> toBotones = new Dictionary<eBotonesMessagebox, string>();
            toBotones.Add(eBotonesMessagebox.Yes, "Sí");
            toBotones.Add(eBotonesMessagebox.No, "No");
            toBotones.Add(eBotonesMessagebox.Cancel, "Cancelar");

            DialogResult lnResp = _MessageBox(tcMensaje, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, DialogResult.Cancel, toBotones);

            if (lnResp == DialogResult.Cancel)
            {
                return;
            }

            // Cleared here, after a Cancel has already returned, so the message shown at the end
            // comes only from this action.
            _oAsiento._Mensaje_Error = "";

            if (lnResp == DialogResult.Yes)
            {
                _oAsiento._DesmarcarAsientoEnviadoSII();
            }

            else
            {
                ((Asientos)_oAsiento)._SaltarComprobacionSII = true;
            }

            // The document state is refreshed for both Yes and No, because either choice changes
            // what the entry allows.
            RefrescarEstadoHayDocumento();

            if (!string.IsNullOrWhiteSpace(_oAsiento._Mensaje_Error))
            {
                _MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        private void CobrosEnMetalico_Click(object sender, System.EventArgs e)
        {
            // Blocked in invoicing-only mode before the cash-collections dialog is created.
            if (llSoloFactu)
            {
                _MessageBox("Funcionalidad no disponible en modo Sólo Facturación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            using (frmAsientosCobrosEnMetalico oFrmCaja = new frmAsientosCobrosEnMetalico(_oAsiento))
            {
                oFrmCaja.ShowDialog();
            }
        }
        private void Notas_Click(object sender, System.EventArgs e)
		{
			string lcobser = string.Empty;

			// The selected line's _Asi value is the code passed to the notes maintenance. An empty
			// value opens it without a code.
			var linea = ObtenerIAsientosLinea();
			if (linea != null && !string.IsNullOrWhiteSpace(linea._Asi))
			{
				lcobser = linea._Asi;
			}

			if (!string.IsNullOrWhiteSpace(lcobser))
			{
				// With a code, the entry needs at least two lines and is saved before the notes
				// open. With one line or none, the notes are refused.
				if (_oAsiento._Lineas.Count() <= 1)
				{
					_MessageBox("Para entrar las notas es necesario tener un asiento contable con un mínimo de dos cuentas contables.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
					FocusGridLineas(0, true);
					return;
				}
				_oAsiento._Save();
			}

			{
				// Opens the MNOTAS maintenance by simulating a click on a maintenance button. The
				// code is set only when a non-blank one was found.
				var btMante = new brinoria.botones.Clases.btMantes();
				btMante._NombreMante = "MNOTAS";
				if (!string.IsNullOrWhiteSpace(lcobser))
				{
					btMante._Codigo = lcobser;
				}
				btMante.PerformClick();
			}
			FocusGridLineas(0, true);
		}

		// Met288
		private void OpcionesPrevisiones_Click(System.Object sender, System.EventArgs e)
		{
			PresentarOpcionesPrevisiones(true);
		}

		// Met288
		private void Opciones_Click(System.Object sender, System.EventArgs e)
		{
			PresentarOpciones(true);
		}

		/// <summary>
		/// Rebuilds the forecasts menu, then shows it at the cursor when tlBotonPrevisiones is
		/// true, otherwise centred on the button. It is detached right after Show so the button
		/// keeps no context menu of its own.
		/// </summary>
		private void PresentarOpcionesPrevisiones(bool tlBotonPrevisiones)
		{
			ConfigurarOpcionesPrevisiones(false);
			ewbtPrevisiones.ContextMenuStrip = _MenuContext_Opciones;

			if (tlBotonPrevisiones)
			{
				ewbtPrevisiones.ContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
			}
			else
			{
				// The point is relative to the button. For an 80x24 button the menu opens at (40,
				// 12).
				ewbtPrevisiones.ContextMenuStrip.Show(ewbtPrevisiones, new System.Drawing.Point(ewbtPrevisiones.Size.Width / 2, ewbtPrevisiones.Size.Height / 2));
			}
			ewbtPrevisiones.ContextMenuStrip = null;
		}


		/// <summary>
		/// Same pattern as the forecasts menu, except ConfigurarOpciones(false) builds it and
		/// GetOpcionesInvoke runs on the strip before it is shown.
		/// </summary>
		private void PresentarOpciones(bool tlBotonOpciones)
		{
			ConfigurarOpciones(false);
			ewbtOpciones.ContextMenuStrip = _MenuContext_Opciones;
			GetOpcionesInvoke(ewbtOpciones.ContextMenuStrip);

			if (tlBotonOpciones)
			{
				ewbtOpciones.ContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
			}
			else
			{
				ewbtOpciones.ContextMenuStrip.Show(ewbtOpciones, new System.Drawing.Point(ewbtOpciones.Size.Width / 2, ewbtOpciones.Size.Height / 2));
			}
			ewbtOpciones.ContextMenuStrip = null;
		}

		private void GetOpcionesInvoke(object sender)
		{
			_GetOpcionesInvoke(sender);
		}

		/// <summary>
		/// The grid variant passes true to ConfigurarOpciones, always opens at the cursor, and
		/// detaches the strip from the grid afterwards.
		/// </summary>
		private void mantegridLiniesOpciones()
		{
			ConfigurarOpciones(true);
			mantegridLinies._Grid.ContextMenuStrip = _MenuContext_Opciones;
			GetOpcionesInvoke(mantegridLinies._Grid.ContextMenuStrip);
			mantegridLinies._Grid.ContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
			mantegridLinies._Grid.ContextMenuStrip = null;
		}

		/// <summary>
		/// True only for Normal entries and for sales or purchase invoices on account.
		/// </summary>
		private bool EsDocumentoRelacionadoIVARetenciones()
		{
            return (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.Normal || _oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaCompraEntregaCuenta
			|| _oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaVentaEntregaCuenta);
		}

        /// <summary>
        /// Both flags start true in the caller. With a loaded document, a sales invoice turns off
        /// purchases and a purchase invoice turns off sales. Other types, or no document, leave
        /// both on.
        /// </summary>
        private void OpcionesVentasCompras(ref bool tlVentas, ref bool tlCompras)
        {
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                switch (((Asientos)_oAsiento)._eTipoAsiento)
                {
                    case eTipoAsiento.AsientoFacturaVenta:
                        tlCompras = false;
                        break;
                    case eTipoAsiento.AsientoFacturaCompra:
                        tlVentas = false;
                        break;
                }
            }
        }

        /// <summary>
        /// With tlTodas false the shared menu and its item list are cleared first. With true, the
        /// items are appended to whatever the menu already holds.
        /// </summary>
        private void ConfigurarOpcionesPrevisiones(bool tlTodas)
		{
			int lnOpcion = 0;
            bool tlVentas = true;
            bool tlCompras = true;

            if (!tlTodas)
			{
				_MenuContext_Opciones.Items.Clear();
				_ToolStripMenuItemsBase.Clear();
			}

            OpcionesVentasCompras(ref tlVentas, ref tlCompras);

            // The separator is added only when both groups appear. A sales-invoice entry gets just
            // the two collection items, with no separator.
            if (tlVentas)
            {
                ConfigurarOpcionAdd(ref lnOpcion, "Listado de previsiones de cobro", "ListadoPrevisionesCobro", VerListadoPrevisionesCobro_Click);
                ConfigurarOpcionAdd(ref lnOpcion, "Gestión de previsiones de cobro", "PrevisionCobro", VerPrevisionCobro_Click);
                if (tlCompras)
                {
                    ConfigurarOpcionToolstripSeparator(ref lnOpcion);
                }
            }

            if (tlCompras)
            {
                ConfigurarOpcionAdd(ref lnOpcion, "Listado de previsiones de pago", "ListadoPrevisionesPago", VerListadoPrevisionesPago_Click);
                ConfigurarOpcionAdd(ref lnOpcion, "Gestión de previsiones de pago", "PrevisionPago", VerPrevisionPago_Click);
            }

        }
		/// <summary>
		/// Builds one item, wires its click handler, sets whether it is enabled and appends it to
		/// the shared menu. tnOpcion counts each item added.
		/// </summary>
		private void ConfigurarOpcionAdd(ref int tnOpcion, string tcItem, string tcName, System.EventHandler toEventHandler, bool tlEnabled = true)
		{
			ToolStripMenuItemBase itemBase_1 = _AddToolStripMenuItemBase(tcItem, tcName, string.Empty);
			itemBase_1.Click += toEventHandler;
			itemBase_1.Enabled = tlEnabled;
			_MenuContext_Opciones.Items.Add(itemBase_1);
			tnOpcion++;
		}

		/// <summary>
		/// Each item is enabled only when the matching toolbar button is enabled.
		/// </summary>
		private void ConfigurarOpcionesGridAsiento(ref int tnOpcion)
		{
			ConfigurarOpcionAdd(ref tnOpcion, "Nuevo", "Nuevo", OpcionNuevoClick, btNuevo.Enabled);
			ConfigurarOpcionAdd(ref tnOpcion, "Borrar", "Borrar", OpcionBorrarClick, btBorrar.Enabled);
			ConfigurarOpcionAdd(ref tnOpcion, "Imprimir", "Imprimir", OpcionImprimirClick, btImprimir.Enabled);
			ConfigurarOpcionAdd(ref tnOpcion, "Duplicar", "Duplicar", OpcionDuplicarClick, ewbtDuplicar.Enabled);
			ConfigurarOpcionToolstripSeparator(ref tnOpcion);
		}

		private void ConfigurarOpcionesGeneradores(ref int tnOpcion)
		{
			ConfigurarOpcionAdd(ref tnOpcion, "Generador de ventas", "Ventas", Ventas_Click);
			ConfigurarOpcionAdd(ref tnOpcion, "Generador de compras", "Compras", Compras_Click);
			ConfigurarOpcionAdd(ref tnOpcion, "Generador de cobros", "Cobros", Cobros_Click);
			ConfigurarOpcionAdd(ref tnOpcion, "Generador de pagos", "Pagos", Pagos_Click);

			// The predefined-entries generator is listed only when the global variable wn_TipoProd
			// converts to an integer above zero.
			if (Conversions.ToInteger(EW_GLOBAL._GetVariable("wn_TipoProd")) > 0)
			{
				ConfigurarOpcionAdd(ref tnOpcion, "Generador de asientos predefinidos", "Predefinidos", Predefinidos_Click);
			}

			ConfigurarOpcionToolstripSeparator(ref tnOpcion);
		}

		private void ConfigurarOpcionesTiposDeAsiento(ref int tnOpcion, bool tlEnabled)
		{
			string lcTextoOpcion = "Modificar tipo de asiento";

			// Changing the type is disabled while the entry is in use, even when tlEnabled is
			// true.
			ConfigurarOpcionAdd(ref tnOpcion, lcTextoOpcion, "Apertura", MarcarTipoMovimientoAsiento_Click, tlEnabled && !_oAsiento._EnUso);

			switch (((Asientos)_oAsiento)._eTipoAsiento)
			{
				case eTipoAsiento.AsientoFacturaVenta:
				case eTipoAsiento.AsientoFacturaCompra:
				{
					// The SII option appears only for sales or purchase invoice entries whose
					// _EstadoSII(false) is above zero.
					if (((Asientos)_oAsiento)._EstadoSII(false) > 0)
					{
						ConfigurarOpcionAdd(ref tnOpcion, "Modificar asiento enviado al SII", "SII", DesmarcarAsientEnviadoSII_Click, tlEnabled);
					}
					break;
				}
			}

			ConfigurarOpcionToolstripSeparator(ref tnOpcion);
		}
	}
}
