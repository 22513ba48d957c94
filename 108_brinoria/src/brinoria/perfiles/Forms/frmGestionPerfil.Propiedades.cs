/*
 * Opens a property dialog for the control selected in the profile designer
 * (`_ctrObjeto_Propiedades`), or for the form itself. It picks a property-page object from the
 * control's class, fills it from the control's rows in `_dtPerfil`, shows it through
 * `EWPropiedades`, and, if accepted, writes the edited values back into those rows and sometimes
 * onto the control. Every branch follows the same order: set `_Cargando` true, call the
 * `Ver_Propiedades_Preparar_*` helpers, set `_Cargando` false, call `Show`, then call the
 * `Ver_Propiedades_Actualizar_*` helpers only on acceptance. Before the loop, the hot keys taken
 * by other objects are copied into static fields on `PROFILES`. The loop repeats while the dialog
 * is accepted with `_Aplicar_cambios` set.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.docsven.UserControls;
using brinoria.docscompra.UserControls;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : brinoria.formul.FormBase
	{
		/// <summary>
		/// Handles an event, but neither `sender` nor `e` is read; the object edited is always
		/// `_ctrObjeto_Propiedades`.
		/// </summary>
		private void Ver_Propiedades(object sender, EventArgs e)
		{
			// `cTipoClase` selects the branch of the outer switch. `cClase` keeps the real class
			// name for the finer choices made inside a branch.
			string cTipoClase = string.Empty;
			string cClase = string.Empty;
			string cDefecto = string.Empty;
			string cPagina = string.Empty;
			string cDescripcion = string.Empty;
			string cTipo = string.Empty;
			int nIndice = 0;
			bool lAceptar = false;
			bool lFiltrarSubFamilia = false;
			// `lContinuar` drives the do/while and is cleared only when the dialog is closed
			// without both acceptance and `_Aplicar_cambios`.
			bool lContinuar = true;
			bool lTabulable = false;
			bool lEtiqueta = false;
			bool lAplicarEstilos = false;
			// Held as `object` because two different form page classes can be used; its members
			// are reached through `dynamic`.
			object oFormulario = null;

			// Selects rows that have a hot key other than `ninguna` and belong to another object.
			// The edited object's own row is excluded, so its current key is not listed as taken.
			DataRow[] aTeclasUsadas = _dtPerfil.Select("TeclaRapida <> '" + TeclasRapidas.ninguna.ToString() + "' AND Nombre_Objeto <> '" + _ctrObjeto_Propiedades.Name + "'");
			// `Clone` copies only the schema, so the table starts empty with the same columns
			// before the selected rows are passed in by `ref`.
			PROFILES.dtTeclasRapidasUsadas = _dtPerfil.Clone();
			PROFILES._Tipodoc = _Tipodoc;
			brinoria.functions.FUNCTIONS.Pasar_DataRow_To_Datatable(aTeclasUsadas, ref PROFILES.dtTeclasRapidasUsadas);

			// One dialog host is reused on every pass of the loop; its `_Aplicar_cambios` flag is
			// read after each `Show` to decide whether to go round again.
			EWPropiedades ewpropiedades = new EWPropiedades();
			do
			{
				// The form itself is selected rather than a control on it.
				if (_ctrObjeto_Propiedades.Name == "frmGestionPerfil")
				{
					// `_Tipodoc` equal to 1 gets the `Albatpv` form page; any other value gets the
					// base page.
					if (_Tipodoc == 1)
					{
						oFormulario = new EWPropiedades_Perfil_Formulario_Albatpv();
					}
					else
					{
						oFormulario = new EWPropiedades_Perfil_Formulario_Base();
					}
					((dynamic)oFormulario)._Cargando = true;
					Ver_Propiedades_Preparar_Formulario("frmGestionPerfil", (dynamic)oFormulario);
					((dynamic)oFormulario)._Cargando = false;
					// `Ver_Propiedades_Filtrar` is called in pairs around `Show`, with the second
					// argument false before and true after. The text-box branch below uses the
					// same pair with `lFiltrarTactil` as the third argument.
					Ver_Propiedades_Filtrar(ref oFormulario, false, false);
					lAceptar = ewpropiedades.Show((dynamic)oFormulario);
					Ver_Propiedades_Filtrar(ref oFormulario, true, false);
					if (lAceptar)
					{
						Ver_Propiedades_Actualizar_Formulario("frmGestionPerfil", (dynamic)oFormulario);
					}
					// Reset so that the next pass of the loop builds a fresh page.
					oFormulario = null;
				}
				else
				{
					// `Devolver_Nombre_Clase` gives the class name, which is then collapsed for
					// `ewtxtcodlabel` controls and for buttons so that many classes share one
					// branch.
					cTipoClase = Devolver_Nombre_Clase(_ctrObjeto_Propiedades);
					cClase = cTipoClase;
					// Tested first, so an `ewtxtcodlabel` control goes to the text-box branch even
					// if it would also pass the button test.
					if (_ctrObjeto_Propiedades is ewtxtcodlabel)
					{
						cTipoClase = "ewtxtcodlabel";
					}
					else if (Es_Control_Boton(_ctrObjeto_Propiedades) && !(_ctrObjeto_Propiedades is ewBotonOpciones))
					{
						cTipoClase = "boton";
					}
					cDescripcion = Devolver_Descripcion_Clase(cClase);
					lTabulable = Es_Clase_Tabulable(cClase);
					// Profile rows for this object. Many branches write to `aFilas[0]` after
					// acceptance, so the object must have a row in `_dtPerfil`.
					DataRow[] aFilas = _dtPerfil.Select("Nombre_Objeto = '" + _ctrObjeto_Propiedades.Name.ToString() + "' ");

					switch (cTipoClase)
					{
					// Both article grids share one page class and the "gridArtDoc" key.
					case "gridArtDocVenta":
					case "gridArtDocCompra":
					{
						EWPropiedades_Perfil_GridArtDocVenta ewpropiedades_Perfil_GridArtDocVenta = new EWPropiedades_Perfil_GridArtDocVenta();
						dynamic oGrid = Devolver_Control_GridArtDoc();
						// `dtOrden` starts empty and the same instance is handed to both the
						// prepare and the update helper, letting them share data between the two
						// calls.
						DataTable dtOrden = new DataTable();
						ewpropiedades_Perfil_GridArtDocVenta._Cargando = true;
						Ver_Propiedades_Preparar_Base("gridArtDoc", ewpropiedades_Perfil_GridArtDocVenta, cDescripcion, lTabulable, aFilas, false);
						Ver_Propiedades_Preparar_GridArtDoc("gridArtDoc", ewpropiedades_Perfil_GridArtDocVenta, oGrid, dtOrden);
						ewpropiedades_Perfil_GridArtDocVenta._Cargando = false;
						lAceptar = ewpropiedades.Show(ewpropiedades_Perfil_GridArtDocVenta);
						if (lAceptar)
						{
							// Styles are resolved first. `lAplicarEstilos`, set by `ref` here, is
							// the value the other branches pass on to
							// `Ver_Propiedades_Actualizar_Label`.
							Ver_Propiedades_Actualizar_AplicarEstilos("gridArtDoc", ewpropiedades_Perfil_GridArtDocVenta, aFilas, ref lAplicarEstilos);
							Ver_Propiedades_Actualizar_Base("gridArtDoc", ewpropiedades_Perfil_GridArtDocVenta, lTabulable, aFilas, false);
							Ver_Propiedades_Actualizar_GridArtDoc("gridArtDoc", ewpropiedades_Perfil_GridArtDocVenta, oGrid, dtOrden);
						}
						break;
					}
					// Because of the collapse at 69, every `ewtxtcodlabel` control arrives here
					// under "ewtxtcodlabel", alongside the customer and supplier boxes.
					case "txtClienteDocVen":
					case "ewtxtcodlabel":
					case "txtProveedorDocCompra":
					{
						_Tipos_Si_No filtrar_Tipos_Si_No = _Tipos_Si_No.No;
						// Customer and supplier boxes use the account page and skip the
						// `txtCodLabel` prepare and update steps further down.
						bool lCuentaConDatos = cClase == "txtClienteDocVen" || cClase == "txtProveedorDocCompra";
						if (cClase == "txtSubFamilia")
						{
							// Only true when `cClase` is "txtSubFamilia" and `_dtObjetos` contains
							// a row whose clase is "txtFamilia".
							lFiltrarSubFamilia = _dtObjetos.Select("clase = 'txtFamilia' ").Count() > 0;
						}
						object oPropiedades = null;
						dynamic oControl = null;
						if (lCuentaConDatos)
						{
							oPropiedades = new EWPropiedades_Perfil_txtCuentaConDatos();
							// `_lCompras` decides whether the control is cast to the supplier box
							// or the customer box.
							if (_lCompras)
							{
								oControl = (txtProveedorDocCompra)_ctrObjeto_Propiedades;
							}
							else
							{
								oControl = (txtClienteDocVen)_ctrObjeto_Propiedades;
							}
						}
						else
						{
							if (lFiltrarSubFamilia)
							{
								oPropiedades = new EWPropiedades_Perfil_ewTxtCodLabel_Filtrar_SubFamilia();
							}
							else
							{
								// For text boxes that do not filter by subfamily, `cClase` picks a
								// specialised page; any other class gets the generic
								// `ewTxtCodLabel` page.
								switch (cClase)
								{
								case "txtSelTipoDoc":
									oPropiedades = new EWPropiedades_Perfil_txtTipoFactura();
									break;
								case "txtTipoFactura":
									oPropiedades = new EWPropiedades_Perfil_ewtxtSelTipoDoc();
									break;
								case "txtArticulo":
									oPropiedades = new EWPropiedades_Perfil_ewTxtCodLabel_txtArticulo();
									break;
								case "txtObraVentas":
									oPropiedades = new EWPropiedades_Perfil_ewTxtCodLabel_txtObra();
									break;
								case "txtClasificacion":
									oPropiedades = new EWPropiedades_Perfil_txtClasificacion();
									break;
								default:
									oPropiedades = new EWPropiedades_Perfil_ewTxtCodLabel();
									break;
								}
							}
							// Every non-account class in this branch is treated as an
							// `ewtxtcodlabel`.
							oControl = (ewtxtcodlabel)_ctrObjeto_Propiedades;
						}

						// Default values are handled only when the class has rows returned by
						// `Devolver_DataRow_Objetos` and `Es_Clase_Con_Valores_Defecto` accepts
						// it.
						DataRow[] aObjetos = Devolver_DataRow_Objetos(cClase);
						bool lValoresDefecto = false;
						if (aObjetos.Count() > 0)
						{
							if (aFilas.Count() > 0)
							{
								// The stored default code is trimmed. A Filtrar value of "Si"
								// switches the filter flag on; any other value leaves it at No.
								cDefecto = Convert.ToString(aFilas[0]["Defecto"]).Trim();
								if (Convert.ToString(aFilas[0]["Filtrar"]).Trim() == "Si")
								{
									filtrar_Tipos_Si_No = _Tipos_Si_No.Si;
								}
							}
							// The page chosen above is replaced by one that carries default
							// values: a new account page for customer and supplier boxes, or the
							// `ewTxtCodLabel_Defecto` page for the rest.
							if (Es_Clase_Con_Valores_Defecto(cClase))
							{
								lValoresDefecto = true;
								dynamic oDefecto = null;
								if (lCuentaConDatos)
								{
									oDefecto = new EWPropiedades_Perfil_txtCuentaConDatos();
								}
								else
								{
									oDefecto = new EWPropiedades_Perfil_ewTxtCodLabel_Defecto();
								}
								oDefecto._Cargando = true;
								oDefecto._Tabla = Ver_Propiedades_Devolver_Tabla(cClase);
								oDefecto._Tipodoc = _Tipodoc;
								// Loads the current default code into the page, using the table
								// from `Ver_Propiedades_Devolver_Tabla` and the document type.
								oDefecto.Cargar_Valores_Defecto(cDefecto, cClase);
								oPropiedades = oDefecto;
								oDefecto._Cargando = false;
							}
						}

						// Customer and supplier boxes are prepared without a caption; every other
						// class here with one.
						lEtiqueta = cTipoClase != "txtClienteDocVen" && cTipoClase != "txtProveedorDocCompra";
						((dynamic)oPropiedades)._Cargando = true;
						Ver_Propiedades_Preparar_Base("ewtxtcodlabel", (dynamic)oPropiedades, cDescripcion, lTabulable, aFilas, lEtiqueta);
						if (!lCuentaConDatos)
						{
							Ver_Propiedades_Preparar_txtCodLabel("ewtxtcodlabel", (dynamic)oPropiedades, oControl);
						}
						// The filter choice read from the row is put on the page only for the
						// subfamily page.
						if (lFiltrarSubFamilia)
						{
							((dynamic)oPropiedades)._Filtrar = filtrar_Tipos_Si_No;
						}
						((dynamic)oPropiedades)._Cargando = false;
						if (lCuentaConDatos)
						{
							Ver_Propiedades_Preparar_Label(cTipoClase, (dynamic)oPropiedades);
						}
						// Example: with `_TipoFormulario` 0 and a class that
						// `Es_Clase_txtCodlabel_Solo_Tactil` rejects, this is true; any other
						// `_TipoFormulario`, or a touch-only class, gives false.
						bool lFiltrarTactil = _TipoFormulario == 0 && !Es_Clase_txtCodlabel_Solo_Tactil(cClase);
						Ver_Propiedades_Filtrar(ref oPropiedades, false, lFiltrarTactil);
						lAceptar = ewpropiedades.Show((dynamic)oPropiedades);
						Ver_Propiedades_Filtrar(ref oPropiedades, true, lFiltrarTactil);
						if (lAceptar)
						{
							Ver_Propiedades_Actualizar_AplicarEstilos(cTipoClase, (dynamic)oPropiedades, aFilas, ref lAplicarEstilos);
							// Account boxes go through the label update; the others go through
							// `Actualizar_Propiedades_Control`, which also receives the control.
							if (lCuentaConDatos)
							{
								Ver_Propiedades_Actualizar_Label(cTipoClase, (dynamic)oPropiedades, aFilas, lAplicarEstilos);
							}
							else
							{
								Actualizar_Propiedades_Control("Ver_Propiedades", "ewtxtcodlabel", oControl, (dynamic)oPropiedades, aFilas);
							}
							Ver_Propiedades_Actualizar_Base("ewtxtcodlabel", (dynamic)oPropiedades, lTabulable, aFilas, lEtiqueta);
							// The cast matches the page type created at 177 or 181. The chosen
							// code is then stored in the row's Defecto column.
							if (lValoresDefecto)
							{
								dynamic oValoresDefecto = null;
								if (lCuentaConDatos)
								{
									oValoresDefecto = (EWPropiedades_Perfil_txtCuentaConDatos)(dynamic)oPropiedades;
								}
								else
								{
									oValoresDefecto = (EWPropiedades_Perfil_ewTxtCodLabel_Defecto)(dynamic)oPropiedades;
								}
								aFilas[0]["Defecto"] = oValoresDefecto._Codigo_Defecto;
							}
							if (lFiltrarSubFamilia)
							{
								// Converting the enum gives its name, "Si" or "No", which is the
								// form compared when the row is read at 166.
								aFilas[0]["Filtrar"] = Convert.ToString(((dynamic)oPropiedades)._Filtrar);
							}
						}
						oPropiedades = null;
						break;
					}
					// Label-like and total controls share one branch. `cTipo` stays "ewlabel"
					// unless a class below overrides it.
					case "ewTotalSuplidos":
					case "txtDatosEmpresa":
					case "ewOrdenSoportado":
					case "ewTotalArticulos":
					case "txtObservaciones":
					case "lblFacturable":
					case "EtiquetaDocEnviadoCli":
					case "ewlabel":
					case "ctDtoPP":
					case "lblTotalPuntoVerde":
					case "EtiquetaMayEnviado":
					case "ewLblMonedaDoc":
					case "ewTotalBaseDoc":
					case "ctDocBeneficio":
					case "ewRetenDoc":
					case "ewTotalDoc":
					case "ctRecFinan":
					case "ewTotalPuntoVerde":
					case "btNavegacionOrden":
					case "ewSelloEnUso":
					case "lblRetencion":
					case "lblEstadoSII":
					case "lblEntregasParciales":
					case "lblPendienteContabilizar":
					case "lblOperario":
					case "ewTxtPortes":
					{
						dynamic oTotalArticulos = null;
						dynamic oEtiqueta;
						cTipo = "ewlabel";
						switch (cTipoClase)
						{
						case "ewlabel":
						case "lblFacturable":
						case "EtiquetaDocEnviadoCli":
						case "EtiquetaMayEnviado":
						case "lblTotalPuntoVerde":
						case "lblRetencion":
						case "lblEntregasParciales":
						case "lblPendienteContabilizar":
						case "lblOperario":
							oEtiqueta = new EWPropiedades_Perfil_Label();
							break;
						case "ewSelloEnUso":
							oEtiqueta = new EWPropiedades_Perfil_ewSelloEnUso();
							break;
						case "txtObservaciones":
							oEtiqueta = new EWPropiedades_Perfil_Fuente_SinAplicarEstilos();
							break;
						case "txtFacturaDoc":
							oEtiqueta = new EWPropiedades_Perfil_Label_Fijo_Sin_Etiqueta();
							break;
						case "btNavegacionOrden":
							cTipo = "btNavegacionOrden";
							oEtiqueta = new EWPropiedades_Perfil_btNavegacionOrden();
							break;
						case "ewTotalArticulos":
							oEtiqueta = new EWPropiedades_Perfil_Total_Articulos();
							// `oTotalArticulos` is set only for this class and is used only by the
							// update at 336.
							oTotalArticulos = (ewTotalArticulos)_ctrObjeto_Propiedades;
							break;
						case "ctDtoPP":
						case "ewTxtPortes":
						case "ctRecFinan":
							oEtiqueta = new EWPropiedades_Perfil_Label_Fijo_Sin_Etiqueta();
							break;
						case "ctDocBeneficio":
							cTipo = "ctDocBeneficio";
							oEtiqueta = new EWPropiedades_Perfil_ctDocBeneficio();
							break;
						case "txtDatosEmpresa":
							cTipo = "txtDatosEmpresa";
							oEtiqueta = new EWPropiedades_Perfil_txtDatosEmpresa();
							break;
						case "lblEstadoSII":
							cTipo = "lblEstadoSII";
							oEtiqueta = new EWPropiedades_Perfil_lblEstadoSII();
							break;
						// Classes without a specific page fall back to the label page without a
						// caption.
						default:
							oEtiqueta = new EWPropiedades_Perfil_Label_Sin_Etiqueta();
							break;
						}
						oEtiqueta._Cargando = true;
						// The caption argument is true for every class in this branch.
						Ver_Propiedades_Preparar_Base(cTipo, oEtiqueta, cDescripcion, lTabulable, aFilas, true);
						Ver_Propiedades_Preparar_Label(cTipoClase, oEtiqueta);
						oEtiqueta._Cargando = false;
						lAceptar = ewpropiedades.Show(oEtiqueta);
						if (lAceptar)
						{
							Ver_Propiedades_Actualizar_AplicarEstilos(cTipoClase, oEtiqueta, aFilas, ref lAplicarEstilos);
							if (cClase == "ewTotalArticulos")
							{
								Actualizar_Propiedades_Control("Ver_Propiedades", "ewTotalArticulos", oTotalArticulos, oEtiqueta, aFilas);
							}
							if (cClase == "txtDatosEmpresa")
							{
								// Company data also stores image settings, through the "ewImagen"
								// update.
								Ver_Propiedades_Actualizar_Imagen("ewImagen", oEtiqueta, aFilas);
							}
							Ver_Propiedades_Actualizar_Label(cTipoClase, oEtiqueta, aFilas, lAplicarEstilos);
							Ver_Propiedades_Actualizar_Base(cTipoClase, oEtiqueta, lTabulable, aFilas, true);
							// Borde is cleared for the seal and the observations box, and for any
							// page without a `_Borde` property. Otherwise the page's value is
							// stored as text.
							if (cTipoClase == "ewSelloEnUso" || cTipoClase == "txtObservaciones" || !Control_Tiene_Propiedad(oEtiqueta, "_Borde"))
							{
								aFilas[0]["Borde"] = "";
							}
							else
							{
								aFilas[0]["Borde"] = Convert.ToString(oEtiqueta._Borde);
							}
						}
						oEtiqueta = null;
						break;
					}
					// Images are prepared with the base, label and image helpers.
					case "ewImagen":
					{
						EWPropiedades_Perfil_Imagen ewpropiedades_Perfil_Imagen = new EWPropiedades_Perfil_Imagen();
						ewpropiedades_Perfil_Imagen._Cargando = true;
						Ver_Propiedades_Preparar_Base("ewImagen", ewpropiedades_Perfil_Imagen, cDescripcion, lTabulable, aFilas, false);
						Ver_Propiedades_Preparar_Label("ewImagen", ewpropiedades_Perfil_Imagen);
						Ver_Propiedades_Preparar_Imagen("ewImagen", ewpropiedades_Perfil_Imagen);
						// Set before `_Cargando` is cleared, so the page starts with dimension
						// updating turned on.
						ewpropiedades_Perfil_Imagen._Actualizar_Dimensiones = true;
						ewpropiedades_Perfil_Imagen._Cargando = false;
						lAceptar = ewpropiedades.Show(ewpropiedades_Perfil_Imagen);
						if (lAceptar)
						{
							Ver_Propiedades_Actualizar_Base("ewImagen", ewpropiedades_Perfil_Imagen, lTabulable, aFilas, false);
							Ver_Propiedades_Actualizar_Label("ewImagen", ewpropiedades_Perfil_Imagen, aFilas, false);
							Ver_Propiedades_Actualizar_Imagen("ewImagen", ewpropiedades_Perfil_Imagen, aFilas);
						}
						ewpropiedades_Perfil_Imagen = null;
						break;
					}
					case "boton":
					{
						dynamic oBoton = null;
						// The real class picks a button page and the `cTipo` key that every helper
						// in this branch receives; unknown buttons use the generic "boton" page.
						switch (cClase)
						{
						case "btEntrega":
							oBoton = new EWPropiedades_Perfil_btEntrega();
							cTipo = "btEntrega";
							break;
						case "btArticuloIN":
							oBoton = new EWPropiedades_Perfil_btArticuloIN();
							cTipo = "btArticuloIN";
							break;
						case "btCambiar_Perfil":
							oBoton = new EWPropiedades_Perfil_Cambiar_Perfil();
							cTipo = "btCambiar_Perfil";
							break;
						case "btListados":
							oBoton = new EWPropiedades_Perfil_Boton_Listado();
							cTipo = "btListados";
							break;
						case "btMantes":
							oBoton = new EWPropiedades_Perfil_Boton_Mante();
							cTipo = "btMantes";
							break;
						case "btProcesos":
							oBoton = new EWPropiedades_Perfil_Boton_Procesos();
							cTipo = "btProcesos";
							break;
						case "btGraficas":
							oBoton = new EWPropiedades_Perfil_Boton_Graficas();
							cTipo = "btGraficas";
							break;
						default:
							oBoton = new EWPropiedades_Perfil_Boton();
							cTipo = "boton";
							break;
						}
						oBoton._Cargando = true;
						Ver_Propiedades_Preparar_Base(cTipo, oBoton, cDescripcion, lTabulable, aFilas, true);
						Ver_Propiedades_Preparar_Label(cTipo, oBoton);
						Ver_Propiedades_Preparar_Boton(cTipo, oBoton, aFilas);
						oBoton._Cargando = false;
						lAceptar = ewpropiedades.Show(oBoton);
						if (lAceptar)
						{
							Ver_Propiedades_Actualizar_AplicarEstilos(cTipo, oBoton, aFilas, ref lAplicarEstilos);
							Ver_Propiedades_Actualizar_Base(cTipo, oBoton, lTabulable, aFilas, true);
							// Runs after the base update and receives the style flag resolved at
							// 421.
							Ver_Propiedades_Actualizar_Label(cTipo, oBoton, aFilas, lAplicarEstilos);
							Ver_Propiedades_Actualizar_Boton(cTipo, oBoton, aFilas);
						}
						oBoton = null;
						break;
					}
					case "ewBotonOpciones":
					{
						EWPropiedades_Perfil_Opciones ewpropiedades_Perfil_Opciones = new EWPropiedades_Perfil_Opciones();
						DataTable dataTable = new DataTable();
						// The menu options of this button are the rows whose Menu equals its name,
						// ordered by `Orden_Menu`.
						DataRow[] aOpciones = _dtPerfil.Select("Menu = '" + _ctrObjeto_Propiedades.Name + "'", "Orden_Menu");
						ewpropiedades_Perfil_Opciones._Cargando = true;
						Ver_Propiedades_Preparar_Base("ewBotonOpciones", ewpropiedades_Perfil_Opciones, cDescripcion, lTabulable, aFilas, true);
						Ver_Propiedades_Preparar_Label("ewBotonOpciones", ewpropiedades_Perfil_Opciones);
						Ver_Propiedades_Preparar_Boton("ewBotonOpciones", ewpropiedades_Perfil_Opciones, aFilas);
						Ver_Propiedades_Preparar_Opciones("ewBotonOpciones", ewpropiedades_Perfil_Opciones, dataTable, aOpciones);
						ewpropiedades_Perfil_Opciones._Cargando = false;
						lAceptar = ewpropiedades.Show(ewpropiedades_Perfil_Opciones);
						if (lAceptar)
						{
							Ver_Propiedades_Actualizar_AplicarEstilos("ewBotonOpciones", ewpropiedades_Perfil_Opciones, aFilas, ref lAplicarEstilos);
							Ver_Propiedades_Actualizar_Base("ewBotonOpciones", ewpropiedades_Perfil_Opciones, lTabulable, aFilas, true);
							Ver_Propiedades_Actualizar_Label("ewBotonOpciones", ewpropiedades_Perfil_Opciones, aFilas, lAplicarEstilos);
							Ver_Propiedades_Actualizar_Boton("ewBotonOpciones", ewpropiedades_Perfil_Opciones, aFilas);
							// The button name is passed so the option rows can be tied back to
							// this menu.
							Ver_Propiedades_Actualizar_Opciones("ewBotonOpciones", cTipoClase, ewpropiedades_Perfil_Opciones, aOpciones, _ctrObjeto_Propiedades.Name);
						}
						ewpropiedades_Perfil_Opciones = null;
						dataTable = null;
						break;
					}
					case "ewTabPage":
					{
						EWPropiedades_Perfil_TabControl ewpropiedades_Perfil_TabControl = new EWPropiedades_Perfil_TabControl();
						// The selected page's parent must be an `ewtabcontrol`. The page edited is
						// whichever tab is selected on it, not necessarily the control that was
						// clicked.
						ewtabcontrol oTabControl = (ewtabcontrol)_ctrObjeto_Propiedades.Parent;
						DataTable dtPaginas = new DataTable();
						DataTable dtTabulacion = new DataTable();
						cPagina = oTabControl.SelectedTab.Name.ToString();
						// Rows of the selected page that take part in tabbing, sorted by
						// `TabIndex`. These are the tab order shown in the dialog.
						DataRow[] aTabulacion = _dtPerfil.Select("Padre = '" + cPagina + "' AND Tabulacion = true", "TabIndex ASC");
						ewpropiedades_Perfil_TabControl._Cargando = true;
						Ver_Propiedades_Preparar_Base("ewTabPage", ewpropiedades_Perfil_TabControl, cDescripcion, false, aFilas, false);
						// `nIndice` is filled by reference here and passed to the tab-control
						// update after acceptance.
						Ver_Propiedades_Preparar_TabControl("ewTabPage", ewpropiedades_Perfil_TabControl, oTabControl, dtPaginas, ref nIndice, dtTabulacion, aTabulacion);
						ewpropiedades_Perfil_TabControl._Cargando = false;
						lAceptar = ewpropiedades.Show(ewpropiedades_Perfil_TabControl);
						if (lAceptar)
						{
							Ver_Propiedades_Actualizar_Base("ewTabPage", ewpropiedades_Perfil_TabControl, false, aFilas, false);
							// The tab control's own rows. Page style and style flag are written
							// only when such a row exists.
							DataRow[] aTabControl = _dtPerfil.Select("Nombre_Objeto = '" + oTabControl.Name.ToString() + "' ");
							Ver_Propiedades_Actualizar_Tabulacion("ewTabPage", ewpropiedades_Perfil_TabControl, lTabulable, aTabControl);
							Ver_Propiedades_Actualizar_TabControl("ewTabPage", ewpropiedades_Perfil_TabControl, oTabControl, nIndice, cPagina);
							if (aTabControl.Count() > 0)
							{
								aTabControl[0]["Estilo_Paginas"] = Convert.ToString(ewpropiedades_Perfil_TabControl._Estilo_Paginas);
								aTabControl[0]["AplicarEstilos"] = Convert.ToBoolean(ewpropiedades_Perfil_TabControl._AplicarEstilos == _Tipos_Si_No.Si);
							}
						}
						ewpropiedades_Perfil_TabControl = null;
						oTabControl = null;
						break;
					}
					default:
					{
						dynamic oPropiedadesObjeto = null;
						dynamic oCodBarras = null;
						// A fresh instance keeps the variable non-null. It is replaced by the
						// selected control only for `imgArticulo`, the only case that reads it.
						imgArticulo oImagenArticulo = new imgArticulo();
						switch (cTipoClase)
						{
						case "ctStocks":
						case "ctStocksLinea":
							oPropiedadesObjeto = new EWPropiedades_Perfil_ctStocks();
							break;
						case "imgArticulo":
							oPropiedadesObjeto = new EWPropiedades_Perfil_imgArticulo();
							oImagenArticulo = (imgArticulo)_ctrObjeto_Propiedades;
							break;
						case "ewDateDocVenta":
							oPropiedadesObjeto = new EWPropiedades_Perfil_Tabulacion_Sin_Dimensiones();
							break;
						case "ctDocBeneficio":
							oPropiedadesObjeto = new EWPropiedades_Perfil_Ampliado();
							break;
						case "txtFacturaDoc":
						case "txtNumDocVen":
							// Invoice and delivery-note number boxes get their page from a
							// factory, are shown with a caption, and share the "txtNumDocVen" key.
							oPropiedadesObjeto = Ver_Propiedades_Objeto_Numero_Factura_Albaran(cTipoClase);
							lEtiqueta = true;
							cTipo = "txtNumDocVen";
							break;
						case "ewLinea":
						case "ewLinea_Vertical":
							oPropiedadesObjeto = new EWPropiedades_Perfil_Linea();
							// Both line classes share a page; a row whose Clase is
							// "ewLinea_Vertical" gets its own description.
							if (aFilas[0]["Clase"].ToString().Trim() == "ewLinea_Vertical")
							{
								cDescripcion = "Línea Vertical";
							}
							cTipo = cTipoClase;
							break;
						case "ewRectangulo":
							oPropiedadesObjeto = new EWPropiedades_Perfil_Rectangulo();
							cTipo = cTipoClase;
							break;
						case "ctBusCodBarras":
							oPropiedadesObjeto = new EWPropiedades_Perfil_ctBusCodBarras();
							cTipo = "base";
							oCodBarras = (brinoria.formul.UserControls.ctBusCodBarras)_ctrObjeto_Propiedades;
							break;
						case "gridIvaDocVenta":
							oPropiedadesObjeto = new EWPropiedades_Perfil_gridIvaDocVenta();
							cTipo = "base";
							break;
						case "btNavegacion":
							oPropiedadesObjeto = new EWPropiedades_Perfil_btNavegacion();
							break;
						case "ewLineaGridPerfiles":
							oPropiedadesObjeto = new EWPropiedades_Perfil_ewLineaGridPerfiles();
							break;
						default:
							oPropiedadesObjeto = new EWPropiedades_Perfil_Ampliado();
							cTipo = "base";
							break;
						}
						oPropiedadesObjeto._Cargando = true;
						Ver_Propiedades_Preparar_Base(cTipo, oPropiedadesObjeto, cDescripcion, lTabulable, aFilas, lEtiqueta);
						if (cTipoClase == "btNavegacion")
						{
							Ver_Propiedades_Preparar_btNavegacion(oPropiedadesObjeto);
						}
						if (cTipoClase == "ctBusCodBarras")
						{
							Ver_Propiedades_Preparar_ctBusCodBarras("ctBusCodBarras", oPropiedadesObjeto, oCodBarras, aFilas);
						}
						if (cTipoClase == "ctStocks" || cTipoClase == "ctStocksLinea")
						{
							Ver_Propiedades_Preparar_ctcStocks(cTipoClase, oPropiedadesObjeto);
						}
						if (cTipoClase == "imgArticulo")
						{
							// The control stores zoom and gallery as booleans while the page uses
							// `_Tipos_Si_No`, so each is mapped on the way in and mapped back
							// after acceptance.
							if (oImagenArticulo._Zoom)
							{
								oPropiedadesObjeto._Zoom = _Tipos_Si_No.Si;
							}
							else
							{
								oPropiedadesObjeto._Zoom = _Tipos_Si_No.No;
							}
							if (oImagenArticulo._Galeria)
							{
								oPropiedadesObjeto._Galeria = _Tipos_Si_No.Si;
							}
							else
							{
								oPropiedadesObjeto._Galeria = _Tipos_Si_No.No;
							}
							oPropiedadesObjeto._Orientacion = oImagenArticulo._Orientacion;
						}
						oPropiedadesObjeto._Cargando = false;
						lAceptar = ewpropiedades.Show(oPropiedadesObjeto);
						if (lAceptar)
						{
							Ver_Propiedades_Actualizar_AplicarEstilos(cTipoClase, oPropiedadesObjeto, aFilas, ref lAplicarEstilos);
							if (cTipoClase == "imgArticulo")
							{
								if (oPropiedadesObjeto._Zoom == _Tipos_Si_No.Si)
								{
									oImagenArticulo._Zoom = true;
								}
								else
								{
									oImagenArticulo._Zoom = false;
								}
								if (oPropiedadesObjeto._Galeria == _Tipos_Si_No.Si)
								{
									oImagenArticulo._Galeria = true;
								}
								else
								{
									oImagenArticulo._Galeria = false;
								}
								oImagenArticulo._Orientacion = oPropiedadesObjeto._Orientacion;
								// The row keeps the booleans and the orientation as text, taken
								// from the control after it has been updated.
								aFilas[0]["Zoom"] = Convert.ToBoolean(oImagenArticulo._Zoom);
								aFilas[0]["Galeria"] = Convert.ToBoolean(oImagenArticulo._Galeria);
								aFilas[0]["Orientacion"] = Convert.ToString(oImagenArticulo._Orientacion);
							}
							if (cTipoClase == "btNavegacion")
							{
								Ver_Propiedades_Actualizar_btNavegacion(oPropiedadesObjeto, aFilas);
							}
							if (cTipoClase == "ctStocks" || cTipoClase == "ctStocksLinea")
							{
								Ver_Propiedades_Actualizar_ctStocks(cTipoClase, oPropiedadesObjeto, aFilas);
							}
							if (cTipoClase == "ctBusCodBarras")
							{
								Ver_Propiedades_Actualiza_ctBusCodBarras("ctBusCodBarras", oPropiedadesObjeto, oCodBarras, aFilas);
							}
							// The base update runs last in this branch, after the class-specific
							// writes.
							Ver_Propiedades_Actualizar_Base(cTipo, oPropiedadesObjeto, lTabulable, aFilas, lEtiqueta);
						}
						// Drawing classes are repainted whether or not the dialog was accepted.
						if (Es_Clase_Dibujo(cTipoClase))
						{
							_ctrObjeto_Propiedades.Refresh();
						}
						oPropiedadesObjeto = null;
						break;
					}
					}
				}

				// Accepting with `_Aplicar_cambios` set keeps the loop running, so the dialog
				// opens again for the same object.
				if (lAceptar && ewpropiedades._Aplicar_cambios)
				{
					// An entry is popped only while more than one remains, so the stack is never
					// emptied here.
					if (EW_GLOBAL._OpenForms.Count > 1)
					{
						EW_GLOBAL._OpenForms.Pop();
					}
				}
				else
				{
					// Any other outcome ends the loop. When a control was edited, `ewPanelPerfil`
					// is brought to the front again.
					if (_ctrObjeto_Propiedades.Name != "frmGestionPerfil")
					{
						ewPanelPerfil.BringToFront();
					}
					lContinuar = false;
					ewpropiedades = null;
				}
			}
			while (lContinuar);
		}
	}
}
