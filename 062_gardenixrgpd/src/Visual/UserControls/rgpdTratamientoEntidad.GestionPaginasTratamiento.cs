using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using brinoria.objetos;
using brinoria.interficies;
using gardenix.rgpd.Negocio.Mantes;
using brinoria.botones.Clases;
using brinoria.listados.Clases;
using brinoria.objetos.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
	public partial class rgpdTratamientoEntidad : UserControl, ITabMante
	{

		/// <summary>
		/// Runs both for user clicks and for programmatic changes; a null sender skips all the
		/// work, so only calls with a real sender update the business object and the UI.
		/// </summary>
		private void chkTratamiento_CheckedChanged(object sender, EventArgs e)
		{
			// Reentrancy guard: setting controls below can raise CheckedChanged again, and without
			// this flag the handler would recurse.
			if (_actualizandoTratamiento)
			{
				return;
			}

			_actualizandoTratamiento = true;

			if (sender != null)
			{
				if (chkTratamiento.Checked == false)
				{
					lblInstrucciones.Visible = true;
					// Unchecking processing clears the processing block fields.
					limpriarControlesBloqueTratamiento();
				}
				else
				{
					lblInstrucciones.Visible = false;

					// The data subject is filled with the record's name only when still blank, so
					// a name the user already typed is never overwritten.
					if (_RgpdEntidad != null
					 && string.IsNullOrWhiteSpace(_RgpdEntidad._Interesado))
					{
						_RgpdEntidad._Interesado = _RgpdEntidad._Mante._Nombre;
						actualizarControlVisualConValorDeNegocio(txtInteresado);
					}
				}

				actualizarNegocioConValorControlVisual(chkTratamiento);
				// Fields stay locked unless processing is on, the record screen is writable and it
				// is in edit mode; all three must hold to unlock.
				establecerReadOnlyControlesTratamiento(chkTratamiento.Checked == false
																						|| estadeReadOnlyDelMantenimiento()
																						|| mantenimientoEnModoEdicion() == false);

				// Date fields follow the business value rather than the checkbox, so this must run
				// after the business object is updated.
				EstablecerReadOnlyControlesFecha(_RgpdEntidad == null || _RgpdEntidad._TratamientoActivo == false);
				bloqueoDePaginasCompletas();
				actualizarImagenesResumenRgpd();
			}

			// Cleared on every path that passed the guard, including the null-sender case.
			_actualizandoTratamiento = false;
		}

		/// <summary>
		/// Se ocultan aquellas tareas de RGPD que no pueden realizarse hasta
		/// que el mantenimiento se grabe por primera vez.
		/// </summary>
		/// <remarks>
		/// Estas tareas son:
		/// * Realizar supresión, porque son procesos por lote
		/// * Realizar portabilidad, porque son procesos por lote
		/// * Informes, porque necesitan códigos de informe, código cuenta...
		/// </remarks>
		private void ocultarTabPages()
		{
			// Skipped in the designer so the tabs stay editable there.
			if (DesignMode)
				return;

			if (tpTratamientoEntidad.TabPages.Contains(tpConsentimiento))
				tpTratamientoEntidad.TabPages.Remove(tpConsentimiento);

			if (tpTratamientoEntidad.TabPages.Contains(tpSupresion))
				tpTratamientoEntidad.TabPages.Remove(tpSupresion);

			if (tpTratamientoEntidad.TabPages.Contains(tpPortabilidad))
				tpTratamientoEntidad.TabPages.Remove(tpPortabilidad);

			if (tpTratamientoEntidad.TabPages.Contains(tpInformes))
				tpTratamientoEntidad.TabPages.Remove(tpInformes);

			ewPanelTitulo1.Visible = false;
			_oGridResumen.Visible = false;
		}

		private void actualizarTabPageActual()
		{
			// The tab is remembered only for a saved record with a code; before that, the extra
			// tabs are hidden and the selection would be meaningless.
			if (tengoMantenimientoConCodigo())
			{
				_loCurrentTabPage = tpTratamientoEntidad.SelectedTab;
			}
		}

		///<returns>
		/// true, si existe _RgpdEntidad y el maestro tiene
		/// settado _Codigo, false en caso contrario
		///</returns>
		private bool tengoMantenimientoConCodigo()
		{
			return _RgpdEntidad != null
			    && _RgpdEntidad._Mante != null
			    && !string.IsNullOrWhiteSpace(_RgpdEntidad._Mante._Codigo);
		}

		///<summary>
		///Se muestran todas las posibles pestañas de la página del
		///tratamiento RGPD de la entidad
		///</summary>
		private void mostrarTabPages()
		{
			Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => Invocación del método mostrarTabPages");

			if (DesignMode)
				return;

			if (!tpTratamientoEntidad.TabPages.Contains(tpConsentimiento))
				tpTratamientoEntidad.TabPages.Add(tpConsentimiento);

			if (!tpTratamientoEntidad.TabPages.Contains(tpSupresion))
				tpTratamientoEntidad.TabPages.Add(tpSupresion);

			if (!tpTratamientoEntidad.TabPages.Contains(tpPortabilidad))
				tpTratamientoEntidad.TabPages.Add(tpPortabilidad);

			if (!tpTratamientoEntidad.TabPages.Contains(tpInformes))
				tpTratamientoEntidad.TabPages.Add(tpInformes);

			//Restauramos la página en la que el usuario estuviera si es posible
			if (_loCurrentTabPage != null)
			{
				Trace.WriteLineIf(Debugger.IsAttached, "Control rgpdTratamientoEntidad => mostrarTabPages => Activando " + _loCurrentTabPage.Name);
				tpTratamientoEntidad.SelectedTab = _loCurrentTabPage;
			}

			ewPanelTitulo1.Visible = true;
			_oGridResumen.Visible = true;
		}

		///<summary>
		///Se invocara, en base al TabPage que fuera nombrado, al ejecutarse
		///el método "Limpiar" del control en uso (este control), cuando se
		///muestre la página de mantenimiento.
		///</summary>
		public void ResetTabPage()
		{
			// Forgetting the page makes the next mostrarTabPages keep the default selection.
			_loCurrentTabPage = null;
		}

		private void tpTratamientoEntidad_Selected(object sender,
			TabControlEventArgs e)
		{
			actualizarTabPageActual();
		}

		private void btRealizarSupresion_Click(object sender, EventArgs e)
		{
		}

		private void btInfomeProposito_Click(object sender, EventArgs e)
		{
			using (btListados oBoton = new btListados())
			{
				oBoton._NombreListado = "PROPOSITODATOS";
				var filtro = new ConfiguradorFiltroVisual();
				// Filters the report to this single entity; this throws if _RgpdEntidad or its
				// code is null.
				filtro._Unico = _RgpdEntidad._CodigoEntidad.Trim();

				// The key is replaced if present, so repeated clicks never fail on a duplicate
				// Add.
				if (oBoton._DefaultValues.Keys.Contains("txtentidad_cDesdeHasta"))
				{
					oBoton._DefaultValues["txtentidad_cDesdeHasta"] = filtro;
				}
				else
				{
					var clave = "txtentidad_cDesdeHasta";
					var valor = filtro;
					oBoton._DefaultValues.Add(clave, valor);
				}

				oBoton.PerformClick();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
