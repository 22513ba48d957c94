/*
 * Manages serial numbers on sales document lines. SerieDocVenta checks a typed serial against the
 * line's article, warehouse, availability and customer. It records or undoes the sale or credit of
 * each serial as the line's serial field changes, and it blocks deletes or article changes that
 * would break that link. It also opens the serial-entry form, where loaded addon extensions may
 * decide read-only mode, reloads the source document's serials when a quantity turns negative, and
 * averages serial costs into the line cost. _Asignar_Articulos_SerieDocVenta_Behaviour sells one
 * serial onto a point-of-sale line and sets its quantity to one or zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Addons;
using log4net;

namespace brinoria.serie
{
    /// <summary>
    /// Inherits the serial lookups and the shared _Serie field from Serie; the constructor loads
    /// addon extensions so that _Show can consult them later.
    /// </summary>
    public class SerieDocVenta : Serie, ILinVenDetOperable, IVentasExtendidas, IAddons
    {
		#region CONSTRUCTORES

		public SerieDocVenta() {
			this._Addons_Cargar();
		}

		#endregion
		/// <summary>
		/// Returns false and leaves the list untouched, so no restricted set of valid serials is
		/// offered.
		/// </summary>
		public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
		{
			return false;
		}
		/// <summary>
		/// Checks run in order: article, warehouse, then availability, and the first failure sets
		/// tcMensaje and returns false. A null availability means the serial does not exist. For a
		/// sale the serial must be available; for a credit (tlAbono) it must already be out of
		/// stock and must also belong to the line's customer.
		/// </summary>
		public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
		{
			bool? _bDisponible = null;
			var toSerieTemporal = new SerieInfo(tcValor);
			if (!toSerieTemporal._ValidarArticulo(toLinea))
			{
				tcMensaje = string.Format("La serie introducida no pertenece al artículo de la línea." + Environment.NewLine + "Serie: {0}", tcValor);
				return false;
			}
			if (!toSerieTemporal._ValidarAlmacen(toLinea))
			{
				tcMensaje = string.Format("La serie introducida no se encuentra en el almacén del documento." + Environment.NewLine + "Serie: {0}", tcValor);
				return false;
			}
			_bDisponible = toSerieTemporal._Disponible;
			if (_bDisponible.HasValue)
			{
				if (!tlAbono)
				{
					if (_bDisponible.GetValueOrDefault())
					{
						return true;
					}
					else
					{
						tcMensaje = "La serie introducida está dada de baja.";
						return false;
					}
				}//Está abonando
				else if (_bDisponible == false)
				{
					if (!toSerieTemporal._ValidarCliente(toLinea as IDocVentaLin))
					{
						tcMensaje = string.Format("La serie introducida no pertenece a este cliente." + Environment.NewLine + "Serie: {0}", tcValor);
						return false;
					}
					return true;
				}
				else//EXISTE PERO LA SERIE NO ESTÁ DADA DE BAJA
				{
					tcMensaje = "La serie introducida no está dada de baja.";
					return false;
				}
			}
			else//NO SE PUEDE TOMAR
			{
				tcMensaje = "La serie introducida no existe.";
				return false;
			}
		}
		/// <summary>
		/// The credit path is taken when either the caller says so or the serial record itself is a
		/// credit; otherwise the sale is undone.
		/// </summary>
		public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, Object sender = null)
		{
			using (Serie loSerieObject = new Serie(tcSerie, toLinea))
			{
				if (tlAbono || loSerieObject._EsUnAbono() == true)
				{
					return loSerieObject._Cancelar_Abono_Serie();
				}
				else
				{
					return loSerieObject._Cancelar_Venta_Serie();
				}
			}
		}
		public bool _ConsultarDatos(IDocumentLinea toLinea, ref System.Data.DataTable tdtDatos)
		{
			return base._ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref tdtDatos, true, "");
		}
		/// <summary>
		/// Runs when the serial cell goes from empty to a value: the serial's own credit check
		/// chooses between crediting it and selling it.
		/// </summary>
		public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, Object sender = null)
		{
			using (Serie loSerieObject = new Serie(tcSerie, toLinea))
			{
				if (loSerieObject._EsUnAbono() == true)
				{
					return loSerieObject._Abonar_Serie(toLinea);
				}
				else
				{
					return loSerieObject._Vender_Serie(toLinea);
				}
			}
		}
		/// <summary>
		/// Swaps serials: the old one is undone and the new one applied, with the branch chosen by
		/// the new serial only. Both calls always run, because the second call sits left of the
		/// &amp;&amp;. The result is true only when both succeed.
		/// </summary>
		public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, Object sender = null)
		{
			using (Serie _Serie_Destino = new Serie(toSeries._NewVal.ToString(), toLinea), _Serie_Origen = new Serie(toSeries._OldVal.ToString(), toLinea))
			{
				bool _Operacion_OK = false;

				if (_Serie_Destino._EsUnAbono() == true)
				{
					_Operacion_OK = _Serie_Origen._Cancelar_Abono_Serie();
					_Operacion_OK = _Serie_Destino._Abonar_Serie(toLinea) && _Operacion_OK;
				}
				else
				{
					_Operacion_OK = _Serie_Origen._Cancelar_Venta_Serie();
					_Operacion_OK = _Serie_Destino._Vender_Serie(toLinea) && _Operacion_OK;
				}
				return _Operacion_OK;
			}
		}
		/// <summary>
		/// Reverse of _Save_NullToValue: undoes the credit or the sale of the serial being cleared.
		/// </summary>
		public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, Object sender = null)
		{
			using (Serie loSerieObject = new Serie(tcSerie, toLinea))
			{
				if (loSerieObject._EsUnAbono() == true)
				{
					return loSerieObject._Cancelar_Abono_Serie();
				}
				else
				{
					return loSerieObject._Cancelar_Venta_Serie();
				}
			}
		}
		/// <summary>
		/// Counts purchase records whose serial is tied to this line in VENSER, and allows deletion
		/// only when the count is zero. A credit line (negative units) counts purchase rows with
		/// BAJA = 'S', and a sale line counts the others. The WHERE on VENSER columns drops
		/// unmatched rows, so the LEFT JOIN behaves as an inner join. A failed query yields false,
		/// which blocks the delete.
		/// </summary>
		private static bool _Comprobaciones_Borrado_Series_Lineal(IDocVentaLin toLinea)
		{
			string lcSql = "";
			DataTable _dtConsulta = new DataTable();
			bool _Operacion_OK = false;
			bool _bAbono = (toLinea._Unidades < 0.0M);

			//
			// Consulta a tabla de compras, comprobando si la serie está en lotes de compra
			//
			lcSql = "SELECT COUNT(COMPRAS.EMPRESA) AS CONTA FROM " + DB.SQLDatabase("COMUNES", "COMPRAS");
			lcSql += " LEFT JOIN " + DB.SQLDatabase("GESTION", "VENSER") + " VENSER ON COMPRAS.SERIE = VENSER.SERIE ";
			lcSql += "WHERE VENSER.EMPRESA = " + DB.SQLString(toLinea._Empresa);
			lcSql += " AND VENSER.ALBARAN  = " + DB.SQLString(toLinea._Numero);
			lcSql += " AND VENSER.LETRA = " + DB.SQLString(toLinea._Letra);
			lcSql += " AND VENSER.LINEA = " + DB.SQLString(toLinea._LineaReal);
			if (_bAbono)
			{
				lcSql += " AND COMPRAS.BAJA = 'S' ";
			}
			else
			{
				lcSql += " AND COMPRAS.BAJA <> 'S' ";
			}
			_Operacion_OK = DB.SQLExec(lcSql, ref _dtConsulta);

			//
			// Si se ejecuta la consulta y el resultado es 0, es que se puede borrar
			//					
			if (_Operacion_OK)
			{
				// COUNT returns exactly one row, so Rows[0] exists whenever the query succeeded.
				_Operacion_OK = System.Convert.ToInt32(_dtConsulta.Rows[0]["CONTA"]) == 0;
			}
			
			return _Operacion_OK;
		}
		/// <summary>
		/// toPadre must be a LinVenDet&lt;LinVenDetSeries&gt;, or the cast throws
		/// InvalidCastException. Returns true once the dialog closes.
		/// </summary>
		public bool _Show(Object toPadre, IDocumentLinea toLinea)
		{
            brinoria.serie.Forms.frmVentaSeries oFormSerie = new brinoria.serie.Forms.frmVentaSeries();
			oFormSerie._LinVenDetSeries = ((LinVenDet<LinVenDetSeries>)toPadre);
			oFormSerie._ShowDialog();
			return true;
		}

        //Cargar addons
        public new void _Addons_Cargar()
        {
            base._Addons_Cargar();
            AddonsController.Instance.Commands.CargarExtensionesSerieDocVenta(this);
        }

        #region INTERFACE IVAD --> FACTURACION / TPV

        /// <summary>
        /// When an addon takes over the lock check, its answer replaces the caller's tlReadOnly. If
        /// the form's access level is already read-only, the caller's value stands instead.
        /// </summary>
        public bool _Show(Object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
		{
			bool _readonlyAddons;
			var oFormSerie = new brinoria.serie.Forms.frmVentaSeries();

			if (AddonsAsumenComprobacionBloqueo(toLinea, out _readonlyAddons))
			{
				if (!oFormSerie._NivelAcceso.Equals(_TiposAccesosPantalla.SoloLectura))
				{
					tlReadOnly = _readonlyAddons;
				}
			}

			oFormSerie._ReadOnly = tlReadOnly;
			oFormSerie._LinVenDetSeries = ((LinVenDet<LinVenDetSeries>)toPadre);
			oFormSerie._ShowDialog();
			return true;
		}

		#region ADDONS

		/// <summary>
		/// Control de la carga de Addons
		/// 
		/// Extensión addon
		/// </summary>
		/// <param name="toLinea"></param>
		/// <param name="readonlyAddons"></param>
		/// <returns></returns>
		private bool AddonsAsumenComprobacionBloqueo(IDocumentLinea toLinea, out bool readonlyAddons)
		{
			readonlyAddons = false;

			// When no line is passed, the line stored on the instance is used, if there is one.
			if (toLinea == null && _oDocLin != null) 
			{
				toLinea = _oDocLin as IDocumentLinea;
			}
			
			if (_Addons != null && _Addons.Any())
			{
				foreach (var extension in _Addons)
				{
					try
					{
						var extensionInstance = extension.Value as IExtensionesAddonsSerieDocVenta;
						bool lbReadOnly;
						if (extensionInstance != null && extensionInstance.AsumirComprobarBloqueosReadOnly(toLinea, out lbReadOnly))
						{
							readonlyAddons = lbReadOnly;
							return true;
						}
					}
					catch (Exception ex)
					{
						DB.Registrar_Error(ex);
					}
				}
			}
			return false;
		}
		#endregion


		/// <summary>
		/// The inherited _Serie field is set before the base update runs, and it keeps this serial
		/// after the call.
		/// </summary>
		public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
		{
			_Serie = tcSerie;
			return base._ActualizarPosicionTabla_Venser(tcNumero, toLinea);
		}
		public bool _Delete(IDocVentaLin toLinea, bool tlAbono)
		{
			return _Eliminar_Series_Venta_Bloque(toLinea, tlAbono);
		}
		/// <summary>
		/// Reads the line's serials from VENSER and builds one batch of cancel statements. _Serie
		/// is set before each builder call, so each statement is made while the instance holds that
		/// row's serial. A null line or a failed read returns false. A successful read with no rows
		/// returns true without running any SQL. Afterwards _Serie holds the last row's serial.
		/// </summary>
		private bool _Eliminar_Series_Venta_Bloque(IDocVentaLin toLinea, bool tlAbono)
		{
			StringBuilder lcSql = new StringBuilder();
			bool lbResultado = false;
			

			if (toLinea == null)
			{
				return lbResultado;
			}
			
			DataTable ltbSerie = new DataTable();
			lbResultado = base._ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref ltbSerie, true, "");
			if (lbResultado
				&& ltbSerie.Rows.Count > 0)
			{
				if (tlAbono)
				{
					foreach (DataRow dr in ltbSerie.Rows)
					{
						this._Serie = dr["serie"].ToString().Trim();
						lcSql.Append(ObtenerQuery_Cancelar_Abono_Serie(toLinea));
					}
				}
				else {
					foreach (DataRow dr in ltbSerie.Rows)
					{
						this._Serie = dr["serie"].ToString().Trim();
						lcSql.Append(ObtenerQuery_Cancelar_Venta_Serie(toLinea));
					}
				}

			
				// The cancel statements for every serial run in a task whose outcome is waited
				// for, so the true result means the serials were read and the SQL succeeded.
				var loTs = new Task<bool>(() => DB.SQLExec(lcSql.ToString()));
				loTs.Start();				
				lbResultado = loTs.Result;
				
			}
			return lbResultado;
			
		}		
		public bool _Obtener_Detalle(IDocVentaLin toLinea, ref DataTable tdtResultados)
		{
			return _ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref tdtResultados, true, "");
		}
		/// <summary>
		/// Only a change of article is refused, and only when string.Compare finds the new value
		/// different under its case-sensitive, culture-aware rules. Re-entering the same code or
		/// editing any other field is allowed. toValue must be a string or null for the cast.
		/// </summary>
		public bool _Operacion_Permitida(IDocVentaLin toLinea, CampsDocVentaLin teCampo, Object toValue, ref string tcMensajeRespuesta)
		{
			if ((teCampo == CampsDocVentaLin.Articulo) && (string.Compare(toLinea._Articulo, (string)toValue) != 0))
			{
				tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
				return false;
			}
			return true;
		}
		public bool _Se_Puede_Borrar(IDocVentaLin toLinea)
		{
			return _Comprobaciones_Borrado_Series_Lineal(toLinea);
		}

		/// <summary>
		/// Handles only the Unidades field and returns false for any other. A negative new quantity
		/// opens the serial list in credit mode.
		/// </summary>
		public bool _Show(IDocVentaLin toLinea, CampsDocVentaLin teCampo, Object toValue, Object toRestricciones, ref string tcMensajeError)
		{
			bool toCorrecto = false;
			
			if (teCampo == CampsDocVentaLin.Unidades )
			{
				var abonando = Convert.ToDecimal(toValue) < 0.0m;
				var lvdSeries = new LinVenDet<LinVenDetSeries> { _Lineas = toLinea, _Abono = abonando };
				lvdSeries._Load();

				bool lbCambiarPadre = false;
				decimal ldParatemp = 0.0M;
				// A TPV line being credited may still hold positive units. They are negated
				// silently while the form is open and restored afterwards, so 2 becomes -2 and
				// then 2 again.
				if (toLinea is obveVanLinTPV loLineaTPV && loLineaTPV._Abonando && toLinea._Unidades > 0.0m)
				{
					lbCambiarPadre = true;
					ldParatemp = toLinea._Unidades;

					Serie._UpdateSilentLinea(toLinea,"_nUnidades", toLinea._Unidades * -1);
				}

				if (abonando)
				{
					if (toRestricciones is IDictionary<string, string> oDictionary && oDictionary.Count > 3) 
					{
						var lcEmpresa = string.Empty;
						var lcNumero = string.Empty;
						var lcLetra = string.Empty;
						int lnLinea = 0;

						var _Numero = new DataTable();
						
						if (oDictionary.ContainsKey("Empresa")) { lcEmpresa = oDictionary["Empresa"].TrimEnd(); };
						if (oDictionary.ContainsKey("Numero")) { lcNumero = oDictionary["Numero"].TrimEnd(); };
						if (oDictionary.ContainsKey("Letra")) { lcLetra = oDictionary["Letra"].TrimEnd(); };
						if (oDictionary.ContainsKey("Linia")) { lnLinea = Convert.ToInt32(oDictionary["Linia"]); };

						if (_ConsultarVenser(lcEmpresa, lcNumero, lcLetra, lnLinea, ref _Numero) && _Numero.Rows.Count > 0)
						{
							lvdSeries._lisCodigos.Clear();
							foreach (DataRow dr in _Numero.Rows)
							{
								var lcSerie = Convert.ToString(dr["SERIE"]).Trim();
								// A NUMERO that does not parse leaves the position at 0.
								int.TryParse(dr["NUMERO"].ToString().Trim(), out var lnPosicion);

								var oOrigen = new LinVenDetSeries {_LineaDocumento = toLinea, _Posicion = lnPosicion};
								oOrigen._Abono = true;
								oOrigen._Codigo = lcSerie;
								if (_Numero.Columns.Contains("BAJA"))
								{
									oOrigen._Baja = Convert.ToBoolean(dr["BAJA"]);
								}

								if (_Numero.Columns.Contains("EXISTE"))
								{
									oOrigen._Existe = Convert.ToBoolean(dr["EXISTE"]);
								}

								if (_Numero.Columns.Contains("GARANTIA") && dr["GARANTIA"] != null && dr["GARANTIA"] != DBNull.Value)
								{
									oOrigen._Garantia = Convert.ToDateTime(dr["GARANTIA"]);
								}

								if (_Numero.Columns.Contains("COSTE"))
								{
									oOrigen._CosteParaAltaNueva = Convert.ToDecimal(dr["COSTE"]);
								}
								
								if (_Numero.Columns.Contains("DEPOSITO") && !dr.Table.Columns["DEPOSITO"].DataType.Equals(typeof(string)))
								{
									oOrigen._EstaEnDeposito = Convert.ToBoolean(dr["DEPOSITO"]);
								}
								
								oOrigen._Abono = true;
								oOrigen._RegistroAlmacenado = true;																
								lvdSeries._lisCodigos.Add(oOrigen);
							}
						}
					}
				}

				// Corregimos el valor de _LineaFacturable cuando la línea es de un TPV, y recalculamos el documento.
				if (toLinea is obveVanLinTPV && Convert.ToDecimal(toValue) != 0.0m)
				{
					var bNewValue = Math.Abs(Convert.ToInt32(toValue)) == lvdSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
					((obveVanLinTPV)toLinea)._LineaFacturable = bNewValue;
					if (!bNewValue)
					{
						((obveVanLinTPV)toLinea)._Evaluar_Documento_Facturable();
					}
				}

				lvdSeries._Show();

				// Restores the original units and records the size of the serial list, which
				// counts entries without a code as well.
				if (lbCambiarPadre)
				{
					Serie._UpdateSilentLinea(toLinea, "_nUnidades", ldParatemp);
					Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", lvdSeries._lisCodigos.Count, false);
				}		
				// The message comes from the inherited _Error_Message, and true is returned even
				// when that message is set.
				tcMensajeError = _Error_Message;
				toCorrecto = true;
			}
			return toCorrecto;
		}
		public bool _Update(IDocVentaLin toLinea)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Date and customer changes are applied through the first line only, and an empty line
		/// list passes null. Other header fields need no serial update and return true.
		/// </summary>
		public bool _Update(IDocVentaCab toCabecera, IEnumerable<IDocVentaLin> toLineas, CampsDocVentaCab teCampo, object toValue)
		{
			if (teCampo == CampsDocVentaCab.Fecha)
			{
				return _Actualizar_Fecha_Venta(toLineas.FirstOrDefault());
			}
			else if (teCampo == CampsDocVentaCab.Cliente)
			{
				return _ActualizarCliente(toLineas.FirstOrDefault());
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// Obtiene el coste de la linea de documento TPV y lo asigna a la línea.
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public bool _ObtenerCosteLinea(IDocVentaLin toLinea)
		{
			#region Esperar a que se carguen las series

			// Busy-waits with no pause until no serial load is running for the line, giving up
			// after ten seconds and going on anyway.
			var timer = new Stopwatch();
			timer.Start();
			while (!ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea))
			{
				if (timer.ElapsedMilliseconds > 10000)
				{
					Trace.WriteLineIf(Debugger.IsAttached, $"SerieDocVenta => _ObtenerCosteLinea => Espera demasiado larga: {timer.ElapsedMilliseconds}, saltando control");
					break;
				}
			}
			timer.Stop();
			#endregion

			var ltSeries = new DataTable();
			// The line cost becomes the mean cost of the line's non-blank serials: costs 10, 20
			// and 0 give 30 / 3 = 10. When no serials are found or the total is zero, the cost is
			// left unchanged and false is returned.
			if (_Obtener_Detalle(toLinea, ref ltSeries) && ltSeries.Rows.Count > 0)
			{
				decimal ldCoste = 0.0m;
				var loListaSeries = ltSeries.AsEnumerable().Where(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("SERIE")))
					.Select(loEle => loEle.Field<string>("SERIE").TrimEnd()).ToList();
				if (loListaSeries.Any())
				{
					loListaSeries.ForEach(lcSerie => { ldCoste += new Serie(lcSerie, null)._Coste();});
					if (ldCoste != 0.0m)
					{
						toLinea._Coste = ldCoste / (loListaSeries.Count != 0 ? loListaSeries.Count : 1);
						return true;
					}
				}
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// Assigns one serial to a line at entry time and keeps the resulting quantity, 1 or 0, in
	/// _Unidades.
	/// </summary>
	public class _Asignar_Articulos_SerieDocVenta_Behaviour : IValidadorSerie
	{
		private decimal _nUnidades;
		public decimal _Unidades
		{
			get
			{
				return _nUnidades;
			}
			set
			{
				_nUnidades = value;
			}
		}

		/// <summary>
		/// First requires a valid series subscription. toLinea is cast to obveVanLinTPV, so any
		/// other line type throws InvalidCastException. Availability then picks the branch: an
		/// available serial must sit in the line's warehouse and is sold, while an unavailable or
		/// missing one shows a message, sets the units to zero and returns false.
		/// </summary>
		public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
		{
			string mensaje = string.Empty;
			if (!ExtensionesOperacionesExtendidas.__Suscripcion_Valida(
				(IDocVentaLin)((obveVanLinTPV)toLinea),
				eTipoExtension.series,
				ref mensaje))
			{
				FUNCTIONS._MessageBox(
						mensaje,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1,
						DialogResult.OK,
						true,
						"");
				// When the subscription check fails, the line's units drop to zero silently.
				Serie._UpdateSilentLinea(toLinea,"_nUnidades",0m);
				_Unidades = 0;
				return false;
			}

			bool? _Dispo = toSerie._Disponible();
			if (_Dispo == true)
			{
				// Compares the text of the serial's ALMACEN field exactly with the line's
				// warehouse. A mismatch returns false and leaves the units unchanged.
				if (toSerie._Campo("ALMACEN").ToString() != toLinea._Almacen)
				{
					FUNCTIONS._MessageBox(
						"El almacén donde se encuentra la serie no corresponde al almacén del documento.",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1,
						DialogResult.OK,
						true,
						"");
					return false;
				}

				// A successful sale sets the line to exactly one unit with one serial. If the sale
				// fails, the method returns false.
				if (toSerie._Vender_Serie(toLinea))
				{
					Serie._UpdateSilentLinea(toLinea,"_nUnidades", 1m, true);
					((IDocVentaLin)toLinea)._UsaSeries = true;
					Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
					_nUnidades = 1;
				}
				else
				{
					return false;
				}
			}
			else if (toSerie._Disponible() == false)
			{
				if (toSerie is Montaje)
					mensaje = "El montaje";
				else
					mensaje = "La serie";
				mensaje = mensaje + " no esta disponible, no se permiten operaciones de venta";
				FUNCTIONS._MessageBox(
						mensaje,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1,
						DialogResult.OK,
						true,
						"");
				((IDocVentaLin)toLinea)._UsaSeries = true;
				Serie._UpdateSilentLinea(toLinea,"_nUnidades", 0m);
				_Unidades = 0;
				return false;
			}
			else
			{
				if (toSerie is Montaje)
					mensaje = "El montaje";
				else
					mensaje = "La serie";
				mensaje = mensaje + " no existe, no se permiten operaciones de venta";
				FUNCTIONS._MessageBox(
					mensaje,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button1,
					DialogResult.OK,
					true,
					"");
				Serie._UpdateSilentLinea(toLinea,"_nUnidades",0m);
				((IDocVentaLin)toLinea)._UsaSeries = true;
				Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
				_nUnidades = 0;
				return false;
			}

			//Con el foco en la celda de series no se dispara CurrentRowChanged para _Recalcular_Lineas() ya que los recalculos correctos se hacen en la celda del artículo pericialmente
			if (toLinea is obveVanLinTPV)
			{
				((obveVanLinTPV)toLinea)._Recalcular_Lineas(true);
			}
			// Only a successful sale reaches this point, after any TPV line has been recalculated.
			return true;
		}
	}
}
