using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.interficies;
using gardenix.gestdoc.Negocio.Clases;
using gardenix.gestdoc.Visual.Forms;

namespace gardenix.gestdoc.Negocio.Mantes
{
	/// DOC: Mantenimiento de propiedades las cuales son extra a las propiedades
	///			basicas de un documento.
	public class MantePropiedad : ewMante
	{
		//-----------------------  Variables de Instancia ------------------
		public    bool  _EnUso;
		private   LineasPropiedadLista _oLineasPropiedadLista;

		//-------------------------------- Propiedades ---------------------
		/// DOC: Propiedad para acceder/modificar el tipo de la propiedad
		///			(carácter, lógico, numérico, fecha o lista)
		public int _Tipo {
			get
			{
				if (_lisCampos.ContainsKey("TIPO"))
				{
					// A stored type of zero or less reads as 1 (Carácter), the same as when the
					// TIPO field is absent.
					int nTipo = Convert.ToInt16(this._lisCampos["TIPO"]._NewVal);
					if (nTipo <= 0)
						nTipo = 1;
					return nTipo;
				}
				else
					return 1;
			}
			set
			{
				if (_lisCampos.ContainsKey("TIPO"))
					this._lisCampos["TIPO"]._NewVal = value;
			}
		}

		/// DOC: Propiedad para acceder/modificar la máscara de la propiedad.
		public string _Mascara {
			get
			{
				if (_lisCampos.ContainsKey("MASCARA"))
					return Convert.ToString(this._lisCampos["MASCARA"]._NewVal);
				else
					return string.Empty;
			}
			set
			{
				if (_lisCampos.ContainsKey("MASCARA"))
					this._lisCampos["MASCARA"]._NewVal = value;
			}
		}

		/// DOC: Propiedad para acceder/modificar las lineas del mantenimiento.
		///			"Lineas" (valores options lista)
		public LineasPropiedadLista _Lineas {
			get
			{
				// Lazy: the first access builds and loads the lines using the current _Codigo.
				_LoadLineas();
				return _oLineasPropiedadLista;
			}
		}

		//-------------------------------- Constructores -------------------
		/// DOC: Constructor por defecto.
		public MantePropiedad()
		{
			Inicializar();
		}

		/// DOC: Constructor.
		/// Param: Codigo Codigo de la propiedad.
		public MantePropiedad(string tcCodigo)
		{
			Inicializar();
			// The code must be set before _Load, because loading uses the code as the key.
			_Codigo = tcCodigo;
			_Load();
		}

		//------------------------------- Métodos privados -----------------
		/// DOC: Inicializar variables.
		private void Inicializar()
		{
			_Clave = "Codigo";
			_DataBase = "GESTDOC";
			_Tabla = "propiedad";
			_TituloMantenimiento = "Mantenimiento de propiedades";
			_Pantalla = "propiedad";
			_FormManteBaseType = typeof(frmMantePropiedad);
			_Codigo = string.Empty;
		}

		/// DOC: Borra el mantenimiento.
		///	Ret: True (todo correcto) o un False (se ha producido un error)
		public override bool _Delete()
		{

			bool bRet = true;
			Negocio.Clases.Documento oDocumento = new Negocio.Clases.Documento();
			// Order: property values on documents, then on folders, then the property row, then
			// its list lines. Each step runs only if the previous one succeeded. Removals already
			// done are not undone when a later step fails.
			bRet = oDocumento._DeleteMantePropiedades(_Codigo);
			if (bRet)
			{
				Negocio.Clases.Carpeta oCarpeta = new Negocio.Clases.Carpeta();
				bRet = oCarpeta._DeleteMantePropiedades(_Codigo);
			}

			if (bRet)
				bRet = base._Delete();

			if (bRet)
			{
				// The _Lineas getter creates and loads the lines if they do not exist yet, so this
				// always deletes from loaded data.
				if (_Lineas != null)
					_Lineas._Delete();
			}
			else
			{
				_Error_Message = string.Format("Error al borrar la línea de la propiedad " +
															"{0} ({1})", _Nombre, _Codigo);
				bRet = false;
			}
			return bRet;
		}

		/// DOC: Cargar el mantenimiento en el punto actual.
		public override void _Load()
		{
			base._Load();

			// Lines tied to a grid are reloaded for the new code. Lines without a grid are dropped
			// so the next _Lineas access rebuilds them for the current code.
			if (_oLineasPropiedadLista != null)
			{
				if (_oLineasPropiedadLista._Grid != null)
				{
					_oLineasPropiedadLista._Claves._Codigo._Valor = this._Codigo;
					_oLineasPropiedadLista._Load();
				}
				else
					_oLineasPropiedadLista = null;
			}
		}

		/// DOC: Cargar las lineas del mantenimiento.
		public void _LoadLineas()
		{
			if (_oLineasPropiedadLista == null)
			{
				_oLineasPropiedadLista = new LineasPropiedadLista(_Codigo);
				_oLineasPropiedadLista._ewMantePrincipal = this;
				_oLineasPropiedadLista._Load();
			}

		}

		/// DOC: Graba el mantenimiento en curso.
		///	Ret: True (conseguimos grabar los datos) o False si se ha producido algún error.
		public override bool _Save()
		{
			bool bRet = true;

			// The main record is saved first. The list check below can still return false after
			// this succeeds, leaving the header saved without lines.
			bRet = base._Save();
			if (bRet)
			{
				// Lines are validated and saved only if they were ever created through _Lineas or
				// a load.
				if (_oLineasPropiedadLista != null)
				{
					// Avisa al usuario de que es obligatorio entrar los valores de lista.
					if (_Tipo == 5)		// lista
					{
						// A list property needs at least one line, and the first line's text must
						// not be blank. For example, a single line with "  " is rejected.
						if ((_oLineasPropiedadLista.Count() == 0) ||
							((_oLineasPropiedadLista.Count() > 0) && (string.IsNullOrWhiteSpace(_oLineasPropiedadLista._Items[0]._Texto))))
						{
							_Error_Message = "Es necesario indicar algún valor para las propiedades de tipo lista.";
							return false;
						}
					}
					_oLineasPropiedadLista._Save();
				}
			}
			else
				bRet = false;

			return bRet;
		}

		//--------------------- Clases/Métodos anidados --------------------
		/// DOC: Clase anidada que contiene la lista de valores de una propiedad de tipo lista.
		public class LineasPropiedadLista : ewManteTRel<LineasPropiedadLista.LineaPropiedadLista, LineasPropiedadLista.Clave>
		{
			/// DOC: Constructor e inicialización
			public LineasPropiedadLista()
			{
				CrearEstructura();
			}

			/// DOC: Constructor e inicialización
			public LineasPropiedadLista(string tcCodigo)
			{
				CrearEstructura();
				_Claves._Codigo._Valor = tcCodigo;
			}

			private void CrearEstructura()
			{
				this._DataBase = "GESTDOC";
				this._Tabla = "PROPI_LIS";
				this._Condicion = "";
				this._OrdenarPor = "LINEA";
				this._Titulo_Browser = "Buscar Linea";
				this._AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
					"", gridColumnsTypes.Texto, null, decimal.Zero, null, "");
				this._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No,
					"", gridColumnsTypes.Texto, null, decimal.Zero, null, "");
				this._AddCampoTRel("_Texto", "Texto", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si,
					"Campo", gridColumnsTypes.Texto, null, decimal.Zero, null, "");
			}

			/// DOC: Clave del mantenimiento relacionado (valores de la lista).
			public class Clave : IClaves
			{
				/// DOC: Constructor
				public Clave()
				{
					this._Codigo = new ClaveTRel();
					// Codigo acts as the filter that selects the rows of this property. Linea is
					// the line-number field, which starts at 0.
					this._Codigo._EsFiltro = true;
					this._Codigo._Valor = "";

					this._Linea = new ClaveTRel();
					this._Linea._EsCampoLinea = true;
					this._Linea._Valor = 0;
				}

				/// DOC: Propiedad que permite acceder al valor de la clave "Codigo" de la propiedad.
				public ClaveTRel _Codigo { get; set; }
				public ClaveTRel _Linea { get; set; }
			}

			/// DOC: Clase anidada que contiene la información de la línea de una propiedad.
			public class LineaPropiedadLista : ILinTRel
			{
				private string _cCodigo = "";
				private string _cTexto = "";
				private int    _nLinea;
				private LineasPropiedadLista loParent;

				//--------------------------- Propiedades -------------------
				public string _Codigo
				{
					get
					{
						return _cCodigo;
					}
					set
					{
						_cCodigo = value;
					}
				}

				public int _Linea
				{
					get
					{
						return _nLinea;
					}
					set
					{
						_nLinea = value;
					}
				}

				public string _Texto
				{
					get
					{
						return _cTexto;
					}
					set
					{
						if (_cTexto != value)
						{
							_cTexto = value;
						}
					}
				}

				public object _Parent
				{
					get
					{
						return loParent;
					}
					set
					{
						loParent = (LineasPropiedadLista)value;
					}
				}

				//------------------ Constructores ----------------------
				/// DOC: Constructor
				public LineaPropiedadLista()
				{
				}

				//------------------------ Métodos públicos ----------------------
				public bool Fila_Plena()
				{
					// A row counts as filled only when both the code and the text are non-empty. A
					// null value also passes this test.
					return (_Codigo != "") && (_Texto != "");
				}
			}
		}
	}
}
