using System;
using System.Collections.Generic;
using brinoria.formul;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.empresa.Forms;

namespace brinoria.empresa
{
    public partial class Empresa : ewbase.Clases.ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public override bool _Save_Before()
		{
			bool consentimiento = false;

			// Ponemos esta condición porque si es una alta de empresa cloud y es inválida se metía en el proceso de alta de empresa
			// en lugar de preguntar como estaba pensado hasta que no se ingresaba correctamente el nombre de la empresa
			if (_LinkForm && ValidoParaSXP() && _Estado == _EstadosMantenimiento.EntrandoNuevo)
			{
				var paramsConsentimiento = new Dictionary<eBotonesMessagebox, string>
				{
					{ eBotonesMessagebox.Yes, "Conectada" },
					{ eBotonesMessagebox.No, "No conectada" }
				};

				var txtTitulo = "Alta de empresa nueva";
				var txtInfo = $"Sage 50 permite conectar tu empresa a servicios cloud para utilizar las funcionalidades de:"
					+ $"{Environment.NewLine}• Sage Expenses (gastos de los empleados). "
					+ $"{Environment.NewLine}• Automatizar cobros (comunicación de facturas y cobros)."
					+ $"{Environment.NewLine}{Environment.NewLine}Si decides no conectar tu empresa podrás hacerlo después desde la pestaña Servicios cloud." +
					$"{Environment.NewLine}{Environment.NewLine}{Environment.NewLine}Indica que tipo de empresa quieres crear:" +
					$"{Environment.NewLine}{Environment.NewLine}• Empresa conectada." +
					$"{Environment.NewLine}• Empresa no conectada (selecciona esta opción si es una empresa de pruebas o consolidada).";

				// The custom captions replace the Yes/No labels, so Yes means "Conectada" and any
				// other answer falls through to the normal save.
				var situarYes = FUNCTIONS._MessageBox(txtInfo, txtTitulo, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, paramsConsentimiento, null);

				if (situarYes.Equals(DialogResult.Yes))
				{
					consentimiento = true;
				}
			}

			if (consentimiento)
			{
				// Returns straight away: a cloud-connected new company skips the base save checks
				// and every validation below.
				return AltaNuevaEmpresa();
			}

			bool ok = base._Save_Before();

			// Se comprueba la empresa de stock
			if (_Tipo == Convert.ToString(TipoEmpresa.Normal))
			{
				if (String.IsNullOrEmpty(_EmpStock.Trim()))
				{
					// A new normal company with no stock company becomes its own stock company;
					// existing ones must fill the field in.
					if (_Estado == _EstadosMantenimiento.EntrandoNuevo)
					{
						_EmpStock = _Codigo;
					}
					else
					{
						_Error_Message = "Debe informar la empresa de stock";
						if (_FormMante != null)
							_FormMante._SetError_OnControl("_EmpStock", _Error_Message);
						ok = false;
					}
				}
			}

			// si está marcado como que trabaja con suplidos. Antes de guardar se comprueba que esté informado el tipo de iva que se ha marcado.
			if (ok && _TrabajaSuplidos)
			{
				ok &= _ValidaTipoIvaSuplidos(_TipoIVASuplipos);
			}

			// si la empresa trabaja con ejercicio partido, se comprueban las fechas del ejercicio
			if (ok && _GetOpcEmpMemory("WL_PARTI"))
			{
				// Only runs when PERIODOINI or PERIODOFIN differ from their loaded values;
				// unchanged dates are never re-validated.
				ok &= _ValidaFechasEjercicioPartido();
			}

			// Pro-rata enabled with a percentage of 0 is rejected; other values are not
			// range-checked here.
			if (ok && _Prorrata_Aplicar && _Prorrata_Prc == 0)
			{
				_Error_Message = "Si se trabaja con prorrata el porcentaje no puede ser 0.";
				if (_FormMante != null)
					_FormMante._SetError_OnControl("_Prorrata_Prc", _Error_Message);
				ok = false;
			}

			// si esta marcada el control de No Obligada ver que no tiene seleccionado el SII... en caso que tenga lanzar un mensaje informativo
			if (_NoObligada)
			{
				if (ok && _SII)
				{
					// The SII conflict only counts once SII has taken effect and either has no
					// cancellation or a cancellation dated in the future.
					if (_SIIFechaAlta < DateTime.Now)
					{
						if (!_SIIBaja || (_SIIFechaBaja != null && _SIIFechaBaja > System.DateTime.Now))
						{
							// Moves the form to the tab holding the non-obliged fields so the user
							// sees the control behind the error.
							SituarPestanyaGeneralDepositoFiscal();

							_Error_Message = "Está seleccionada la empresa como no obligada y tiene activado el SII." + System.Environment.NewLine + System.Environment.NewLine + "Ha de desmarcar la empresa como No obligada.";
							ok = false;
						}
					}
				}

				// si esta marcada no obligada comprobar que tenga informado el motivo de no obligad
				if (ok && String.IsNullOrEmpty(_MotivoNoObligada))
				{
					SituarPestanyaGeneralDepositoFiscal();

					_Error_Message = "Está seleccionada la empresa como no obligada y no ha indicado el motivo para no activación SII o Facturación certificada." + System.Environment.NewLine + System.Environment.NewLine + "Ha de indicar un motivo.";
					ok = false;
				}
			}

			return ok;
		}

		/// <summary>
		/// Does nothing without a form, and assumes the form is a frmEmpresa.
		/// </summary>
		private void SituarPestanyaGeneralDepositoFiscal()
		{
			if (_FormMante != null)
			{
				((frmEmpresa)_FormMante)._Empresa._TabSeleccionado = "tpGeneral";
				((frmEmpresa)_FormMante)._Empresa._SubPaginaSeleccion = "tabGeneralDepositoFiscal";
				((frmEmpresa)_FormMante).SeleccionarPagina();
			}
		}

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal bool CheckFacturas9Digitos(bool llOk, bool checkFromUserControl)
		{
			// The non-short-circuit & evaluates both flags; the invoice check runs only when both
			// are true.
			if (llOk & checkFromUserControl)
			{
				var mensajeFacturas9Digitos = string.Empty;
				if (!new EmpresaSeriesFacturacion()._ComprobarFacturasNueveDigitos(_Codigo, out mensajeFacturas9Digitos))
				{
					var msgBox = new ewbase.Forms.frmEmpresaSeriesMensajeLink();
					msgBox._Titulo = "Mantenimiento de empresas";
					msgBox._Mensaje = mensajeFacturas9Digitos;
					msgBox.ShowDialog();
					// A failed nine-digit invoice check shows its message in a dialog and blocks
					// the save.
					llOk = false;
				}
			}
            return llOk;
        }

		private bool CambioFechasEjercicioPartido()
		{
			// Returns false if either period field is not tracked in _lisCampos, which skips
			// period validation.
			return (this._lisCampos.ContainsKey("PERIODOINI") && this._lisCampos.ContainsKey("PERIODOFIN"))
				&& (Convert.ToDateTime(_lisCampos["PERIODOINI"]._OldVal) != Convert.ToDateTime(_PeriodoIni)
					|| Convert.ToDateTime(this._lisCampos["PERIODOFIN"]._OldVal) != Convert.ToDateTime(_PeriodoFin));
		}

		private bool _ValidaFechasEjercicioPartido()
		{
			bool ok = true;

			// se validan las fechas solo si se ha modificado algun periodo
			if (!CambioFechasEjercicioPartido())
				return true;

			// el periodo de inicio debe ser inferior o igual a la fecha fin
			if (_PeriodoFin < _PeriodoIni)
			{
				_Error_Message = "El periodo de inicio del ejercicio no puede ser inferior al periodo final del ejercicio";
				if (_FormMante != null)
					_FormMante._SetError_OnControl("_PeriodoIni", _Error_Message);
				ok = false;
			}

			var periodoIni = Convert.ToDateTime(_PeriodoIni);
			var periodoFin = Convert.ToDateTime(_PeriodoFin);

			// la fecha de inicio debe ser un día 1 (siempre)
			if (ok)
				if (periodoIni.Date.Day != 1)
				{
					_Error_Message = "El día de inicio de la fecha debe de ser 1";
					if (_FormMante != null)
						_FormMante._SetError_OnControl("_PeriodoIni", _Error_Message);
					ok = false;
				};

			// el ejercicio debe tener 12 meses: the end is the day before the start one year on
			if (ok)
				if (periodoIni.Date.AddYears(1).AddDays(-1) != periodoFin.Date)
				{
					_Error_Message = "El periodo debe tener 12 meses";
					if (_FormMante != null)
						_FormMante._SetError_OnControl("_PeriodoFin", _Error_Message);
					ok = false;
				};

			return ok;
		}
	}
}
