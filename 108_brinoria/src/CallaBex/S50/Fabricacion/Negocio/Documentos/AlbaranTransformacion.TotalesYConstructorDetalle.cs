/*
 * Holds part of the transformation delivery note (albarán): the detail line class with settings
 * read from global variables, plus document-level helpers. _CalcularTotales rebuilds the cost
 * totals from unit cost, units or weight, parts and a structural percentage, then refreshes the
 * linked form. The progress helpers must run in the order ProgressBarInicializar,
 * ProgressBarMover, ProgressBarCerrar, because ProgressBarMover uses the form that
 * ProgressBarInicializar creates. On deletion, EsDocumentoEjercicioAnterior sets
 * _lDesmarcarDocEjercicioAnterior, and DesmarcarDocEjercicioAnterior reads that flag to clear the
 * previous year's "traspasado" mark. Other helpers check stock, size and color, read the component
 * list (escandallo) and recompute last costs.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.articulo;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.botones;
using brinoria.interficies;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Visual.Forms;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
	public partial class AlbaranTransformacion : DocumentoBase, IDocLineaFabricacion, IDocumentLinea
	{
		#region AlbaranTransformacionDetalle

		public partial class AlbaranTransformacionDetalle : ewManteTRel<AlbaranTransformacionDetalle.Linia, AlbaranTransformacionDetalle.Clave>
		{
			internal bool _llIsEscandallo = false;

			/// <summary>
			/// Data-access object for the detail; neither constructor assigns it.
			/// </summary>
			internal ITransformacionDA _transformacionDA;

			#region Eventos/Delegados

			public delegate void _Error_Validar_AlbaranTransformacionDetalle_Handler(string cTexto);
			/// <summary>
			/// Passes a validation error text to subscribers through the delegate declared above.
			/// </summary>
			public event _Error_Validar_AlbaranTransformacionDetalle_Handler _Error_Validar_AlbaranTransformacionDetalle;

			#endregion Eventos/Delegados

			#region Variables Drigidas de la aplicación

			/// <summary>
			/// These flags are read once per instance, when the fields are initialised, before the
			/// constructor body runs; Convert.ToBoolean returns false for a null variable.
			/// </summary>
			internal bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
			internal bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
			internal bool _llUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs")); // Utilizar las unidades previstas del artículo 
			internal bool _llStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
			internal bool _llEscProd = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc")); //Utilizar escandallo productivo en el albarán de transformación
			/// <summary>
			/// Field widths for size and color codes, used to pad codes to the stored fixed width.
			/// </summary>
			internal int _nLongTalla = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla);
			internal int _nLongColor = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color);

			btBrowser btBrowTallas = new btBrowser();
			btBrowser btBrowColores = new btBrowser();

			#endregion Variables Drigidas de la aplicación
			
			/// <summary>
			/// Casts the principal maintenance object to the owning document; if the principal is
			/// any other type, the cast throws.
			/// </summary>
			internal AlbaranTransformacion _oDocument { get { return (AlbaranTransformacion)(_ewMantePrincipal); } }

			/// <summary>
			/// Both constructors build the line structure through CrearEstructura.
			/// </summary>
			public AlbaranTransformacionDetalle() { CrearEstructura(); }
			public AlbaranTransformacionDetalle(string codigo) { CrearEstructura(); }
		}

		#endregion AlbaranTransformacionDetalle

        #region Validación de la cabecera

        /// <summary>
        /// Succeeds only when the article is not blank. When lMensaje is true, it also sets
        /// _Error_Message and flags the _Articulo control, but only if a form is attached.
        /// </summary>
        public bool _Cabecera_Minima(bool lMensaje)
		{
			bool bResul = true;
			if (bResul)
			{
				if (string.IsNullOrEmpty(_Articulo.Trim()))
				{
					if (lMensaje)
					{
						_Error_Message = "No se puede dejar en blanco el artículo'.";
						if(_FormMante != null)
							_FormMante._SetError_OnControl("_Articulo", _Error_Message);
					}
					bResul = false;
				}
			}
			return bResul;
		}

		#endregion Validación de la cabecera

		#region Cálculos Lineas

		/// <summary>
		/// Cálculos detalle del documento, costes y precio.
		/// </summary>
		public void _CalcularTotales()
		{
			decimal lnPrecioUnit;
			// With no detail the method does nothing, so the totals keep their previous values.
			if(detalleDocumento != null)
			{
				_Total_Coste = decimal.Zero;
				_Total_Articulo = decimal.Zero;
				_Total_Coste_Estructural = decimal.Zero;
				// The parts total is reset only for documents without parts; otherwise the value
				// already held is carried into the sums below.
				if (!_lConPartes)
				{
					_Total_Coste_Partes = decimal.Zero;
				}
				
				// Weight replaces units as the quantity only when weight handling is enabled and
				// the article is weight-based.
				if (_llPeso && _oArticulo != null && _oArticulo._Con_Peso)
				{
					_Total_Articulo += FUNCTIONS.redondeo(_Coste_Unitario * _Peso, loMascaraCoste._Mascara_Net);
				}
				else
				{ 
					_Total_Articulo = FUNCTIONS.redondeo(_Coste_Unitario * _Unidades, loMascaraCoste._Mascara_Net);
				}

				// The structural cost is a percentage of article cost plus parts and is not
				// rounded. For example, 100 + 20 at 5% gives 6, so _Total_Coste is 126.
				_Total_Coste_Estructural = (_Total_Articulo + _Total_Coste_Partes) * (_Porcentaje_Coste_Estructural / 100);

				_Total_Coste = _Total_Articulo + _Total_Coste_Partes + _Total_Coste_Estructural;

				// Per-unit figures divide by weight or units, each rounded to the cost mask; a
				// zero divisor skips the division. For example, 50 over 4 units gives 12.5.
				if (_oArticulo != null)
				{
					if (_llPeso && _oArticulo._Con_Peso)
					{
						if (_Peso != decimal.Zero)
						{
							lnPrecioUnit = FUNCTIONS.redondeo(_Total_Articulo / _Peso, loMascaraCoste._Mascara_Net);
							FUNCTIONS.redondeo(_Total_Coste_Estructural / _Peso, loMascaraCoste._Mascara_Net);
						}
					}
					else if (_Unidades != decimal.Zero)
					{
						lnPrecioUnit = FUNCTIONS.redondeo(_Total_Articulo / _Unidades, loMascaraCoste._Mascara_Net);
						FUNCTIONS.redondeo(_Total_Coste_Estructural / _Unidades, loMascaraCoste._Mascara_Net);
					}
				}

				decimal idRendimiento = _Rendimiento;
				bool lItemRendimiento = idRendimiento == decimal.Zero;

				// The form is refreshed only when one is linked, and it must be a
				// frmAlbaranTransformacion.
				if (_LinkForm)
				{
					((frmAlbaranTransformacion)_FormMante)._Refresh();
				}
			}
		}

		/// <summary>
		/// Creates a new progress form on each call, but only when a form is linked; the form is
		/// shown later by ProgressBarMover.
		/// </summary>
		void ProgressBarInicializar(string tcTexto, int tnValorMaximo = 100)
		{
			if (_LinkForm)
			{
				_oFrmProgreso = new frmProgreso();
				_oFrmProgreso._ValorMaximo = tnValorMaximo;
				_oFrmProgreso.Text = tcTexto;
				_nValorPrcProgressBar = 0;
			}
		}
		void ProgressBarMover(int tnTantoPorCiento)
		{
			// A zero or repeated percentage is ignored. Each new value advances exactly one step
			// whatever its size, so going from 10 to 30 moves the bar once.
			if (
				_LinkForm
				&& tnTantoPorCiento > 0
				&& tnTantoPorCiento != _nValorPrcProgressBar
			)
			{
				if (!_oFrmProgreso.Visible)
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					_oFrmProgreso._Show();
				}
				_nValorPrcProgressBar = tnTantoPorCiento;
				_oFrmProgreso._PerformStep();

				//Para que se interprete el refresco del formulario
				if (tnTantoPorCiento % 5 == 0)
				{
					// At every multiple of 5, the short pause gives the form time to repaint.
					System.Threading.Thread.Sleep(60);
				}
			}
		}
		void ProgressBarCerrar()
		{
			// The null check lets this run even if ProgressBarInicializar never created a form.
			// The bar is filled to its maximum before the form closes.
			if (_LinkForm && _oFrmProgreso != null)
			{
				ewprogressbar poProgressBar = _oFrmProgreso._ewprogressbar;
				if (poProgressBar != null)
				{
					if (poProgressBar.Value != poProgressBar.Maximum)
					{
						poProgressBar.Value = poProgressBar.Maximum;
					}
					poProgressBar.Refresh();
				}

				System.Threading.Thread.Sleep(100);
				_oFrmProgreso.Close();

				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// For each line with an article, it recomputes the article's general last cost and its
		/// per-warehouse last cost, stores them, and saves the article. An article that appears on
		/// several lines is recomputed and saved once per line.
		/// </summary>
		void ActualizarUltimoCoste(bool deleteAlbaran = false)
		{
			foreach (AlbaranTransformacionDetalle.Linia oLinia in detalleDocumento)
			{
				if (!string.IsNullOrWhiteSpace(oLinia._Articulo))
				{
					// When the whole note is being deleted, the stored last cost is cleared before
					// it is recomputed.
					if (deleteAlbaran)
					{
						oLinia._oArticulo._UltimoCoste = decimal.Zero;
					}

					decimal idMedio = oLinia._oArticulo.Calcular_Ultimo_Coste();
					oLinia._oArticulo._UltimoCoste = idMedio;

					decimal idUltimoCoste = oLinia._oArticulo.Calcular_Ultimo_Coste(oLinia._Almacen);

					// Lines with both size and color update only the per-warehouse last-cost
					// table. Other lines update the article cost and, for articles without sizes
					// and colors, the table as well.
					if (!string.IsNullOrWhiteSpace(oLinia._Talla) && !string.IsNullOrWhiteSpace(oLinia._Color))
					{
						oLinia._oArticulo._Actualizar_Coste_TablaUltimosCostes(idUltimoCoste, oLinia._Almacen);
					}
					else
					{
						oLinia._oArticulo._Actualizar_Coste(idMedio, true);
						if (!oLinia._oArticulo._Con_TallasyColores)
						{
							oLinia._oArticulo._Actualizar_Coste_TablaUltimosCostes(idUltimoCoste, oLinia._Almacen);
						}
					}
					
					oLinia._oArticulo._Save();
				}
			}
		}

		#endregion Cálculos Lineas

		#region Stock

		/// <summary>
		/// Passes with no article, a blank code, a color article with blank size and color, or an
		/// article whose "stock" field is true. Otherwise it takes stock at the document's date,
		/// warehouse, size and color, adds back the previous units and subtracts the current ones.
		/// For example, 5 + 3 − 10 = −2 fails when current units are positive; zero or negative
		/// current units never fail. tcMensaje is appended to the error text.
		/// </summary>
		private bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje="")
		{
			bool lbResul = true;
			if (_oArticulo != null)
			{
				if (string.IsNullOrWhiteSpace(_oArticulo._Codigo))
				{
					return true;
				}

				//Si el artículo actualiza stock tiene colores y las tallas y los colores están en blanco entonces se sale de la verificación de stock
				if (Convert.ToBoolean(_oArticulo._Campo("lcolor"))
				&& string.IsNullOrWhiteSpace(_Talla.Trim())
				&& string.IsNullOrWhiteSpace(_Color.Trim()))
				{
					return true;
				}

                if (!Convert.ToBoolean(_oArticulo._Campo("stock")))
                {
                    _oArticulo._Stock._Fecha = null;
                    _oArticulo._Calcular_Stock(_Fecha, _Almacen, _Talla, _Color);
                    decimal ldStockAct = _oArticulo._Stock._Total_Existencias + tnUnidadesAnt - tnUnidadesAct;

                    if (ldStockAct < 0)
                    {
                        if (tnUnidadesAct > 0)
                        {
                            _Error_Message = "No hay stock disponible para el artículo " + _Articulo + "." + Environment.NewLine + tcMensaje;
                            lbResul = false;
                        }
                    }

               }				


			}
			return lbResul;
		}

		#endregion Stock

		#region Borrado

		/// <summary>
		/// Indica si el documento se traspasó en un ejercicio anterior y si se puede borrar
		/// </summary>
		/// <param name="tlPuedeBorrar">indica si el usuario confirma el borrado</param>
		private void EsDocumentoEjercicioAnterior(ref bool tlPuedeBorrar)
		{
			// The flag is reset on every call, so a true value from an earlier check does not
			// carry over. Documents dated inside the current period return here and leave
			// tlPuedeBorrar as passed.
			this._lDesmarcarDocEjercicioAnterior = false;

			// COMPROBAR QUE EL DOCUMENTO SE ENCUENTRA EN EL EJERCICIO ACTUAL
			if (_Fecha >= Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")) &&
							_Fecha <= Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")))
				return;

			// Looks up the previous year's database; an empty name ends the check.
			string SQLBD_GESTION_FAC = _transformacionDA.SQLDatabase("GESTION-1", this._Tabla);
			if (string.IsNullOrWhiteSpace(SQLBD_GESTION_FAC))
				return;

			string ldsCampoTraspasado = "traspasado";

			System.Data.DataTable dq = new System.Data.DataTable();
			string lsSql_des = "select * from " + SQLBD_GESTION_FAC +
					" where empresa = " + _transformacionDA.SQLString(_Empresa) +
					" and numero = " + _transformacionDA.SQLString(_Numero, 10, ' ', true) +
					"  and " + ldsCampoTraspasado + " = " + _transformacionDA.SQLTrue();

			if (!_transformacionDA.SQLExec(lsSql_des, ref dq) || dq == null || dq.Rows.Count == 0)
				return;

			// The previous year is wc_any minus one and is used only in the message text.
			string ldsEjercicioAnterior = Convert.ToString(Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) - 1);

			string lsMensaje = "El documento que desea eliminar se traspasó desde un ejercicio anterior, si elimina el documento se desmarcará como traspasado de ejercicio en el ejercicio " + ldsEjercicioAnterior + "." + Environment.NewLine + "¿Desea continuar?";

			// With no subscriber, nobody is asked, tlPuedeBorrar stays as passed, and the mark is
			// still scheduled for clearing.
			if (this.PreguntarSiBorrarDocumentoEjercicioAnterior != null)
			{
				tlPuedeBorrar = PreguntarSiBorrarDocumentoEjercicioAnterior(lsMensaje, "Albarán de transformación");

				if (!tlPuedeBorrar)
					return;
			}
			this._lDesmarcarDocEjercicioAnterior = true;

		}

		/// <summary>
		/// Acts only after EsDocumentoEjercicioAnterior has set the flag. It sets "traspasado" to
		/// false for this company and number in the previous year's table, and always returns true.
		/// </summary>
		private bool DesmarcarDocEjercicioAnterior()
		{
			if (!_lDesmarcarDocEjercicioAnterior) return true;

			// DESMARCAR EL DOCUMENTO DEL EJERCICIO ANTERIOR
			string SQLBD_GESTION_FAC = string.Empty;
			string lcSql = string.Empty;
			SQLBD_GESTION_FAC = _transformacionDA.SQLDatabase("GESTION-1", _Tabla);
			lcSql = "update " + SQLBD_GESTION_FAC + " set traspasado = " + _transformacionDA.SQLFalse() +
					" where empresa = " + _transformacionDA.SQLString(_Empresa) +
					" and numero = " + _transformacionDA.SQLString(_Numero, 10, ' ', true);

			_transformacionDA.SQLExec(lcSql);

			return true;


		}

		#endregion Borrado

		#region Escandallos

		/// <summary>
		/// When formulas are enabled, it reads the components from D_Formul and renames columns to
		/// the escandallo layout: the formula becomes Articulo, the article becomes Componente, and
		/// Cantidad becomes Unidades. Size and color are blanks of the field widths, and pmanual is
		/// false. If that yields no rows, it reads ESCANDAL for the article, with Tipo set to '*'.
		/// Both queries are ordered by LINIA.
		/// </summary>
		private DataTable ObtenerDatosEscandallo()
		{
			string lcSql;
			DataTable dtbEscandallos = new DataTable();

			// SI DEBEMOS UTILIZAR LA FÓRMULA, COMPROBAMOS SI HAY EN LA TABLA D_FORMUL
			if (_llUtilizarFormulas)
			{
				lcSql = " SELECT a.Empresa, a.Formula as Articulo, a.Articulo as Componente, a.Nombre, a.Cantidad as Unidades, a.Tipo, a.Linia, ";
				lcSql = lcSql + "space(" + this._nLongTalla.ToString() + ") AS talla, ";
				lcSql = lcSql + "space(" + this._nLongColor.ToString() + ") as color, ";
				lcSql = lcSql + "cast(0 as bit) as pmanual ";
				lcSql = lcSql + " FROM " + _transformacionDA.SQLDatabase("Lotes", "D_Formul") + " a ";
				lcSql = lcSql + " WHERE a.Empresa = " + _transformacionDA.SQLString(this._lcEmpresa);
				lcSql = lcSql + " AND a.Formula = " + _transformacionDA.SQLString(_Articulo);
				lcSql = lcSql + " ORDER BY LINIA ";

				_transformacionDA.SQLExec(lcSql, ref dtbEscandallos);
			}

			// This also covers a formula query that failed, because the table is still empty.
			if (dtbEscandallos.Rows.Count == 0)
			{
				lcSql = " SELECT *, '*' as Tipo FROM " + _transformacionDA.SQLDatabase("GESTION", "ESCANDAL");
				lcSql = lcSql + " WHERE ARTICULO = " + _transformacionDA.SQLString(_Articulo);
				lcSql = lcSql + " ORDER BY LINIA ";
                _transformacionDA.SQLExec(lcSql, ref dtbEscandallos);
                
			}
			return dtbEscandallos;
		}
		#endregion Escandallos
		
		#region Validaciones Talla y Color

		/// <summary>
		/// A blank size is accepted. Otherwise the trimmed size is padded to the field width and
		/// looked up in ART_TALL for the article; an empty result sets the error.
		/// </summary>
		private bool Validar_Talla(string tcTalla)
		{
			bool lbResul = true;
			if (!string.IsNullOrWhiteSpace(tcTalla))
			{
				tcTalla = tcTalla.Trim().PadRight(_nLongTalla);

				if (string.IsNullOrWhiteSpace(Convert.ToString(_transformacionDA.SQLValor("ART_TALL", new string[] { "ARTICULO", "TALLA" }, new object[] { _Articulo, tcTalla }, "TALLA", "COMUNES"))))
				{
					_Error_Message = "La talla indicada no está definida para este artículo.";
					lbResul = false;
				}
			}
			return lbResul;
		}		

		/// <summary>
		/// Same rule as for size: a blank color is accepted, and any other color is padded to the
		/// field width and must exist in ART_COLO for the article.
		/// </summary>
		private bool Validar_Color(string tcColor)
		{
			bool lbResul = true;
			if (!string.IsNullOrWhiteSpace(tcColor))
			{
				tcColor = tcColor.Trim().PadRight(_nLongColor);

				if (string.IsNullOrWhiteSpace(Convert.ToString(_transformacionDA.SQLValor("ART_COLO", new string[] { "ARTICULO", "COLOR" }, new object[] { _Articulo, tcColor }, "COLOR", "COMUNES"))))
				{
					_Error_Message = "El color indicado no está definido para este artículo.";
					lbResul = false;
				}
			}
			return lbResul;
		}

		#endregion Validaciones Talla y Color
	}
}
