/*
 * A Windows Forms dialog that checks the collection lines of a bank remittance and turns them into
 * a SEPA direct-debit file. _Validar runs the base checks, then date and IBAN rules, then
 * ValidacionesMandatos, which fills _oIncidencias with per-line and company problems. If there are
 * any, an incident form lets the user mark lines for exclusion, and ActualizarRemesa may delete
 * those lines from the remittance. _GenerarPlantilla reads the same incident list to skip excluded
 * lines, builds the template XML and fills Excluded. _GenerarFichero then passes Excluded and the
 * form values to _Sepa, so the template must be built before the file.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.cliente;
using static brinoria.cliente.Mandatos;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.global;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace brinoria.sepa.Forms
{
	/// <summary>
	/// Subclass of the generic SEPA form for direct debits; the rbTipo1/rbTipo2, txtFecha and
	/// file/template controls come from the base form.
	/// </summary>
	public class frmGenerarSEPASDD : frmGenerarSEPABase
	{
		/// <summary>
		/// Remittance being exported; every check and the generation read its scheme, bank, number
		/// and detail lines.
		/// </summary>
		private RemesaBancariaCobro _oRemesaCobro;

		/// <summary>
		/// The remittance's detail cast to the collection-line type; iterated by validation and
		/// template building.
		/// </summary>
		private RemesaBancariaCobro.RemesaBancariaDetallePreviCl _oPrevisiones;

		/// <summary>
		/// Incidents from the last ValidacionesMandatos run; the incident form edits their _Excluir
		/// flags in place, and later steps read them.
		/// </summary>
		private BindingList<MandatoIncidencia> _oIncidencias = new BindingList<MandatoIncidencia>();

		/// <summary>
		/// Quoted keys of the lines skipped by _GenerarPlantilla, joined by ", " and handed to
		/// _Sepa._Excluded.
		/// </summary>
		private string Excluded = "";

		private IContainer components;

		private ewlabel lblFechaCargo;

		private ewdate txtFechaCargo;

		private ewcheckbox chkAgrupar;

		private ewbutton ewbuttonInformacion;

		public frmGenerarSEPASDD()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The cast throws InvalidCastException if the remittance detail is not a collection-line
		/// detail.
		/// </summary>
		public frmGenerarSEPASDD(RemesaBancariaCobro toRemesa)
		{
			InitializeComponent();
			_oRemesaCobro = toRemesa;
			_oPrevisiones = (RemesaBancariaCobro.RemesaBancariaDetallePreviCl)_oRemesaCobro._Detalle;
		}

		/// <summary>
		/// Collects blocking and informative incidents for every line and for the company, and
		/// returns true only when none was found, so even purely informative incidents make
		/// _Validar open the incident form.
		/// </summary>
		private bool ValidacionesMandatos()
		{
			string tcIncidencia = "";
			// Minimum gap in days between presentation and due date; with presentation on day 10,
			// a due date of day 12 is rejected and day 13 passes.
			int num = 3;
			RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea linea = null;
			Mandato mandato = new Mandato();
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			Cliente cliente = new Cliente();
			Cliente.Direcciones direcciones = new Cliente.Direcciones();
			string text4 = string.Empty;
			string text5 = string.Empty;
			string tcRazSoci = string.Empty;
			bool flag3 = _oRemesaCobro._EsquemaSepa == TipoEsquemaRemesaSepa.B2B;
			bool isChecked = rbTipo1.Checked;
			bool isChecked2 = rbTipo2.Checked;
			bool isChecked3 = chkAgrupar.Checked;
			DateTime date = txtFecha.Value.Date;
			// Cleared first so a repeated validation does not pile up incidents from earlier runs.
			_oIncidencias.Clear();
			foreach (ILinTRel oPrevisione in _oPrevisiones)
			{
				linea = (RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea)oPrevisione;
				// One Mandato instance is reused and reloaded by _Load for each line; a line whose
				// mandate cannot be loaded gets a single blocking "Sin mandato" incident and no
				// further checks.
				if (mandato._Load(linea._Cuenta, linea._Mandato))
				{
					// The mandate type is compared with the numeric value of the remittance's SEPA
					// scheme enum.
					if (mandato._Tipo != Convert.ToInt16(_oRemesaCobro._EsquemaSepa))
					{
						AddIncidencia(linea, mandato, "Esquema SEPA distinto", MandatoIncidencia.TipoIncidencia.Bloqueante);
					}
					if (string.IsNullOrWhiteSpace(linea._Mandato))
					{
						AddIncidencia(linea, mandato, "Sin mandato", MandatoIncidencia.TipoIncidencia.Bloqueante);
					}
					DateTime? nullable;
					nullable = mandato._FechaFirma;
					// A missing date or one in year 1900 counts as no signature.
					if (string.IsNullOrWhiteSpace(Convert.ToString(mandato._FechaFirma)) || !nullable.HasValue || nullable.Value.Year == 1900)
					{
						AddIncidencia(linea, mandato, "Mandato sin firma", MandatoIncidencia.TipoIncidencia.Bloqueante);
					}
					// An end date counts only when set and not in year 1900; a mandate ending on
					// day 5 for a line remitted on day 6 is reported as not in force.
					if (!string.IsNullOrWhiteSpace(Convert.ToString(mandato._Fecha_Fin)))
					{
						nullable = mandato._Fecha_Fin;
						if (nullable.HasValue)
						{
							nullable = mandato._Fecha_Fin;
							if (nullable.Value.Year != 1900)
							{
								nullable = mandato._Fecha_Fin;
								DateTime? fecReme = linea._FecReme;
								if (nullable.HasValue & fecReme.HasValue && nullable.GetValueOrDefault() < fecReme.GetValueOrDefault())
								{
									AddIncidencia(linea, mandato, "Mandato no vigente", MandatoIncidencia.TipoIncidencia.Bloqueante);
								}
							}
						}
					}
					if (linea._Cuenta != mandato._Cliente)
					{
						AddIncidencia(linea, mandato, "Cliente mandato distinto", MandatoIncidencia.TipoIncidencia.Bloqueante);
					}
					// The due-date gap applies to plain SDD grouped by due date, and to financed
					// SDD whatever the grouping. _Vencim must have a value here or .Value throws.
					if ((isChecked && isChecked3) | isChecked2)
					{
						DateTime num2 = linea._Vencim.Value.Date;
						if (num2 < date.AddDays(num))
						{
							tcIncidencia = "La fecha de vencimiento debe ser superior o igual a " + num.ToString().Trim() + " días desde la fecha de presentación.";
							AddIncidencia(linea, mandato, tcIncidencia, MandatoIncidencia.TipoIncidencia.Bloqueante);
						}
					}
					// For B2B, a mandate whose signature date is exactly 31 October 2009 is
					// rejected and a new mandate is required.
					if (flag3 && !string.IsNullOrWhiteSpace(Convert.ToString(mandato._FechaFirma)))
					{
						nullable = mandato._FechaFirma;
						if (nullable.HasValue)
						{
							nullable = mandato._FechaFirma;
							DateTime date2 = nullable.Value.Date;
							if (date2 == new DateTime(2009, 10, 31).Date)
							{
								tcIncidencia = "No se admiten previsiones que contengan mandatos migrados (fecha firma = '31/10/09'). Se requiere un nuevo mandato.";
								AddIncidencia(linea, mandato, tcIncidencia, MandatoIncidencia.TipoIncidencia.Bloqueante);
							}
						}
					}
					cliente = new Cliente(linea._Cuenta);
					if (cliente != null)
					{
						direcciones = cliente._TRelDirecciones;
						text = string.Empty;
						text2 = string.Empty;
						text3 = string.Empty;
						// The first type-4 address with a non-blank street is used; otherwise the
						// client's main address, town and country are the fallback.
						foreach (Cliente.Direcciones.Direccion item2 in direcciones)
						{
							if (item2._Tipo == 4 && !string.IsNullOrWhiteSpace(item2._Direccion))
							{
								text = item2._Direccion;
								text2 = item2._Poblacion;
								text3 = item2._Pais;
								break;
							}
						}
						if (string.IsNullOrWhiteSpace(text))
						{
							text = cliente._Direccion;
							text2 = cliente._Poblacion;
							text3 = cliente._Pais;
						}
						if (!string.IsNullOrWhiteSpace(text))
						{
							clsSepa clsSepa = new clsSepa();
							// ParsearDireccion returns street and number; if either is blank the
							// address only raises an informative incident.
							var tuple = clsSepa.ParsearDireccion(text);
							string item = tuple.Item1;
							string item3 = tuple.Item2;
							if (string.IsNullOrWhiteSpace(item) || string.IsNullOrWhiteSpace(item3))
							{
								tcIncidencia = "La dirección no cumple las reglas que aplicamos para obtener la calle y número. Por favor revise la dirección del cliente.";
								AddIncidencia(linea, mandato, tcIncidencia, MandatoIncidencia.TipoIncidencia.Informativa);
							}
						}
						if (string.IsNullOrWhiteSpace(text2))
						{
							tcIncidencia = "No está informada la población del cliente. Por favor revise la población del cliente.";
							AddIncidencia(linea, mandato, tcIncidencia, MandatoIncidencia.TipoIncidencia.Informativa);
						}
						if (string.IsNullOrWhiteSpace(text3))
						{
							tcIncidencia = "No está informado el país del cliente. Por favor revise el país del cliente.";
							AddIncidencia(linea, mandato, tcIncidencia, MandatoIncidencia.TipoIncidencia.Informativa);
						}
					}
				}
				else
				{
					AddIncidencia(linea, null, "Sin mandato", MandatoIncidencia.TipoIncidencia.Bloqueante);
				}
			}
			// The company is read through dynamic, so its members are bound at run time and a
			// missing member throws a RuntimeBinderException.
			dynamic empresa = EW_GLOBAL._Empresa;
			if (empresa != null)
			{
				text4 = empresa._Direccion;
				text5 = empresa._Poblacion;
				// tcRazSoci holds the company's country here, despite its name.
				tcRazSoci = empresa._Pais;
				if (!string.IsNullOrWhiteSpace(text4))
				{
					clsSepa clsSepa2 = new clsSepa();
					var tuple2 = clsSepa2.ParsearDireccion(text4);
					string item4 = tuple2.Item1;
					string item5 = tuple2.Item2;
					if (string.IsNullOrWhiteSpace(item4) || string.IsNullOrWhiteSpace(item5))
					{
						tcIncidencia = "La dirección no cumple las reglas que aplicamos para obtener la calle y número. Por favor revise la dirección de la empresa.";
						AddIncidencia(tcIncidencia, MandatoIncidencia.TipoIncidencia.Informativa);
					}
				}
				// A missing company town is the one company problem raised as blocking; a bad
				// street or a missing country is only informative.
				if (string.IsNullOrWhiteSpace(text5))
				{
					tcIncidencia = "No está informada la población de la empresa. Por favor revise la población de la empresa.";
					AddIncidencia(tcIncidencia, MandatoIncidencia.TipoIncidencia.Bloqueante);
				}
				if (string.IsNullOrWhiteSpace(tcRazSoci))
				{
					tcIncidencia = "No está informado el país de la empresa. Por favor revise el país de la empresa.";
					AddIncidencia(tcIncidencia, MandatoIncidencia.TipoIncidencia.Informativa);
				}
			}
			return _oIncidencias.Count <= 0;
		}

		/// <summary>
		/// Builds an incident for one collection line; _ObjetoAsociado keeps the line itself so
		/// ActualizarRemesa and _GenerarPlantilla can match the incident back to it with Equals.
		/// With no mandate, the mandate code is empty.
		/// </summary>
		private void AddIncidencia(RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea toPreviCl, Mandato toMandato, string tcIncidencia, MandatoIncidencia.TipoIncidencia tipoIncidencia)
		{
			MandatoIncidencia mandatoIncidencia = new MandatoIncidencia();
			mandatoIncidencia._Factura = toPreviCl._Factura;
			mandatoIncidencia._Orden = toPreviCl._Orden;
			mandatoIncidencia._Periodo = toPreviCl._Periodo;
			mandatoIncidencia._Cliente = toPreviCl._Cuenta;
			mandatoIncidencia._NombreCliente = toPreviCl._NombreCuenta;
			mandatoIncidencia._FechaVencim = toPreviCl._Vencim;
			mandatoIncidencia._Mandato = toMandato != null ? toMandato._Mandato : "";
			mandatoIncidencia._Incidencia = tcIncidencia;
			mandatoIncidencia._Excluir = false;
			mandatoIncidencia._TipoIncidencia = tipoIncidencia;
			mandatoIncidencia._ObjetoAsociado = toPreviCl;
			_oIncidencias.Add(mandatoIncidencia);
		}

		/// <summary>
		/// Company-level incident with no line attached, so _GenerarPlantilla never matches it to
		/// any line.
		/// </summary>
		private void AddIncidencia(string tcIncidencia, MandatoIncidencia.TipoIncidencia tipoIncidencia)
		{
			MandatoIncidencia mandatoIncidencia = new MandatoIncidencia();
			mandatoIncidencia._Incidencia = tcIncidencia;
			mandatoIncidencia._Excluir = false;
			mandatoIncidencia._TipoIncidencia = tipoIncidencia;
			MandatoIncidencia item = mandatoIncidencia;
			_oIncidencias.Add(item);
		}

		/// <summary>
		/// Marks the form as the SDD template type and sets its screen key "SEPA_SDD".
		/// </summary>
		protected override void _Inicializar()
		{
			base._Inicializar();
			_TipoSEPA = TipoPlantillaSEPA.SDD;
			_Pantalla = "SEPA_SDD";
		}

		/// <summary>
		/// Runs checks in order and keeps only the first error, since each later check runs only
		/// while text is still empty; after that come the mandate checks and the incident form.
		/// </summary>
		protected override bool _Validar()
		{
			bool flag = false;
			string text = "";
			int num = 3;
			int num2 = 0;
			RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea linea = null;
			Mandato mandato = new Mandato();
			bool flag2 = _oRemesaCobro._EsquemaSepa == TipoEsquemaRemesaSepa.CORE;
			bool flag3 = _oRemesaCobro._EsquemaSepa == TipoEsquemaRemesaSepa.COR1;
			bool flag4 = _oRemesaCobro._EsquemaSepa == TipoEsquemaRemesaSepa.B2B;
			bool isChecked = rbTipo1.Checked;
			bool isChecked3 = chkAgrupar.Checked;
			// date is the charge date, date2 the presentation date.
			DateTime date = txtFechaCargo.Value.Date;
			DateTime date2 = txtFecha.Value.Date;
			flag = base._Validar();
			if (!flag)
			{
				return false;
			}
			if (_oPrevisiones == null || _oPrevisiones.Count() <= 0)
			{
				text = "No existen previsiones relacionadas";
			}
			// CORE, plain SDD, not grouped, with a charge date less than 3 days after
			// presentation, for example presentation day 10 and charge day 12. The per-line
			// condition reduces to payment type 1 or 2, so the first line whose mandate has either
			// type stops the file.
			if (string.IsNullOrWhiteSpace(text) & flag2 && isChecked && !isChecked3 && date < date2.AddDays(num))
			{
				foreach (ILinTRel oPrevisione in _oPrevisiones)
				{
					linea = (RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea)oPrevisione;
					if (mandato._Load(linea._Cuenta, linea._Mandato))
					{
						num2 = mandato._TipoPago;
						if ((num2 == 1 && linea._Tipade19 != "2-FRST") || (num2 == 2 || (num2 == 1 && linea._Tipade19 == "2-FRST")))
						{
							text = "La fecha de cargo debe ser superior o igual a " + num.ToString().Trim() + " días desde la fecha de presentación para todos los adeudos.";
							break;
						}
					}
				}
			}
			// The remittance's bank code loads its account; an empty IBAN blocks generation.
			CuentaBancaria cuentaBancaria = new CuentaBancaria(_oRemesaCobro._Banco);
			if (string.IsNullOrWhiteSpace(text) && string.IsNullOrEmpty(cuentaBancaria._CuentaIban))
			{
				text = "La cuenta bancaria indicada en la cabecera de la remesa no tiene IBAN informado.";
			}
			// For COR1 and B2B the same 3-day charge-date rule applies to the whole remittance,
			// with no per-line test.
			if (string.IsNullOrWhiteSpace(text) & isChecked && !isChecked3 && date < date2.AddDays(num) && (flag3 || flag4))
			{
				text = "La fecha de cargo debe ser superior o igual a " + num.ToString().Trim() + " días desde la fecha de presentación.";
			}
			if (!string.IsNullOrWhiteSpace(text))
			{
				_MessageBox(text + Environment.NewLine + Environment.NewLine + "Revise la información para generar el fichero SEPA.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
				// Setting DialogResult to None keeps the modal form open after the error message.
				DialogResult = DialogResult.None;
				return false;
			}
			// With incidents present, generation continues only if the incident form closes with
			// OK and ActualizarRemesa succeeds; closing it any other way returns false.
			flag = ValidacionesMandatos();
			if (!flag)
			{
				frmIncid frmIncid = new frmIncid(_oIncidencias);
				frmIncid._FilePath = txtSelFicheroSEPA._Text;
				frmIncid.ShowDialog();
				if (DialogResult.OK == frmIncid.DialogResult)
				{
					flag = ActualizarRemesa();
				}
			}
			return flag;
		}

		/// <summary>
		/// Deletes the lines the user marked as excluded from the remittance and saves it. It
		/// returns true when nothing is marked, when the user declines the update, or after saving,
		/// and false only when every line would be removed.
		/// </summary>
		private bool ActualizarRemesa()
		{
			bool result = true;
			List<MandatoIncidencia> list = (from i in _oIncidencias
				where i._Excluir && i._Factura != ""
				select i).ToList();
			if (list.Count == 0)
			{
				return result;
			}
			// If the user answers No, the lines stay in the remittance but _GenerarPlantilla still
			// skips them through their _Excluir flags.
			if (DialogResult.Yes == _MessageBox("Las previsiones seleccionadas serán excluidas de la remesa." + Environment.NewLine + Environment.NewLine + "¿ Desea actualizar la remesa ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
			{
				// Lines are counted distinctly, so several incidents on one line count once; with
				// 5 detail lines and all 5 marked, the update is refused.
				if (list.Select(i => i._ObjetoAsociado).Distinct().Count() == _oRemesaCobro._Detalle._Items.Count)
				{
					_MessageBox("No se pueden excluir todas las previsiones de la remesa.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					result = false;
				}
				else
				{
					foreach (MandatoIncidencia item in list)
					{
						dynamic obj = null;
						RemesaBancariaCobro.RemesaBancariaDetallePreviCl detalle = _oRemesaCobro._Detalle;
						// Finds the detail item equal to the incident's line before deleting it;
						// the remittance is saved once after all deletions.
						foreach (RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea item2 in detalle._Items)
						{
							if (item._ObjetoAsociado.Equals(item2))
							{
								obj = item2;
								break;
							}
						}
						if (obj != null)
						{
							detalle._DeleteItem(obj);
						}
					}
					_oRemesaCobro._Save();
				}
			}
			return result;
		}

		/// <summary>
		/// Passes the form's values and the Excluded list to _Sepa and runs generation. It fails
		/// only when no output file exists; a generator error message is shown as a warning, yet it
		/// still returns true.
		/// </summary>
		protected override bool _GenerarFichero()
		{
			string value = txtSelFicheroSEPA._Text;
			DateTime date = txtFechaCargo.Value;
			DateTime value2 = txtFecha.Value;
			string text = "SEPA";
			if (rbTipo2.Checked)
			{
				// Financed SDD is sent as type "SEPA58", plain SDD as "SEPA".
				text += "58";
			}
			_Sepa._SEPA_Type = GenerationTypeEnum.Adeudos;
			_Sepa._EW_SepaType = text;
			_Sepa._EW_year = EW_GLOBAL._GetVariable("wc_any").ToString();
			_Sepa._EW_Company = EW_GLOBAL._GetVariable("wc_empresa").ToString();
			_Sepa._EW_Remittance_Number = Convert.ToInt32(_oRemesaCobro._Numero);
			_Sepa._EW_Remittance_Bank = _oRemesaCobro._Banco;
			_Sepa._EW_File_Sepa = value;
			_Sepa._EW_Date_Charge = date;
			_Sepa._EW_Use_Expiration_Date = chkAgrupar.Checked;
			// Keeps the chosen presentation day with the current time of day, for example the
			// chosen day at 14:05:30 if generated then.
			_Sepa._EW_Presentation_Date = new DateTime(value2.Year, value2.Month, value2.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
			_Sepa._Excluded = Excluded;
			_Sepa._Generate();
			if (string.IsNullOrWhiteSpace(_Sepa._EW_File_Sepa) || !File.Exists(_Sepa._EW_File_Sepa))
			{
				_MessageBox("Error al generar el fichero SEPA. Revise la información para corregir las incidencias graves.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
				return false;
			}
			if (!string.IsNullOrEmpty(_Sepa._Error_Message))
			{
				_MessageBox(_Sepa._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
			}
			else
			{
				_Sepa._View_Incidents();
			}
			return true;
		}

		/// <summary>
		/// Builds an XML document for the SEPA generator from the template chosen in
		/// txtPlantillaSEPA: a "previsiones" root with one "prevision" node for each line not
		/// excluded. It returns false, without touching _Sepa, when every line is excluded.
		/// </summary>
		protected override bool _GenerarPlantilla()
		{
			EvaluadorExpresiones evaluadorExpresiones = new EvaluadorExpresiones();
			PlantillaSepa plantillaSepa = new PlantillaSepa();
			plantillaSepa._Load(txtPlantillaSEPA._Codigo);
			XmlDocument xmlDocument = new XmlDocument();
			XmlDeclaration newChild = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
			xmlDocument.AppendChild(newChild);
			XmlNode xmlNode = xmlDocument.CreateElement("previsiones");
			xmlDocument.AppendChild(xmlNode);
			bool flag = false;
			Excluded = "";
			string text = "";
			foreach (RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea oPrevisione in _oPrevisiones)
			{
				bool flag2 = false;
				// Only incidents whose type differs from the enum's default value are considered.
				// A line is skipped as soon as any of them is marked for exclusion, and its
				// unpadded key is appended to Excluded, giving "'k1', 'k2'".
				foreach (MandatoIncidencia item in (from i in _oIncidencias
					where i._TipoIncidencia != default(MandatoIncidencia.TipoIncidencia)
					select i).ToList())
				{
					if (object.Equals(item._ObjetoAsociado, oPrevisione))
					{
						flag2 = item._Excluir;
						if (flag2)
						{
							Excluded = Excluded + text + "'" + oPrevisione._Empresa.Trim() + oPrevisione._Periodo.ToString().Trim() + oPrevisione._Factura.Trim() + oPrevisione._Orden.ToString().Trim() + oPrevisione._Impagado.ToString().Trim() + oPrevisione._Pendiente.ToString().Trim() + "'";
							text = ", ";
							break;
						}
					}
				}
				if (!flag2)
				{
					flag = true;
					// A fresh environment list for each line keeps one line's values from leaking
					// into the next.
					evaluadorExpresiones._Entornos = new List<object>();
					evaluadorExpresiones._Entornos.Add(oPrevisione);
					evaluadorExpresiones._Entornos.Add(_oPrevisiones);
					evaluadorExpresiones._Entornos.Add(new Cliente(oPrevisione._Cuenta));
					Dictionary<string, Dictionary<string, object>> dictionary = new Dictionary<string, Dictionary<string, object>>();
					string[] aCampos = new string[6]
					{
						"empresa",
						"periodo",
						"factura",
						"orden",
						"impagado",
						"pendiente"
					};
					// Key values padded to the stored format: invoice "123" is left-padded with
					// spaces to 10 characters, and order 5 becomes "005", as are the unpaid and
					// pending counters.
					string[] aCampos2 = new string[6]
					{
						oPrevisione._Empresa.Trim(),
						oPrevisione._Periodo.ToString().Trim(),
						oPrevisione._Factura.Trim().PadLeft(10, ' '),
						oPrevisione._Orden.ToString().Trim().PadLeft(3, '0'),
						oPrevisione._Impagado.ToString().Trim().PadLeft(3, '0'),
						oPrevisione._Pendiente.ToString().Trim().PadLeft(3, '0')
					};
					// Raw rows from PREVI_CL and CLIENTES are exposed to template expressions
					// under the names "previ_cl" and "clientes".
					Dictionary<string, object> dictionary2 = DB.SQLREGValor("PREVI_CL", aCampos, aCampos2, "COMUNES");
					Dictionary<string, object> dictionary3 = DB.SQLREGValor("CLIENTES", "CODIGO", oPrevisione._Cuenta, "GESTION");
					dictionary.Add("previ_cl", dictionary2);
					dictionary.Add("clientes", dictionary3);
					evaluadorExpresiones._Entornos.Add(dictionary);
					XmlNode xmlNode2 = xmlDocument.CreateElement("prevision");
					xmlNode.AppendChild(xmlNode2);
					XmlNode xmlNode3 = xmlDocument.CreateElement("key");
					xmlNode3.InnerText = oPrevisione._Empresa.Trim() + oPrevisione._Periodo.ToString().Trim() + oPrevisione._Factura.Trim().PadLeft(10, ' ') + oPrevisione._Orden.ToString().Trim().PadLeft(3, '0') + oPrevisione._Impagado.ToString().Trim().PadLeft(3, '0') + oPrevisione._Pendiente.ToString().Trim().PadLeft(3, '0');
					xmlNode2.AppendChild(xmlNode3);
					// Each template detail row becomes a "tag" holding its node, group node,
					// field, and the value from evaluating the row's expression against this
					// line's environments.
					foreach (PlantillaSepa.PlantillaSepaDetalle item2 in plantillaSepa._Detalle)
					{
						XmlNode xmlNode4 = xmlDocument.CreateElement("tag");
						xmlNode2.AppendChild(xmlNode4);
						XmlNode xmlNode5 = xmlDocument.CreateElement("nodo");
						xmlNode5.InnerText = item2._Nodo.Trim();
						xmlNode4.AppendChild(xmlNode5);
						XmlNode xmlNode6 = xmlDocument.CreateElement("nodogrupo");
						xmlNode6.InnerText = item2._NodoGrupo.Trim();
						xmlNode4.AppendChild(xmlNode6);
						XmlNode xmlNode7 = xmlDocument.CreateElement("campo");
						xmlNode7.InnerText = item2._Campo.Trim();
						xmlNode4.AppendChild(xmlNode7);
						XmlNode xmlNode8 = xmlDocument.CreateElement("valor");
						xmlNode8.InnerText = evaluadorExpresiones._Evaluar(item2._Valor.Trim());
						xmlNode4.AppendChild(xmlNode8);
					}
				}
			}
			// Reached with flag false only when every line was excluded.
			if (!flag)
			{
				_MessageBox("No se ha incluido ninguna previsión. No se ha generado el fichero SEPA.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return false;
			}
			_Sepa._DatosPlantilla = xmlDocument;
			return true;
		}

		private void frmGenerarSEPASDD_Load(object sender, EventArgs e)
		{
			ewbuttonInformacion.Image = brinoria.images.Properties.Resources.info_16;
		}

		private void chkAgrupar_CheckedChanged(object sender, EventArgs e)
		{
			chkAgruparCheckedChanged();
		}

		/// <summary>
		/// The charge date is editable only when not grouping by due date; the presentation date is
		/// always editable for plain SDD but, for financed SDD, only while grouping is on.
		/// </summary>
		private void chkAgruparCheckedChanged()
		{
			if (rbTipo2.Checked)
			{
				txtFechaCargo.Enabled = !chkAgrupar.Checked;
				txtFecha.Enabled = chkAgrupar.Checked;
			}
			else
			{
				txtFechaCargo.Enabled = !chkAgrupar.Checked;
				txtFecha.Enabled = true;
			}
		}

		/// <summary>
		/// Financed SDD forces grouping on and locks the checkbox. Changing Checked raises
		/// chkAgrupar_CheckedChanged, so the refresh is called directly only when the value is
		/// unchanged, and each path runs it once.
		/// </summary>
		private void rbTipo2_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAgrupar.Checked != rbTipo2.Checked)
			{
				chkAgrupar.Checked = rbTipo2.Checked;
			}
			else
			{
				chkAgruparCheckedChanged();
			}
			chkAgrupar.Enabled = !rbTipo2.Checked;
		}

		/// <summary>
		/// The information button runs the full validation, so it may show the incident form and
		/// update the remittance; its result is ignored.
		/// </summary>
		private void ewbutton1_Click(object sender, EventArgs e)
		{
			_Validar();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: moves the inherited controls down and adds the charge date, grouping
		/// checkbox and information button, wiring their events.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.sepa.Forms.frmGenerarSEPASDD));
			this.lblFechaCargo = new brinoria.objetos.ewlabel();
			this.txtFechaCargo = new brinoria.objetos.ewdate();
			this.chkAgrupar = new brinoria.objetos.ewcheckbox();
			this.ewbuttonInformacion = new brinoria.objetos.ewbutton();
			((System.ComponentModel.ISupportInitialize)this._oErrorProvider).BeginInit();
			base.SuspendLayout();
			this.lblTipo.TabIndex = 0;
			this.lblFecha.Location = new System.Drawing.Point(21, 118);
			this.lblFecha.Size = new System.Drawing.Size(123, 17);
			this.lblFecha.TabIndex = 7;
			this.lblFecha.Text = "Fecha presentación:";
			this.lblPlantilla.Location = new System.Drawing.Point(21, 157);
			this.lblPlantilla.TabIndex = 9;
			this.lblRuta.Location = new System.Drawing.Point(21, 193);
			this.lblRuta.TabIndex = 11;
			this.rbTipo1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.rbTipo1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.rbTipo1.Location = new System.Drawing.Point(150, 16);
			this.rbTipo1.Size = new System.Drawing.Size(51, 21);
			this.rbTipo1.TabIndex = 1;
			this.rbTipo1.Text = "SDD";
			this.rbTipo2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.rbTipo2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.rbTipo2.Location = new System.Drawing.Point(230, 16);
			this.rbTipo2.Size = new System.Drawing.Size(117, 21);
			this.rbTipo2.TabIndex = 2;
			this.rbTipo2.Text = "SDD Financiado";
			this.rbTipo2.CheckedChanged += new System.EventHandler(rbTipo2_CheckedChanged);
			this.txtSelFicheroSEPA.Location = new System.Drawing.Point(151, 190);
			this.txtSelFicheroSEPA.TabIndex = 12;
			this.txtPlantillaSEPA._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
			this.txtPlantillaSEPA.Location = new System.Drawing.Point(151, 153);
			this.txtPlantillaSEPA.TabIndex = 10;
			this.txtFecha.Location = new System.Drawing.Point(151, 114);
			this.txtFecha.TabIndex = 8;
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDocCancelar1.Image = (System.Drawing.Image)componentResourceManager.GetObject("btDocCancelar1.Image");
			this.btDocCancelar1.Location = new System.Drawing.Point(673, 247);
			this.btDocCancelar1.TabIndex = 14;
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btSalir1.Image = (System.Drawing.Image)componentResourceManager.GetObject("btSalir1.Image");
			this.btSalir1.Location = new System.Drawing.Point(694, 247);
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDocAceptar1.Image = (System.Drawing.Image)componentResourceManager.GetObject("btDocAceptar1.Image");
			this.btDocAceptar1.Location = new System.Drawing.Point(548, 247);
			this.btDocAceptar1.TabIndex = 13;
			this.lblFechaCargo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblFechaCargo.AutoSize = true;
			this.lblFechaCargo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.lblFechaCargo.Location = new System.Drawing.Point(21, 84);
			this.lblFechaCargo.Name = "lblFechaCargo";
			this.lblFechaCargo.Size = new System.Drawing.Size(82, 17);
			this.lblFechaCargo.TabIndex = 5;
			this.lblFechaCargo.Text = "Fecha cargo:";
			this.txtFechaCargo._ErrorValidation = false;
			this.txtFechaCargo._FechaFinIntervalo = new System.DateTime(0L);
			this.txtFechaCargo._FechaIniIntervalo = new System.DateTime(0L);
			this.txtFechaCargo._Intervalo_Ejercicio = false;
			this.txtFechaCargo.CustomFormat = "dd'/'MM'/'yyyy";
			this.txtFechaCargo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.txtFechaCargo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtFechaCargo.Location = new System.Drawing.Point(151, 77);
			this.txtFechaCargo.Name = "txtFechaCargo";
			this.txtFechaCargo.Size = new System.Drawing.Size(109, 24);
			this.txtFechaCargo.TabIndex = 6;
			this.chkAgrupar._DescripcionError = "";
			this.chkAgrupar._DescripcionOpcional = null;
			this.chkAgrupar._EditMode = false;
			this.chkAgrupar._EsOpcionalConfigUser = false;
			this.chkAgrupar._GuardarEnSettings = false;
			this.chkAgrupar._OpcionConfiguracion = "";
			this.chkAgrupar._PermitirConfigUser = true;
			this.chkAgrupar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.chkAgrupar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.chkAgrupar._UsuarioPermiteConfigUser = false;
			this.chkAgrupar.AutoSize = true;
			this.chkAgrupar.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.chkAgrupar.Location = new System.Drawing.Point(151, 45);
			this.chkAgrupar.Name = "chkAgrupar";
			this.chkAgrupar.Size = new System.Drawing.Size(227, 21);
			this.chkAgrupar.TabIndex = 3;
			this.chkAgrupar.Text = "Agrupar por fecha de vencimiento";
			this.chkAgrupar.UseVisualStyleBackColor = true;
			this.chkAgrupar.CheckedChanged += new System.EventHandler(chkAgrupar_CheckedChanged);
			this.ewbuttonInformacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewbuttonInformacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewbuttonInformacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewbuttonInformacion._Tooltip = "";
			this.ewbuttonInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.ewbuttonInformacion.Location = new System.Drawing.Point(384, 42);
			this.ewbuttonInformacion.Name = "ewbuttonInformacion";
			this.ewbuttonInformacion.Size = new System.Drawing.Size(24, 24);
			this.ewbuttonInformacion.TabIndex = 4;
			this.ewbuttonInformacion.UseVisualStyleBackColor = true;
			this.ewbuttonInformacion.Click += new System.EventHandler(ewbutton1_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(805, 303);
			base.Controls.Add(this.ewbuttonInformacion);
			base.Controls.Add(this.chkAgrupar);
			base.Controls.Add(this.txtFechaCargo);
			base.Controls.Add(this.lblFechaCargo);
			base.Name = "frmGenerarSEPASDD";
			this.Text = "Generar fichero SEPA";
			base.Load += new System.EventHandler(frmGenerarSEPASDD_Load);
			base.Controls.SetChildIndex(this.lblPlantilla, 0);
			base.Controls.SetChildIndex(this.lblRuta, 0);
			base.Controls.SetChildIndex(this.txtSelFicheroSEPA, 0);
			base.Controls.SetChildIndex(this.txtPlantillaSEPA, 0);
			base.Controls.SetChildIndex(this.btSalir1, 0);
			base.Controls.SetChildIndex(this.btDocCancelar1, 0);
			base.Controls.SetChildIndex(this.btDocAceptar1, 0);
			base.Controls.SetChildIndex(this.lblTipo, 0);
			base.Controls.SetChildIndex(this.lblFecha, 0);
			base.Controls.SetChildIndex(this.rbTipo1, 0);
			base.Controls.SetChildIndex(this.rbTipo2, 0);
			base.Controls.SetChildIndex(this.txtFecha, 0);
			base.Controls.SetChildIndex(this.lblFechaCargo, 0);
			base.Controls.SetChildIndex(this.txtFechaCargo, 0);
			base.Controls.SetChildIndex(this.chkAgrupar, 0);
			base.Controls.SetChildIndex(this.ewbuttonInformacion, 0);
			((System.ComponentModel.ISupportInitialize)this._oErrorProvider).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
