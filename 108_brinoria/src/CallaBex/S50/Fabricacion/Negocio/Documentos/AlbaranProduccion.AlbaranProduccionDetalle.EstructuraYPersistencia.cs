/*
 * Builds and drives an editable grid of document lines stored in table d_prod of the GESTION
 * database, keyed by company, number and line. CrearEstructura resolves the data-access service,
 * subscribes the validation-error forwarder, configures the shared size and colour browsers and
 * registers every column with its type, mask, visibility and lookup source. _Configurar_Grid then
 * hooks F4 so that, for an article with lColor set, those shared browsers show only that article's
 * own colours or sizes. _Load copies the header's company and number into the filter keys before
 * the base load and refreshes each line. _Save, _Delete and _DeleteItem call _Update_Stock on
 * lines before or after the base persistence call, and _DeleteItem then re-saves the parent's
 * detail collections and recalculates totals.
 */
using brinoria.articulo;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using CallaBex.S50.Fabricacion.DataAccess;
using brinoria.@global.Diccionarios;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranProduccion : DocumentoBase, IDocLineaFabricacion, IDocumentLinea
    {
        public partial class AlbaranProduccionDetalle : ewManteTRel<AlbaranProduccionDetalle.Linia, AlbaranProduccionDetalle.Clave>
        {
            #region "Métodos"
            /// <summary>
            /// Runs the whole column setup in one pass. The browsers and the table are set up
            /// before the columns because the size and colour columns below take btBrowTallas and
            /// btBrowColores as their _Browser. Each _AddCampoTRel call returns the ewCampoTRel
            /// that the following assignments then configure.
            /// </summary>
            private void CrearEstructura()
            {
                // The production data-access service is taken from the DependencyInjector
                // singleton rather than created here, so whatever implementation is registered for
                // IProduccionDA is the one used.
                _produccionDA = DependencyInjector.Instance.Retrieve<IProduccionDA>();

                // Routes base validation errors to AlbaranProduccionDetalle__Error_Validar_Valor.
                // Because this uses +=, each extra call of CrearEstructura adds one more
                // subscription, and each error is then forwarded once per subscription.
                _Error_Validar_Valor += AlbaranProduccionDetalle__Error_Validar_Valor;

                // This browser instance is shared: loTalla._Browser points at it, and the F4
                // handler can swap in the current article's size table through
                // _DatatablePersonalizado.
                btBrowTallas._Campos = "Codigo,Nombre";
                btBrowTallas._Campo_Predet = "Nombre";
                btBrowTallas._Clave = "CODIGO";
                btBrowTallas._DataBase = "COMUNES";
                btBrowTallas._Tabla = "tallas";
                btBrowTallas._Titulo = "Buscar Talla";
                btBrowTallas._Titulos_Campos = "Código,Nombre";

                // Shared colour browser, configured like the size one. It is assigned to
                // loColor._Browser and gets the article's colour table from the F4 handler.
                btBrowColores._Campos = "Codigo,Nombre";
                btBrowColores._Campo_Predet = "Nombre";
                btBrowColores._Clave = "CODIGO";
                btBrowColores._DataBase = "COMUNES";
                btBrowColores._Tabla = "colores";
                btBrowColores._Titulo = "Buscar Color";
                btBrowColores._Titulos_Campos = "Código,Nombre";

                // The lines are read from and written to table d_prod in the GESTION database,
                // with no extra condition beyond the key fields declared in Clave.
                _DataBase = "GESTION";
                _Tabla = "d_prod";
                _Condicion = "";
                _Titulo_Browser = "Buscar Almacén";

                #region "_Empresa"

                // Hidden key column for the company. Its value is not typed by the user; _Load
                // copies it from the header document into _Claves._Empresa before loading.
                ewCampoTRel loEmpresa = _AddCampoTRel
                (
                  "_Empresa",
                  "Empresa",
                  true,
                  true,
                  true,
                  "",
                  gridColumnsTypes.Texto
                );
                loEmpresa._AnchoColumna = 7;
                loEmpresa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loEmpresa._Editable = true;
                loEmpresa._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loEmpresa._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loEmpresa._ExpandirPunto = false;
                loEmpresa._FormatString = "";
                // Duplicates are allowed here and on every other column, because company, number
                // and line values repeat across rows.
                loEmpresa._PermiteDuplicados = true;
                loEmpresa._TipoColumna = gridColumnsTypes.Texto;
                loEmpresa._Titulo = "EMPRESA";
                loEmpresa._Updatable = true;
                loEmpresa._Validar_Asignar_Cargando = false;
                loEmpresa._Validar_Dato_BaseDatos = "";
                loEmpresa._Validar_Dato_Campos = "";
                loEmpresa._Validar_Dato_CampoTRel_Asignar = "";
                loEmpresa._Validar_Dato_Clave = "";
                loEmpresa._Validar_Dato_Tabla = "";
                // Kept out of sight because every row of a document carries the same company.
                loEmpresa._Visible = false;

                #endregion

                #region "_Numero"
                // Hidden key column for the document number, filled from _oDocument._Numero in
                // _Load in the same way as the company.
                ewCampoTRel loNumero = _AddCampoTRel
                (
                    "_Numero",
                    "Numero",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loNumero._AnchoColumna = 7;
                loNumero._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loNumero._Editable = true;
                loNumero._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loNumero._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loNumero._ExpandirPunto = false;
                loNumero._FormatString = "";
                loNumero._PermiteDuplicados = true;
                loNumero._TipoColumna = gridColumnsTypes.Texto;
                loNumero._Titulo = "NUMERO";
                loNumero._Updatable = true;
                loNumero._Validar_Asignar_Cargando = false;
                loNumero._Validar_Dato_BaseDatos = "";
                loNumero._Validar_Dato_Campos = "";
                loNumero._Validar_Dato_CampoTRel_Asignar = "";
                loNumero._Validar_Dato_Clave = "";
                loNumero._Validar_Dato_Tabla = "";
                loNumero._Visible = false;

                #endregion

                #region "Linia"
                // The line column is registered with the data name "_Linea", although its region
                // and the row class use Linia. _TipoColumna is then set to Entero, which matches
                // the int _Linea property of Linia.
                ewCampoTRel loLinia = _AddCampoTRel
                (
                  "_Linea",
                  "Linea",
                  true,
                  true,
                  true,
                  "",
                  gridColumnsTypes.Texto
                );
                loLinia._AnchoColumna = 7;
                loLinia._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loLinia._Editable = true;
                loLinia._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loLinia._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loLinia._ExpandirPunto = false;
                loLinia._FormatString = "";
                loLinia._PermiteDuplicados = true;
                loLinia._TipoColumna = gridColumnsTypes.Entero;
                loLinia._Titulo = "LINEA";
                loLinia._Updatable = true;
                loLinia._Validar_Asignar_Cargando = false;
                loLinia._Validar_Dato_BaseDatos = "";
                loLinia._Validar_Dato_Campos = "";
                loLinia._Validar_Dato_CampoTRel_Asignar = "";
                loLinia._Validar_Dato_Clave = "";
                loLinia._Validar_Dato_Tabla = "";
                // Hidden like the other key columns. Clave marks _Linea as the line field rather
                // than a filter.
                loLinia._Visible = false;
                #endregion

                #region "_Articulo"
                // Article code column. Its validation settings point at table articulo in GESTION,
                // keyed by CODIGO, and name NOMBRE as the field and _Nombre as the column to
                // assign. The grid limits typed codes to 48 characters in _Configurar_Grid.
                ewCampoTRel loArticulo = _AddCampoTRel
                (
                    "_Articulo",
                    "Articulo",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loArticulo._AnchoColumna = 7;
                loArticulo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loArticulo._Editable = true;
                loArticulo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loArticulo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loArticulo._ExpandirPunto = false;
                loArticulo._FormatString = "";
                loArticulo._PermiteDuplicados = true;
                loArticulo._TipoColumna = gridColumnsTypes.Texto;
                loArticulo._Titulo = "Artículo";
                loArticulo._Updatable = true;
                loArticulo._Validar_Asignar_Cargando = false;
                loArticulo._Validar_Dato_BaseDatos = "GESTION";
                loArticulo._Validar_Dato_Campos = "NOMBRE";
                loArticulo._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                loArticulo._Validar_Dato_Clave = "CODIGO";
                loArticulo._Validar_Dato_Tabla = "articulo";
                loArticulo._Visible = true;
                // A fresh article browser and article maintenance are created each time the
                // structure is built. They are not shared with other columns.
                loArticulo._Browser = new btBrowArticulo();
                loArticulo._Mante = new btManteArticulos();
                #endregion

                #region "_Nombre"
                // Description column. It sets no _AnchoColumna and uses Fill, so it takes whatever
                // width the fixed seven-unit columns leave.
                ewCampoTRel loNombre = _AddCampoTRel
                (
                    "_Nombre",
                    "Nombre",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                // Fill mode makes this column absorb extra grid width, while most other visible
                // columns keep a fixed width with mode None.
                loNombre._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loNombre._Editable = true;
                loNombre._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loNombre._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loNombre._ExpandirPunto = false;
                loNombre._FormatString = "";
                loNombre._PermiteDuplicados = true;
                loNombre._TipoColumna = gridColumnsTypes.Texto;
                loNombre._Titulo = "Definición";
                loNombre._Updatable = true;
                loNombre._Validar_Asignar_Cargando = false;
                loNombre._Validar_Dato_BaseDatos = "";
                loNombre._Validar_Dato_Campos = "";
                loNombre._Validar_Dato_CampoTRel_Asignar = "";
                loNombre._Validar_Dato_Clave = "";
                loNombre._Validar_Dato_Tabla = "";
                loNombre._Visible = true;
                #endregion

                #region "_Talla"
                // Size column. It validates against tallas in COMUNES by CODIGO with NOMBRE, and
                // names no target column to assign. It is shown only when _lColor is true, the
                // same flag that governs the colour column.
                ewCampoTRel loTalla = _AddCampoTRel
                (
                    "_Talla",
                    "Talla",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loTalla._AnchoColumna = 7;
                loTalla._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loTalla._Editable = true;
                loTalla._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loTalla._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loTalla._ExpandirPunto = false;
                loTalla._FormatString = "";
                loTalla._PermiteDuplicados = true;
                loTalla._TipoColumna = gridColumnsTypes.Texto;
                loTalla._Titulo = "Talla";
                loTalla._Updatable = true;
                loTalla._Validar_Asignar_Cargando = false;
                loTalla._Validar_Dato_BaseDatos = "COMUNES";
                loTalla._Validar_Dato_Campos = "NOMBRE";
                loTalla._Validar_Dato_CampoTRel_Asignar = "";
                loTalla._Validar_Dato_Clave = "CODIGO";
                loTalla._Validar_Dato_Tabla = "tallas";
                loTalla._Visible = _lColor;
                // Uses the shared btBrowTallas instead of a new browser, which is what lets the F4
                // handler narrow its rows to one article's sizes.
                loTalla._Browser = btBrowTallas;
                loTalla._Mante = new btMante();
                // The size maintenance is a generic btMante opened by the name TALLAS.
                loTalla._Mante._NombreManteNet = "TALLAS";
                #endregion

                #region "_Color"
                // Colour column, mirroring the size column. It validates against colores in
                // COMUNES, shares its visibility flag _lColor, and uses the shared btBrowColores.
                ewCampoTRel loColor = _AddCampoTRel
                (
                    "_Color",
                    "Color",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loColor._AnchoColumna = 7;
                loColor._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loColor._Editable = true;
                loColor._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loColor._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loColor._ExpandirPunto = false;
                loColor._FormatString = "";
                loColor._PermiteDuplicados = true;
                loColor._TipoColumna = gridColumnsTypes.Texto;
                loColor._Titulo = "Color";
                loColor._Updatable = true;
                loColor._Validar_Asignar_Cargando = false;
                loColor._Validar_Dato_BaseDatos = "COMUNES";
                loColor._Validar_Dato_Campos = "NOMBRE";
                loColor._Validar_Dato_CampoTRel_Asignar = "";
                loColor._Validar_Dato_Clave = "CODIGO";
                loColor._Validar_Dato_Tabla = "colores";
                loColor._Visible = _lColor;
                loColor._Browser = btBrowColores;
                loColor._Mante = new btMante();
                // The generic maintenance is opened by the name COLORES.
                loColor._Mante._NombreManteNet = "COLORES";
                #endregion

                #region "_Almacen"
                // Warehouse column. Unlike size and colour, it builds its own btBrowser inline
                // over almacen in GESTION, so the F4 handler never alters it.
                ewCampoTRel loAlmacen = _AddCampoTRel
                (
                  "_Almacen",
                  "Almacen",
                  true,
                  true,
                  true,
                  "",
                  gridColumnsTypes.Texto
                );
                loAlmacen._AnchoColumna = 7;
                loAlmacen._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loAlmacen._Editable = true;
                loAlmacen._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loAlmacen._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loAlmacen._ExpandirPunto = false;
                loAlmacen._FormatString = "";
                loAlmacen._PermiteDuplicados = true;
                loAlmacen._TipoColumna = gridColumnsTypes.Texto;
                loAlmacen._Titulo = "Almacén";
                loAlmacen._Updatable = true;
                loAlmacen._Validar_Asignar_Cargando = false;
                loAlmacen._Validar_Dato_BaseDatos = "GESTION";
                loAlmacen._Validar_Dato_Campos = "NOMBRE";
                loAlmacen._Validar_Dato_CampoTRel_Asignar = "";
                loAlmacen._Validar_Dato_Clave = "CODIGO";
                loAlmacen._Validar_Dato_Tabla = "almacen";
                loAlmacen._Visible = true;
                // The inline browser has the same column layout (Codigo,Nombre with Nombre as
                // default) as the shared size and colour browsers, but points at the warehouse
                // table.
                loAlmacen._Browser = new btBrowser();
                loAlmacen._Browser._Campos = "Codigo,Nombre";
                loAlmacen._Browser._Campo_Predet = "Nombre";
                loAlmacen._Browser._Clave = "CODIGO";
                loAlmacen._Browser._DataBase = "GESTION";
                loAlmacen._Browser._Tabla = "almacen";
                loAlmacen._Browser._Titulo = "Buscar Almacén";
                loAlmacen._Browser._Titulos_Campos = "Código,Nombre";
                loAlmacen._Mante = new btMante();
                loAlmacen._Mante._NombreManteNet = "ALMACEN";
                #endregion

                #region "_Prevision"
                // Forecast quantity. It is visible only when _llUtilizarPrevistas is true and uses
                // the wc_unidades mask, the same mask as the Unidades column, so both quantities
                // display alike.
                ewCampoTRel loPrevision = _AddCampoTRel
                (
                    "_Prevision",
                    "Prevision",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loPrevision._AnchoColumna = 7;
                loPrevision._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loPrevision._Editable = true;
                loPrevision._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loPrevision._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loPrevision._ExpandirPunto = false;
                loPrevision._FormatString = "";
                loPrevision._PermiteDuplicados = true;
                // The creation argument says Texto, but _TipoColumna is then set to Número. The
                // same pattern repeats for every numeric, date and logical column below.
                loPrevision._TipoColumna = gridColumnsTypes.Número;
                loPrevision._Titulo = "Previstas";
                loPrevision._Updatable = true;
                loPrevision._Validar_Asignar_Cargando = false;
                loPrevision._Validar_Dato_BaseDatos = "";
                loPrevision._Validar_Dato_Campos = "";
                loPrevision._Validar_Dato_CampoTRel_Asignar = "";
                loPrevision._Validar_Dato_Clave = "";
                loPrevision._Validar_Dato_Tabla = "";
                loPrevision._Visible = _llUtilizarPrevistas;
                loPrevision._Mascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades).ToString());
                #endregion

                #region "_Unidades"
                // The data name passed here is "Salida", not "Unidades", while the column is keyed
                // "_Unidades" and titled Unidades. _Delete and _DeleteItem set the matching
                // _nUnidades to null before updating stock.
                ewCampoTRel loUnidades = _AddCampoTRel
                (
                    "_Unidades",
                    "Salida",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loUnidades._AnchoColumna = 7;
                loUnidades._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loUnidades._Editable = true;
                loUnidades._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loUnidades._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loUnidades._ExpandirPunto = false;
                loUnidades._FormatString = "";
                loUnidades._PermiteDuplicados = true;
                loUnidades._TipoColumna = gridColumnsTypes.Número;
                loUnidades._Titulo = "Unidades";
                loUnidades._Updatable = true;
                loUnidades._Validar_Asignar_Cargando = false;
                loUnidades._Validar_Dato_BaseDatos = "";
                loUnidades._Validar_Dato_Campos = "";
                loUnidades._Validar_Dato_CampoTRel_Asignar = "";
                loUnidades._Validar_Dato_Clave = "";
                loUnidades._Validar_Dato_Tabla = "";
                loUnidades._Visible = true;
                loUnidades._Mascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades).ToString());
                #endregion

                #region "_Peso"
                // Weight column. It is shown only when _lPeso is true and is masked with
                // wc_mascarapeso. The delete paths set _nPeso to 0 before updating stock.
                ewCampoTRel loPeso = _AddCampoTRel
                (
                    "_Peso",
                    "Peso",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loPeso._AnchoColumna = 7;
                loPeso._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loPeso._Editable = true;
                loPeso._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loPeso._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loPeso._ExpandirPunto = false;
                loPeso._FormatString = "";
                loPeso._PermiteDuplicados = true;
                loPeso._TipoColumna = gridColumnsTypes.Número;
                loPeso._Titulo = "Peso";
                loPeso._Updatable = true;
                loPeso._Validar_Asignar_Cargando = false;
                loPeso._Validar_Dato_BaseDatos = "";
                loPeso._Validar_Dato_Campos = "";
                loPeso._Validar_Dato_CampoTRel_Asignar = "";
                loPeso._Validar_Dato_Clave = "";
                loPeso._Validar_Dato_Tabla = "";
                loPeso._Visible = _lPeso;
                loPeso._Mascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascarapeso).ToString());
                #endregion

                #region "_Coste"
                // Cost column, always visible and masked with wc_precioven.
                ewCampoTRel loCoste = _AddCampoTRel
                (
                    "_Coste",
                    "Coste",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loCoste._AnchoColumna = 7;
                loCoste._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCoste._Editable = true;
                loCoste._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loCoste._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loCoste._ExpandirPunto = false;
                loCoste._FormatString = "";
                loCoste._PermiteDuplicados = true;
                loCoste._TipoColumna = gridColumnsTypes.Número;
                loCoste._Titulo = "Coste";
                loCoste._Updatable = true;
                loCoste._Validar_Asignar_Cargando = false;
                loCoste._Validar_Dato_BaseDatos = "";
                loCoste._Validar_Dato_Campos = "";
                loCoste._Validar_Dato_CampoTRel_Asignar = "";
                loCoste._Validar_Dato_Clave = "";
                loCoste._Validar_Dato_Tabla = "";
                loCoste._Visible = true;
                loCoste._Mascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_precioven).ToString());
                #endregion

                #region "_Importe"
                // Amount column. It is the only one created with an empty second argument and is
                // marked neither editable nor updatable. It is the one column using ColumnHeader
                // auto-size, with an 80-pixel minimum so the masked total stays readable.
                ewCampoTRel loImporte = _AddCampoTRel
                (
                    "_Importe",
                    "",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loImporte._AnchoColumna = 7;
                loImporte._MinimumWidth = 80;
                loImporte._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
                loImporte._Editable = false;
                loImporte._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loImporte._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loImporte._ExpandirPunto = false;
                loImporte._FormatString = "";
                loImporte._PermiteDuplicados = true;
                loImporte._TipoColumna = gridColumnsTypes.Número;
                loImporte._Titulo = "Importe";
                loImporte._Updatable = false;
                loImporte._Validar_Asignar_Cargando = false;
                loImporte._Validar_Dato_BaseDatos = "";
                loImporte._Validar_Dato_Campos = "";
                loImporte._Validar_Dato_CampoTRel_Asignar = "";
                loImporte._Validar_Dato_Clave = "";
                loImporte._Validar_Dato_Tabla = "";
                loImporte._Visible = true;
                // Masked with wc_grantotal, unlike Coste, which uses the wc_precioven mask.
                loImporte._Mascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_grantotal).ToString());
                #endregion

                #region "_Fecha"
                // Date column. _TipoColumna is set to Fecha, while the creation argument stays
                // Texto.
                ewCampoTRel loFecha = _AddCampoTRel
                (
                    "_Fecha",
                    "Fecha",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loFecha._AnchoColumna = 7;
                loFecha._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loFecha._Editable = true;
                loFecha._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loFecha._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loFecha._ExpandirPunto = false;
                loFecha._FormatString = "";
                loFecha._PermiteDuplicados = true;
                loFecha._TipoColumna = gridColumnsTypes.Fecha;
                loFecha._Titulo = "Fecha";
                loFecha._Updatable = true;
                loFecha._Validar_Asignar_Cargando = false;
                loFecha._Validar_Dato_BaseDatos = "";
                loFecha._Validar_Dato_Campos = "";
                loFecha._Validar_Dato_CampoTRel_Asignar = "";
                loFecha._Validar_Dato_Clave = "";
                loFecha._Validar_Dato_Tabla = "";
                loFecha._Visible = true;
                #endregion

                #region "_Acabado"
                // Logical column that is hidden and not editable, but still updatable, so its
                // value is carried through saves without the user touching it. It matches the bool
                // backing field _privateAcabado.
                ewCampoTRel loAcabado = _AddCampoTRel
                (
                    "_Acabado",
                    "Acabado",
                    true,
                    true,
                    true,
                    "",
                    gridColumnsTypes.Texto
                );
                loAcabado._AnchoColumna = 7;
                loAcabado._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loAcabado._Editable = false;
                loAcabado._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loAcabado._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loAcabado._ExpandirPunto = false;
                loAcabado._FormatString = "";
                loAcabado._PermiteDuplicados = true;
                loAcabado._TipoColumna = gridColumnsTypes.Lógico;
                loAcabado._Titulo = "Acabado";
                loAcabado._Updatable = true;
                loAcabado._Validar_Asignar_Cargando = false;
                loAcabado._Validar_Dato_BaseDatos = "";
                loAcabado._Validar_Dato_Campos = "";
                loAcabado._Validar_Dato_CampoTRel_Asignar = "";
                loAcabado._Validar_Dato_Clave = "";
                loAcabado._Validar_Dato_Tabla = "";
                loAcabado._Visible = false;
                #endregion

                #region "_Asi"
                // Hidden text column using Fill mode and no fixed width.
                ewCampoTRel loAsi = _AddCampoTRel
                (
                  "_Asi",
                  "Asi",
                  true,
                  true,
                  true,
                  "",
                  gridColumnsTypes.Texto
                );
                loAsi._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                loAsi._Editable = true;
                loAsi._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loAsi._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                loAsi._ExpandirPunto = false;
                loAsi._FormatString = "";
                loAsi._PermiteDuplicados = true;
                loAsi._TipoColumna = gridColumnsTypes.Texto;
                loAsi._Titulo = "Asi";
                loAsi._Updatable = true;
                loAsi._Validar_Asignar_Cargando = false;
                loAsi._Validar_Dato_BaseDatos = "";
                loAsi._Validar_Dato_Campos = "";
                loAsi._Validar_Dato_CampoTRel_Asignar = "";
                loAsi._Validar_Dato_Clave = "";
                loAsi._Validar_Dato_Tabla = "";
                loAsi._Visible = false;
                #endregion

            }


            #region "Eventos del DataGridView"
            /// <summary>
            /// Extends the base grid setup. The casts assume _Grid is a Mantegrid and that column
            /// "_Articulo" is an ewDataGridViewTextBoxColumn. A different grid or column type
            /// throws InvalidCastException, and a missing column gives null from the Columns
            /// indexer, so setting MaxInputLength would then throw.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                // Called first so the base setup runs before the F4 hook and the column lookup
                // below.
                base._Configurar_Grid();

                ((Mantegrid)_Grid)._F4_BeforeClick += AlbaranProduccionDetalle__F4_BeforeClick;

                ((Mantegrid.ewDataGridViewTextBoxColumn)((Mantegrid)_Grid)._Grid.Columns["_Articulo"]).MaxInputLength = 48;
            }
            /// <summary>
            /// Runs before an F4 browser opens. When the current row's article is loaded and its
            /// lColor field is true, it loads that article's own colours or sizes into the matching
            /// shared browser, depending on which column holds the current cell.
            /// </summary>
            private void AlbaranProduccionDetalle__F4_BeforeClick(object sender, ref btBrowser toBrowser)
            {
                // Reads the row object behind the grid's current row. This assumes F4 was pressed
                // with a current row whose bound item is a Linia.
                Linia loLineaSel = (Linia)((Mantegrid)_Grid)._Grid.CurrentRow.DataBoundItem;
                // The null check on _oArticulo comes first, so rows with no article loaded skip
                // the lookup. Convert.ToBoolean returns false for a null object, but throws for
                // values it cannot convert.
                if (loLineaSel._oArticulo != null && Convert.ToBoolean(loLineaSel._oArticulo._Campo("lColor")))
                {
                    DataTable loColores = new DataTable();
                    // Only the _Color and _Talla columns are handled. F4 on any other column,
                    // including _Almacen, leaves every browser as it was.
                    switch (((Mantegrid)_Grid)._Grid.CurrentCell.OwningColumn.Name)
                    {
                        case "_Color":
                            {
                                loColores = loLineaSel._oArticulo._Colores();
                                // DataColumnCollection.Remove(string) throws ArgumentException if
                                // the table returned by _Colores has no "rgb" column.
                                loColores.Columns.Remove("rgb"); // no lo utilizamos para el browser de colores
                                btBrowColores._DatatablePersonalizado = loColores;
                                break;
                            }
                        case "_Talla":
                            {
                                // The sizes table is assigned unchanged; the loColores variable is
                                // simply reused for it.
                                loColores = loLineaSel._oArticulo._Tallas();
                                btBrowTallas._DatatablePersonalizado = loColores;
                                break;
                            }
                    }
                }
            }
            #endregion

            #region "Eventos Detalle"
            /// <summary>
            /// Forwards a validation message to _Error_Validar_AlbaranProduccionDetalle only when
            /// it has a subscriber. The grid is refreshed with _Refresh("") only in that case, so
            /// with no subscriber the error is dropped and no refresh happens.
            /// </summary>
            private void AlbaranProduccionDetalle__Error_Validar_Valor(string errorMessage)
            {
                if (_Error_Validar_AlbaranProduccionDetalle != null)
                {
                    _Error_Validar_AlbaranProduccionDetalle(errorMessage);
                    _Refresh("");
                }
            }
            #endregion

            #region "Load Delete Save"
            /// <summary>
            /// Loads the lines of the current header document. Company and number are marked
            /// _EsFiltro in Clave, and they are set from _oDocument before base._Load, so the load
            /// is narrowed to this document's lines.
            /// </summary>
            public override void _Load()
            {
                _Claves._Empresa._Valor = _oDocument._Empresa;
                _Claves._Numero._Valor = _oDocument._Numero;
                base._Load();

                // An empty result skips both the per-line refresh and the progress bar.
                if (_Items.Count > 0)
                {
                    int nProgressBar = 0;

                    // The progress bar is shown only when _bIsLoading is set, but _UpdateEwCampos
                    // runs on every item either way.
                    if (_bIsLoading)
                    {
                        _oDocument.ProgressBarInicializar("Cargando líneas de componentes", _Items.Count);
                    }

                    foreach (Linia loItem in _Items)
                    {
                        loItem._UpdateEwCampos();

                        nProgressBar++;
                        if (_bIsLoading)
                        {
                            // The percentage uses integer division. With 3 items the bar moves to
                            // 1*100/3 = 33, then 66, then 100.
                            _oDocument.ProgressBarMover(nProgressBar * 100 / _Items.Count);
                        }
                    }

                    if (_bIsLoading)
                    {
                        _oDocument.ProgressBarCerrar();
                    }
                }
            }
            /// <summary>
            /// Deletes the whole detail. Each line with a non-blank article gets its new units set
            /// to null and its new weight to 0, then _Update_Stock runs. __Delete_Extendido runs
            /// for every line, even one with a blank article, and base._Delete runs last. Unlike
            /// _Load, the progress bar here is always shown.
            /// </summary>
            public override bool _Delete()
            {

                if (_Items.Count > 0)
                {
                    _oDocument.ProgressBarInicializar("Eliminando líneas de componentes", _Items.Count);

                    int nProgressBar = 0;
                    // The total is captured once before the loop and used as the divisor for every
                    // progress step.
                    int nTotalItems = _Items.Count;
                    foreach (Linia loLinea in _Items)
                    {

                        // A blank or whitespace-only article skips the stock update, but the line
                        // still goes through __Delete_Extendido below.
                        if (!string.IsNullOrWhiteSpace(loLinea._Articulo))
                        {
                            // Units become null while weight becomes 0. _DeleteItem uses the same
                            // pair before its own _Update_Stock.
                            loLinea._nUnidades._NewVal = null;
                            loLinea._nPeso._NewVal = 0;
                            loLinea._Update_Stock();
                        }
                        loLinea.__Delete_Extendido();

                        nProgressBar++;
                        _oDocument.ProgressBarMover((nProgressBar * 100) / nTotalItems);
                    }
                    _oDocument.ProgressBarCerrar();
                }
                return base._Delete();
            }

            /// <summary>
            /// Deletes one line. The stock update and __Delete_Extendido run only if
            /// base._DeleteItem returns true. After that, every IManteTRel in the parent's
            /// _ListewManteTRel is saved, and only then are the parent's totals recalculated. If
            /// the base refuses the delete, nothing else happens and false is returned.
            /// </summary>
            public override bool _DeleteItem(Linia toItem)
            {
                bool lDelete = base._DeleteItem(toItem);
                if (lDelete)
                {
                    // Same emptied values as in _Delete: null units and zero weight are set before
                    // _Update_Stock.
                    toItem._nUnidades._NewVal = null;
                    toItem._nPeso._NewVal = 0;
                    toItem._Update_Stock();
                    toItem.__Delete_Extendido();

                    // _ewMantePrincipal is cast to AlbaranProduccion both here and for
                    // _CalcularTotales, so this detail must belong to that parent type, or the
                    // cast throws.
                    foreach (IManteTRel loMante in ((AlbaranProduccion)_ewMantePrincipal)._ListewManteTRel)
                    {
                        loMante._Save();
                    }

                    ((AlbaranProduccion)_ewMantePrincipal)._CalcularTotales();
                }
                return lDelete;
            }

            /// <summary>
            /// Saves the detail. _Update_Stock runs on every line, with or without an article,
            /// before base._Save persists the rows. The progress bar steps by integer percentage,
            /// so 4 lines give 25, 50, 75 and 100.
            /// </summary>
            public override bool _Save()
            {
                if (_Items.Count > 0)
                {
                    _oDocument.ProgressBarInicializar("Guardando líneas de componentes", _Items.Count);

                    int nProgressBar = 0;
                    foreach (Linia loLinea in _Items)
                    {
                        loLinea._Update_Stock();

                        nProgressBar++;
                        _oDocument.ProgressBarMover((nProgressBar * 100) / _Items.Count);
                    }
                    _oDocument.ProgressBarCerrar();
                }
                return base._Save();
            }
            #endregion
            #endregion

            /// <summary>
            /// Composite key of the line table. Company and number are flagged _EsFiltro, and _Load
            /// fills both from the header; the line number is flagged _EsCampoLinea instead.
            /// </summary>
            public class Clave : brinoria.interficies.IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Linea { get; set; }
                /// <summary>
                /// Each ClaveTRel is created here, so _Load can assign _Claves._Empresa._Valor and
                /// _Claves._Numero._Valor without a null check.
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;

                    _Numero = new ClaveTRel();
                    _Numero._EsFiltro = true;

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;
                }
            }

            public partial class Linia : ILinTRel, IDocLineaFabricacion, IDocumentLinea
            {
                /// <summary>
                /// The loaded article of this line. The F4 handler reads it and skips the colour
                /// and size lookup when it is null.
                /// </summary>
                internal Articulo _oArticulo;

                private AlbaranProduccionDetalle loParent;

                private int _privateLinea;
                /// <summary>
                /// Integer line number, registered for reports under "Linea" with the caption
                /// "Línea". It corresponds to the Entero column "_Linea" and the _Linea key field
                /// of Clave.
                /// </summary>
                [DocumentoBase.ReportProperty("Linea", "", "Línea")]
                public int _Linea
                {
                    get { return _privateLinea; }
                    set { _privateLinea = value; }
                }

                /// <summary>
                /// Backing fields for the four columns set to Número (Prevision, Unidades, Peso and
                /// Coste), all held as decimal.
                /// </summary>
                private decimal _privatePrevision;

                private decimal _privateUnidades;

                private decimal _privatePeso;

                private decimal _privateCoste;
                /// <summary>
                /// Bool backing field that corresponds to the logical Acabado column.
                /// </summary>
                private bool _privateAcabado;

                /// <summary>
                /// These six decimal fields, _privateDto1 to _privateDto6, have no column
                /// registered for them in CrearEstructura.
                /// </summary>
                private decimal _privateDto1;

                private decimal _privateDto2;

                private decimal _privateDto3;

                private decimal _privateDto4;

                private decimal _privateDto5;

                private decimal _privateDto6;
                /// <summary>
                /// Direct pass-through to its backing field, with no validation. Its name matches
                /// the hidden _Empresa column.
                /// </summary>
                public string _Empresa
                {
                    get { return _privateEmpresa; }
                    set { _privateEmpresa = value; }
                }
                /// <summary>
                /// Direct pass-through like _Empresa. Its name matches the hidden _Numero column,
                /// whose key value _Load takes from the header.
                /// </summary>
                public string _Numero
                {
                    get { return _privateNumero; }
                    set { _privateNumero = value; }
                }

            }
        }
    }
}
