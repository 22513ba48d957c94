/*
 * Raises the amounts of fee rows of the current company and writes the new amounts to the
 * database. _Process loads the candidate rows into ldtDetalle through
 * FactCuotasAIncrementarDetalle. When run with an interface, it then opens frmIncrementoCuotas on
 * this instance to select rows, and the form's table replaces ldtDetalle. Each row whose sel is
 * true gets importe and importediv set to importeconincremento and is written to the cuotas table,
 * with progress reported to the observers. _SetDefaultValues wires the option spinners, whose
 * decimal places depend on the increase type and on the decimals spinner.
 */
using Microsoft.Win32;
using brinoria.@global;
using brinoria.db;
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
	public class IncrementoCuotas : FacturacionBase
	{
		private string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

		/// <summary>
		/// Working rows shared with frmIncrementoCuotas, which reads and replaces them; each row
		/// needs sel, importe, importeconincremento, cliente and linea.
		/// </summary>
		public DataTable ldtDetalle;

		// ewMascara que se deberá utilizar para establecer el numero de decimales apropiado en
		// el valorSpinner. Aunque no se almacene en BBDD su valor ya que es del tipo FloteCalc
		private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_total));
		private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_tpc));

		/// <summary>
		/// Progress counters used only when conInterfaz is true: total rows and rows visited so
		/// far.
		/// </summary>
		private long _TotalSteps = 0;
		private long _StepActual = 0;

		public ewcombobox tipoIncremento;
		public ewlabel grpRedondeo;
		public ewnumericupdown Valor;
		public ewnumericupdown decimales;
		public ewnumericupdown entero;

		/// <summary>
		/// True once _SetDefaultValues has wired the controls; the dictionary constructor sets it
		/// false, so that path never shows the form or reports progress.
		/// </summary>
		public bool conInterfaz;

		public IncrementoCuotas() :
			base()
		{ }

		public IncrementoCuotas(Dictionary<string, Object> Filtros, Dictionary<string, object> Opciones)
		{
			conInterfaz = false;
			_Filtros = Filtros;
			_Opciones = Opciones;
		}

		/// <summary>
		/// Both dictionaries must be supplied despite the null defaults, since they are read
		/// directly. The date range is set to the current month: Desde is day 1, and Hasta is the
		/// day before the 1st of the next month. For a day in December, month 13 rolls to January
		/// of the next year, and subtracting one day gives 31 December.
		/// </summary>
		public override void _SetDefaultValues(Dictionary<string, Object> toControlsFiltros = null, Dictionary<string, Object> toControlsOpciones = null)
		{
			conInterfaz = true;
			if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
			{
				DateTime lFecha = DateTime.Today;
				int nMes = lFecha.Month;
				int nAño = lFecha.Year;
				txtFechaDesdeHasta loTxt = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
				DateTime ldFecha = new DateTime(nAño, nMes, 1);
				loTxt._Desde = ldFecha.ToString(EW_GLOBAL._CustomFormatDate);
				nMes = nMes + 1;
				if (nMes > 12)
				{
					nMes = 1;
					nAño = nAño + 1;
				}
				ldFecha = new DateTime(nAño, nMes, 1);
				ldFecha = ldFecha.AddDays(-1);
				loTxt._Hasta = ldFecha.ToString(EW_GLOBAL._CustomFormatDate);
			}
			grpRedondeo = (ewlabel)toControlsOpciones["ewlabelRedondeo"];
			tipoIncremento = (ewcombobox)toControlsOpciones["cmbImportecombo"];
			tipoIncremento.SelectedValueChanged += (sender, e) => { tipoIncremento_SelectedValueChanged(sender, e, toControlsOpciones); };
			Valor = (ewnumericupdown)toControlsOpciones["nudSpinner"];
			// Valor starts with percentage decimals, matching the first increase type (index 0).
			Valor.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
			decimales = (ewnumericupdown)toControlsOpciones["nudSpinner1"];
			decimales.Value = _oMascaraImport._Num_Decimales;
			decimales.DecimalPlaces = 0;
			decimales.ValueChanged += (sender, e) => { decimales_ValueChanged(sender, e, toControlsOpciones); };
			entero = (ewnumericupdown)toControlsOpciones["nudSpinner2"];
			entero.DecimalPlaces = (int)decimales.Value;
			((ewlabel)toControlsOpciones["ewlabelFormato"]).Visible = false;
			((ewnumericupdown)toControlsOpciones["nudSpinner2"]).Visible = false;
			_CerrarForm = false;
		}

		public override bool _Process()
		{
			_Error_Message = string.Empty;
			if (this.conInterfaz && _EjecucionInformeConfigurable)
				this.conInterfaz = false;

			FactCuotasAIncrementarDetalle loComponDetalle = new FactCuotasAIncrementarDetalle();
			loComponDetalle._Filtros = _Filtros;
			loComponDetalle._Opciones = _Opciones;
			loComponDetalle._DivisaConfig = _DivisaConfig;
			ldtDetalle = loComponDetalle._DataTable().Copy();
			loComponDetalle = null;

			return this.IncrementoCuotasPendientes();
		}

		private bool EsAsesorContable() { return (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable); }

		/// <summary>
		/// Clamps the decimals spinner to the range from 0 to the amount mask's decimals. The
		/// rounding spinner and, for the amount type (index 1), Valor then take that many decimal
		/// places.
		/// </summary>
		private void decimales_ValueChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
		{
			ewnumericupdown oChildObjSender = (ewnumericupdown)toControlsOpciones["nudSpinner2"];
			if ((int)((ewnumericupdown)sender).Value < 0)
				((ewnumericupdown)sender).Value = 0;
			else if ((int)((ewnumericupdown)sender).Value > _oMascaraImport._Num_Decimales)
				((ewnumericupdown)sender).Value = _oMascaraImport._Num_Decimales;

			if (tipoIncremento.SelectedIndex == 1) { Valor.DecimalPlaces = Convert.ToInt16(decimales.Value); }
			oChildObjSender.DecimalPlaces = (int)((ewnumericupdown)sender).Value;
		}

		/// <summary>
		/// Index 0 formats Valor with the percentage mask's decimals; any other index uses the
		/// current decimals spinner value.
		/// </summary>
		private void tipoIncremento_SelectedValueChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
		{
			if (((ewcombobox)sender).SelectedIndex == 0)
			{
				Valor.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
			}
			else
			{
				Valor.DecimalPlaces = Convert.ToInt16(decimales.Value);
			}
		}

		/// <summary>
		/// AcceptChanges is reached only after ShowCuotas has written the selected rows, so the
		/// edits already sent to the database are marked unchanged in the table.
		/// </summary>
		private bool IncrementoCuotasPendientes()
		{
			if (!ShowCuotas())
				return false;

			this.ldtDetalle.AcceptChanges();
			return false;
		}

		private bool ShowCuotas()
		{
			if (conInterfaz)
			{
				// The form receives this instance and works on ldtDetalle and the controls wired
				// above.
				frmIncrementoCuotas loIncCuot = new frmIncrementoCuotas(this);
				loIncCuot.Text = "Selección de cuotas a incrementar";
				var toDialogResult = loIncCuot.ShowDialog();
				// The form's table is copied back whatever the dialog result. On Cancel every sel
				// flag is cleared and nothing is written.
				ldtDetalle = loIncCuot._Documentos.Copy();
				if (toDialogResult == DialogResult.Cancel)
				{
					ldtDetalle.Select().ToList().ForEach(lin => { lin["sel"] = false; });
					return false;
				}
			}

			ActualizarCuotas();
			return true;
		}

		private void ActualizarCuotas()
		{
			int lnProgres = 0;

			if (conInterfaz)
			{
				_TotalSteps = ldtDetalle.Rows.Count;
				_StepActual = 0;
				_lisObservadores.ForEach(loEle => loEle.OnStart());
				_lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 1, "")));
			}
			foreach (DataRow loLin in ldtDetalle.Rows)
			{
				if (conInterfaz)
				{
					_StepActual++;
					// Integer percentage of rows visited: for example, 3 of 8 rows gives 300 / 8 =
					// 37.
					lnProgres = Convert.ToInt32((_StepActual * 100) / _TotalSteps);
					_lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));
				}

				if ((bool)(loLin["sel"]))
				{
					// The amount in the company currency and the amount in the document currency
					// both take the same increased value.
					loLin["importe"] = loLin["importeconincremento"];
					loLin["importediv"] = loLin["importeconincremento"];
					ActualizarCuota(loLin);
				}
			}
			if (conInterfaz)
			{
				_lisObservadores.ForEach(loEle => loEle.OnCompleted());
			}
		}

		/// <summary>
		/// Writes the row's amounts into the cuotas table, matched by company, client and line.
		/// Commas are replaced with dots so that a decimal such as 12,50 is written as 12.50 in the
		/// statement. Returns the SQLExec result, which ActualizarCuotas ignores.
		/// </summary>
		private bool ActualizarCuota(DataRow cuota)
		{

			return DB.SQLExec("Update " + DB.SQLDatabase("Comunes", "cuotas") +
				" Set importe= " + cuota["importe"].ToString().Replace(",", ".") + ", importediv = " + cuota["importediv"].ToString().Replace(",", ".") +
				" Where empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) +
			" and cliente = " + DB.SQLString(cuota["cliente"].ToString()) + " and linea = " + cuota["linea"].ToString());
		}

		/// <summary>
		/// Sums the increase over the selected rows only: rows going 100 to 103 and 50 to 51.5 give
		/// 3 + 1.5 = 4.5. The total starts from zero, since both constants are equal.
		/// </summary>
		public decimal RecalcularTotalIncremento()
		{
			decimal lrTotalUnitario = Convert.ToDecimal(0.00000000001) - Convert.ToDecimal(0.00000000001);
			foreach (DataRow loLin in ldtDetalle.Rows)
			{
				if ((bool)(loLin["sel"]))
				{
					lrTotalUnitario += (Convert.ToDecimal(loLin["importeconincremento"]) - Convert.ToDecimal(loLin["importe"]));
				}
			}
			return lrTotalUnitario;
		}
	}
}
