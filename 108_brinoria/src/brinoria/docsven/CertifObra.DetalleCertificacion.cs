/*
 * Defines the line grid of a CertifObra document. CertifObraDetalle is an ewManteTRel maintenance
 * over table D_CERTIF in the GESTION database; Clave describes its key parts and Linia is one grid
 * row. CrearEstructura registers every column with _AddCampoTRel and its display rules, and
 * _Configurar_Grid reorders the columns after the base has set up the grid. _Load copies the
 * header's Empresa, Letra, Numero and Presuven into the key filters before the base load runs.
 * Editing _Certifica or _Facturar on a Linia recomputes the other quantity and then calls the
 * header's CertifObra._CalcularTotals(true) through the detail; both steps are skipped while
 * loading.
 */
using System;

using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;

namespace brinoria.docsven
{
    public partial class CertifObra : DocumentoBase
    {
		/// <summary>
		/// Nested inside CertifObra so its members can cast _ewMantePrincipal to CertifObra. The
		/// generic arguments tie the base maintenance to the Linia row type and the Clave key type
		/// defined below.
		/// </summary>
		public class CertifObraDetalle : ewManteTRel<CertifObraDetalle.Linia, CertifObraDetalle.Clave>
		{
			/// <summary>
			/// Signature of the event that carries a validation message out of this detail;
			/// subscribers get only the text, not the row or the field.
			/// </summary>
			public delegate void _Error_Validar_CertifObraDetalle_Handler(string tcErrorMessage);
			/// <summary>
			/// Raised only from CertifObraDetalle__Error_Validar_Valor, which CrearEstructura wires
			/// to the base _Error_Validar_Valor event.
			/// </summary>
			public event _Error_Validar_CertifObraDetalle_Handler _Error_Validar_CertifObraDetalle;		

			/// <summary>
			/// Key description for the detail. Each ClaveTRel is flagged either as a filter, whose
			/// _Valor _Load sets from the header, or as the line field. Four parts are filters and
			/// _Linea is the only line field.
			/// </summary>
			public class Clave : IClaves
			{

				public ClaveTRel _Empresa { get; set; }
				public ClaveTRel _Letra { get; set; }
				public ClaveTRel _Numero { get; set; }
				public ClaveTRel _Linea { get; set; }
				public ClaveTRel _Presup { get; set; }
			

				public Clave() : base()
				{
					_Empresa = new ClaveTRel();
					_Empresa._EsFiltro = true;
	
					_Letra = new ClaveTRel();
					_Letra._EsFiltro = true;
	
					_Numero = new ClaveTRel();
					_Numero._EsFiltro = true;
	
					_Linea = new ClaveTRel();
					_Linea._EsCampoLinea = true;
	
					_Presup = new ClaveTRel();
					// _Presup is filled by _Load from the header's _Presuven, not from a header
					// field of the same name.
					_Presup._EsFiltro = true;
				}

			}

			/// <summary>
			/// One row of the certification grid. Most properties are plain stores filled by
			/// CertifObra._LeerCertificado. Only _Articulo, _Facturar and _Certifica do work in
			/// their setters, and the _Total* values are written from outside by
			/// CertifObra._CalcularTotals.
			/// </summary>
			public class Linia : ILinTRel
			{
				/// <summary>
				/// Backing fields for the two edited quantities. Their setters write here first and
				/// then call ActualizarLinea, which reads the new value through the getters.
				/// </summary>
				private decimal _privateFacturar;
				private decimal _privateCertifica;
				private decimal _privatePresup;
				private decimal _privatePrecio;
				private decimal _privatePrecioIVA;
				private decimal _privatePrecioDiv;
				private decimal _privateCoste;
				private decimal _privateDto1;
				private decimal _privateDto2;
				private decimal _privateTotalPresu;
				private decimal _privateTotalAda;
				private decimal _privateTotalCert;
				private decimal _privateTotalFact;
				private decimal _privateTotalPresuDiv;
				private decimal _privateTotalAdaDiv;
				private decimal _privateTotalCertDiv;
				private decimal _privateTotalFactDiv;
				private bool _privateSuplido;
				/// <summary>
				/// Owning detail, assigned through _Parent. It is read for field validation in the
				/// _Articulo setter and for the recalculation call in ActualizarLinea.
				/// </summary>
				private CertifObraDetalle loParent;
				/// <summary>
				/// Re-entry flag for ActualizarLinea. While it is true, the nested setter call
				/// caused by writing the paired quantity returns at once instead of recomputing
				/// again.
				/// </summary>
				private bool calculanttotals;
				private string _privateArticulo = "";
				private string _privateIde = "";
				private string _privateFamilia = "";
				private string _privateTipo_IVA = "";
				private string _privateCuenta = "";

				public string _Empresa { get; set; } = "";

				public string _Letra { get; set; } = "";

				public string _Numero { get; set; } = "";

				public int _Linea { get; set; } = 0;

				[DocumentoBase.ReportProperty("Articulo", "", "ARTICULO")]
				public string _Articulo
				{
					get
					{
						return _privateArticulo;
					}

					// Both comparisons trim, so a value that differs only in spaces is neither
					// validated nor stored: setting "A1 " over "A1" keeps "A1". When the trimmed
					// text differs, a parent is set and CamposTRel_Validar_Valor returns true, the
					// incoming value is replaced by the current one; the check below then finds no
					// difference and nothing is stored. With no parent, the value is stored
					// without validation.
					set
					{
						// Para que salte la validación del campo
						if (_privateArticulo.Trim() != value.Trim() && loParent != null && loParent.CamposTRel_Validar_Valor(nameof(_Articulo), value, this))
						{
							value = _privateArticulo;
						}

						if (_privateArticulo.Trim() != value.Trim())
							_privateArticulo = value;
					}
				}

				[DocumentoBase.ReportProperty("Definicion", "", "DEFINICION")]
				public string _Definicion { get; set; } = "";

				/// <summary>
				/// Shown under the title "Anterior" and not editable in the grid. _LeerCertificado
				/// fills it with units from earlier delivery notes and certifications, and
				/// ActualizarLinea treats it as the fixed base for the other two quantities.
				/// </summary>
				[DocumentoBase.ReportProperty("Facturada", "", "FACTURADA")]
				public decimal _Facturada { get; set; } = 0;

				/// <summary>
				/// Shown as "Certificado". Assigning it recomputes _Certifica as _Facturar -
				/// _Facturada: with _Facturada 10, setting _Facturar to 14 gives _Certifica 4.
				/// </summary>
				[DocumentoBase.ReportProperty("Facturar", "", "FACTURAR")]
				public decimal _Facturar
				{
					get { return _privateFacturar; }
					set
					{
						// The value is stored before ActualizarLinea runs so that the
						// recomputation sees it; tipo 2 tells ActualizarLinea to derive
						// _Certifica.
						_privateFacturar = value;
						ActualizarLinea(2);
					}
				}

				/// <summary>
				/// Shown as "Actual". Assigning it recomputes _Facturar as _Facturada + _Certifica:
				/// with _Facturada 10, setting _Certifica to 4 gives _Facturar 14.
				/// CertifObra._Generar uses this value as the units of each albarán line.
				/// </summary>
				[DocumentoBase.ReportProperty("Certifica", "", "CERTIFICA")]
				public decimal _Certifica
				{
					get { return _privateCertifica; }
					set
					{
						// tipo 1 tells ActualizarLinea that this quantity was the one edited, so
						// _Facturar is the one derived.
						_privateCertifica = value;
						ActualizarLinea(1);
					}
				}

				/// <summary>
				/// Holds the summed units of the matching D_PRESUV lines and feeds only _TotalPresu
				/// and _TotalPresuDiv.
				/// </summary>
				[DocumentoBase.ReportProperty("Presup", "", "PRESUP")]
				public decimal _Presup
				{
					get
					{
						return _privatePresup;
					}

					set
					{
						_privatePresup = value;
					}
				}

				/// <summary>
				/// _Precio and _PrecioDiv are the unit prices used by CertifObra._CalcularTotals.
				/// _PrecioIVA and _Coste are only carried through to the albarán line in
				/// CertifObra._Generar.
				/// </summary>
				[DocumentoBase.ReportProperty("Precio", "", "PRECIO")]
				public decimal _Precio
				{
					get
					{
						return _privatePrecio;
					}

					set
					{
						_privatePrecio = value;
					}
				}
				[DocumentoBase.ReportProperty("PrecioIVA", "", "PRECIOIVA")]
				public decimal _PrecioIVA
				{
					get
					{
						return _privatePrecioIVA;
					}

					set
					{
						_privatePrecioIVA = value;
					}
				}
				[DocumentoBase.ReportProperty("PrecioDiv", "", "PRECIODIV")]
				public decimal _PrecioDiv
				{
					get
					{
						return _privatePrecioDiv;
					}

					set
					{
						_privatePrecioDiv = value;
					}
				}
				[DocumentoBase.ReportProperty("Coste", "", "COSTE")]
				public decimal _Coste
				{
					get
					{
						return _privateCoste;
					}

					set
					{
						_privateCoste = value;
					}
				}

				/// <summary>
				/// _Dto1 and _Dto2 are percentages applied one after the other. A unit price of 100
				/// with _Dto1 10 and _Dto2 5 gives 100 × 0.90 × 0.95 = 85.5 per unit in
				/// CertifObra._CalcularTotals.
				/// </summary>
				[DocumentoBase.ReportProperty("Dto1", "", "DTO1")]
				public decimal _Dto1
				{
					get
					{
						return _privateDto1;
					}

					set
					{
						_privateDto1 = value;
					}
				}

				[DocumentoBase.ReportProperty("Dto2", "", "DTO2")]
				public decimal _Dto2
				{
					get
					{
						return _privateDto2;
					}

					set
					{
						_privateDto2 = value;
					}
				}

				/// <summary>
				/// None of the eight _Total* properties computes anything.
				/// CertifObra._CalcularTotals overwrites them on every recalculation, so they are
				/// current only after that call.
				/// </summary>
				[DocumentoBase.ReportProperty("TotalPresu", "", "TOTALPRESU")]
				public decimal _TotalPresu
				{
					get
					{
						return _privateTotalPresu;
					}

					set
					{
						_privateTotalPresu = value;
					}
				}

				[DocumentoBase.ReportProperty("TotalPresu", "", "TOTALADA")]
				public decimal _TotalAda
				{
					get
					{
						return _privateTotalAda;
					}

					set
					{
						_privateTotalAda = value;
					}
				}

				[DocumentoBase.ReportProperty("TotalCert", "", "TOTALCERT")]
				public decimal _TotalCert
				{
					get
					{
						return _privateTotalCert;
					}

					set
					{
						_privateTotalCert = value;
					}
				}

				[DocumentoBase.ReportProperty("TotalFact", "", "TOTALFACT")]
				public decimal _TotalFact
				{
					get
					{
						return _privateTotalFact;
					}

					set
					{
						_privateTotalFact = value;
					}
				}

				[DocumentoBase.ReportProperty("TotalPresuDiv", "", "TOTALPRESUDIV")]
				public decimal _TotalPresuDiv
				{
					get
					{
						return _privateTotalPresuDiv;
					}

					set
					{
						_privateTotalPresuDiv = value;
					}
				}

				[DocumentoBase.ReportProperty("TotalPresuDiv", "", "TOTALADADIV")]
				public decimal _TotalAdaDiv
				{
					get
					{
						return _privateTotalAdaDiv;
					}

					set
					{
						_privateTotalAdaDiv = value;
					}
				}

				[DocumentoBase.ReportProperty("TotalCertDiv", "", "TOTALCERTDIV")]
				public decimal _TotalCertDiv
				{
					get
					{
						return _privateTotalCertDiv;
					}

					set
					{
						_privateTotalCertDiv = value;
					}
				}

				[DocumentoBase.ReportProperty("TotalFactDiv", "", "TOTALFACTDIV")]
				public decimal _TotalFactDiv
				{
					get
					{
						return _privateTotalFactDiv;
					}

					set
					{
						_privateTotalFactDiv = value;
					}
				}

				/// <summary>
				/// Receives the IDE column of the budget query, which is the first ten characters
				/// of ASI.
				/// </summary>
				[DocumentoBase.ReportProperty("Ide", "", "IDE")]
				public string _Ide
				{
					get
					{
						return _privateIde;
					}

					set
					{
						_privateIde = value;
					}
				}

				[DocumentoBase.ReportProperty("Familia", "", "FAMILIA")]
				public string _Familia
				{
					get
					{
						return _privateFamilia;
					}

					set
					{
						_privateFamilia = value;
					}
				}

				[DocumentoBase.ReportProperty("Tipo_IVA", "", "TIPO_IVA")]
				public string _Tipo_IVA
				{
					get
					{
						return _privateTipo_IVA;
					}

					set
					{
						_privateTipo_IVA = value;
					}
				}

				[DocumentoBase.ReportProperty("Cuenta", "", "CUENTA")]
				public string _Cuenta
				{
					get
					{
						return _privateCuenta;
					}

					set
					{
						_privateCuenta = value;
					}
				}

				/// <summary>
				/// Filled only in the new-certification branch of _LeerCertificado and copied to
				/// the albarán line in _Generar.
				/// </summary>
				[DocumentoBase.ReportProperty("Suplido", "", "SUPLIDO")]
				public bool _Suplido
				{
					get
					{
						return _privateSuplido;
					}

					set
					{
						_privateSuplido = value;
					}
				}

				/// <summary>
				/// Used only by the filter in CertifObra._Generar. When wl_ampven is set, a line
				/// without an article whose trimmed _Escandal is longer than three characters and
				/// ends in "AMP" is left out of the albarán.
				/// </summary>
				[DocumentoBase.ReportProperty("Escandal", "", "ESCANDAL")]
				public string _Escandal { get; set; } = string.Empty;


				/// <summary>
				/// The setter casts to CertifObraDetalle, so assigning an object of another type
				/// throws InvalidCastException, while null is accepted. _LeerCertificado sets this
				/// first in its object initializers so that later setters already see the parent.
				/// </summary>
				public object _Parent
				{
					get
					{
						return loParent;
					}
					set
					{
						loParent = (CertifObraDetalle)value;
					}
				}

				public Linia() : base()
				{

				}

				/// <summary>
				/// Returns true for every row, whatever its contents.
				/// </summary>
				public bool Fila_Plena()
				{
					return true;
				}

				/// <summary>
				/// Keeps _Facturar equal to _Facturada + _Certifica after either quantity is
				/// edited. tipo 1 means _Certifica changed and _Facturar is derived; any other
				/// value means _Facturar changed and _Certifica is derived. It then asks the parent
				/// to recalculate the document totals.
				/// </summary>
				private void ActualizarLinea(int tipo)
				{
					// While the header is loading, values read from the database are kept exactly
					// as given and no totals are computed. CertifObra._Load sets _IsLoading before
					// it calls _LeerCertificado.
					if (loParent._ewMantePrincipal._IsLoading)
						return;

					// Writing the derived property below re-enters this method through its setter;
					// this flag stops that inner call.
					if (calculanttotals)
						return;

					calculanttotals = true;

					if (tipo == 1)
					{
						this._Facturar = _Facturada + _Certifica;
					}
					else
					{
						// Example: _Facturada 10 with _Facturar set to 8 gives _Certifica -2.
						this._Certifica = _Facturar - _Facturada;
					}

					// The detail passes this on only when it is not loading itself, and always
					// with true. Grid edits therefore switch the totals to the formulas that use
					// _Certifica and _Facturar.
					if (loParent != null)
						loParent._CalcularTotals();

					calculanttotals = false;
				}

			}

			/// <summary>
			/// Both constructors build the column structure through CrearEstructura.
			/// </summary>
			public CertifObraDetalle() : base()
			{
				this.CrearEstructura();
			}

			public CertifObraDetalle(string codigo) : base()
			{
				this.CrearEstructura();
			}

			/// <summary>
			/// Sets up the table and the columns once per instance. The first argument of each
			/// _AddCampoTRel call is the column name that _Configurar_Grid later uses to find the
			/// column, and each name matches a Linia property. Every registered column allows
			/// duplicates and leaves all _Validar_Dato_* settings empty.
			/// </summary>
			private void CrearEstructura()
			{
				// Routes base validation errors to CertifObraDetalle__Error_Validar_Valor, which
				// re-raises them on this class's own event.
				_Error_Validar_Valor += CertifObraDetalle__Error_Validar_Valor;

				_DataBase = "GESTION";
				_Tabla = "D_CERTIF";

				_Condicion = "";
				this._Titulo_Browser = "Buscar ARTICULO";

				// The four key columns Empresa, Letra, Numero and Linea are registered as editable
				// and updatable but hidden. Their values come from _Load and _LeerCertificado,
				// since the grid does not show them.
				var lcprimera = _AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lcprimera;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = true;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Texto;
					withBlock._Titulo = "EMPRESA";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = false;
				}
				var lcsegunda = _AddCampoTRel("_Letra", "Letra", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lcsegunda;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = true;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Texto;
					withBlock._Titulo = "LETRA";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = false;
				}
				var lctercerea = _AddCampoTRel("_Numero", "Numero", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lctercerea;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = true;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Texto;
					withBlock._Titulo = "NUMERO";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = false;
				}

				var lccuarta = _AddCampoTRel("_Linea", "Linea", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = true;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					// Linea is the only key column typed Entero, matching the int _Linea property.
					withBlock._TipoColumna = gridColumnsTypes.Entero;
					withBlock._Titulo = "LINEA";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = false;
				}


				// Articulo, Definicion, Facturada, Presup, Precio, PrecioDiv, Dto1 and Dto2 are
				// read-only in the grid. Among the visible columns, only Facturar and Certifica
				// are editable.
				var lccuarta2 = _AddCampoTRel("_Articulo", "Articulo", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta2;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Texto;
					withBlock._Titulo = "Artículo";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;
				}

				var lccuarta3 = _AddCampoTRel("_Definicion", "Definicion", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta3;
					withBlock._AnchoColumna = 20;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Texto;
					withBlock._Titulo = "Definición";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;
				}

				// Numeric quantity and price columns get an ewMascara display mask; Presup is the
				// one numeric column registered without a mask.
				var lccuarta4 = _AddCampoTRel("_Facturada", "Facturada", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta4;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Número;
					withBlock._Titulo = "Anterior";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;

					withBlock._Mascara = new brinoria.ewbase.ewMascara(("999999999999999.999999"));
				}

				// Facturar and Certifica are the editable quantities. An edit reaches the Linia
				// setter, which runs ActualizarLinea to keep the pair consistent.
				var lccuarta5 = _AddCampoTRel("_Facturar", "Facturar", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta5;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = true;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Número;
					withBlock._Titulo = "Certificado";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;

					withBlock._Mascara = new brinoria.ewbase.ewMascara(("999999999999999.999999"));
				}

				var lccuarta6 = _AddCampoTRel("_Certifica", "Certifica", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta6;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = true;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Número;
					withBlock._Titulo = "Actual";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;

					withBlock._Mascara = new brinoria.ewbase.ewMascara(("999999999999999.999999"));
				}

				var lccuarta7 = _AddCampoTRel("_Presup", "Presup", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta7;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Número;
					withBlock._Titulo = "Presupuesto";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;
				}


				var lccuarta8 = _AddCampoTRel("_Precio", "Precio", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta8;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Número;
					withBlock._Titulo = "Precio";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;

					withBlock._Mascara = new brinoria.ewbase.ewMascara(("999999999999999.999999"));
				}

				// Shares the title "Precio" with the _Precio column and is hidden afterwards by
				// _Configurar_Grid.
				var lccuarta9 = _AddCampoTRel("_PrecioDiv", "PrecioDiv", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta9;
					withBlock._AnchoColumna = 7;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Número;
					withBlock._Titulo = "Precio";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;

					withBlock._Mascara = new brinoria.ewbase.ewMascara(("999999999999999.999999"));
				}

				// The discount columns are narrower (width 5) and use a shorter mask than the
				// quantity columns.
				var lccuarta10 = _AddCampoTRel("_Dto1", "Dto1", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta10;
					withBlock._AnchoColumna = 5;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Número;
					withBlock._Titulo = "Dto 1";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;

					withBlock._Mascara = new brinoria.ewbase.ewMascara(("999.99"));
				}

				var lccuarta11 = _AddCampoTRel("_Dto2", "Dto2", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta11;
					withBlock._AnchoColumna = 5;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
					withBlock._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Número;
					withBlock._Titulo = "Dto 2";
					withBlock._Updatable = true;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = true;

					withBlock._Mascara = new brinoria.ewbase.ewMascara(("999.99"));
				}

				// Hidden and not updatable, with empty titles and messages. It is registered so
				// that each row carries the value _Generar filters on.
				var lccuarta12 = _AddCampoTRel("_Escandal", "Escandal", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
				{
					var withBlock = lccuarta12;
					withBlock._AnchoColumna = 30;
					withBlock._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

					withBlock._Editable = false;
					withBlock._Error_Duplicados = "";
					withBlock._Error_Validar_Dato = "";

					withBlock._ExpandirPunto = false;
					withBlock._FormatString = "";

					withBlock._PermiteDuplicados = true;

					withBlock._TipoColumna = gridColumnsTypes.Texto;
					withBlock._Titulo = "";
					withBlock._Updatable = false;

					withBlock._Validar_Asignar_Cargando = false;

					withBlock._Validar_Dato_BaseDatos = "";
					withBlock._Validar_Dato_Campos = "";
					withBlock._Validar_Dato_CampoTRel_Asignar = "";
					withBlock._Validar_Dato_Clave = "";
					withBlock._Validar_Dato_Tabla = "";

					withBlock._Visible = false;
				}
			}

			/// <summary>
			/// Runs the base configuration first. It then sets DisplayIndex so the columns read
			/// Precio, PrecioDiv, Dto1, Dto2, Presup, Facturada, Certifica and Facturar from
			/// position 2 onward, and finally hides PrecioDiv.
			/// </summary>
			protected override void _Configurar_Grid()
			{
				base._Configurar_Grid();
				(_Grid as Mantegrid)._Grid.Columns["_Precio"].DisplayIndex = 2;
				(_Grid as Mantegrid)._Grid.Columns["_PrecioDiv"].DisplayIndex = 3;
				(_Grid as Mantegrid)._Grid.Columns["_Dto1"].DisplayIndex = 4;
				(_Grid as Mantegrid)._Grid.Columns["_Dto2"].DisplayIndex = 5;
				(_Grid as Mantegrid)._Grid.Columns["_Presup"].DisplayIndex = 6;
				(_Grid as Mantegrid)._Grid.Columns["_Facturada"].DisplayIndex = 7;
				(_Grid as Mantegrid)._Grid.Columns["_Certifica"].DisplayIndex = 8;
				(_Grid as Mantegrid)._Grid.Columns["_Facturar"].DisplayIndex = 9;
				(_Grid as Mantegrid)._Grid.Columns["_PrecioDiv"].Visible = false;
			}

		    /// <summary>
		    /// Forwards the message only when the event has subscribers, and calls _Refresh only in
		    /// that case. Without subscribers the message goes nowhere and the grid is not
		    /// refreshed.
		    /// </summary>
		    private void CertifObraDetalle__Error_Validar_Valor(string errorMessage)
			{
				if (_Error_Validar_CertifObraDetalle != null)
				{
					_Error_Validar_CertifObraDetalle(errorMessage);
					_Refresh("");
				}
			}

			/// <summary>
			/// Copies the header's key values into the filter parts of _Claves so they are set when
			/// base._Load runs. _Presup is taken from the header's _Presuven.
			/// </summary>
			public override void _Load()
			{
				CertifObra loCertifObra = (CertifObra)_ewMantePrincipal;
				_Claves._Empresa._Valor = loCertifObra._Empresa;
				_Claves._Letra._Valor = loCertifObra._Letra;
				_Claves._Numero._Valor = loCertifObra._Numero;
				_Claves._Presup._Valor = loCertifObra._Presuven;
				base._Load();
			}

			/// <summary>
			/// Checks this detail's own _bIsLoading flag, while ActualizarLinea checks the header's
			/// _IsLoading; recalculation happens only when neither is set. The argument true
			/// selects the formulas based on _Facturar and _Certifica.
			/// </summary>
			protected internal void _CalcularTotals()
			{
				if (!_bIsLoading)
					((CertifObra)_ewMantePrincipal)._CalcularTotals(true);
			}
		}
	}
}
