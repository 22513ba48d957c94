/*
 * Defines the detail lines of a transformation delivery note: the grid columns they show, how the
 * colour and size lookups are narrowed to the current article, and how loading, saving and
 * deleting lines keep stock in step. CrearEstructura registers every column with its type,
 * visibility, validation lookup, browser and mask. _Configurar_Grid hooks F4 so that the colour
 * and size browsers list only the current article's own values. _Load copies the document keys
 * into the filter before reading lines. _Save calls _Update_Stock on each line before the base
 * save, while _Delete and _DeleteItem first set units to null and weight to 0 and then update
 * stock, so those lines' stock effect is reversed. Every loop reports progress through the parent
 * document's progress bar.
 */
using brinoria.botones;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using brinoria.objetos.UserControls;
using CallaBex.S50.Fabricacion.DataAccess;
using System;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
	public partial class AlbaranTransformacion : brinoria.ewbase.DocumentoBase, brinoria.interficies.IDocLineaFabricacion, brinoria.interficies.IDocumentLinea
	{
		public partial class AlbaranTransformacionDetalle : brinoria.ewbase.ewManteTRel<AlbaranTransformacionDetalle.Linia, AlbaranTransformacionDetalle.Clave>
		{
			/// <summary>
			/// Builds the grid and persistence definition. The colour and size browsers are set up
			/// before the Talla and Color columns because those columns take these same instances.
			/// The F4 handler later swaps the rows these browser instances show.
			/// </summary>
			private void CrearEstructura()
			{
				// Resolves the transformation data access from the global injector and keeps it in
				// _transformacionDA.
				_transformacionDA = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<CallaBex.S50.Fabricacion.DataAccess.ITransformacionDA>();
				// Validation errors raised by the base class are routed through
				// AlbaranTransformacionDetalle__Error_Validar_Valor, which forwards them only when
				// a listener exists.
				_Error_Validar_Valor += new _Error_Validar_Valor_Handler(AlbaranTransformacionDetalle__Error_Validar_Valor);
				// Default colour browser: lists Codigo and Nombre from COMUNES.colores, searched
				// by Nombre and keyed on CODIGO. For articles flagged lColor, the F4 handler
				// replaces these rows with the article's own colours.
				btBrowColores._Campos = "Codigo,Nombre";
				btBrowColores._Campo_Predet = "Nombre";
				btBrowColores._Clave = "CODIGO";
				btBrowColores._DataBase = "COMUNES";
				btBrowColores._Tabla = "colores";
				btBrowColores._Titulo = "Buscar Color";
				btBrowColores._Titulos_Campos = "Código,Nombre";
				// Default size browser, set up like the colour one but over COMUNES.tallas.
				btBrowTallas._Campos = "Codigo,Nombre";
				btBrowTallas._Campo_Predet = "Nombre";
				btBrowTallas._Clave = "CODIGO";
				btBrowTallas._DataBase = "COMUNES";
				btBrowTallas._Tabla = "tallas";
				btBrowTallas._Titulo = "Buscar Talla";
				btBrowTallas._Titulos_Campos = "Código,Nombre";
				// Lines are read from and written to the GESTION table D_TRANS. The empty
				// condition leaves filtering to the Empresa and Numero keys of Clave.
				_DataBase = "GESTION";
				_Tabla = "D_TRANS";
				_Condicion = "";
				_Titulo_Browser = "Buscar Almacén";
				// Hidden company key column. The first argument names the line property and the
				// second names the stored field; every column below passes the same remaining
				// arguments. _Load fills its filter value from the parent document.
				brinoria.ewbase.ewCampoTRel campoEmpresa = base._AddCampoTRel("_Empresa", "Empresa", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoEmpresa._AnchoColumna = 7;
				campoEmpresa._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoEmpresa._Editable = true;
				campoEmpresa._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoEmpresa._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoEmpresa._ExpandirPunto = false;
				campoEmpresa._FormatString = "";
				campoEmpresa._PermiteDuplicados = true;
				campoEmpresa._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
				campoEmpresa._Titulo = "EMPRESA";
				campoEmpresa._Updatable = true;
				campoEmpresa._Validar_Asignar_Cargando = false;
				campoEmpresa._Validar_Dato_BaseDatos = "";
				campoEmpresa._Validar_Dato_Campos = "";
				campoEmpresa._Validar_Dato_CampoTRel_Asignar = "";
				campoEmpresa._Validar_Dato_Clave = "";
				campoEmpresa._Validar_Dato_Tabla = "";
				campoEmpresa._Visible = false;
				// Hidden document number key column. Together with Empresa, it selects the lines
				// that belong to one document.
				brinoria.ewbase.ewCampoTRel campoNumero = base._AddCampoTRel("_Numero", "Numero", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoNumero._AnchoColumna = 7;
				campoNumero._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoNumero._Editable = true;
				campoNumero._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoNumero._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoNumero._ExpandirPunto = false;
				campoNumero._FormatString = "";
				campoNumero._PermiteDuplicados = true;
				campoNumero._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
				campoNumero._Titulo = "NUMERO";
				campoNumero._Updatable = true;
				campoNumero._Validar_Asignar_Cargando = false;
				campoNumero._Validar_Dato_BaseDatos = "";
				campoNumero._Validar_Dato_Campos = "";
				campoNumero._Validar_Dato_CampoTRel_Asignar = "";
				campoNumero._Validar_Dato_Clave = "";
				campoNumero._Validar_Dato_Tabla = "";
				campoNumero._Visible = false;
				// Hidden line number column, typed as an integer rather than text.
				brinoria.ewbase.ewCampoTRel campoLinea = base._AddCampoTRel("_Linea", "Linea", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoLinea._AnchoColumna = 7;
				campoLinea._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoLinea._Editable = true;
				campoLinea._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoLinea._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoLinea._ExpandirPunto = false;
				campoLinea._FormatString = "";
				campoLinea._PermiteDuplicados = true;
				campoLinea._TipoColumna = brinoria.ewbase.gridColumnsTypes.Entero;
				campoLinea._Titulo = "LINEA";
				campoLinea._Updatable = true;
				campoLinea._Validar_Asignar_Cargando = false;
				campoLinea._Validar_Dato_BaseDatos = "";
				campoLinea._Validar_Dato_Campos = "";
				campoLinea._Validar_Dato_CampoTRel_Asignar = "";
				campoLinea._Validar_Dato_Clave = "";
				campoLinea._Validar_Dato_Tabla = "";
				campoLinea._Visible = false;
				// Article code. An entered code is checked against GESTION.articulo by CODIGO, and
				// the NOMBRE found is copied into the _Nombre column. Input is further capped at
				// 48 characters in _Configurar_Grid.
				brinoria.ewbase.ewCampoTRel campoArticulo = base._AddCampoTRel("_Articulo", "Articulo", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoArticulo._AnchoColumna = 7;
				campoArticulo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoArticulo._Editable = true;
				campoArticulo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoArticulo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoArticulo._ExpandirPunto = false;
				campoArticulo._FormatString = "";
				campoArticulo._PermiteDuplicados = true;
				campoArticulo._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
				campoArticulo._Titulo = "Artículo";
				campoArticulo._Updatable = true;
				campoArticulo._Validar_Asignar_Cargando = false;
				campoArticulo._Validar_Dato_BaseDatos = "GESTION";
				campoArticulo._Validar_Dato_Campos = "NOMBRE";
				campoArticulo._Validar_Dato_CampoTRel_Asignar = "_Nombre";
				campoArticulo._Validar_Dato_Clave = "CODIGO";
				campoArticulo._Validar_Dato_Tabla = "articulo";
				campoArticulo._Visible = true;
				campoArticulo._Browser = new btBrowArticulo();
				campoArticulo._Mante = new btManteArticulos();
				// Description column. It has no fixed width and fills the remaining grid space, so
				// it takes the article name assigned by the Articulo lookup.
				brinoria.ewbase.ewCampoTRel campoNombre = base._AddCampoTRel("_Nombre", "Nombre", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoNombre._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
				campoNombre._Editable = true;
				campoNombre._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoNombre._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoNombre._ExpandirPunto = false;
				campoNombre._FormatString = "";
				campoNombre._PermiteDuplicados = true;
				campoNombre._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
				campoNombre._Titulo = "Definición";
				campoNombre._Updatable = true;
				campoNombre._Validar_Asignar_Cargando = false;
				campoNombre._Validar_Dato_BaseDatos = "";
				campoNombre._Validar_Dato_Campos = "";
				campoNombre._Validar_Dato_CampoTRel_Asignar = "";
				campoNombre._Validar_Dato_Clave = "";
				campoNombre._Validar_Dato_Tabla = "";
				campoNombre._Visible = true;
				// Size column. It is visible only when _lColor is set, the same as Color. It is
				// validated against COMUNES.tallas, but with no target column, so nothing is
				// copied back. It uses the shared size browser that the F4 handler can narrow.
				brinoria.ewbase.ewCampoTRel campoTalla = base._AddCampoTRel("_Talla", "Talla", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoTalla._AnchoColumna = 7;
				campoTalla._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoTalla._Editable = true;
				campoTalla._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoTalla._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoTalla._ExpandirPunto = false;
				campoTalla._FormatString = "";
				campoTalla._PermiteDuplicados = true;
				campoTalla._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
				campoTalla._Titulo = "Talla";
				campoTalla._Updatable = true;
				campoTalla._Validar_Asignar_Cargando = false;
				campoTalla._Validar_Dato_BaseDatos = "COMUNES";
				campoTalla._Validar_Dato_Campos = "NOMBRE";
				campoTalla._Validar_Dato_CampoTRel_Asignar = "";
				campoTalla._Validar_Dato_Clave = "CODIGO";
				campoTalla._Validar_Dato_Tabla = "tallas";
				campoTalla._Visible = _lColor;
				campoTalla._Browser = btBrowTallas;
				campoTalla._Mante = new btMante();
				campoTalla._Mante._NombreManteNet = "TALLAS";
				// Colour column. It mirrors Talla but is checked against COMUNES.colores and uses
				// the shared colour browser.
				brinoria.ewbase.ewCampoTRel campoColor = base._AddCampoTRel("_Color", "Color", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoColor._AnchoColumna = 7;
				campoColor._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoColor._Editable = true;
				campoColor._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoColor._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoColor._ExpandirPunto = false;
				campoColor._FormatString = "";
				campoColor._PermiteDuplicados = true;
				campoColor._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
				campoColor._Titulo = "Color";
				campoColor._Updatable = true;
				campoColor._Validar_Asignar_Cargando = false;
				campoColor._Validar_Dato_BaseDatos = "COMUNES";
				campoColor._Validar_Dato_Campos = "NOMBRE";
				campoColor._Validar_Dato_CampoTRel_Asignar = "";
				campoColor._Validar_Dato_Clave = "CODIGO";
				campoColor._Validar_Dato_Tabla = "colores";
				campoColor._Visible = _lColor;
				campoColor._Browser = btBrowColores;
				campoColor._Mante = new btMante();
				campoColor._Mante._NombreManteNet = "COLORES";
				// Warehouse column, validated against GESTION.almacen. Unlike colour and size, it
				// gets its own browser instance, which the F4 handler never changes.
				brinoria.ewbase.ewCampoTRel campoAlmacen = base._AddCampoTRel("_Almacen", "Almacen", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoAlmacen._AnchoColumna = 7;
				campoAlmacen._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoAlmacen._Editable = true;
				campoAlmacen._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoAlmacen._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoAlmacen._ExpandirPunto = false;
				campoAlmacen._FormatString = "";
				campoAlmacen._PermiteDuplicados = true;
				campoAlmacen._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
				campoAlmacen._Titulo = "Almacén";
				campoAlmacen._Updatable = true;
				campoAlmacen._Validar_Asignar_Cargando = false;
				campoAlmacen._Validar_Dato_BaseDatos = "GESTION";
				campoAlmacen._Validar_Dato_Campos = "NOMBRE";
				campoAlmacen._Validar_Dato_CampoTRel_Asignar = "";
				campoAlmacen._Validar_Dato_Clave = "CODIGO";
				campoAlmacen._Validar_Dato_Tabla = "almacen";
				campoAlmacen._Visible = true;
				campoAlmacen._Browser = new btBrowser();
				campoAlmacen._Browser._Campos = "Codigo,Nombre";
				campoAlmacen._Browser._Campo_Predet = "Nombre";
				campoAlmacen._Browser._Clave = "CODIGO";
				campoAlmacen._Browser._DataBase = "GESTION";
				campoAlmacen._Browser._Tabla = "almacen";
				campoAlmacen._Browser._Titulo = "Buscar Almacén";
				campoAlmacen._Browser._Titulos_Campos = "Código,Nombre";
				campoAlmacen._Mante = new btMante();
				campoAlmacen._Mante._NombreManteNet = "ALMACEN";
				// Planned quantity column, shown only when _llUtilizarPrevistas is set. It uses
				// the same units mask as Unidades.
				brinoria.ewbase.ewCampoTRel campoPrevision = base._AddCampoTRel("_Prevision", "Prevision", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoPrevision._AnchoColumna = 7;
				campoPrevision._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoPrevision._Editable = true;
				campoPrevision._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoPrevision._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoPrevision._ExpandirPunto = false;
				campoPrevision._FormatString = "";
				campoPrevision._PermiteDuplicados = true;
				campoPrevision._TipoColumna = brinoria.ewbase.gridColumnsTypes.Número;
				campoPrevision._Titulo = "Previstas";
				campoPrevision._Updatable = true;
				campoPrevision._Validar_Asignar_Cargando = false;
				campoPrevision._Validar_Dato_BaseDatos = "";
				campoPrevision._Validar_Dato_Campos = "";
				campoPrevision._Validar_Dato_CampoTRel_Asignar = "";
				campoPrevision._Validar_Dato_Clave = "";
				campoPrevision._Validar_Dato_Tabla = "";
				campoPrevision._Visible = _llUtilizarPrevistas;
				campoPrevision._Mascara = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString());
				// Quantity column. The line property _Unidades maps to the stored field Entrada.
				// _Delete and _DeleteItem set this value to null before updating stock.
				brinoria.ewbase.ewCampoTRel campoUnidades = base._AddCampoTRel("_Unidades", "Entrada", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoUnidades._AnchoColumna = 7;
				campoUnidades._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoUnidades._Editable = true;
				campoUnidades._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoUnidades._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoUnidades._ExpandirPunto = false;
				campoUnidades._FormatString = "";
				campoUnidades._PermiteDuplicados = true;
				campoUnidades._TipoColumna = brinoria.ewbase.gridColumnsTypes.Número;
				campoUnidades._Titulo = "Unidades";
				campoUnidades._Updatable = true;
				campoUnidades._Validar_Asignar_Cargando = false;
				campoUnidades._Validar_Dato_BaseDatos = "";
				campoUnidades._Validar_Dato_Campos = "";
				campoUnidades._Validar_Dato_CampoTRel_Asignar = "";
				campoUnidades._Validar_Dato_Clave = "";
				campoUnidades._Validar_Dato_Tabla = "";
				campoUnidades._Visible = true;
				campoUnidades._Mascara = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString());
				// Weight column, shown only when _lPeso is set and formatted with the weight mask.
				// The delete paths set it to 0 before updating stock.
				brinoria.ewbase.ewCampoTRel campoPeso = base._AddCampoTRel("_Peso", "Peso", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoPeso._AnchoColumna = 7;
				campoPeso._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoPeso._Editable = true;
				campoPeso._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoPeso._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoPeso._ExpandirPunto = false;
				campoPeso._FormatString = "";
				campoPeso._PermiteDuplicados = true;
				campoPeso._TipoColumna = brinoria.ewbase.gridColumnsTypes.Número;
				campoPeso._Titulo = "Peso";
				campoPeso._Updatable = true;
				campoPeso._Validar_Asignar_Cargando = false;
				campoPeso._Validar_Dato_BaseDatos = "";
				campoPeso._Validar_Dato_Campos = "";
				campoPeso._Validar_Dato_CampoTRel_Asignar = "";
				campoPeso._Validar_Dato_Clave = "";
				campoPeso._Validar_Dato_Tabla = "";
				campoPeso._Visible = _lPeso;
				campoPeso._Mascara = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso).ToString());
				// Cost column. The line property _Coste maps to the stored field Pc and is
				// formatted with the wc_precioven price mask.
				brinoria.ewbase.ewCampoTRel campoCoste = base._AddCampoTRel("_Coste", "Pc", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoCoste._AnchoColumna = 7;
				campoCoste._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoCoste._Editable = true;
				campoCoste._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoCoste._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoCoste._ExpandirPunto = false;
				campoCoste._FormatString = "";
				campoCoste._PermiteDuplicados = true;
				campoCoste._TipoColumna = brinoria.ewbase.gridColumnsTypes.Número;
				campoCoste._Titulo = "Coste";
				campoCoste._Updatable = true;
				campoCoste._Validar_Asignar_Cargando = false;
				campoCoste._Validar_Dato_BaseDatos = "";
				campoCoste._Validar_Dato_Campos = "";
				campoCoste._Validar_Dato_CampoTRel_Asignar = "";
				campoCoste._Validar_Dato_Clave = "";
				campoCoste._Validar_Dato_Tabla = "";
				campoCoste._Visible = true;
				campoCoste._Mascara = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString());
				// Hidden date column typed as Fecha.
				brinoria.ewbase.ewCampoTRel campoFecha = base._AddCampoTRel("_Fecha", "Fecha", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoFecha._AnchoColumna = 7;
				campoFecha._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoFecha._Editable = true;
				campoFecha._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoFecha._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoFecha._ExpandirPunto = false;
				campoFecha._FormatString = "";
				campoFecha._PermiteDuplicados = true;
				campoFecha._TipoColumna = brinoria.ewbase.gridColumnsTypes.Fecha;
				campoFecha._Titulo = "Fecha";
				campoFecha._Updatable = true;
				campoFecha._Validar_Asignar_Cargando = false;
				campoFecha._Validar_Dato_BaseDatos = "";
				campoFecha._Validar_Dato_Campos = "";
				campoFecha._Validar_Dato_CampoTRel_Asignar = "";
				campoFecha._Validar_Dato_Clave = "";
				campoFecha._Validar_Dato_Tabla = "";
				campoFecha._Visible = false;
				// Hidden boolean column. It cannot be edited in the grid, but because it is
				// updatable its value is still written on save.
				brinoria.ewbase.ewCampoTRel campoAcabado = base._AddCampoTRel("_Acabado", "Acabado", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoAcabado._AnchoColumna = 7;
				campoAcabado._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoAcabado._Editable = false;
				campoAcabado._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoAcabado._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoAcabado._ExpandirPunto = false;
				campoAcabado._FormatString = "";
				campoAcabado._PermiteDuplicados = true;
				campoAcabado._TipoColumna = brinoria.ewbase.gridColumnsTypes.Lógico;
				campoAcabado._Titulo = "Acabado";
				campoAcabado._Updatable = true;
				campoAcabado._Validar_Asignar_Cargando = false;
				campoAcabado._Validar_Dato_BaseDatos = "";
				campoAcabado._Validar_Dato_Campos = "";
				campoAcabado._Validar_Dato_CampoTRel_Asignar = "";
				campoAcabado._Validar_Dato_Clave = "";
				campoAcabado._Validar_Dato_Tabla = "";
				campoAcabado._Visible = false;
				// Hidden, non-editable boolean flag mapped to the stored field Actcostcom. It is
				// still saved because it is updatable.
				brinoria.ewbase.ewCampoTRel campoActualizarCoste = base._AddCampoTRel("_ActualizarCosteArticuloComponente", "Actcostcom", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoActualizarCoste._AnchoColumna = 7;
				campoActualizarCoste._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
				campoActualizarCoste._Editable = false;
				campoActualizarCoste._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoActualizarCoste._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoActualizarCoste._ExpandirPunto = false;
				campoActualizarCoste._FormatString = "";
				campoActualizarCoste._PermiteDuplicados = true;
				campoActualizarCoste._TipoColumna = brinoria.ewbase.gridColumnsTypes.Lógico;
				campoActualizarCoste._Titulo = "Actcostcom";
				campoActualizarCoste._Updatable = true;
				campoActualizarCoste._Validar_Asignar_Cargando = false;
				campoActualizarCoste._Validar_Dato_BaseDatos = "";
				campoActualizarCoste._Validar_Dato_Campos = "";
				campoActualizarCoste._Validar_Dato_CampoTRel_Asignar = "";
				campoActualizarCoste._Validar_Dato_Clave = "";
				campoActualizarCoste._Validar_Dato_Tabla = "";
				campoActualizarCoste._Visible = false;
				// Hidden text column mapped to Asi. It is set to fill the width, which has no
				// effect while it stays hidden.
				brinoria.ewbase.ewCampoTRel campoAsi = base._AddCampoTRel("_Asi", "Asi", true, true, true, "", brinoria.ewbase.gridColumnsTypes.Texto, null, 0, null, "");
				campoAsi._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
				campoAsi._Editable = true;
				campoAsi._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
				campoAsi._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
				campoAsi._ExpandirPunto = false;
				campoAsi._FormatString = "";
				campoAsi._PermiteDuplicados = true;
				campoAsi._TipoColumna = brinoria.ewbase.gridColumnsTypes.Texto;
				campoAsi._Titulo = "Asi";
				campoAsi._Updatable = true;
				campoAsi._Validar_Asignar_Cargando = false;
				campoAsi._Validar_Dato_BaseDatos = "";
				campoAsi._Validar_Dato_Campos = "";
				campoAsi._Validar_Dato_CampoTRel_Asignar = "";
				campoAsi._Validar_Dato_Clave = "";
				campoAsi._Validar_Dato_Tabla = "";
				campoAsi._Visible = false;
			}

			/// <summary>
			/// The base call must run first so the grid and its columns exist before the cast and
			/// the lookup of the _Articulo column.
			/// </summary>
			protected override void _Configurar_Grid()
			{
				base._Configurar_Grid();
				((Mantegrid)_Grid)._F4_BeforeClick += AlbaranTransformacionDetalle__F4_BeforeClick;
				((Mantegrid.ewDataGridViewTextBoxColumn)((Mantegrid)_Grid)._Grid.Columns["_Articulo"]).MaxInputLength = 48;
			}

			/// <summary>
			/// Runs before the F4 browser opens. It narrows the shared colour or size browser only
			/// when the current row has an article flagged lColor and the current cell is in the
			/// _Color or _Talla column. In every other case the browsers are left as they are,
			/// keeping whatever table an earlier call set.
			/// </summary>
			private void AlbaranTransformacionDetalle__F4_BeforeClick(object sender, ref btBrowser toBrowser)
			{
				// The current row's bound item is the Linia being edited, so its loaded article
				// decides which values are offered.
				Linia linia = (Linia)((Mantegrid)_Grid)._Grid.CurrentRow.DataBoundItem;
				if (linia._oArticulo != null && Convert.ToBoolean(linia._oArticulo._Campo("lColor")))
				{
					// The empty table is only a starting value. Each case below replaces it with
					// the article's own table.
					System.Data.DataTable dataTable = new System.Data.DataTable();
					switch (((Mantegrid)_Grid)._Grid.CurrentCell.OwningColumn.Name)
					{
					case "_Color":
						dataTable = linia._oArticulo._Colores();
						// The rgb column is removed before the table is handed to the browser,
						// which lists Codigo and Nombre.
						dataTable.Columns.Remove("rgb");
						btBrowColores._DatatablePersonalizado = dataTable;
						break;
					case "_Talla":
						dataTable = linia._oArticulo._Tallas();
						btBrowTallas._DatatablePersonalizado = dataTable;
						break;
					}
				}
			}

			/// <summary>
			/// Forwards a validation message only when something is subscribed to
			/// _Error_Validar_AlbaranTransformacionDetalle, then refreshes the collection. With no
			/// subscriber, the message is dropped and no refresh happens.
			/// </summary>
			private void AlbaranTransformacionDetalle__Error_Validar_Valor(string errorMessage)
			{
				if (_Error_Validar_AlbaranTransformacionDetalle != null)
				{
					_Error_Validar_AlbaranTransformacionDetalle(errorMessage);
					_Refresh("");
				}
			}

			/// <summary>
			/// The company and number filter keys must be set before base._Load, because it reads
			/// the lines matching them. After loading, each line's field values are refreshed.
			/// </summary>
			public override void _Load()
			{
				_Claves._Empresa._Valor = _oDocument._Empresa;
				_Claves._Numero._Valor = _oDocument._Numero;
				base._Load();
				// When no lines are loaded, the progress bar and refresh loop are skipped
				// entirely.
				if (_Items.Count > 0)
				{
					int contador = 0;
					if (_bIsLoading)
					{
						// The progress bar is shown only while _bIsLoading is set, so other loads
						// refresh the lines silently.
						_oDocument.ProgressBarInicializar("Cargando líneas de componentes", _Items.Count);
					}
					foreach (Linia item in _Items)
					{
						// Runs for every line whether or not progress is shown.
						item._UpdateEwCampos();
						contador++;
						if (_bIsLoading)
						{
							_oDocument.ProgressBarMover(contador * 100 / _Items.Count);
						}
					}
					if (_bIsLoading)
					{
						_oDocument.ProgressBarCerrar();
					}
				}
			}

			/// <summary>
			/// Before the lines are removed, each line that has an article gets units set to null
			/// and weight to 0, then _Update_Stock, so its stock effect is reversed. Lines with a
			/// blank article skip the stock step but still get __Delete_Extendido.
			/// </summary>
			public override bool _Delete()
			{
				if (_Items.Count > 0)
				{
					_oDocument.ProgressBarInicializar("Eliminando líneas de componentes", _Items.Count);
					int contador = 0;
					// The count is captured once so every percentage is computed against the same
					// total.
					int total = _Items.Count;
					foreach (Linia item in _Items)
					{
						if (!string.IsNullOrWhiteSpace(item._Articulo))
						{
							item._nUnidades._NewVal = null;
							// Units are cleared with null but weight with 0. Both are set before
							// _Update_Stock reads the new values.
							item._nPeso._NewVal = 0;
							item._Update_Stock();
						}
						item.__Delete_Extendido();
						contador++;
						_oDocument.ProgressBarMover(contador * 100 / total);
					}
					_oDocument.ProgressBarCerrar();
				}
				// The base delete runs only after every line's stock has been adjusted.
				return base._Delete();
			}

			/// <summary>
			/// Stock and the extra delete step run only if the base removal succeeds. Afterwards
			/// every detail collection of the document is saved, including this one, whose _Save
			/// updates stock for the remaining lines. Document totals are then recalculated. A
			/// failed removal returns false and changes nothing here.
			/// </summary>
			public override bool _DeleteItem(Linia toItem)
			{
				bool eliminado = base._DeleteItem(toItem);
				if (eliminado)
				{
					toItem._nUnidades._NewVal = null;
					toItem._nPeso._NewVal = 0;
					toItem._Update_Stock();
					toItem.__Delete_Extendido();
					foreach (brinoria.interficies.IManteTRel item in _oDocument._ListewManteTRel)
					{
						item._Save();
					}
					_oDocument._CalcularTotales();
				}
				return eliminado;
			}

			/// <summary>
			/// Calls _Update_Stock on every line before base._Save writes the lines. With no lines,
			/// it goes straight to the base save.
			/// </summary>
			public override bool _Save()
			{
				if (_Items.Count > 0)
				{
					_oDocument.ProgressBarInicializar("Guardando líneas de componentes", _Items.Count);
					int contador = 0;
					foreach (Linia item in _Items)
					{
						item._Update_Stock();
						contador++;
						// Same integer percentage as in _Load. For example, 1 of 3 gives 33.
						_oDocument.ProgressBarMover(contador * 100 / _Items.Count);
					}
					_oDocument.ProgressBarCerrar();
				}
				return base._Save();
			}

			/// <summary>
			/// Key of a detail line. Empresa and Numero are marked as filters that select the
			/// document's lines, and Linea is marked as the per-document line counter.
			/// </summary>
			public class Clave : brinoria.interficies.IClaves
			{
				public brinoria.ewbase.ClaveTRel _Empresa { get; set; }

				public brinoria.ewbase.ClaveTRel _Numero { get; set; }

				public brinoria.ewbase.ClaveTRel _Linea { get; set; }

				public Clave()
				{
					_Empresa = new brinoria.ewbase.ClaveTRel();
					_Empresa._EsFiltro = true;
					_Numero = new brinoria.ewbase.ClaveTRel();
					_Numero._EsFiltro = true;
					_Linea = new brinoria.ewbase.ClaveTRel();
					_Linea._EsCampoLinea = true;
				}
			}

			public partial class Linia : brinoria.interficies.ILinTRel, brinoria.interficies.IDocLineaFabricacion, brinoria.interficies.IDocumentLinea
			{
				/// <summary>
				/// Article loaded for this line. The F4 handler reads its lColor field and its
				/// colour and size tables; when it is null, no narrowing takes place.
				/// </summary>
				internal brinoria.articulo.Articulo _oArticulo;

				internal bool _lAcabadoCambiado;

				private int _privateLinea;

				private decimal _privatePrevision;

				private decimal _privateUnidades;

				private decimal _privatePeso;

				private decimal _privateCoste;

				private bool _privateAcabado;

				private bool _privateActualizarCosteArticuloComponente;

				private AlbaranTransformacionDetalle loParent;

				private decimal _privateDto1;

				private decimal _privateDto2;

				private decimal _privateDto3;

				private decimal _privateDto4;

				private decimal _privateDto5;

				private decimal _privateDto6;

				[brinoria.ewbase.DocumentoBase.ReportProperty("Linea", "", "Línea")]
				public int _Linea
				{
					get
					{
						return _privateLinea;
					}
					set
					{
						_privateLinea = value;
					}
				}

				public string _Empresa
				{
					get
					{
						return _privateEmpresa;
					}
					set
					{
						_privateEmpresa = value;
					}
				}

				public string _Numero
				{
					get
					{
						return _privateNumero;
					}
					set
					{
						_privateNumero = value;
					}
				}
			}
		}
	}
}
