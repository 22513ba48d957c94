/*
 * Two-character code field for choosing how analytic data is grouped, validated against an
 * in-memory table built from the fixed TIPOS_AGRUPACIONANALITICA list. The table is built while
 * properties load and trimmed by three flags. Balance mode drops codes 02 to 04, the wl_secunico
 * variable drops 04, and 05 is kept only when the company's _ImputarPor is above zero. Validation
 * and the label text both read this table, and a reload selects its first row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.txtbox.UserControls
{
	public class txtFiltroAgrupacionAnalitica : ewtxtcodlabel
	{
		/// <summary>
		/// Code and name pairs; _Preparar_Datatable filters on the codes.
		/// </summary>
		protected static readonly string[][] TIPOS_AGRUPACIONANALITICA = new string[][]
		{
			new string[] { "01", "Sin agrupar" },
			new string[] { "02", "Plan analítico" },
			new string[] { "03", "Nivel analítico 1" },
			new string[] { "04", "Nivel analítico 2" },
			new string[] { "05", "Código analítico" }
		};

		private bool _lColSecUnico;
		private bool _lImputarpor;
		/// <summary>
		/// Public and read by _Preparar_Datatable, so it only affects the list when set before the
		/// table is rebuilt.
		/// </summary>
		public bool _EsBalance;
		private IContainer components;
		protected DataTable _dtAgrupacion;

		/// <summary>
		/// Reads the wl_secunico variable and whether the company's _ImputarPor is above zero.
		/// </summary>
		public txtFiltroAgrupacionAnalitica()
		{
			_lColSecUnico = Convert.ToBoolean(_GetVariable("wl_secunico"));
			_lImputarpor = _Empresa._ImputarPor > 0 /*PFC_Tipo.Centro*/ ? true : false;
			InitializeComponent();
		}

		/// <summary>
		/// The same table serves both as the code source and as the browser's data, showing Codigo
		/// and Nombre.
		/// </summary>
		protected override void _Cargar_Propiedades()
		{
			base._Cargar_Propiedades();
			_Preparar_Datatable();
			_Tactil = false;
			_Codigo = "";
			_Clave = "Codigo";
			_Expandir = false;
			_DataTable = _dtAgrupacion;
			_Mostrar_Mante = false;
			_Mostrar_Browser = false;
			_Mostrar_Mensaje = true;
			_Validar_Codigo = true;
			_ReadOnly = false;
			_Mensaje_No_Existe = "El código {0} de agrupación no existe.";
			_Len = 2;
			_Browser_Datatable_Personalizado = _dtAgrupacion;
			_Browser_Clave = "Codigo";
			_Browser_Campos = "Codigo,Nombre";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Campo_Predet = "Nombre";
			_Browser_Titulo = "Agrupación";
		}

		/// <summary>
		/// An existing table is reused: its columns and rows are dropped, then both string columns
		/// and the allowed rows are added again, and 01 is selected. Example: with _EsBalance true
		/// and _lImputarpor false, only 01 remains. Code 01 is never skipped.
		/// </summary>
		protected void _Preparar_Datatable()
		{
			if (_dtAgrupacion == null)
			{
				_dtAgrupacion = new DataTable();
			}
			else
			{
				if (_dtAgrupacion.Columns != null)
				{
					_dtAgrupacion.Columns.Clear();
				}
				_dtAgrupacion.Clear();
			}
			_dtAgrupacion.Columns.Add("Codigo", typeof(string));
			_dtAgrupacion.Columns.Add("Nombre", typeof(string));
			foreach (var lacAgrupacion in TIPOS_AGRUPACIONANALITICA)
			{
				if (lacAgrupacion[0] == "02" && _EsBalance)
				{
					continue;
				}
				if (lacAgrupacion[0] == "03" && _EsBalance)
				{
					continue;
				}
				if (lacAgrupacion[0] == "04" && _EsBalance)
				{
					continue;
				}
				if (lacAgrupacion[0] == "04" && _lColSecUnico)
				{
					continue;
				}
				if (lacAgrupacion[0] == "05" && !_lImputarpor)
				{
					continue;
				}
				_dtAgrupacion.Rows.Add(lacAgrupacion);
			}
			_Codigo = "01";
		}

		/// <summary>
		/// Looks the code up in the custom table with single quotes doubled. On a read-only field a
		/// miss counts as found and, in label mode, sets the error text instead of showing a
		/// message box. On an editable field a miss shows a message box and returns false.
		/// </summary>
		public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
		{
			if (tlValidar || (!tlValidar && _Validar_Codigo))
			{
				var res = false;
				if (_Browser_Datatable_Personalizado == null)
				{
					res = base._Existe_Codigo(ref tcCodigo, tlValidar);
				}
				else
				{
					res = _Browser_Datatable_Personalizado.Select(string.Format("{0}='{1}'", _Clave, tcCodigo?.Replace("'", "''"))).Length > 0;
					if (!res && _Mostrar_Mensaje)
					{
						if (_ReadOnly)
						{
							if (_Tipo_Visual == FUNCTIONS.Tipo_Visual.Etiqueta)
							{
								_ErrorProviderText = string.Format(_Mensaje_No_Existe, tcCodigo);
							}
							res = true;
						}
						else
						{
							FUNCTIONS._MessageBox(string.Format(_Mensaje_No_Existe, tcCodigo), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
						}
					}
				}
				return res;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// The label gets the Nombre of the row whose codigo equals _Codigo, or empty when none
		/// matches; the method always returns true.
		/// </summary>
		public override bool _Refrescar_Descripcion_Datatable_Personalizado(out string tcTextoLabel)
		{
			var loRowsFound = from loAgrupacion in _Browser_Datatable_Personalizado.AsEnumerable()
										 where !loAgrupacion.IsNull("codigo") && (string)loAgrupacion["codigo"] == _Codigo
										 select new { Nombre = loAgrupacion["nombre"] };

			if (loRowsFound.Count() > 0)
			{
				tcTextoLabel = loRowsFound.FirstOrDefault().Nombre.ToString();
			}
			else
			{
				tcTextoLabel = "";
			}
			return true;
		}

		/// <summary>
		/// After the base reload, the first row's key becomes the selected code; in the table built
		/// above that row is 01.
		/// </summary>
		public override void _Reload_propiedades()
		{
			_PrimeraVez = true;
			_Refresh();
			base._Reload_propiedades();
			if (_Browser_Datatable_Personalizado != null && _Browser_Datatable_Personalizado.Rows.Count > 0)
			{
				_Codigo = Convert.ToString(_Browser_Datatable_Personalizado.Rows[0][_Browser_Clave]);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Components are disposed only on an explicit dispose, before the base runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
