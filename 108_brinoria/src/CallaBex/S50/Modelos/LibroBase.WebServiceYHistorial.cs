using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Forms;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.botones.Clases;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.usuario;
using static CallaBex.S50.Modelos.ModelosFiscalLibros.RespuestaFacturaBase;
using ILibro = CallaBex.S50.Modelos.Interficies.ILibro;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Modelos
{
    public partial class LibroBase : ILibro
    {
        #region Metodos

        /// <summary>
        /// Muestra el historial de envíos del registro
        /// </summary>
        private void OnClickNavegarHistorial(ILibroFila toLibroFila)
		{
			bool lHayFichero = false;
			DataTable historial = new DataTable();
			if (toLibroFila is IDatosIVA)
			{
				historial = _GetHistorial((IDatosIVA)toLibroFila);
				if (historial != null && historial.Rows.Count > 0)
				{
					lHayFichero = historial.Columns.Contains("fichero");
					if (historial.Columns.Contains("fecha"))
					{
						historial.Columns["fecha"].ExtendedProperties.Add("FullDateTimeFormat", true);
					}
					// When the model is not SII the file column is hidden, but its value is still
					// read by the eye column added after the form loads.
					if (lHayFichero && !_lEsModeloSII)
					{
						historial.Columns["fichero"].ExtendedProperties.Add("NoVisible", true);
					}
					using (Seleccionar seleccionar = new Seleccionar())
					{
						seleccionar._Titulo = "Historial de envíos";
						seleccionar.AutoSize = true;
						seleccionar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
						seleccionar._DataTable = historial;
						seleccionar._ImprimirExportar = true;
						seleccionar._Solo_lectura = true;
						// Accept is shown only for SII models that have a file column. Otherwise
						// the window can only be left through Cancel.
						seleccionar._Boto_Aceptar = lHayFichero && _lEsModeloSII;
						seleccionar._Texto_Cancelar = "Salir";
						if (lHayFichero && _lEsModeloSII)
						{
							seleccionar._Texto_Aceptar = "Ver fichero";
							seleccionar._ProcesoAdicionalAceptarEvent += FrmSel__ProcesoAdicionalAceptarEvent;
							// The button is moved just to the right of Print, with a 5-pixel gap,
							// and the progress GIF is placed after it in the same way.
							seleccionar._Aceptar.Left = seleccionar._Imprimir.Left +
								                        seleccionar._Imprimir.Width + 5;
							seleccionar._Aceptar.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
							seleccionar._GifProceso.Left = seleccionar._Aceptar.Left +
								                           seleccionar._Aceptar.Width + 5;
							seleccionar._GifProceso.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
						}

						seleccionar._AfterLoadEvent += FrmSel__AfterLoadEvent;
						seleccionar._ShowDialog();
					}
				}
				else
				{
					FUNCTIONS._MessageBox("No existe ningún envío para el registro actual.", "Historial de envíos", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
			}
		}

		/// <summary>
		/// Evento producido al terminar la carga de la ventana Seleccionar para ver el historias
		/// </summary>
		private void FrmSel__AfterLoadEvent(object sender)
		{
			// The eye column is added only outside SII, which is the opposite of the case where
			// the Accept button handles files.
			if (sender != null && !_lEsModeloSII)
			{
				var logrid = ((Seleccionar)sender)._Grid;
				logrid.CellClick += Logrid_CellClick;
				using (var columnaImagen = new ewDataGridViewImageColumn
				{
					Name = "respuesta",
					HeaderText = "Respuesta",
					Image = brinoria.images.Properties.Resources.icon_eye16,
					_NoParar = true,
					ToolTipText = "Respuesta",
					_Filtrar = false,
					Width = 38,
					ReadOnly = true,
					Resizable = DataGridViewTriState.False,
					DefaultCellStyle =
					{
						Alignment = DataGridViewContentAlignment.MiddleCenter
					}
				})
					logrid.Columns.Add(columnaImagen);
			}
		}

		/// <summary>
		/// Evento producido al Producirze un click en una celda del Grid de la ventana Seleccionar
		/// </summary>
		private void Logrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (sender != null && e.RowIndex >= 0)
			{
				var dataGridView = (ewgrid)sender;
				var adg = dataGridView.Rows[e.RowIndex];
				// The column is taken from CurrentCell, not from e.ColumnIndex.
				if (dataGridView.CurrentCell.OwningColumn.Name == "respuesta")
				{
					IRespuestaFactura oRespuesta = new RespuestaFacturaBase()
					{
						_RutaFichero = _PathModelo(),
						_Fichero = Convert.ToString(adg.Cells["fichero"].Value),
					};
					// Información detallada del fichero
					if (oRespuesta is RespuestaFacturaBase)
						((RespuestaFacturaBase)oRespuesta)._ShowRespuesta();
				}
			}
		}

		/// <summary>
		/// Evento producido al clicar en el botón navegar (Ir a sede electrónica)
		/// </summary>
		private void OnClickNavegarSedeElectronica(ILibroFila toLibroFila)
		{
			var web = "";
			// The row's territory code selects which tax-office site opens. The second territory
			// is checked only when the model uses two territories. With no match, web stays empty
			// and nothing opens.
			if (_oModeloFiscalLibros._Territorio._Sigla == toLibroFila._Territorio)
			{
				// Del territorio principal la sede electrónica
				web = _oModeloFiscalLibros._Territorio._SedeElectronica;
			} else if (_oModeloFiscalLibros._DobleTerritorio && _oModeloFiscalLibros._Territorio2._Sigla == toLibroFila._Territorio)
			{
				web = _oModeloFiscalLibros._Territorio2._SedeElectronica;
			}
			if (!string.IsNullOrWhiteSpace(web))
			{
				Process.Start(web);
			}
		}
		
		/// <summary>
		/// Evento producido al clicar en el botón navegar (Modificar Nif y Nombre de Contado)
		/// </summary>
		private void OnClickNavegarDatosContado(ILibroFila toLibroFila)
		{
			// Only cash-sale rows may have their tax ID and name edited.
			if (!toLibroFila._Contado)
			{
				FUNCTIONS._MessageBox("Únicamente se puede modificar el NIF y el nombre de las facturas al contado.", "Modificar datos de contado", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Debe ser un supervisor o un usuario con el acceso especial correspondiente
			if (Usuario._This._Codigo.TrimEnd().ToUpper() !=  "SUPERVISOR" && !Usuario._This._Opcesp("0150"))
			{
				FUNCTIONS._MessageBox($"El usuario actual no dispone del siguiente acceso especial:{Environment.NewLine}{Environment.NewLine}'Permitir modificar los datos de contado desde la pantalla del SII'.{Environment.NewLine}{Environment.NewLine}Consulte con su Supervisor"
					, "Modificar datos de contado"
					, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			var fpcn = new FormPeticionCifNombre();
			fpcn._Titulo = "Modificar datos de contado";
			fpcn._Cif = toLibroFila._NIF;
			fpcn._Nombre = toLibroFila._NombreRazonSocial;
			fpcn._ShowDialog();
			if (fpcn.DialogResult == DialogResult.OK)
			{
				toLibroFila._NIF = fpcn._Cif;
				toLibroFila._NombreRazonSocial = fpcn._Nombre;
				((IDatosIVA)toLibroFila)._Modified = true;
				_Save();
			}
		}

		/// <summary>
		/// Evento producido al clicar en el botón Reiniciar estado AEAT
		/// </summary>
		private void OnClickReiniciarEstado(ILibroFila toLibroFila)
		{
			// Debe ser un supervisor o un usuario con el acceso especial correspondiente
			if (Usuario._This._Codigo.TrimEnd().ToUpper() != "SUPERVISOR" && !Usuario._This._Opcesp("0151"))
			{
				FUNCTIONS._MessageBox($"El usuario actual no dispone del siguiente acceso especial:{Environment.NewLine}{Environment.NewLine}'Permitir reiniciar estado AEAT desde la pantalla del SII'.{Environment.NewLine}{Environment.NewLine}Consulte con su Supervisor"
					, "Reiniciar estado AEAT"
					, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			var botonListados = new btListados();
            botonListados._NombreListado = "SII_RESTADO";
            var configuradorFiltroVisual = new ConfiguradorFiltroVisual();
            configuradorFiltroVisual._Unico = toLibroFila._Codigo;
            
            // The status reset runs through the SII_RESTADO listing button.
            botonListados.PerformClick();

		}

		/// <summary>
		/// Marca/desmarca el Registro previo Gran Empresa, REDEME o Competencia en todos los registros seleccionados en el libro
		/// </summary>
		private void OnClickAplicarRegistroPrevio(ILibroFila toLibroFila)
		{
			var libroDescripcion = this._Titulo.Trim();
			var cabecera = $"¿ Desea marcar/desmarcar todos los registros seleccionados del libro {libroDescripcion} con la marca de Registro previo Gran Empresa, REDEME o Competencia ? ";
			var titulo = "Registro previo Gran Empresa, REDEME o Competencia";
			
			if (FUNCTIONS._MessageBox(cabecera, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;

			var registrosSeleccionadosLibro = this._Filas?
			                                      .Where(f => f._Seleccion);

			// A null _Filas and an empty selection get the same warning, and nothing is saved.
			if (registrosSeleccionadosLibro == null || ((registrosSeleccionadosLibro?.Count() ?? 0) <= 0))
			{
				FUNCTIONS._MessageBox("No se ha seleccionado ningún registro para actualizar la marca de Registro previo.", titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The query is materialised before the mark is toggled. Each selected row has its mark
			// inverted rather than set, so a mixed selection stays mixed.
			registrosSeleccionadosLibro.ToList()
			                           .ForEach(f =>
			                           {
				                           ActualizarRegistroPrevio(f);
			                           });

			if (_Save())
			{
				// Count() runs the query again over _Filas. Toggling does not change _Seleccion,
				// so the count equals the number of rows updated.
				FUNCTIONS._MessageBox($"Se ha actualizado la marca de Registro previo en {registrosSeleccionadosLibro.Count()} registros.", titulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				FUNCTIONS._MessageBox("No se ha podido actualizar la marca de Registro previo en los registros seleccionados.", titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ActualizarRegistroPrevio(ILibroFila toFila)
		{
			IDatosIVA linea = (IDatosIVA) toFila;
			// This toggles the mark. Applying it twice restores the original value.
			linea._SIIPrevio = !linea._SIIPrevio;
			// The row must be marked modified or _Save will not persist the change.
			linea._Modified = true;
		}

		/// <summary>
		/// Evento producido al hacer click en el botón Aceptar y se ha informado 'ProcesoAdicionalAceptarEvent'
		/// </summary>
		private void FrmSel__ProcesoAdicionalAceptarEvent(object sender, EventArgs e, ref Process toProceso)
		{
			var lcFichero = "";

			if (sender is Seleccionar)
			{
				// No se debe cerrar la ventana
				((Seleccionar)sender).DialogResult = DialogResult.None;

				var ldrFila = ((Seleccionar)sender)._DataRowSelect;

				if (ldrFila != null)
				{
					// Ruta del visor
					lcFichero = Path.Combine(_PathModelo(), Convert.ToString(ldrFila["fichero"]).Trim());
				}
			}

			if (!string.IsNullOrWhiteSpace(lcFichero))
			{
				// Only an existing file is given to the viewer. A missing file produces an error
				// message, and toProceso is left untouched.
				if (File.Exists(lcFichero))
				{
					string lcParametros;
					var proceso = new Process
					{
						StartInfo = new ProcessStartInfo
						{
							FileName = _VisorModelo(out lcParametros),
							Arguments = lcParametros + lcFichero,
							WorkingDirectory = Path.GetDirectoryName(lcFichero),
							UseShellExecute = false
						}
					};
					// The process is only handed back through the ref parameter and is not started
					// here.
					toProceso = proceso;
				}
				else
					FUNCTIONS._MessageBox($"No se ha encontrado el fichero \"{lcFichero}\".", "Visor", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Resetea los campos de GUIDs. Se llamará este método siempre que los registros pasen
		/// a un estado de los no enviados.
		/// </summary>
		private void DescargarGuid()
		{
			if (_Filas != null)
			{
				var sourceQuery = this._Filas.AsEnumerable()
				                      .Where(f => !string.IsNullOrWhiteSpace(((DatosIVABase)f)._cGuid_Hist));

				if (sourceQuery == null) return;

				sourceQuery.ToList()
				           .ForEach(r => ((DatosIVABase)r)._cGuid_Hist = string.Empty);
			}
		}

		/// <summary>
		/// Se obtiene el Entorno según los parámetros configurados en el connector.ini 
		/// de SAGE 50 para el modelo fiscal o la variable de SAGE 50 wc_version_proves_modelos_ftp
		/// </summary>
		/// <returns></returns>
		private eEntornosModelos EntornoServicio()
		{
			var lcEnvio = "";
			// La variable que determina si la versión pro es de pruebas tiene el valor correspondiente
			object wl_version_proves = null;
			EW_GLOBAL._GetDbVariable("wc_version_proves_modelos_ftp", ref wl_version_proves, "");
			// Any non-blank value of this variable forces the test environment, whatever the
			// configuration file says for each book type.
			if (wl_version_proves != null && !string.IsNullOrWhiteSpace(Convert.ToString(wl_version_proves)))
			{
				lcEnvio = "PRE";
			}
			else
			{
				switch (this._TipoLibro)
				{
					case TipoLibros.LibroEmitidas:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_SII_EMITIDAS]", "", "");
						break;
					case TipoLibros.LibroRecibidas:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_SII_RECIBIDAS]", "", "");
						break;
					case TipoLibros.LibroDetOperIntracomunitarias:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_SII_INTRACOM]", "", "");
						break;
					case TipoLibros.LibroCobrosRECC:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_SII_COBROS]", "", "");
						break;
					case TipoLibros.LibroPagosRECC:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_SII_PAGOS]", "", "");
						break;
					case TipoLibros.LibroBienesInversion:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_SII_BIENES]", "", "");
						break;
					case TipoLibros.LibroCobrosEnMetalico:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_SII_TRASCEND]", "", "");
						break;
					case TipoLibros.LibroArrendamientosLocalNegocio:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_140_TRASCEND]", "", "");
						break;
					case TipoLibros.LibroSeguros:
						lcEnvio = FUNCTIONS.LeerConfigIni("[ENVIO_FICHEROS_240_TRASCEND]", "", "");
						break;
				}
				// The value is normalised before comparison, so " pre " also selects the test
				// environment. A book type missing from the switch, or a key with no value, falls
				// back to "PRO".
				lcEnvio = lcEnvio.Trim().ToUpper();
				if (string.IsNullOrEmpty(lcEnvio))
				{
					lcEnvio = "PRO";
				}
			}

			// Only the exact text "PRE" selects the test environment. Any other value, including
			// typos, means live submission.
			if (lcEnvio == "PRE")
			{
				return eEntornosModelos.EnvioPre;
			}
			return eEntornosModelos.EnvioPro;
		}

        /// <summary>
        /// Validación para mostrar el supuesto 'Factura que incluye varias operaciones además 
        /// de varias causas para las que no procede la inversión del sujeto pasivo'
        /// Tiene más de un desglose de exenciones
        /// </summary>
        private bool ValidateCausaOperacionSujeta(ILibroFila toLibroFila)
        {
            var count = 0;
            try
            {
                var causas = new DatosAdicionalesFacturaExenta();

                if (!string.IsNullOrWhiteSpace(((IDatosIVA)toLibroFila)._SIIExenta))
                {
                    var desgloseExenciones = causas.DeserializeDesgloseExenciones(((IDatosIVA)toLibroFila)._SIIExenta);
                    count = desgloseExenciones != null ? desgloseExenciones.Count : 0;
                }
            }
            catch (Exception ex)
            {
                count = 0;
                DB.Registrar_Error(new Exception("Error al parsear el XML de causaOperacionSujeta", ex));
            }

            // The result is true only with two or more exemption entries. One entry, or none,
            // gives false.
            return count > 1;
        }
        

        /// <summary>
        /// Captura los datos de un ILibroFila y genera un fichero TXT si el modo testing esta activado
        /// </summary>
        protected void CapturarDatosTestingFilasLibro()
        {
            if (Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper() != "SI") return;
            // Both the SQL-log variable and an attached debugger are required. In normal runs this
            // does nothing.
            if (!System.Diagnostics.Debugger.IsAttached) return;

            var carpetaTesting = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_iniservidor").ToString(), @"LOGS\Sage50Testing\");
            var NombreTxt = _Libro.Trim() + ".TXT";
            var CarpetaFichero = System.IO.Path.Combine(carpetaTesting, NombreTxt);

            if (!System.IO.Directory.Exists(carpetaTesting)) System.IO.Directory.CreateDirectory(carpetaTesting);

            var text = ModeloFiscalLibrosBase._GetStringFromFilasLibro(_Filas, _Columnas);

            // Each run overwrites the previous capture file for the same book.
            System.IO.File.WriteAllText(CarpetaFichero, text);


            // Nuevo fichero con todas las columnas, no solo a las visibles
            var text2 = ModeloFiscalLibrosBase._GetStringFromFilasColLibro(_Filas, null);

            string rutaArchivoSalida = System.IO.Path.Combine(carpetaTesting, _Libro.Trim() + "_TODASCOL.TXT");

            System.IO.File.WriteAllText(rutaArchivoSalida, text2);

        }

        /// <summary>
        /// Captura los datos de un Datatable y genera un fichero TXT si el modo testing esta activado
        /// </summary>
        protected void CapturarDatosTestingDataTable(string tcNombreFichero, DataTable tdtDatos)
        {
            if (Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper() != "SI") return;
            if (!System.Diagnostics.Debugger.IsAttached) return;
            var carpetaTesting = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_iniservidor").ToString(), @"LOGS\Sage50Testing\");
            var NombreTxt = tcNombreFichero.Trim() + ".XML";
            var CarpetaFichero = System.IO.Path.Combine(carpetaTesting, NombreTxt);

            FUNCTIONS._DataTableToXmlFile(CarpetaFichero, tdtDatos);
        }

        #endregion Metodos

        #region Funciones y Rutinas virtuales para inicializar las propiedades de la Clase

        /// <summary>
        /// Se obtiene el Entorno de libro actual
        /// </summary>
        /// <returns></returns>
        protected virtual eEntornosModelos _EntornoLibro()
        {
            // The environment is resolved once per instance and cached. Changes to the variable or
            // the configuration file are not seen until a new instance is created.
            if (!this._eEntorno.HasValue)
            {
                this._eEntorno = this.EntornoServicio();
            }
            return this._eEntorno.Value; 
        }

		/// <summary>
		/// Método de configuración del libro
		/// </summary>
		protected virtual void _ConfiguracionLibro()
        {
            // The order matters: literals, columns, row descriptions, tables, history tables, and
            // then buttons, which may depend on the columns already defined.
            this._libroBaseDA = DependencyInjector.Instance.Retrieve<ILibroBaseDA>();
            _lParti = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
            // Definición de los literales que forman el título del libro
            _DefinicionLiteralesLibro();
            // Definición de las columnas del libro
            _DefinicionColumnasLibro();
            //Definición de los StringBuilders que guardan los campos que hacen falta pasar a los demás métodos
            _DescripcionesFila();
            //Definición de las columnas de descripción
            _DefinicionTablas();
            //Definición de las columnas de los historiales de periodos
            _DefinicionTablasHistorial();
            // Definición de los botones del libro
            _DefinicionBotones();
            // Añade más botones adicionales
            _DefinicionBotonesFin();
        }

        /// <summary>
        /// Devuelve el periodo para un fecha de un libro
        /// </summary>
        /// <param name="tdtFecha"></param>
        /// <returns></returns>
        protected virtual String _ObtenerPeriodo(DateTime tdtFecha)
        {
            // Se busca el periodo fiscal al cual pertenece la fecha.
            var ldrPeriodo = _ModeloFiscalLibros._DataTablePeriodos().AsEnumerable()
                .Where(p => Convert.ToDateTime(p.Field<DateTime>("fechaini")) <= tdtFecha &&
                            Convert.ToDateTime(p.Field<DateTime>("fechafin")) >= tdtFecha)
                .FirstOrDefault();
            // Si se encuentra lo retornamos
            if (ldrPeriodo != null) return Convert.ToString(ldrPeriodo["periodofiscal"]).Trim();

            //Se calcula la fecha del próximo año
            var ldFechaProximoAno = new DateTime(tdtFecha.Year, tdtFecha.Month, tdtFecha.Day).AddYears(1);

            // Si la fecha calculada es menor o igual a 31/12/del periodo, buscamos de nuevo el periodo al que pertenece.
            if ((tdtFecha != ldFechaProximoAno) && (ldFechaProximoAno <= _ldPeriodoFin))
                return _ObtenerPeriodo(ldFechaProximoAno);
            // When no fiscal period matches, the two-digit month is used instead. For example, a
            // date in March returns "03".
            return tdtFecha.Month.ToString().Trim().PadLeft(2, '0');
        }

       
        #endregion Clases abstractas

        #region Web Service y actualizaciones de historial y estado

        /// <summary>
        /// Devuelve DataTable con los datos para actualizar elhistorial
        /// </summary>
        /// <param name="tlstRespuestas"></param>
        /// <returns></returns>
        protected virtual List<IRespuestaFactura> _DatosActualizarHistorialValidacion(
	        List<IRespuestaFactura> tlstRespuestas)
        {
	        return tlstRespuestas;
        }

        /// <summary>
        /// Actualiza el historial
        /// </summary>
        /// <param name="tlstRespuestas"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        protected bool _ActualizarHistorial(List<IRespuestaFactura> tlstRespuestas)
        {
	        if (tlstRespuestas == null || tlstRespuestas.Count == 0) return false;

	        // Derived classes may filter or replace the list. An empty or null result counts as
	        // nothing to update and returns false without touching the database.
	        var tlstRespuestasDatosActualizarHistorial = _DatosActualizarHistorialValidacion(tlstRespuestas);

	        if (tlstRespuestasDatosActualizarHistorial == null || tlstRespuestasDatosActualizarHistorial.Count == 0)
				return false;

            bool lbResultado = true;
            // Statements are buffered and sent in blocks. The counter is checked before it is
            // incremented, so the first block holds 101 responses and later blocks hold 100. For
            // example, 250 responses go out as 101, then 100, then a final 49 after the loop.
            int lnCont = 0; // Mejora en los tiempos de ejecución (encadenar sentencias SQL)
            var updatesHistorial = new StringBuilder();
            var updatesAdicionales = new StringBuilder();
            foreach (IRespuestaFactura r in tlstRespuestasDatosActualizarHistorial)
            {
                _DatosActualizarHistorial(r, ref updatesHistorial);
                _DatosActualizarAdicionales(r, ref updatesAdicionales);

                if (lnCont == 100)
                {// Mejora en los tiempos de ejecución (encadenar sentencias SQL)
                    // The history block runs first, and the additional updates run only if it
                    // succeeded. A failure stops the loop, and the block that failed is not
                    // retried.
                    lbResultado = lbResultado && EjecutarConsulta(updatesHistorial);
                    if (lbResultado)
                    {
                        lbResultado = lbResultado && EjecutarConsulta(updatesAdicionales);
                        // This receives the same builder just executed for the additional updates,
                        // so it must be called before the Clear below empties it.
                        if (lbResultado && this is LibroEmitidas)
                            this.updatarIvareperExenEjerAnt(updatesAdicionales);
                    }
                    // Both builders are emptied even when the block failed. The break that follows
                    // then leaves lbResultado false, which skips the final flush through
                    // short-circuit evaluation.
                    updatesHistorial.Clear();
                    updatesAdicionales.Clear();
                    lnCont = 0;
                    if (!lbResultado)
                        break;
                }
                else
                    lnCont++;
            }
	        // This flushes whatever is left after the last full block. It may be empty, for
	        // example when exactly 101 responses were processed.
	        lbResultado = lbResultado && EjecutarConsulta(updatesHistorial);
            if (lbResultado)
            {
                lbResultado = lbResultado && EjecutarConsulta(updatesAdicionales);
                if (lbResultado && this is LibroEmitidas)
                    this.updatarIvareperExenEjerAnt(updatesAdicionales);
            }
            // Row GUIDs are cleared only when every block succeeded. After a failure they stay, so
            // the affected rows keep their link to this history run.
            if (!lbResultado)
                _cMensaje_Error = "Error en la actualización del historial.";
            else
                // Hay que descargar los guid para que no detecte errores por un registro concreto, los nuevos envíos determinaran el estado automáticamente
	            DescargarGuid();
	        // The list returned by the override may be the caller's own list, and this Clear
	        // empties it as well.
	        tlstRespuestasDatosActualizarHistorial?.Clear();
	        tlstRespuestasDatosActualizarHistorial = null;
	        return lbResultado;
        }

        /// <summary>
        /// Actualiza el estado
        /// </summary>
        /// <param name="tlstRespuestas"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        protected bool _ActualizarEstado(List<IRespuestaFactura> tlstRespuestas)
        {
            if (tlstRespuestas == null || tlstRespuestas.Count == 0) return false;
            bool lbResultado = true;
            // This uses the same blocking as the history update: the first block holds 101
            // statements and each later one holds 100.
            int lnCont = 0; // Mejora en los tiempos de ejecución (encadenar sentencias SQL)
            var updates = new StringBuilder();
            foreach (IRespuestaFactura r in tlstRespuestas)
            {
                _DatosActualizarEstado(r, ref updates);
                if (lnCont == 100)
                {// Mejora en los tiempos de ejecución (encadenar sentencias SQL)
                    lbResultado = lbResultado && EjecutarConsulta(updates);
                    if (lbResultado && this is LibroEmitidas)
                        this.updatarIvareperExenEjerAnt(updates);
                    updates.Clear();
                    lnCont = 0;
                    if (!lbResultado)
                        break;
                }
                else
                    lnCont++;
            }
            // The final flush runs even if the builder is empty. On success LibroEmitidas also
            // runs its extra update on that same remaining text.
            lbResultado = lbResultado && EjecutarConsulta(updates);
            if (!lbResultado)
                _cMensaje_Error = "Error en la actualización del estado.";
            else if (this is LibroEmitidas)
                this.updatarIvareperExenEjerAnt(updates);
            return lbResultado;
        }

        /// <summary>
        /// Devuelve la respuesta inicial con los datos de la factura para tratar cone el retorno de la invocación al webservice
        /// </summary>
        /// <param name="toLibroFila"></param>
        /// <param name="toEstadoModelos"></param>
        /// <param name="toTipoEnvioModelos"></param>
        /// <returns></returns>
        protected IRespuestaFactura _RespuestaValidarEnvio(ILibroFila toLibroFila, EstadoAEATModelos toEstadoModelos = EstadoAEATModelos.Pendiente, TipoEnvioModelos toTipoEnvioModelos = TipoEnvioModelos.Nada)
        {
            // Respuesta por defecto de la validación
            IRespuestaFactura oRespuesta = new RespuestaFacturaBase();
            oRespuesta._Libro = this;
            oRespuesta._Factura = toLibroFila._Factura;
            // A null expiry date would convert to DateTime.MinValue through Convert.ToDateTime.
            oRespuesta._FechaExpedicion = Convert.ToDateTime(toLibroFila._FechaExpedicion);
            oRespuesta._Cuenta = toLibroFila._Codigo;
            oRespuesta._Estado = toEstadoModelos;
            oRespuesta._Envio = toTipoEnvioModelos;
            return oRespuesta;
        }

        /// <summary>
        /// Filtra los registros según el tipo de filtro configurado en el modelo
        /// </summary>
        /// <param name="toDatosIVA"></param>
        /// <returns></returns>
        protected virtual bool _FiltrarRegistros(IDatosIVA toDatosIVA)
        {

            bool filtro;
            // Pending and Rechazada always count as pending. Aceptada or Generada rows count as
            // pending only when their next submission is a Baja, and the Enviados filter excludes
            // those same rows.
            var estado = (EstadoAEATModelos)toDatosIVA._SIIEstado;

            switch (_ModeloFiscalLibros._ConfiguracionFiltros._TipoFiltroModelo)
            {

                case TipoFiltroModelo.Enviados:
                    filtro = (estado == EstadoAEATModelos.Aceptada || estado == EstadoAEATModelos.AceptadaConErrores || estado == EstadoAEATModelos.Generada) && (toDatosIVA._ProximoEnvio != TipoEnvioModelos.Baja);
                    break;
                case TipoFiltroModelo.PendientesGestionar:
                    switch (estado)
                    {
                        case EstadoAEATModelos.Pendiente:
                        case EstadoAEATModelos.Rechazada:
                            filtro = true;
                            break;
                        case EstadoAEATModelos.Aceptada:
                        case EstadoAEATModelos.Generada:
                            filtro = (toDatosIVA._ProximoEnvio == TipoEnvioModelos.Baja);
                            break;
                        default:
                            filtro = false;
                            break;
                    }
                    break;
                case TipoFiltroModelo.Enviados_o_Rechazados:
                    filtro = estado == EstadoAEATModelos.Aceptada || estado == EstadoAEATModelos.AceptadaConErrores || estado == EstadoAEATModelos.Generada || estado == EstadoAEATModelos.Rechazada;
                    break;
                case TipoFiltroModelo.Generados:
                    // This filter reads _Estado and _EstadoAEAT rather than _SIIEstado, so both
                    // must be Generado/Generada.
                    filtro = (toDatosIVA._Estado == EstadoModelos.Generado && toDatosIVA._EstadoAEAT == EstadoAEATModelos.Generada);
                    break;
                default:
                    filtro = true;
                    break;
            }
            return filtro;
        }

        /// <summary>
        /// Filtra la consulta por tipos IVA
        /// </summary>
        /// <param name="toDatosIVA"></param>
        /// <param name="toTiposIVA"></param>
        /// <returns></returns>
        protected virtual bool _FiltrarRegistrosTipoIVA(IDatosIVA toDatosIVA, List<string> toTiposIVA)
        {
            // The match is exact, without trimming or case folding.
            return toTiposIVA.Contains(toDatosIVA._TipoIVA);
        }
        #endregion Web Service y actualizaciones de historial y estado

    }
}
