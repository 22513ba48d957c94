/*
 * Keeps the icon columns of the journal-entry lines grid in step with each bound line: related
 * document or tax breakdown, EOS income or expense register, analytic plan, and line observation.
 * RefrescarImagenesGrid walks every row and RefrescarImagenGrid reacts to a change in one named
 * column of the current row. Both go through ActualizarImagenesGrid, which calls the per-column
 * updaters, and _lRefrescandoImagenes is held true while they run. _Configurar_Documento loads
 * configuration variables into fields and then sets up the form. _SubscripcionEventos wires the
 * handlers, including the header validations that move focus into the lines grid.
 */
using brinoria.botones;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
	public partial class frmAsientos : FormBaseDocumento
	{
		/// <summary>
		/// Does nothing for an entry whose _Numero is 0 or when the grid has no current row. Names
		/// other than the ones in the switch or the two plan columns are ignored.
		/// </summary>
		private void RefrescarImagenGrid(string tcTipo)
		{
			if (_oAsiento._Numero == 0)
			{
				return;
			}
			if (mantegridLinies._Grid.CurrentRow == null)
			{
				return;
			}
			DataGridViewRow dataGridViewRow = mantegridLinies._Grid.CurrentRow;
			switch (tcTipo)
			{
				case "EOS":
				case "DocRelacionado":
				case "Cuenta":
					{
						// The document and EOS cells are emptied first because their updaters only
						// draw an icon into an empty cell, so without this an icon from the
						// previous account would remain after the account changes.
						_lRefrescandoImagenes = true;
						if (dataGridViewRow.Cells["DocRelacionado"].Value != null)
						{
							dataGridViewRow.Cells["DocRelacionado"].Value = null;
							dataGridViewRow.Cells["DocRelacionado"].ToolTipText = "";
						}
						// EOS is skipped here (false) so it can be redone below, after its own
						// cell has been emptied.
						ActualizarImagenesGrid(dataGridViewRow, false);
						if (EW_GLOBAL._Empresa._TrabajaEOS)
						{
							if (dataGridViewRow.Cells["EOS"].Value != null)
							{
								dataGridViewRow.Cells["EOS"].Value = null;
								dataGridViewRow.Cells["EOS"].ToolTipText = "";
							}
							ActualizarImagenEOS(dataGridViewRow);
						}
						_lRefrescandoImagenes = false;
						return;
					}
				// The icon follows the hidden _Observacion text. Blank or whitespace text removes
				// an existing icon.
				case "Observaciones":
					{
						if (!string.IsNullOrWhiteSpace(System.Convert.ToString(dataGridViewRow.Cells["_Observacion"].Value)))
						{
							dataGridViewRow.Cells["Observaciones"].Value = brinoria.images.Properties.Resources.observanueva_16x16;
							dataGridViewRow.Cells["Observaciones"].ToolTipText = "Observación de la línea del asiento";
						}
						else if (dataGridViewRow.Cells["Observaciones"].Value != null)
						{
							dataGridViewRow.Cells["Observaciones"].Value = null;
							dataGridViewRow.Cells["Observaciones"].ToolTipText = "";
						}

						return;
					}
			}
			// The two plan columns fall through the switch and refresh only the analytic plan
			// icon.
			if (tcTipo == "PlanContable1" || tcTipo == "PlanContable2")
			{
				_lRefrescandoImagenes = true;
				ActualizarImagenPlanAnalitico(dataGridViewRow);
				_lRefrescandoImagenes = false;
			}
		}

		/// <summary>
		/// Runs only for Normal and the two entrega-cuenta invoice movement types, and only while
		/// the form is visible. The first row's bound line is used to reach the entry's progress
		/// form, which is stepped once per row and closed at the end.
		/// </summary>
		private void RefrescarImagenesGrid()
		{
			if (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.Normal || _oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaCompraEntregaCuenta || _oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaVentaEntregaCuenta)
			{
				if (Visible)
				{
					_lRefrescandoImagenes = true;
					AsientosLinea asientosLinea = null;
					if (mantegridLinies._Grid.Rows.Count > 0)
					{
						asientosLinea = (AsientosLinea)mantegridLinies._Grid.Rows[0].DataBoundItem;
					}
					foreach (DataGridViewRow row in mantegridLinies._Grid.Rows)
					{
						if (asientosLinea != null)
						{
							asientosLinea._oAsiento._ofrmProgreso?._PerformStep();
						}
						// Here the observation icon is only added, when there is text and the cell
						// is empty. It is never removed in this loop.
						if (!string.IsNullOrWhiteSpace(System.Convert.ToString(row.Cells["_Observacion"].Value)) && row.Cells["Observaciones"].Value == null)
						{
							row.Cells["Observaciones"].Value = brinoria.images.Properties.Resources.observanueva_16x16;
							row.Cells["Observaciones"].ToolTipText = "Observación de la línea del asiento";
						}
						ActualizarImagenesGrid(row);
					}
					if (asientosLinea != null)
					{
						asientosLinea._oAsiento._CloseFrmProgreso();
					}
					_lRefrescandoImagenes = false;
				}
			}
		}

		/// <summary>
		/// True for movement types 7, 10 and 29. For types 8, 9 and 32 it is true unless the line
		/// carries RECC data and is RECC. For example, type 9 with _DatosIvaRECC set and _EsIvaRECC
		/// true gives false. All other types give false. A true result suppresses the document
		/// icon.
		/// </summary>
		private bool Tipo_MovSinIVA(IAsientosLinea loIAsientosLinea)
		{
			bool falso = _oAsiento._Tipo_mov == 7 || _oAsiento._Tipo_mov == 10 || _oAsiento._Tipo_mov == 29;
			if (!falso)
			{
				if (_oAsiento._Tipo_mov == 8 || _oAsiento._Tipo_mov == 9 || _oAsiento._Tipo_mov == 32)
				{
					falso = loIAsientosLinea._DatosIvaRECC == null || !loIAsientosLinea._EsIvaRECC;
				}
			}
			return falso;
		}

		/// <summary>
		/// True only for default-type lines whose account CONTABILIDAD classifies as customer,
		/// supplier or worker. Tax, retention and EOS lines always give false.
		/// </summary>
		private bool ClienteProveedorTrabajador(IAsientosLinea toIAsientosLinea)
		{
			bool result = false;
			if (toIAsientosLinea._TipoLinea == eTipoCuenta.Defecto)
			{
				result = (CONTABILIDAD._EsCliente(toIAsientosLinea._Cuenta) || CONTABILIDAD._EsProveedor(toIAsientosLinea._Cuenta) || CONTABILIDAD._EsTrabajador(toIAsientosLinea._Cuenta));
			}
			return result;
		}

		/// <summary>
		/// Returns at once unless the company works with EOS.
		/// </summary>
		private void ActualizarImagenEOS(DataGridViewRow tdRow)
		{
			if (!EW_GLOBAL._Empresa._TrabajaEOS)
			{
				return;
			}
			eTipoMovimientoAsiento tipoMovimientoAsiento = _oAsiento._TipoMovimientoAsiento;
			IAsientosLinea iAsientosLinea = (IAsientosLinea)tdRow.DataBoundItem;
			eTipoCuenta tipoLinea = iAsientosLinea._TipoLinea;
			bool flag = CONTABILIDAD._EsEntregaProveedor(iAsientosLinea._Cuenta);
			bool flag2 = CONTABILIDAD._EsEntregaCliente(iAsientosLinea._Cuenta);
			// The icon is shown when the entry's _Tipo is "0" and the line is a GastosEOS or
			// IngresosEOS line. It is also shown when the account is a supplier or customer
			// entrega account and the movement is not one of the two entrega-cuenta invoice types.
			bool flag3 = _oAsiento._Tipo == "0" && (tipoLinea == eTipoCuenta.GastosEOS || tipoLinea == eTipoCuenta.IngresosEOS);
			if (!flag3)
			{
				flag3 = (tipoMovimientoAsiento != eTipoMovimientoAsiento.FacturaCompraEntregaCuenta && tipoMovimientoAsiento != eTipoMovimientoAsiento.FacturaVentaEntregaCuenta &&
                    flag2 | flag);
			}
			if (flag3)
			{
				// An existing icon is left alone. Only an empty cell is filled, which is why
				// callers empty it first.
				if (tdRow.Cells["EOS"].Value == null)
				{
					string text = string.Empty;
					// The expenses case is tested first, so a line matching both cases gets the
					// expenses tooltip.
					if (tipoLinea == eTipoCuenta.GastosEOS | flag)
					{
						text = "Libro registro de gastos";
					}
					else if (tipoLinea == eTipoCuenta.IngresosEOS | flag2)
					{
						text = "Libro registro de ingresos";
					}
					tdRow.Cells["EOS"].ToolTipText = text;
					RefrescarImageEOS(tdRow, iAsientosLinea);
				}
			}
			else if (tdRow.DataGridView.Columns.Contains("EOS") && tdRow.Cells["EOS"].Value != null)
			{
				tdRow.Cells["EOS"].Value = null;
				tdRow.Cells["EOS"].ToolTipText = "";
			}
		}

		/// <summary>
		/// Fixed order: document icon, then EOS (when tlEOS is true and the company uses EOS), then
		/// analytic plan.
		/// </summary>
		private void ActualizarImagenesGrid(DataGridViewRow tdRow, bool tlEOS = true)
		{
			ActualizarImagenDocumentoRelacionado(tdRow);
			if (tlEOS && EW_GLOBAL._Empresa._TrabajaEOS)
			{
				ActualizarImagenEOS(tdRow);
			}
			ActualizarImagenPlanAnalitico(tdRow);
		}

		private void ActualizarImagenDocumentoRelacionado(DataGridViewRow tdRow)
		{
			IAsientosLinea iAsientosLinea = (IAsientosLinea)tdRow.DataBoundItem;
			bool tlCuentaCliProv = ClienteProveedorTrabajador(iAsientosLinea);
			// Plain default accounts that are not customer, supplier or worker, and suplido lines,
			// never carry a document icon. Any icon they have is removed.
			if ((iAsientosLinea._TipoLinea == eTipoCuenta.Defecto && !tlCuentaCliProv) || iAsientosLinea._TipoLinea == eTipoCuenta.Suplido)
			{
				if (tdRow.Cells["DocRelacionado"].Value != null)
				{
					tdRow.Cells["DocRelacionado"].Value = null;
					tdRow.Cells["DocRelacionado"].ToolTipText = "";
				}
				return;
			}
			// Only an empty cell is filled, and only when the movement type does not exclude tax.
			// _cIva holds the tax name read from the wc_iva variable.
			if (tdRow.Cells["DocRelacionado"].Value == null && !Tipo_MovSinIVA(iAsientosLinea))
			{
				string toolTipText = string.Empty;
				switch (iAsientosLinea._TipoLinea)
				{
				case eTipoCuenta.IVARepercutido:
					toolTipText = ((!iAsientosLinea._EsIvaRECC) ? ("Desglose de " + _cIva + " repercutido") : ("Desglose de " + _cIva + " RECC repercutido"));
					break;
				case eTipoCuenta.IVASoportado:
					toolTipText = ((!iAsientosLinea._EsIvaRECC) ? ("Desglose de " + _cIva + " soportado") : ("Desglose de " + _cIva + " RECC soportado"));
					break;
				case eTipoCuenta.RetencionSoportada:
					toolTipText = "Desglose retención soportada";
					break;
				case eTipoCuenta.RetencionRepercutida:
					toolTipText = "Desglose retención repercutida";
					break;
				// Other line types get an empty tooltip. RefrescarImageTax then sets no icon for
				// them unless they are customer, supplier or worker accounts.
				default:
					if (tlCuentaCliProv)
					{
						toolTipText = "Operación no sujeta";
					}
					break;
				}
				tdRow.Cells["DocRelacionado"].ToolTipText = toolTipText;
				RefrescarImageTax(tdRow, iAsientosLinea, tlCuentaCliProv);
			}
		}

		/// <summary>
		/// CellValueChanged is detached while the icon is written, so setting the cell does not
		/// re-enter mantegridLinies_CellValueChanged. It is attached again afterwards.
		/// </summary>
		private void ActualizarImagenPlanAnaliticoRowActual()
		{
			if (mantegridLinies._Grid.CurrentRow != null)
			{
				DataGridViewRow dataGridViewRow = mantegridLinies._Grid.CurrentRow;
				mantegridLinies._Grid.CellValueChanged -= mantegridLinies_CellValueChanged;
				ActualizarImagenPlanAnalitico(dataGridViewRow);
				mantegridLinies._Grid.CellValueChanged += mantegridLinies_CellValueChanged;
			}
		}

		private bool DosPlanesAnaliticos()
		{
			// Without the complete analytic plan, CONTABILIDAD decides whether two plans exist.
			// With it, the entry's second-plan company must be non-blank. _oAsiento is cast to
			// Asientos for that check.
			return (!_lPlanAnaliticoCompleto && CONTABILIDAD._DosPlanesAnaliticos()) || (_lPlanAnaliticoCompleto && !string.IsNullOrWhiteSpace(((Asientos)_oAsiento)._EmpresaPlanAnalitico2.Trim()));
		}

		private void ActualizarImagenPlanAnalitico(DataGridViewRow tdRow)
		{
			// Analytic icons exist only when the wl_secundar variable was true at configuration.
			if (!_lSecundar)
			{
				return;
			}
			AsientosLinea asientosLinea = (AsientosLinea)tdRow.DataBoundItem;
			DataGridViewCell dataGridViewCell = tdRow.Cells["Secundaria"];
			if (dataGridViewCell == null)
			{
				return;
			}
			System.Drawing.Image image = null;
			string empty = string.Empty;
			if (asientosLinea._Secundaria)
			{
				// The image comes from the number of accounts in each plan and the plan
				// descriptions, and the tooltip is returned through empty. Lines not marked
				// _Secundaria get no image.
				image = CONTABILIDAD._ImagenPlanAnalitico(DosPlanesAnaliticos(), asientosLinea._NumCuentasPA1, asientosLinea._NumCuentasPA2, DescripcionPlanAnalitico(1), DescripcionPlanAnalitico(2), ref empty);
			}
			if (image == null)
			{
				if (dataGridViewCell.Value != null)
				{
					// A bitmap held by the cell is disposed before the cell is cleared.
					if (dataGridViewCell.Value is System.Drawing.Bitmap)
					{
						((System.Drawing.Bitmap)dataGridViewCell.Value).Dispose();
					}
					dataGridViewCell.Value = null;
					dataGridViewCell.ToolTipText = "";
					return;
				}
			}
			else
			{
				dataGridViewCell.Value = image;
				dataGridViewCell.ToolTipText = empty;
			}
		}

		/// <summary>
		/// Tax and retention lines get the coloured tax icon when any of _EsIva, _EsRetencion or
		/// _EsIvaRECC is set, and the grey one otherwise. Other line types get a maintenance icon
		/// only for customer, supplier or worker accounts: coloured when the line is VAT-exempt,
		/// grey when not.
		/// </summary>
		private void RefrescarImageTax(DataGridViewRow tdRow, IAsientosLinea toAsientosLinea, bool tlCuentaCliProv)
		{
			eTipoCuenta tipoLinea = toAsientosLinea._TipoLinea;
			if (tipoLinea != eTipoCuenta.IVARepercutido && tipoLinea != eTipoCuenta.IVASoportado && tipoLinea != eTipoCuenta.RetencionSoportada && tipoLinea != eTipoCuenta.RetencionRepercutida)
			{
				if (tlCuentaCliProv)
				{
					if (toAsientosLinea._EsIvaExento)
					{
						tdRow.Cells["DocRelacionado"].Value = brinoria.images.Properties.Resources.maintenance_16;
					}
					else
					{
						tdRow.Cells["DocRelacionado"].Value = brinoria.images.Properties.Resources.maintenance_16grey;
					}
				}
			}
			else if (!toAsientosLinea._EsIva && !toAsientosLinea._EsRetencion && !toAsientosLinea._EsIvaRECC)
			{
				tdRow.Cells["DocRelacionado"].Value = brinoria.images.Properties.Resources.icon_taxgrey;
			}
			else
			{
				tdRow.Cells["DocRelacionado"].Value = brinoria.images.Properties.Resources.icon_tax;
			}
		}

		/// <summary>
		/// Expense lines and supplier entrega accounts get the remove icon, and income lines and
		/// customer entrega accounts get the add icon. Any other line leaves the cell unchanged.
		/// </summary>
		private void RefrescarImageEOS(DataGridViewRow tdRow, IAsientosLinea toAsientosLinea)
		{
			if (toAsientosLinea._TipoLinea == eTipoCuenta.GastosEOS || CONTABILIDAD._EsEntregaProveedor(toAsientosLinea._Cuenta))
			{
				tdRow.Cells["EOS"].Value = brinoria.images.Properties.Resources.icon_accounts_remove;
			}
			else if (toAsientosLinea._TipoLinea == eTipoCuenta.IngresosEOS || CONTABILIDAD._EsEntregaCliente(toAsientosLinea._Cuenta))
			{
				tdRow.Cells["EOS"].Value = brinoria.images.Properties.Resources.icon_accounts_add;
			}
		}

		/// <summary>
		/// The configuration variables are read into fields before the base configuration runs. The
		/// visual setup steps follow it.
		/// </summary>
		protected override void _Configurar_Documento()
		{
			_cIva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
			_lSecundar = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
			_lSecManual = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"));
			_lSecRepAutomatico = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));
			_lSecRepPorcentaje = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
			_lTodacuen = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
			_nAnchoCodigoAnaliticoCompleto = System.Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_analiticocompleto));
			_nDecimales = System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
			_lDivisaConta = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));
			base._Configurar_Documento();
			divisaDocumentos.Visible = _lDivisaConta;
			// A wn_TipoProd of 0 hides the predefined-entries button.
			if (System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) == 0)
			{
				ewbtPredefinidos.Visible = false;
			}
			mantegridLinies._Grid.AllowUserToOrderColumns = false;
			AssignImages();
			AssignTooltips();
			TeclasRapidasAsiento();
			buttonTelefonosCtaContable._PropiedadesDeEstilos._AplicarEstilos = false;
			ConfigurarSecundarias();
			_SubscripcionEventosMantegrid();
			AjustarDimensiones();
			AddSellos();
		}

		/// <summary>
		/// The base subscriptions run first.
		/// </summary>
		protected override void _SubscripcionEventos()
		{
			base._SubscripcionEventos();
			FormClosing += frmAsientos_FormClosing;
			Shown += frmAsientos_Shown;
			KeyPress += frmAsientos_KeyPress;
			SizeChanged += frmAsientos_SizeChanged;
			btSalir.OnClickInvalidate += BtSalir_OnClickInvalidate;
			ewbtVentas.Click += Ventas_Click;
			ewbtCompras.Click += Compras_Click;
			ewbtCobros.Click += Cobros_Click;
			ewbtPagos.Click += Pagos_Click;
			ewbtPredefinidos.Click += Predefinidos_Click;
			ewbtBusquedaImportes.Click += BusquedaImportes_Click;
			ewbtExtracto.Click += Extracto_Click;
			ewbtReferenciaMod347i.Click += ewbtReferenciaMod347i_Click;
			ewbtPrevisiones.Click += OpcionesPrevisiones_Click;
			ewbtDuplicar.Click += EwbtDuplicar_Click;
			ewbtOpciones.Click += Opciones_Click;
			txtAsientoPredefinido1._Codigo_Cambiado += TxtAsientoPredefinido1__Codigo_Cambiado;
			_btBrowDes_Asi._Clave = "NOMBRE";
			_btBrowDes_Asi._AbrirConTeclaF4 = false;
			_btBrowPlan._AbrirConTeclaF4 = false;
			_btBrowCuenta._AbrirConTeclaF4 = false;
			_btBrowPlan._AbrirConTeclaF4 = false;
			_btManteDes_Asi._Click_Before += ManteDes_Asi__Click_Before;
			_btBrowDes_Asi._Click_Before += BrowDes_Asi__Click_Before;
			_btBrowDes_Asi._Click_After += _btBrowDes_Asi__Click_After;
			_btBrowPlan._Click_Before += _btBrowPlan__Click_Before;
			if (_lPlanAnaliticoCompleto)
			{
				_btMantePlan._Click_Before += _btMantePlan__Click_Before;
			}
			// The grid's column buttons are found by name in any child control. A handler is
			// attached only when a control is found and has the expected button type.
			Control[] array = mantegridLinies.Controls.Find("btManteCol", searchAllChildren: true);
			if (array != null && array.Count() > 0 && array[0] is btMante)
			{
				((btMante)array[0])._Click_BeforeExtended += BotonMante__Click_BeforeExtended;
			}
			Control[] array2 = mantegridLinies.Controls.Find("btBrowserCol", searchAllChildren: true);
			if (array2 != null && array2.Count() > 0 && array2[0] is btBrowser)
			{
				((btBrowser)array2[0])._Click_Before += BotonBroserCol__Click_Before;
				((btBrowser)array2[0])._Click_Before += FrmAsientos__Click_Before;
			}
			txtNumero._Nuevo_Doc_After += RefrescarEstadoDocumento;
			txtReferenciaAsiento._Load_Asiento_After += txtReferenciaAsiento__Load_Asiento_After;
			// Currency and exchange-rate handlers are attached only when currency accounting is
			// enabled.
			if (_lDivisaConta)
			{
				divisaDocumentos._CambioMoneda += divisaDocumentos__CambioMoneda;
				divisaDocumentos._CambioCotizacion += divisaDocumentos__CambioCotizacion;
			}
			txtAsientoPredefinido1.Validating += TxtAsientoPredefinido1_Validating;
			if (producto == 0)
			{
				txtNumero.Validating += TxtNumero_Validating;
			}
		}

		private void EwbtDuplicar_Click(object sender, EventArgs e)
		{
			_Duplicar();
		}

		/// <summary>
		/// Focus moves to the lines grid only when _Operacion is not 2 and no predefined entry code
		/// has been entered.
		/// </summary>
		private void CabeceraPasarFocoGridLineas()
		{
			if (_oAsiento._Operacion != 2 && string.IsNullOrWhiteSpace(txtAsientoPredefinido1._Codigo))
			{
				FocusGridLineas();
			}
		}

		/// <summary>
		/// When the predefined-entry field is hidden, validating the number moves the focus.
		/// Otherwise that field's own Validating handler does it.
		/// </summary>
		private void TxtNumero_Validating(object sender, CancelEventArgs e)
		{
			if (!txtAsientoPredefinido1.Visible)
			{
				CabeceraPasarFocoGridLineas();
			}
		}

		private void TxtAsientoPredefinido1_Validating(object sender, CancelEventArgs e)
		{
			CabeceraPasarFocoGridLineas();
		}
	}
}
