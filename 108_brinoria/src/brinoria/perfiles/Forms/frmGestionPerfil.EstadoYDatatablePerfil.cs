/*
 * Turns the profile editor's state into table rows, and selects and deletes profiles. It rebuilds
 * the one-row header table with a checksum, the resolution and display flags. It refreshes detail
 * rows from the shared element, renumbers tab order, picks the user's profile against the primary
 * monitor size, and deletes a profile together with its user links. Fields such as _Codigo,
 * _Tipodoc, _cResolucion and _cDefecto are shared: Buscar_Perfil_Usuario sets _Codigo and
 * _cResolucion, and the header and delete code read them later. Image paths are combined with the
 * folder that RutaUserGraf stores in _cPathUserGraf.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using brinoria.perfiles;

using EWGLOBAL = brinoria.global.EW_GLOBAL;
using Microsoft.VisualBasic.PowerPacks;
using log4net;
using System.IO;
using brinoria.reports;
using brinoria.images;
using System.Text.Json;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : FormBase
	{
		/// <summary>
		/// Copied into the header row's Display column as a boolean.
		/// </summary>
		public bool _Display { get; set; }
		/// <summary>
		/// Code of the current profile. It is used in both delete statements, blocks deletion when
		/// below 1000 while _nHandleVfp is non-zero, and is reset to 0 after a delete unless the
		/// name is being refreshed.
		/// </summary>
		public int _Codigo;
		//-- Funcionalidad de revisión de perfiles.
		//-- Tras validar los cambios, guarda el perfil con el mismo nombre y muestra el perfil guardado para comprobar que el perfil guardado está correcto.
		//-- Se valora cada cambio de perfil.
		bool _llRevisionPerfil;
		//-- Para indicar si el perfil ha sido modificado desde la última vez que se seleccionó perfil.
		bool _lPerfil_Modificado;
		//-- Para indicar si el nombre del perfil ha sido modificado desde la última vez que se seleccionó perfil.
		bool _lNombre_Modificado;
		/// <summary>
		/// Cleared, with the two flags above, by Reiniciar_Propiedades_Perfil.
		/// </summary>
		bool _lCambios_Pendientes;
		/// <summary>
		/// Set to true when no usable profile is found outside management mode, just before the
		/// integration "cerrar" call.
		/// </summary>
		bool _lSalir;

		public ewComboboxPerfil cmbPerfil;
		ewcheckbox chkPresentar_Orden;

		/// <summary>
		/// Custom width and height are written unchanged into Personalizada_Ancho and
		/// Personalizada_Alto of the header row.
		/// </summary>
		int _nPersonalizada_Ancho;
		int _nPersonalizada_Alto;
		bool _lEscalable;
		bool _lFuente_Escalable;

		/// <summary>
		/// Design size taken from the width and height of the profile chosen in
		/// Buscar_Perfil_Usuario.
		/// </summary>
		Size _sizeDesign;

		/// <summary>
		/// Its BackColor is compared with _cBackColor when the header row is built.
		/// </summary>
		RectangleShape rsRejilla;

		/// <summary>
		/// Document type. In management mode, 2 strips the caja names from _cDefecto and 3 stores
		/// an empty Defecto; it also filters both delete statements.
		/// </summary>
		public int _Tipodoc;
		
		/// <summary>
		/// Supplies the next profile number and the profile name used in the access messages.
		/// </summary>
		public ewGestion_Perfiles _ClsPerfiles;

		string _cXml_Perfil;
		/// <summary>
		/// Holds "Restaurar_Codigo_Actual" only while the combo text is restored after a delete,
		/// then goes back to empty.
		/// </summary>
		string _cEstado;
		/// <summary>
		/// Profile header table; after Actualizar_Datatable_Cabecera_Perfil it holds exactly one
		/// row.
		/// </summary>
		DataTable _dtPerfil_C;

		/// <summary>
		/// Single element object reused for every control; it is reset at the start of each detail
		/// update.
		/// </summary>
		clsElementos _clsElemento;

		/// <summary>
		/// Resolution of the active profile; it is part of the checksum input.
		/// </summary>
		string _cResolucion;
		string _cTipo_Documento;
		string _cDocumento_Habitual;
		string _cDefecto;
		/// <summary>
		/// Default background colour in HTML form; a grid colour equal to it is stored as an empty
		/// string.
		/// </summary>
		string _cBackColor;
		string _cPathUserGraf;

		#region Funciones

		#region Funciones de la pantalla

		#region Procedimientos asociados al abrir y cerrar la pantalla

		/// <summary>
		/// Only ever switches review mode on, never off. It needs wc_pathinicio to be non-blank and
		/// the [REVISIONPERFILES] entry of that ini file to read "SI" after trimming, in any letter
		/// case.
		/// </summary>
		void Revision_Perfiles()
		{
			string tcRutaIni = EWGLOBAL._GetVariable("wc_pathinicio").ToString();

			if (!string.IsNullOrWhiteSpace(tcRutaIni) && Convert.ToString(FUNCTIONS.LeerConfigIni("[REVISIONPERFILES]", tcRutaIni, "").Trim().ToUpper()) == "SI")
			{
				_llRevisionPerfil = true;
			}
		}
		#endregion

		/// <summary>
		/// Clears the header table and adds one fresh row, so earlier header values never remain.
		/// Control is the checksum of the XML, the resolution and the literal "Gestion_Perfil", so
		/// a change to any of them changes Control. Empty XML gives an empty Control.
		/// </summary>
		void Actualizar_Datatable_Cabecera_Perfil(string tcDetalle_Perfil_Xml)
		{
			string tcControl = string.Empty;
			string tcResolucion = string.Empty;
			string tcBackcolor = string.Empty;
			 
			//-- Calcular control
			_dtPerfil_C.Clear();
			DataRow tdrPerfil = _dtPerfil_C.NewRow();
			if (!string.IsNullOrWhiteSpace(tcDetalle_Perfil_Xml))
			{
				tcResolucion = Convert.ToString(_cResolucion);
				tcControl = Calcular_Checksum(tcDetalle_Perfil_Xml + tcResolucion + "Gestion_Perfil");
				tdrPerfil["Control"] = Convert.ToString(tcControl);
			}
			else
			{
				tdrPerfil["Control"] = string.Empty;
			}
			// tcResolucion is only filled in the branch above, so with empty XML the Resolucion
			// column is also empty.
			tdrPerfil["Resolucion"] = tcResolucion;
			tdrPerfil["TipoFormulario"] = Convert.ToString(_TipoFormulario);
			tdrPerfil["Presentar_Orden"] = Convert.ToString(chkPresentar_Orden.Checked);
			//--
			tcBackcolor = Color_To_Html(rsRejilla.BackColor);
			// Only a colour that differs from the default is stored; for example, if both give the
			// same HTML string, Backcolor is saved as "".
			if (tcBackcolor == _cBackColor)
			{
				tcBackcolor = "";
			}
			tdrPerfil["Backcolor"] = tcBackcolor;
			//--
			tdrPerfil["Display"] = Convert.ToBoolean(_Display);
			tdrPerfil["Escalable"] = Convert.ToBoolean(_lEscalable);
			tdrPerfil["Fuente_Escalable"] = Convert.ToBoolean(_lFuente_Escalable);
			//-- Cuando guardo un perfil lo quiero para todos los Programas. 
			//-- Realmente es como si estuviera en blanco. 
			//-- Lo guardo en _cTipo_Documento para compatibilizar con la última versión y no tener que adaptar otros programas.
			tdrPerfil["Tipo_Documento"] = Convert.ToString(_cTipo_Documento);
			tdrPerfil["Documento_Habitual"] = Convert.ToString(_cDocumento_Habitual);
			// This changes the _cDefecto field itself, so the removal persists for later calls.
			// For example "cli_caja,ven_caja" becomes ",".
			if (_lGestion && _Tipodoc == 2)
			{
				string tcDefecto = _cDefecto;
				tcDefecto = tcDefecto.Replace("cli_caja", "");
				tcDefecto = tcDefecto.Replace("oper_caja", "");
				tcDefecto = tcDefecto.Replace("ven_caja", "");
				tcDefecto = tcDefecto.Replace("tari_caja", "");
				_cDefecto = tcDefecto;
			}
			// For type 3 the row gets an empty Defecto, while _cDefecto keeps its value.
			if (_Tipodoc == 3)
			{
				tdrPerfil["Defecto"] = string.Empty;
			}
			else
			{
				tdrPerfil["Defecto"] = Convert.ToString(_cDefecto);
			}
			tdrPerfil["Personalizada_Alto"] = Convert.ToInt32(_nPersonalizada_Alto);
			tdrPerfil["Personalizada_Ancho"] = Convert.ToInt32(_nPersonalizada_Ancho);
			
			_dtPerfil_C.Rows.Add(tdrPerfil);
		}

		/// <summary>
		/// The row is updated only when Existe_Control_En_Perfil finds the object in
		/// "Guardar_Perfil" mode. Position, size, tab order, pages, parent and styles are then
		/// copied from whatever _clsElemento holds after that call, which was reset just before.
		/// </summary>
		void Actualizar_Datatable_Detalle(string tcTipo, DataRow tdrPerfil)
		{
			string tcNombre_Objeto = string.Empty;
			string tcTexto = string.Empty;

			string tcAplicarEstilos = string.Empty;
			string tcCampo_Coleccion = string.Empty;
			string tcCampo_Texto_Coleccion = string.Empty;
			//-- Si es un Combo
			string tcColeccion = string.Empty;
			string tcColeccion_Texto = string.Empty;
			string tcFiltrar = string.Empty;
			//--
			string tcColeccion_Indice = string.Empty;
			string tcColeccion_Texto_Indice = string.Empty;
			//--
			string tcImagen = string.Empty;
			string tlIcono = string.Empty;
			//--
			tcNombre_Objeto = Convert.ToString(tdrPerfil["Nombre_Objeto"]);
			tcTexto = Convert.ToString(tdrPerfil["Texto"]);
			_clsElemento._Inicializar_Propiedades();
			_clsElemento._Clase = Convert.ToString(tdrPerfil["Clase"]);
			//--
			if (Existe_Control_En_Perfil("Guardar_Perfil", tcNombre_Objeto))
			{
				tdrPerfil["X"] = _clsElemento._Left;
				tdrPerfil["Y"] = _clsElemento._Top;
				tdrPerfil["Ancho"] = _clsElemento._Ancho;
				tdrPerfil["Alto"] = _clsElemento._Alto;
				tdrPerfil["TabIndex"] = _clsElemento._TabIndex;
				tdrPerfil["Paginas"] = _clsElemento._Paginas;
				tdrPerfil["Padre"] = _clsElemento._Padre;
				tdrPerfil["AplicarEstilos"] = (_clsElemento._AplicarEstilos == _Tipos_Si_No.Si);
				tcFiltrar = Convert.ToString(tdrPerfil["Filtrar"]);
				// The value "No" is stored as empty, so rows without a filter all carry "".
				if (tcFiltrar == "No")
				{
					tcFiltrar = "";
				}
				tdrPerfil["Filtrar"] = tcFiltrar;
				// Tipo_Calculo is kept only for ewTotalArticulos and blanked for every other
				// class.
				if (_clsElemento._Clase != "ewTotalArticulos")
				{
					tdrPerfil["Tipo_Calculo"] = "";
				}
			}
		}

		/// <summary>
		/// Renumbers the rows whose flag column is true, whose menu is empty and whose parent
		/// matches, in their current TabIndex order. With "Tabulacion" numbering starts at 1 and
		/// grows by one: rows at 1, 4 and 7 become 1, 2 and 3. Any other column gives every row 0.
		/// Only changed rows, or all rows when tlRefrecar_Todos is set, are pushed to their
		/// controls.
		/// </summary>
		void Actualizar_Ordenacion_Tabulacion(string tcTipo, string tcPadre, bool tlRefrecar_Todos = false, string tcCampoTabulacion = "Tabulacion")
		{
			string tcNombre_Objeto = string.Empty;
			int lnTabIndex = 0;

			if (tcCampoTabulacion == "Tabulacion")
			{
				lnTabIndex = 1;
			}

			// The parent name is placed between quotes inside the filter expression.
			foreach (DataRow tdrPerfil_Aux in _dtPerfil.Select(tcCampoTabulacion + " = true AND menu = '' AND padre ='" + tcPadre + "' ", "TabIndex ASC"))
			{
				if (Convert.ToInt32(tdrPerfil_Aux["TabIndex"]) != lnTabIndex || tlRefrecar_Todos)
				{
					tdrPerfil_Aux["TabIndex"] = lnTabIndex;
					tcNombre_Objeto = Convert.ToString(tdrPerfil_Aux["Nombre_Objeto"]);
					Existe_Control_En_Perfil(tcTipo, tcNombre_Objeto, lnTabIndex, null, true);
				}
				//--
				if (tcCampoTabulacion == "Tabulacion")
				{
					lnTabIndex++;
				}
			}

			//-- Si el padre no está vacio estoy en una página de un tabcontrol. 
			if (!string.IsNullOrWhiteSpace(tcPadre))
			{
				Actualizar_Ordenacion_Tabulacion(tcTipo, "", true);
			}
		}

		#region Procedimientos de los objetos

		/// <summary>
		/// The Normal style, or an empty name, uses tabs of 60x20 in normal sizing. Other styles
		/// use fixed tabs 60 high, with width = (control width − pages × margin) / pages.
		/// </summary>
		void Asignar_Estilo_Paginas_TabControl(ewtabcontrol tewTabControl, string tcEstilo_Paginas, int tnAncho_TabControl = 0, int tnPaginas = 0)
		{
			TabAppearance lnTabAppearance = new TabAppearance();
			string tcNombre_Estilo = string.Empty;
			int lnAncho_Estilo = 0;
			//--
			lnTabAppearance = Devolver_Estilo_Paginas(tcEstilo_Paginas);
			//--
			tewTabControl.Appearance = lnTabAppearance;
			tcNombre_Estilo = lnTabAppearance.ToString();
			if (string.IsNullOrWhiteSpace(tcNombre_Estilo) || tcNombre_Estilo == "Normal")
			{
				tewTabControl.ItemSize = new Size(60, 20);
				tewTabControl.SizeMode = TabSizeMode.Normal;
			}
			else
			{
				if (tcNombre_Estilo == "FlatButtons")
				{
					// Margin per tab: 11 for FlatButtons, 4 otherwise. For example, 500 wide with
					// 4 Buttons pages gives (500−16)/4 = 121.
					lnAncho_Estilo = 11;
				}
				else
				{
					lnAncho_Estilo = 4;
				}
				int tnAnchoPagina = tnPaginas > 0 ? (tnAncho_TabControl - (tnPaginas * lnAncho_Estilo)) / tnPaginas : 0;
				// Zero pages or a non-positive width falls back to 60.
				if (tnAnchoPagina <= 0)
				{
					tnAnchoPagina = 60;
				}
				tewTabControl.ItemSize = new Size(tnAnchoPagina, 60);
				tewTabControl.SizeMode = TabSizeMode.Fixed;
			}
		}
		#endregion
		#region Procedimientos de aplicación de propiedades a run time

		/// <summary>
		/// "Sin imagen" clears the image and "Imagen por defecto" leaves the current image alone.
		/// Any other name is loaded from _cPathUserGraf only if the file exists, and load errors
		/// are swallowed.
		/// </summary>
		void Asociar_Imagen_Y_Control_Imagen_Defecto(string tcTipo, string tcClase, object toCtrolImagen, clsElementos toElementos, string tcImagen)
		{
			string tcFicheroImagen = string.Empty;

			if (!string.IsNullOrWhiteSpace(tcImagen) || tcClase == "ewImagen")
			{

				if (tcImagen == "Sin imagen")
				{
					try
					{
						((dynamic)toCtrolImagen).Image = null;
					}
					catch { }
				}
				else if (tcImagen != "Imagen por defecto")
				{
					tcFicheroImagen = Path.Combine(_cPathUserGraf, tcImagen);
					if (File.Exists(tcFicheroImagen))
					{
						try
						{
							((dynamic)toCtrolImagen).Image = Image.FromFile(tcFicheroImagen);
						}
						catch { }
					}
				}
			}

			// Image controls are always set to stretch and keep the chosen file name unless it is
			// the default marker. Other classes get the button alignments from the element's
			// trimmed values.
			if (tcClase == "ewImagen")
			{
				//-- Asignar PictureBoxSizeMode.
				if (((dynamic)toCtrolImagen).SizeMode != PictureBoxSizeMode.StretchImage)
				{
					((dynamic)toCtrolImagen).SizeMode = PictureBoxSizeMode.StretchImage;
				}
				//-- Guardar la ruta de la imagen
				if (tcImagen != "Imagen por defecto")
				{
					((dynamic)toCtrolImagen)._Ruta_Imagen = tcImagen;
				}
			}
			else
			{
				Asignar_Alineaciones_Boton("Crear_Objeto_Panelado", (dynamic)toCtrolImagen, toElementos._Alineacion.Trim(), toElementos._Alineacion_Texto.Trim());
			}
		}

		#endregion
		#region [USUARIO]

		/// <summary>
		/// Builds the UserGraf folder from the wc_iniservidor variable, and uses a fixed folder
		/// when that variable is blank. Asociar_Imagen_Y_Control_Imagen_Defecto combines image
		/// names with this path.
		/// </summary>
		void RutaUserGraf()
		{
			string tcRutaServidor = EWGLOBAL._GetVariable("wc_iniservidor").ToString();

			if (string.IsNullOrWhiteSpace(tcRutaServidor))
			{
				tcRutaServidor = @"C:\Projectes\proyectos-8\Zallavia\";
			}

			_cPathUserGraf = Path.Combine(tcRutaServidor, @"UserGraf\");
		}

		#endregion

		#region [Perfil]
		
		/// <summary>
		/// Any type except "Guardar_Perfil" first asks for confirmation, and predetermined profiles
		/// are refused. The perfiles row is deleted first, and a failure there returns false before
		/// anything else changes. A failure on perf_users only warns: the screen is still reset and
		/// false is returned.
		/// </summary>
		bool Borrar_Perfil(string tcTipo, bool tlRefrescar_Nombre = false)
		{
			string lcTexto = string.Empty;
			bool llBorrar_Perfil = true;
			if (tcTipo != "Guardar_Perfil")
			{
				llBorrar_Perfil = true;
				//-- si es predeterminado
				if (EWGLOBAL._nHandleVfp != 0 && _Codigo < 1000)
				{
					llBorrar_Perfil = false;
				}
				if (llBorrar_Perfil)
				{
					if (_MessageBox(lcTexto + "¿ Está seguro que desea borrar el perfil '" + cmbPerfil.Text.Trim() + "' ? ", "Gestión de perfiles",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						return false;
					}
				}
				else
				{
					_MessageBox("No está permitido borrar el perfil '" + cmbPerfil.Text.Trim() + "'", "Gestión de perfiles",
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return false;
				}
			}
			//--
			if (!DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "perfiles") + " where codigo = " + DB.SQLString(_Codigo) + " and tipodoc = " + DB.SQLString(_Tipodoc)))
			{
				_MessageBox("Se ha producido un error al borrar el perfil.", "Gestión de perfiles",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return false;
			}

			//--
			bool llReturn = DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "perf_users") + " where perfil = " + DB.SQLString(_Codigo) + " and tipodoc = " + DB.SQLString(_Tipodoc));

			if (!llReturn)
			{
				_MessageBox("Se ha producido un error al borrar los usuarios del perfil.", "Gestión de perfiles",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			//--
			Vaciar_Estilos("Borrar_Perfil");
			cmbPerfil._Refrescar_Perfiles("Borrar_Perfil", 0, false);
			//--
			if (tlRefrescar_Nombre)
			{
				_cEstado = "Restaurar_Codigo_Actual";
				cmbPerfil.Text = cmbPerfil._Nombre;
				_cEstado = "";
			}
			// Background, styles, the profile list and an empty profile load run in this order;
			// then the modified flags are cleared.
			Color_Fondo_Inicial_Pantalla();
			//--
			Cargar_Perfil("Borrar_Perfil", 0, 0, false);
			Reiniciar_Propiedades_Perfil("Borrar Perfil");
			// Without a name refresh the form goes to state 1 and the code and XML are cleared.
			// With a name refresh, _Codigo keeps the deleted code.
			if (!tlRefrescar_Nombre)
			{
				Cambiar_Estado_Perfil(1, true);
				_Codigo = 0;
				_cXml_Perfil = string.Empty;
			}
			return llReturn;
		}

		/// <summary>
		/// Clears the pending, modified and renamed flags so the profile counts as unchanged.
		/// </summary>
		void Reiniciar_Propiedades_Perfil(string tcTipo)
		{
			_lCambios_Pendientes = false;
			_lPerfil_Modificado = false;
			_lNombre_Modificado = false;
		}

		#endregion
		#endregion
		#region Procedimientos relativos de los objetos y páginas
		#region [TabControl]

		/// <summary>
		/// Titles are looked up by zero-based page, so tnPagina 2 searches Pagina = 1. With no
		/// title, or with tlPropiedades false, the name is "Opciones 2".
		/// </summary>
		string Buscar_Nombre_Pagina_TabControl(string tcTipo, int tnPagina, bool tlPropiedades)
		{
			string tcNombre_Pagina = string.Empty;

			if (tlPropiedades)
			{
				DataRow[] tapdRows = PROFILES.dtTitulos.Select("Pagina = " + Convert.ToString(tnPagina - 1) + " ");
				if (tapdRows.Count() > 0)
				{
					tcNombre_Pagina = Convert.ToString(tapdRows[0]["Titulo"]);
				}
			}

			if (string.IsNullOrWhiteSpace(tcNombre_Pagina))
			{
				tcNombre_Pagina = "Opciones " + Convert.ToString(tnPagina);
			}
			return tcNombre_Pagina;
		}

		#endregion
		#region [Procedimientos genéricos]

		/// <summary>
		/// For "Cargar_Perfil", or a class outside the list, the given name is returned unchanged.
		/// Labels with a predefined name take that name. Other listed classes try tcNombre1 to
		/// tcNombre99 and take the first one not found in the profile, for example ewlabel3 when
		/// ewlabel1 and ewlabel2 exist.
		/// </summary>
		string Buscar_Nombre_Siguiente_Objeto(string tcTipo, string tcNombre, clsElementos toClsElemento = null)
		{
			int lnContFor = 0;

			clsElementos loClsElemento = toClsElemento == null ? _clsElemento : toClsElemento;
			string lcClase = loClsElemento._Clase;
			string tcNombre_Objeto_Nuevo = tcNombre;

			if (tcTipo != "Cargar_Perfil")
			{
				if (lcClase == "ewlabel" || lcClase == "ewImagen" || lcClase == "ewtabcontrol" ||
				lcClase == "ctDocBeneficio" || lcClase == "ewTotalArticulos" || lcClase == "btArticuloIN" ||
				tcTipo == "Nueva_Pagina_TabControl" || lcClase == "ewBotonOpciones" || tcTipo == "InsertarObjetoAddon" ||
				lcClase == "btCambiar_Perfil" || Es_Clase_Dibujo(lcClase) ||
				lcClase == "btListados" || lcClase == "btProcesos" || lcClase == "btGraficas" || lcClase == "btMantes")
				{
					if (lcClase == "ewlabel" && !string.IsNullOrWhiteSpace(loClsElemento._Nombre_Objeto_Predefinido))
					{
						tcNombre_Objeto_Nuevo = loClsElemento._Nombre_Objeto_Predefinido;
					}
					else
					{
						//-- Buscar su nombre automático, (no el que me han indicado sino automático)
						//-- porque es de su clase. Esta función la llama antes del crear_objeto. 
						//-- De esta forma miro si ese nombre existe primero en el 
						//-- datatable y posteriormente creo el control.
						for (lnContFor = 1; lnContFor < 100; lnContFor++)
						{
							tcNombre_Objeto_Nuevo = tcNombre + Convert.ToString(lnContFor);
							// Only a free name is stored on the element. If all 99 are taken,
							// "tcNombre99" is returned without setting _Nombre_Objeto.
							if (!Existe_Control_En_Perfil("Crear_Objeto_Panelado", tcNombre_Objeto_Nuevo, 0, loClsElemento))
							{
								loClsElemento._Nombre_Objeto = tcNombre_Objeto_Nuevo;
								break;
							}
						}
					}
				}
			}

			return tcNombre_Objeto_Nuevo;
		}

		/// <summary>
		/// A tnTipodoc of 0 or below uses the form's _Tipodoc. A non-positive result shows a
		/// warning but is still returned, so callers must check it.
		/// </summary>
		int Buscar_Numero_Siguiente_Perfil(int tnTipodoc = 0)
		{
			int lnResult = 0;
			lnResult = _ClsPerfiles._Buscar_Numero_Siguiente_Perfil(tnTipodoc > 0 ? tnTipodoc : _Tipodoc);
			if (lnResult <= 0)
			{
				_MessageBox("Se ha producido un error al consultar el número siguiente del perfil.", "Gestión de perfiles",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			return lnResult;
		}

		/// <summary>
		/// Buscar el perfil configurado para el Usuario.
		/// El usuario podrá utilizar cualquier de los perfiles que tenga configurados (en la lista de perfiles configurados
		/// para el usuario), siempre y cuando admita la resolución del monitor activa y podrá utilizar perfiles predeterminados,
		/// aunque no estén configurados para el usuario.
		/// </summary>
		bool Buscar_Perfil_Usuario(string tcTipo, int tnPerfil = 0, bool tlMostrarListaPerfiles = false)
		{
			int lnAlto = 0;
			int lnAncho = 0;

			int lnAltoMonitor = 0;
			int lnAnchoMonitor = 0;

			string lcUsuario = string.Empty;
			string lcMensaje = string.Empty;
			//--
			bool llReturn = true;
			//--
			lcUsuario = (string)EWGLOBAL._GetVariable("wc_usuario");
			DataTable ldtUsuarios_Perfiles = new DataTable();
			//--
			if (!Consultar_Usuarios_Perfil(tcTipo, ref ldtUsuarios_Perfiles, lcUsuario, tnPerfil, tlMostrarListaPerfiles))
			{
				if (tcTipo == "_Cambiar_Perfil_Click_Control_Usuarios")
				{
					lcMensaje = tlMostrarListaPerfiles ?
						"El usuario actual no tiene configurados más perfiles que pueda utilizar." :
						"El usuario actual no tiene acceso al perfil'" + _ClsPerfiles._NombrePerfil(tnPerfil, _Tipodoc) + "'.";
				}
				llReturn = false;
			}
			else
			{
				if (ldtUsuarios_Perfiles.Rows.Count == 0)
				{
					if (tcTipo == "_Cambiar_Perfil_Click_Control_Usuarios")
					{
						lcMensaje = tlMostrarListaPerfiles ?
							"El usuario actual no tiene configurados más perfiles que pueda utilizar." :
							"El usuario actual no tiene acceso al perfil '" + _ClsPerfiles._NombrePerfil(tnPerfil, _Tipodoc) + "'.";
					}
					else
					{
						lcMensaje = "El usuario actual no tiene configurado ningún perfil.";
					}
				}
				else
				{
					//-- Obtención de dimensiones del monitor.
					var lScreenDimensions = Screen.PrimaryScreen;
					lnAnchoMonitor = lScreenDimensions.Bounds.Width;
					lnAltoMonitor = lScreenDimensions.Bounds.Height;
					lnAncho = lnAnchoMonitor;
					lnAlto = lnAltoMonitor;

					if (ldtUsuarios_Perfiles.Rows.Count > 0)
					{
						// Keeps profiles that fit the primary screen or are scalable. When the
						// helper returns false, no filter is applied at all.
						string lcCondicion = "(ancho <= " + Convert.ToString(lnAnchoMonitor) + " and alto <= " + Convert.ToString(lnAltoMonitor) + ") or escalable = true";
						if (!Buscar_Perfil_Usuario_Fitrar_Por_Dimensiones(ldtUsuarios_Perfiles, lnAnchoMonitor, lnAltoMonitor))
						{
							lcCondicion = "";
						}

						//-- Ordenación por predeterminado y alto
						DataRow[] tapdRows = ldtUsuarios_Perfiles.Select(lcCondicion, "Predet Desc,Alto");
						if (tapdRows.Count() > 0)
						{
							bool llSeleccion_Manual = false;
							if (tapdRows.Count() > 1)
							{
								// Read as: list requested, or, outside management mode, the first
								// row is marked Seleccion or the first two rows tie on height,
								// width and default.
								if (tlMostrarListaPerfiles || !_lGestion &&
									(Convert.ToBoolean(tapdRows[0]["Seleccion"]) || (Convert.ToInt32(tapdRows[0]["Alto"]) == Convert.ToInt32(tapdRows[1]["Alto"]) && Convert.ToInt32(tapdRows[0]["Ancho"]) == Convert.ToInt32(tapdRows[1]["Ancho"]) && Convert.ToBoolean(tapdRows[0]["Predet"]) == Convert.ToBoolean(tapdRows[1]["Predet"]))))
								{
									llSeleccion_Manual = true;
									// Profile loading is flagged off while the dialog is open; it
									// is set back to true only when the user accepts.
									FUNCIONESESTILOS._CargandoPerfil = false;
									//-- Seleccionar un perfil manualmente, el usuario actual puede utilizar varios.
									frmPerfilSeleccion tofrmPerfilSeleccion = new frmPerfilSeleccion();
									DataTable ldtUsuarios_Perfiles_Filtrados = new DataTable();
									ldtUsuarios_Perfiles_Filtrados.Columns.Add(new DataColumn("perfil", typeof(Int32)));
									ldtUsuarios_Perfiles_Filtrados.Columns.Add(new DataColumn("nombre", typeof(string)));
									ldtUsuarios_Perfiles_Filtrados.Columns.Add(new DataColumn("ancho", typeof(Int32)));
									ldtUsuarios_Perfiles_Filtrados.Columns.Add(new DataColumn("alto", typeof(Int32)));
									ldtUsuarios_Perfiles_Filtrados.Columns.Add(new DataColumn("predet", typeof(Boolean)));
									ldtUsuarios_Perfiles_Filtrados.Columns.Add(new DataColumn("Resolucion", typeof(string)));
									//--
									tapdRows = ldtUsuarios_Perfiles.Select("(ancho <= " + Convert.ToString(lnAnchoMonitor) + " and alto <= " + Convert.ToString(lnAltoMonitor) + ") or escalable = true", "nombre");
									brinoria.functions.FUNCTIONS.Pasar_DataRow_To_Datatable(tapdRows, ref ldtUsuarios_Perfiles_Filtrados);
									tofrmPerfilSeleccion._DataTable = ldtUsuarios_Perfiles_Filtrados;
									tofrmPerfilSeleccion._ShowDialog();
									// On cancel the form is made fully transparent, the
									// integration "cerrar" call runs and false is returned.
									if (tofrmPerfilSeleccion.DialogResult == DialogResult.Cancel)
									{
										tofrmPerfilSeleccion.Dispose();
										this.Opacity = 0;
										Integracion_Fox_NET("cerrar"); // Para el Delphi
										return false;
									}
									tofrmPerfilSeleccion.Dispose();
									//--
									FUNCIONESESTILOS._CargandoPerfil = true;

									// For a control-users click without a list, the chosen code is
									// not applied, and the design size keeps the monitor
									// dimensions.
									if (tlMostrarListaPerfiles || tcTipo != "_Cambiar_Perfil_Click_Control_Usuarios")
									{
										_Codigo = tofrmPerfilSeleccion._PerfilSeleccionado;
										DataRow[] ldrResulPerfil = ldtUsuarios_Perfiles_Filtrados.Select("perfil=" + _Codigo.ToString());
										_cResolucion = Convert.ToString(ldrResulPerfil[0]["resolucion"]).Trim();
										lnAlto = Convert.ToInt32(ldrResulPerfil[0]["alto"]);
										lnAncho = Convert.ToInt32(ldrResulPerfil[0]["ancho"]);
									}
								}
							}
							//-- Selección automática del perfil
							if (!llSeleccion_Manual)
							{
								// Automatic choice: the first row of the sorted selection.
								_Codigo = Convert.ToInt32(tapdRows[0]["Perfil"]);
								_cResolucion = Convert.ToString(tapdRows[0]["Resolucion"]).Trim();
								lnAlto = Convert.ToInt32(tapdRows[0]["Alto"]);
								lnAncho = Convert.ToInt32(tapdRows[0]["Ancho"]);
							}
							//-- Ajustar Tamaño del diseño.
							_sizeDesign = new Size(lnAncho, lnAlto);
							// The resolution is changed in management mode, or for any type other
							// than the profile click and form load.
							if (_lGestion || (tcTipo != "_Cambiar_Perfil_Click" && tcTipo != "frm_Perfil_Load"))
							{
								Cambiar_Resolucion_Formulario("Buscar_Perfil_Usuario", lnAncho, lnAlto);
							}
						}
						else
						{
							lcMensaje = "El usuario no dispone de perfiles con resoluciones compatibles con el monitor.";
						}
					}
					else
					{
						lcMensaje = "El usuario actual no tiene configurados perfiles que pueda utilizar (1).";
					}
				}
			}
			// The message is shown only outside management mode, yet any message makes the result
			// false. Control-users clicks get the focus back; other types run the integration
			// calls and set _lSalir.
			if (!string.IsNullOrWhiteSpace(lcMensaje))
			{
				if (!_lGestion)
				{
					if (tcTipo == "_Cambiar_Perfil_Click")
					{
						lcMensaje = "El usuario actual no tiene configurado el perfil.";
					}
					if (tcTipo != "_Cambiar_Perfil_Click_Control_Usuarios")
					{
						Integracion_Fox_NET("integrar");	// Para el Delphi
					}
					_MessageBox(lcMensaje, "Gestión de Perfiles",
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					if (tcTipo != "_Cambiar_Perfil_Click_Control_Usuarios")
					{
						_lSalir = true;
						Integracion_Fox_NET("cerrar"); // Para el Delphi
					}
					else
					{
						_Pasar_Foco_Numero();
					}
				}
				llReturn = false;
			}
			return llReturn;
		}

		#endregion

		#endregion
		#endregion
	}
}
