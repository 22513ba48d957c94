using System;
using System.Collections.Generic;
using System.Data;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.interficies;
using velnetor;
using brinoria.@global;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
	public partial class AlbaranProduccion : DocumentoBase, IDocLineaFabricacion, IDocumentLinea
	{
		#region Propiedades de negocio

        /// <summary>
        /// Propiedad para el campo Total coste
        /// </summary>
        [FieldName("Totalcoste")]
        [DisplayName("Total coste"), DocumentoBase.ReportProperty("Totalcoste", "wc_precioven", "Total coste:")]
        public Decimal _Total_Coste
        {
            get { return Convert.ToDecimal(this._Campo(GetFieldName("_Total_Coste"))); }
            set { this._Campo(GetFieldName("_Total_Coste"), value); }
        }

        /// <summary>
        /// Propiedad para el campo Total componentes
        /// </summary>
        [FieldName("Totalcompo")]
        [DisplayName("Total componentes"), DocumentoBase.ReportProperty("Totalcompo", "wc_precioven", "Total componentes:")]
        public Decimal _Total_Componentes
        {
            get { return Convert.ToDecimal(this._Campo(GetFieldName("_Total_Componentes"))); }
            set { this._Campo(GetFieldName("_Total_Componentes"), value); }
        }

        /// <summary>
        /// Propiedad para el campo Total partes
        /// </summary>
        [FieldName("Totalparte")]
        [DisplayName("Total coste partes de coste"), DocumentoBase.ReportProperty("Totalparte", "wc_precioven", "Total coste partes de coste:")]
        public Decimal _Total_Coste_Partes
        {
            get { return Convert.ToDecimal(this._Campo(GetFieldName("_Total_Coste_Partes"))); }
            set { this._Campo(GetFieldName("_Total_Coste_Partes"), value); }
        }

        /// <summary>
        /// Propiedad para el campo Total estructural
        /// </summary>
        [FieldName("Totalestru")]
        [DisplayName("Total coste estructural"), DocumentoBase.ReportProperty("Totalestru", "wc_precioven", "Total coste estructural:")]
        public Decimal _Total_Coste_Estructural
        {
            get { return Convert.ToDecimal(this._Campo(GetFieldName("_Total_Coste_Estructural"))); }
            set { this._Campo(GetFieldName("_Total_Coste_Estructural"), value); }
        }
		
		#endregion

		#region Miembros públicos

		/// <summary>
		/// Indica las unidades previstas de producción.
		/// </summary>
		public Decimal _Previstas
		{
			get
			{
				string[] laCampos = new string[] { "EMPRESA", "NUMERO" };
				string[] laValores = new string[] { _Empresa, _Numero };

				// A missing LOTES row returns zero, so the planned units are read only when a lot
				// row exists for this company and number.
				if (String.IsNullOrWhiteSpace(Convert.ToString(_produccionDA.SQLValor("LTCPROD", laCampos, laValores, "guid_id", "LOTES"))))
					return Decimal.Zero;
				else
					return Convert.ToDecimal(_produccionDA.SQLValor("LTCPROD", laCampos, laValores, "previstas", "LOTES"));

			}
		}

		/// <summary>
		/// Indica el rendimiento del producto.
		/// </summary>
		public Decimal _Rendimiento
		{
			get
			{
				Decimal lnUnidadesTotales = default(Decimal);
				Decimal lnRendimiento = default(Decimal);

				// Yield is the header weight as a percentage of the summed line weights. For
				// example, a header weight of 45 against line weights of 50 gives 90. With no
				// lines, or a total weight of zero, the yield is 0.
				if (this.detalleDocumento != null)
					foreach (AlbaranProduccionDetalle.Linia loLinea in this.detalleDocumento)
						lnUnidadesTotales += loLinea._Peso;

				if (lnUnidadesTotales != Decimal.Zero)
					lnRendimiento = (_Peso / lnUnidadesTotales) * 100;

				return lnRendimiento;
			}
		}

		/// <summary>
		/// Indica si es cabecera o no.
		/// </summary>
		public bool _EsCabecera
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Indica si es de fabricación o no.
		/// </summary>
		public bool _EsFabricacion
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Indica si es de producción o no.
		/// </summary>
		public bool _EsProduccion
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Indica si es de transformación o no.
		/// </summary>
		public bool _EsTransformacion
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Línea del albarán de producción.
		/// </summary>
		public Int32 _LineaReal
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Línea del albarán de producción.
		/// </summary>
		public Int32 _Linea
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// Tipo suplemento Letra. Siempre devuelve vacío.
		/// </summary>
		public String _Letra
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Cadena con nombre de artículo.
		/// </summary>
		[DisplayName("Nombre artículo")]
		[DocumentoBase.ReportProperty("Nombre", "", "Nombre artículo:")]
		public string _NombreArticulo
		{
			get
			{
				if (_oArticulo != null)
					return _oArticulo._Nombre;
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// Cajas en las que se empaqueta el pedido.
		/// </summary>
		public decimal _Cajas
		{
			get
			{
				return 0;
			}
		}
		public Int32 _Doc
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Indica el coste del artículo en el almacén.
		/// </summary>
		public decimal _Coste
		{
			get
			{
				if (_oArticulo != null)
					return this._oArticulo._Coste(_Almacen);
				else
					return decimal.Zero;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Indica el precio, que es el coste unitario.
		/// </summary>
		public decimal _Precio
		{
			get
			{
				return _Coste_Unitario;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Propiedad para el campo Dto1
		/// </summary>
		public Decimal _Dto1
		{
			get { return _privateDto1; }
			set { _privateDto1 = value; }
		}

		/// <summary>
		/// Propiedad para el campo Dto2
		/// </summary>
		public Decimal _Dto2
		{
			get { return _privateDto2; }
			set { _privateDto2 = value; }
		}

		/// <summary>
		/// Propiedad para el campo Dto3
		/// </summary>
		public Decimal _Dto3
		{
			get { return _privateDto3; }
			set { _privateDto3 = value; }
		}

		/// <summary>
		/// Propiedad para el campo Dto4
		/// </summary>
		public Decimal _Dto4
		{
			get { return _privateDto4; }
			set { _privateDto4 = value; }
		}

		/// <summary>
		/// Propiedad para el campo Dto5
		/// </summary>
		public Decimal _Dto5
		{
			get { return _privateDto5; }
			set { _privateDto5 = value; }
		}

		/// <summary>
		/// Propiedad para el campo Dto6
		/// </summary>
		public Decimal _Dto6
		{
			get { return _privateDto6; }
			set { _privateDto6 = value; }
		}
		/// <summary>
		/// Propiedad para el campo Asi
		/// </summary>
		[FieldName("Asi")]
		[DisplayName("Asi"), DocumentoBase.ReportProperty("Asi", "", "Asi:"), DefaultValue(""), DataType(DataType.Text)]
		public String _Asi
		{
			get { return Convert.ToString(this._Campo(GetFieldName("_Asi"))); }
			set { this._Campo(GetFieldName("_Asi"), value); }
		}

		public bool _UsaLotes
		{
			get
			{
				// Loads the article on demand from the article code. Whether lots are used depends
				// on the note's date.
				if (this._oArticulo == null)
					this._oArticulo = new brinoria.articulo.Articulo(_Articulo);

				if (this._oArticulo != null)
					return this._oArticulo._Con_Lotes(_Fecha);
				else
					return false;
			}
		}

		public bool _UsaSeries
		{
			get
			{
				if (this._oArticulo == null)
					this._oArticulo = new brinoria.articulo.Articulo(_Articulo);

				if (this._oArticulo != null)
					return this._oArticulo._UsaSeries;
				else
					return false;
			}
			set
			{
			}
		}
		#endregion

		#region Eventos

		/// <summary>
		/// Evento para preguntar si volvemos a dar de alta el artículo.
		/// </summary>
		public event _DisplayMessageArticuloBaja PreguntarSiVolverDarDeAltaArticulo;

		/// <summary>
		/// Evento para preguntar si cambiamos el almacén en las líneas del documento.
		/// </summary>
		public event _DisplayMessageAlmacenLinea PreguntarSiModificarAlmacenLinea;

		/// <summary>
		/// Delegado para mostrar la pregunta de borrado de un documento de ejercicio anterior.
		/// </summary>
		public event _DisplayMessageBorrarDocumentoEjercicioAnterior PreguntarSiBorrarDocumentoEjercicioAnterior;

        /// <summary>
        /// Evento para preguntar si queremos duplicar los componentes de las partes de producción.
        /// </summary>
        public event _DisplayMessageDuplicarPartes PreguntarSiDuplicarPartes;

        /// <summary>
        /// Evento para preguntar si queremos mantener los componentes.
        /// </summary>
        public event _DisplayMessageMantenerComponentes PreguntarSiMantenerComponentes;
		#endregion

		#region Sobrecargados

		/// <summary>
		/// Inicializa los valores de la base de datos, tabla y clave del documento.
		/// </summary>
		protected override void Inicializar()
		{
			_Clave = "Empresa,Numero";
			_DataBase = "GESTION";
			_Tabla = "c_prod";
			_TituloMantenimiento = "Albarán de producción";
			_Pantalla = "PRODUC";
			_FormManteBaseType = typeof(frmAlbaranProduccion);
			_DetalleDocumentoType = typeof(AlbaranProduccionDetalle);
			_TypeLinea = typeof(AlbaranProduccionDetalle.Linia);
			_ReportTitlePreview = _TituloMantenimiento;
			_ReportBase = "albprod";
			_NombreAddon = "FABRICACION";
		}

		/// <summary>
		/// Asigna los valores de la clave. Si no hay empresa se toma la activa.
		/// </summary>
		protected override void AsignarValoresClave()
		{
			if (string.IsNullOrWhiteSpace(_Empresa))
				_Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

			// The time part is dropped, so stock and key handling use the date only.
			_Fecha = _Fecha.Date;

			if (_FormMante != null)
				_FormMante._Cargar_Documento();
		}

		protected internal void _Update_Stock()
		{
			if (this._oArticulo == null)
				return;
            if (string.IsNullOrWhiteSpace(this._oArticulo._Codigo))
                return;

			// If the finished flag changed since the last load or update, stock moves between the
			// note's date and the finish date. The old values hold what was posted before and the
			// new values hold what should be posted now.
			if (this._lAcabadoCambiado)
			{
				// The note has just been marked finished, so units and cost go from zero to full.
				// Example: 10 units at a unit cost of 2.5 post 10 units and a cost of 25 on the
				// finish date.
				if (this._Acabado)
				{
					this._nUnidades._OldVal = Decimal.Zero;
					this._nUnidades._NewVal = this._Unidades;

					this._dFecha._OldVal = this._Fecha;
					this._dFecha._NewVal = this._Fecha_Acabado;

					this._dCoste._OldVal = Decimal.Zero;
					this._dCoste._NewVal = this._Unidades * this._Coste_Unitario;
				}
				else
				{
					// The note has just been unmarked, so the units and cost posted on the
					// previous finish date are reversed back to zero on the note's own date.
					this._nUnidades._OldVal = this._Unidades;
					this._nUnidades._NewVal = Decimal.Zero;

					this._dFecha._OldVal = this._lOldFechaAcabado;
					this._dFecha._NewVal = this._Fecha;

					this._dCoste._OldVal = this._Unidades * this._Coste_Unitario;
					this._dCoste._NewVal = Decimal.Zero;
				}
			}
			else
			{
				// The finished flag did not change, so the old values stay as last recorded, and the
				// stock update posts only the edits made since then.
				if (this._Acabado)
				{
					if (this._nUnidades._NewVal != null)
						this._nUnidades._NewVal = this._Unidades;

					this._dFecha._NewVal = this._Fecha_Acabado;

					this._dCoste._OldVal = Convert.ToDecimal(this._nUnidades._OldVal) * this._Coste_Unitario;
					this._dCoste._NewVal = Convert.ToDecimal(this._nUnidades._NewVal) * this._Coste_Unitario;
				}
				else
				{
					// A note that is not finished carries no units or cost in stock.
					this._nUnidades._OldVal = Decimal.Zero;
					this._nUnidades._NewVal = Decimal.Zero;

					this._dFecha._OldVal = this._Fecha;
					this._dFecha._NewVal = this._Fecha;

					this._dCoste._OldVal = Decimal.Zero;
					this._dCoste._NewVal = Decimal.Zero;
				}
			}

			// Pushes the old and new values into the stock updater for the header product, with a
			// coefficient of 1.
			this._oUpdateStock._Documento = Update_Stocks._TipoDocumento.ProduccionCabecera;

			this._oUpdateStock._Almacen = this._cAlmacen;

			this._oUpdateStock._Fecha = this._dFecha;

			this._oUpdateStock._Articulo = this._cArticulo;
			this._oUpdateStock._oArticulo = this._oArticulo;

			this._oUpdateStock._Color = this._cColor;
			this._oUpdateStock._Talla = this._cTalla;

			this._oUpdateStock._Unidades = this._nUnidades;

			this._oUpdateStock._Importe1 = this._dCoste;
			this._oUpdateStock._Importe2 = this._dCoste;

			this._oUpdateStock._Coef = new ewCampo(1);

			// The old article value can be null on a new note. An empty string lets the checks
			// below call ToString safely.
			if (this._oUpdateStock._Articulo._OldVal == null)
				this._oUpdateStock._Articulo._OldVal = string.Empty;

			// Calls the stock update only when the old or the new article code is filled in.
			if (!string.IsNullOrWhiteSpace(this._oUpdateStock._Articulo._OldVal.ToString()) ||
				!string.IsNullOrWhiteSpace(this._oUpdateStock._Articulo._NewVal.ToString()))
				this._oUpdateStock._Update();

			// Records the posted values and clears the flag so a later save does not post them again.
			this._UpdateEwCampos();
		}

		private void _UpdateEwCampos()
		{
			// Actualizamos los campos para la actualización de stocks.
			this._cArticulo._Update();
			this._cAlmacen._Update();
			this._dFecha._Update();
			this._cTalla._Update();
			this._cColor._Update();
			this._nUnidades._Update();
			this._nPeso._Update();

			this._lAcabadoCambiado = false;
		}

		/// <summary>
		/// Busca el código correlativo.
		/// </summary>
		/// <returns></returns>
		public override bool _Suma_Numero()
		{
			string lcNumeroDoc = string.Empty;
			bool llReturn = true;
			bool llOk = false;
			bool llFound = false;
			int lnContador = 0;

			// Takes the next number from the company counter. The counter is raised and read
			// inside one transaction. If the number already belongs to a note, it retries up to 11
			// times in all, because the loop stops once the count goes past 10.
			do
			{
				DataTable laTable = new DataTable();

				_produccionDA.SQLBegin();

				llOk = _produccionDA.SQLExec("Update " + _produccionDA.SQLDatabase(_DataBase, "Contador") +
					" Set produccion = produccion + 1 Where empresa = " + _produccionDA.SQLString(_lcEmpresa));

				llFound = _produccionDA.SQLExec("Select produccion From " + _produccionDA.SQLDatabase(_DataBase, "Contador") +
					" Where empresa = " + _produccionDA.SQLString(_lcEmpresa), ref laTable, 0);

				_produccionDA.SQLCommit();

				// If the counter could not be raised or read, the loop stops with an empty number,
				// and the method returns false.
				if (!llOk || !llFound || laTable.Rows.Count == 0)
				{
					lcNumeroDoc = string.Empty;
					llOk = true;
				}
				else
				{
					lcNumeroDoc = Convert.ToString(laTable.Rows[0]["produccion"]);
					// An existing note with this number makes the loop try the next value.
					llOk = !_Comprobar_Existe_Documento(lcNumeroDoc);
				}

				laTable = null;

				lnContador++;

			} while (!llOk && lnContador <= 10);

			// The number is assigned only when one was obtained. Otherwise the current number
			// stays unchanged.
			if (!string.IsNullOrWhiteSpace(lcNumeroDoc))
				_Numero = lcNumeroDoc;
			else
				llReturn = false;

			return llReturn;
		}

		/// <summary>
		/// Descuenta el código correlativo.
		/// </summary>
		/// <param name="numeroactual"></param>
		/// <returns></returns>
		public override bool _Resta_Numero(String numeroactual)
		{
			bool llOk = false;

			DataTable laTable = new DataTable();

			_produccionDA.SQLBegin();

			llOk = _produccionDA.SQLExec("Select produccion From " + _produccionDA.SQLDatabase(_DataBase, "Contador") +
				" Where empresa = " + _produccionDA.SQLString(_lcEmpresa), ref laTable, 0);

			// Lowers the counter only when it still equals the number being released. If another
			// note has taken a later number since, the counter is left alone.
			if (llOk && laTable.Rows.Count > 0)
				if (numeroactual.Trim() == Convert.ToString(laTable.Rows[0]["produccion"]).Trim())
					llOk = _produccionDA.SQLExec("Update " + _produccionDA.SQLDatabase(_DataBase, "Contador") +
						" Set produccion = produccion - 1 Where empresa = " + _produccionDA.SQLString(_lcEmpresa) + " ");

			_produccionDA.SQLCommit();

			return llOk;
		}

		/// <summary>
		/// Comprueba si existe el documento.
		/// </summary>
		/// <param name="numero"></param>
		/// <returns></returns>
		public override bool _Comprobar_Existe_Documento(String numero)
		{
            bool llOk = false;
			DataTable dt1_Doc = new DataTable();

			// Stored numbers are compared right-aligned in a width of 10. For example, "57" is
			// searched for as eight spaces followed by "57".
			if (_produccionDA.SQLExec("Select Numero From " + _produccionDA.SQLDatabase(_DataBase, _Tabla) +
				" Where  empresa = " + _produccionDA.SQLString(_lcEmpresa) +
				" And Numero = " + _produccionDA.SQLString(numero.PadLeft(10)), ref dt1_Doc, 0)
				&& dt1_Doc.Rows.Count > 0)
				llOk = true;

			return llOk;
		}

		/// <summary>
		/// Comprobaciones antes de borrar el documento.
		/// </summary>
		/// <param name="tlDesmarcarDocEjercicioAnterior">Nos indica si hay que desmarcar el documento del ejercicio anterior.</param>
		/// <param name="tlPreguntaBorrar">Nos indica si queremos mostrar la pregunta de borrado del documento anterior.</param>
		/// <returns></returns>
		/// <remarks>
		/// Si estamos haciendo una gestión que no es en el ejercicio anterior, no hace falta preguntar el borrado.
		/// </remarks>
		public bool _Comprobaciones_Antes_Delete_Documento(ref bool tlDesmarcarDocEjercicioAnterior, Boolean tlPreguntaBorrar = true)
		{
			bool llOk = true;

			if (!_Validar_Solo_Lectura())
			{
				if (tlPreguntaBorrar)
					EsDocumentoEjercicioAnterior(ref llOk);
			}
			else
			{
				llOk = false;
				this._Mensaje_Error = "El documento es de sólo lectura, no se puede borrar.";
			}

			tlDesmarcarDocEjercicioAnterior = this._lDesmarcarDocEjercicioAnterior;

			return llOk;
		}

		/// <summary>
		/// Borra el documento
		/// </summary>
		/// <returns></returns>
		public override bool _Delete()
		{
			// The number is kept before any changes, because it is the key passed to the base
			// delete below.
			String numeroActual = this._Numero;
			
			// Sets the new units to null and the new weight to 0 before the stock update, so the
			// stock of this note is taken out.
			_nUnidades._NewVal = null;
			_nPeso._NewVal = 0;

			this._Update_Stock();

			// Extended delete logic runs while the note's data is still loaded.
			CallaBex.S50.Fabricacion.Negocio.Clases.ExtensionesFabricacionExt.__Delete_Extendido(this);

			// No dejaremos borrar la parte si se borrar un albarán de fabricación.
			List<IManteTRel> loListBorrado = new List<IManteTRel>();

			foreach (IManteTRel loItem in this._ListewManteTRel)
			{
				loListBorrado.Add(loItem);
			}

			// Production parts are taken out of the related-documents list so the base delete does
			// not delete them along with the note.
			foreach (IManteTRel loItem in loListBorrado)
			{
                if (loItem is CallaBex.S50.Fabricacion.Negocio.Clases.ProduccionPartes)
					this._ListewManteTRel.Remove(loItem);
			}

			// Introducido en la gestión para comprobar si el documento es de ejercicio anterior.
			this.DesmarcarDocEjercicioAnterior();

			base._Delete(numeroActual);

			// Devolvemos al estado original la lista de documentos a mantener.
			foreach (IManteTRel loItem in loListBorrado)
			{
                if (loItem is CallaBex.S50.Fabricacion.Negocio.Clases.ProduccionPartes)
					this._ListewManteTRel.Add(loItem);
			}

			return true;
		}

		/// <summary>
		/// Evento que inicializa el documento desde la base de datos.
		/// </summary>
		public override void _Load()
		{
			base._Load();

			// Old and new values are set equal after loading, so the first save posts only later
			// changes. A finished note's stock date is its finish date.
			_cArticulo._NewVal = _cArticulo._OldVal = _Articulo;

			if (_Acabado)
			{
				_dFecha._NewVal = _dFecha._OldVal = _Fecha_Acabado;
			}
			else
			{
				_dFecha._NewVal = _dFecha._OldVal = _Fecha;
			}
			_cAlmacen._NewVal = _cAlmacen._OldVal = _Almacen;
			_nUnidades._NewVal = _nUnidades._OldVal = _Unidades;
			_nPeso._NewVal = _nPeso._OldVal = _Peso;
			_cTalla._NewVal = _cTalla._OldVal = this._Talla;
			_cColor._NewVal = _cColor._OldVal = this._Color;

			// A freshly loaded note has no pending change to its finished flag.
			_lAcabadoCambiado = false;

			this._UpdateEwCampos();

			// Totals are recalculated from the loaded lines.
			this._CalcularTotales();

		}

		protected override void _DescargarDatos()
		{
			base._DescargarDatos();
			// Drops the cached print data so the next access builds it for the note that is loaded
			// then.
			this._oDocPrint = null;
		}
		
		/// <summary>
		/// Evento que inicializa el documento para una nueva entrada.
		/// </summary>
		public override void _New(string tcCodigo = "")
		{
			base._New(tcCodigo);

			_Asi = string.Empty;
		}

		/// <summary>
		/// Guarda el documento en la base de datos.
		/// </summary>
		/// <returns></returns>
		public override bool _Save()
		{
			// Calculamos los totales si procede.
			this._CalcularTotales();
			if (this._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
			{
				// A new numbered note with no warehouse takes the manufacturing warehouse.
				if (!string.IsNullOrWhiteSpace(this._Numero) && string.IsNullOrWhiteSpace(this._Almacen))
					this._Almacen = this._lcAlmacenFabricacion;

				// The structural cost percentage is fixed only when the note is created.
				this._Porcentaje_Coste_Estructural = this._nPorcentajeEstructural;
				
			}
			// Stock is updated before the base save, using the old and new values recorded since
			// the last load.
			this._Update_Stock();
			return base._Save();
		}

		public override bool _Solo_Lectura { get { return base._Solo_Lectura || _ReadOnly; } }

		/// <summary>
		/// Abandona el mantenimiento del documento.
		/// </summary>
		/// <returns></returns>
		public override bool _Abandonar_Documento()
		{
			bool llOk = true;

			// When a note is left without an article, it is deleted, which also reverses its
			// stock. Otherwise it must pass validation before it can be left.
			if (
				this._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
				this._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ||
				this._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
			{
				if (string.IsNullOrWhiteSpace(this._Articulo))
				{
					this._Delete();
				}
				else
				{
					llOk = this._Es_Valido();
				}
			}

			if (llOk)
			{
				// Saves and unlocks only if another session is not using the note and the note has
				// a key.
				if (!this._EnUso && !string.IsNullOrWhiteSpace(this._Obtener_Clave_Documento()))
				{
					this._Save();
					this._Bloquear_Documento(false);
				}

				this._loEnUso._DescargarDatos();
				this._loEnUso._RefreshSello();

				// Resets the code and state so the form waits for a new code.
				this._Codigo = Vaciar_Codigo();

				this._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
			}

			return llOk;
		}

		/// <summary>
		/// Comprueba si el albarán de producción es válido o no.
		/// </summary>
		/// <returns></returns>
		public override bool _Es_Valido()
		{
			// Si no tiene número, es que no se ha generado el documento de momento.
			if (string.IsNullOrWhiteSpace(this._Numero))
				return true;

			// Years before 1950 are taken to mean no date was entered.
			if (_Fecha.Year < 1950)
			{
				_Mensaje_Error = "Debe introducir una fecha en la cabecera.";
				return false;
			}

			if (string.IsNullOrWhiteSpace(this._Almacen))
			{
				_Mensaje_Error = "Debe introducir el almacén en la cabecera.";
				return false;
			}

			if (string.IsNullOrWhiteSpace(this._Articulo))
			{
				_Mensaje_Error = "Debe introducir el artículo en la cabecera.";
				return false;
			}

			// Zero units are allowed only on a finished note.
			if (_Unidades == Decimal.Zero && !_Acabado)
			{
				_Mensaje_Error = "Debe introducir unidades en la cabecera.";
				return false;
			}

			// The operator is required only when operators are enabled and the note is editable.
			if (_llOperario && string.IsNullOrWhiteSpace(this._Operario) && !_Solo_Lectura)
			{
				_Mensaje_Error = "No se ha entrado el operario.";
				return false;
			}

			// Lines without an article are skipped by these checks.
			foreach (AlbaranProduccionDetalle.Linia loLinea in this.detalleDocumento)
			{
				if (string.IsNullOrWhiteSpace(loLinea._Almacen) && !string.IsNullOrWhiteSpace(loLinea._Articulo))
				{
					_Mensaje_Error = "No puede haber líneas del albarán sin almacén.";
					return false;
				}
				if (string.IsNullOrWhiteSpace(loLinea._Nombre) && !string.IsNullOrWhiteSpace(loLinea._Articulo))
				{
					_Mensaje_Error = "No puede haber líneas del albarán sin definición.";
					return false;
				}

			}

			return true;
		}

		/// <summary>
		/// Asigna el nombre del documento.
		/// </summary>
		public override string _Nombre
		{
			get
			{
				// For example, number "  57" gives the name AlbProd_57.
				return "AlbProd_" + this._Numero.Trim();
			}
			set
			{
				base._Nombre = value;
			}
		}

		/// <summary>
		/// Propiedad que informa para la impresión del documento.
		/// </summary>
		public override IDocPrint _DocPrint
		{
			get
			{
				// Created on first access and cached until the document data is released.
				if (this._oDocPrint == null)
					this._oDocPrint = new Clases.DocPrintFabricacion(this);
				return this._oDocPrint;
			}
			set
			{
                
			}
		}

		#endregion
	}
}
