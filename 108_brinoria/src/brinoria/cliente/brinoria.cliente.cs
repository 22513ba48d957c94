/*
 * Builds and runs the grid of discount lines stored for a client in the Descuen table.
 * CrearEstructura defines every column: its lookup validation, browser, mask and whether it is
 * shown, saved or editable. Two global flags and the currency list are read once, while it builds.
 * _Configurar_Grid hooks the new-row event, which seeds each row with today's dates, blank padded
 * codes and the owning client's currency. Each Descuento holds one row; its setters check new
 * codes through the parent, keep the old value when that check returns true, rebuild _Definicion
 * and call the parent's _Exportar_Null when a stored value changes. The article, brand, family and
 * subfamily setters skip checking and rebuilding while the parent's _bIsLoading flag is set; the
 * size and colour setters do not.
 */
namespace brinoria.cliente
{
    using brinoria.botones;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.formul;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.@global.Diccionarios;
    using brinoria.images;
    using brinoria.interficies;
    using brinoria.o365;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using brinoria.reports;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Management;
    using System.Windows.Forms;

    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
    {

        public partial class Descuentos : ewManteTRel<Descuentos.Descuento, Descuentos.Clave>
        {

            /// <summary>
            /// Each _AddCampoTRel call takes the property name, the table column name, then the
            /// visible, updatable and editable flags (the order the Visible, Updatable and Editable
            /// enum overload used further down also follows), then the header, cell type and mask.
            /// </summary>
            private void CrearEstructura()
            {
                // The wl_color flag shows and enables the size and colour columns, and the wl_torbetro
                // flag hides brand, definition and price when it is true. Both are read once here,
                // so changing them needs the structure rebuilt.
                bool config_web_e_importar_wl_color = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                bool config_web_e_importar_wl_torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                // _DataBase and _Tabla must be set before the SQLExisteCampo checks at the end,
                // which look up optional columns in this same table.
                _DataBase = "Gestion";
                _Tabla = "Descuen";
                _Condicion = "";
                // The client column is hidden and not editable but updatable, so it is saved with
                // every row; it matches the _Cliente key part that Clave marks as a filter.
                base._AddCampoTRel("_Cliente", "Cliente", false, true, false, "", gridColumnsTypes.Texto, null, 0M, null,"");
                ewCampoTRel ewCampoTRel_1 = base._AddCampoTRel("_Articulo", "Articulo", true, true, true, "Artículo", gridColumnsTypes.Texto, null, 0M, null, "");

                // A typed article code is looked up by Codigo in Gestion.Articulo, and its Nombre
                // is copied into the _Definicion column; _Validar_Asignar_Cargando is also set for
                // this column.
                ewCampoTRel_1._Validar_Dato_BaseDatos = "Gestion";
                ewCampoTRel_1._Validar_Dato_Tabla = "Articulo";
                ewCampoTRel_1._Validar_Dato_Clave = "Codigo";
                ewCampoTRel_1._Validar_Dato_Campos = "Nombre";
                ewCampoTRel_1._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                ewCampoTRel_1._Validar_Asignar_Cargando = true;
                ewCampoTRel_1._Error_Validar_Dato = "El código de artículo indicado no existe.";

                // The browser lists Codigo and Nombre, searches by Nombre by default and returns
                // Codigo; brand, family, subfamily, size and colour below repeat this pattern with
                // their own tables.
                ewCampoTRel_1._Browser = new btBrowser();

                ewCampoTRel_1._Browser._Campos = "Codigo,Nombre";
                ewCampoTRel_1._Browser._Campo_Predet = "Nombre";
                ewCampoTRel_1._Browser._Clave = "Codigo";
                ewCampoTRel_1._Browser._DataBase = "Gestion";
                ewCampoTRel_1._Browser._Tabla = "Articulo";
                ewCampoTRel_1._Browser._Titulo = "Listado de artículos";
                ewCampoTRel_1._Browser._Titulos_Campos = "Código,Nombre";
                ewCampoTRel_1._Browser.NombreMantenimiento = "ARTICULO";

                ewCampoTRel_1._Mante = new btMante();
                ewCampoTRel_1._Mante._NombreManteNet = "ARTICULO";

                // Size keeps updatable set to true even when wl_color hides it, so a stored size
                // is still written back while the column is hidden.
                ewCampoTRel ewCampoTRel_2 = base._AddCampoTRel("_Talla", "Talla", config_web_e_importar_wl_color, true, config_web_e_importar_wl_color, "Talla", gridColumnsTypes.Texto, null, 0M, null, "");

                // Size and colour are checked against the Comunes database and name no column to
                // fill, so unlike article, brand, family and subfamily they never write into
                // _Definicion.
                ewCampoTRel_2._Validar_Dato_BaseDatos = "Comunes";
                ewCampoTRel_2._Validar_Dato_Tabla = "Tallas";
                ewCampoTRel_2._Validar_Dato_Clave = "Codigo";
                ewCampoTRel_2._Validar_Dato_Campos = "Nombre";
                ewCampoTRel_2._Error_Validar_Dato = "El código de talla indicado no existe.";

                ewCampoTRel_2._Browser = new btBrowser();

                ewCampoTRel_2._Browser._Campos = "Codigo,Nombre";
                ewCampoTRel_2._Browser._Campo_Predet = "Nombre";
                ewCampoTRel_2._Browser._Clave = "Codigo";
                ewCampoTRel_2._Browser._DataBase = "Comunes";
                ewCampoTRel_2._Browser._Tabla = "Tallas"; 
                ewCampoTRel_2._Browser._Titulo = "Listado de tallas";
                ewCampoTRel_2._Browser._Titulos_Campos = "Código,Nombre";
                ewCampoTRel_2._Browser.NombreMantenimiento = "TALLAS";

                ewCampoTRel_2._Mante = new btMante();
                ewCampoTRel_2._Mante._NombreManteNet = "TALLAS";

                ewCampoTRel ewCampoTRel_3 = base._AddCampoTRel("_Color", "Color", config_web_e_importar_wl_color, true, config_web_e_importar_wl_color, "Color", gridColumnsTypes.Texto, null, 0M, null, "");

                ewCampoTRel_3._Validar_Dato_BaseDatos = "Comunes";
                ewCampoTRel_3._Validar_Dato_Tabla = "Colores";
                ewCampoTRel_3._Validar_Dato_Clave = "Codigo";
                ewCampoTRel_3._Validar_Dato_Campos = "Nombre";
                ewCampoTRel_3._Error_Validar_Dato = "El código de color indicado no existe.";

                ewCampoTRel_3._Browser = new btBrowser();

                ewCampoTRel_3._Browser._Campos = "Codigo,Nombre";
                ewCampoTRel_3._Browser._Campo_Predet = "Nombre";
                ewCampoTRel_3._Browser._Clave = "Codigo";
                ewCampoTRel_3._Browser._DataBase = "Comunes";
                ewCampoTRel_3._Browser._Tabla = "Colores";
                ewCampoTRel_3._Browser._Titulo = "Listado de colores";
                ewCampoTRel_3._Browser._Titulos_Campos = "Código,Nombre";
                ewCampoTRel_3._Browser.NombreMantenimiento = "COLORES";

                ewCampoTRel_3._Mante = new btMante();
                ewCampoTRel_3._Mante._NombreManteNet = "COLORES";

                // Brand is visible and editable only when wl_torbetro is off, the same rule used by
                // _Definicion and _Pvp below.
                ewCampoTRel ewCampoTRelMarca = base._AddCampoTRel("_Marca", "Marca", !config_web_e_importar_wl_torbetro, true, !config_web_e_importar_wl_torbetro, "Marca", gridColumnsTypes.Texto, null, 0M, null,"");

                // Brand codes are checked in Gestion.Marcas, and the found Nombre goes into
                // _Definicion, the same target used by article, family and subfamily.
                ewCampoTRelMarca._Validar_Dato_BaseDatos = "Gestion";
                ewCampoTRelMarca._Validar_Dato_Tabla = "Marcas";
                ewCampoTRelMarca._Validar_Dato_Clave = "Codigo";
                ewCampoTRelMarca._Validar_Dato_Campos = "Nombre";
                ewCampoTRelMarca._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                ewCampoTRelMarca._Validar_Asignar_Cargando = true;
                ewCampoTRelMarca._Error_Validar_Dato = "El código de marca indicado no existe.";

                ewCampoTRelMarca._Browser = new btBrowser();

                ewCampoTRelMarca._Browser._Campos = "Codigo,Nombre";
                ewCampoTRelMarca._Browser._Campo_Predet = "Nombre";
                ewCampoTRelMarca._Browser._Clave = "Codigo";
                ewCampoTRelMarca._Browser._DataBase = "Gestion";
                ewCampoTRelMarca._Browser._Tabla = "Marcas";
                ewCampoTRelMarca._Browser._Titulo = "Listado de marcas";
                ewCampoTRelMarca._Browser._Titulos_Campos = "Código,Nombre";
                ewCampoTRelMarca._Browser.NombreMantenimiento = "MARCAS";

                ewCampoTRelMarca._Mante = new btMante();
                ewCampoTRelMarca._Mante._NombreManteNet = "MARCAS";

                // Family and subfamily are always visible and editable, whatever the two flags
                // say.
                ewCampoTRel ewCampoTRelFamilia = base._AddCampoTRel("_Familia", "Familia", true, true, true, "Familia", gridColumnsTypes.Texto, null, 0M, null, "");

                ewCampoTRelFamilia._Validar_Dato_BaseDatos = "Gestion";
                ewCampoTRelFamilia._Validar_Dato_Tabla = "Familias";
                ewCampoTRelFamilia._Validar_Dato_Clave = "Codigo";
                ewCampoTRelFamilia._Validar_Dato_Campos = "Nombre"; 
                ewCampoTRelFamilia._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                ewCampoTRelFamilia._Validar_Asignar_Cargando = true;
                ewCampoTRelFamilia._Error_Validar_Dato = "El código de familia indicado no existe.";

                ewCampoTRelFamilia._Browser = new btBrowser();

                ewCampoTRelFamilia._Browser._Campos = "Codigo,Nombre";
                ewCampoTRelFamilia._Browser._Campo_Predet = "Nombre";
                ewCampoTRelFamilia._Browser._Clave = "Codigo";
                ewCampoTRelFamilia._Browser._DataBase = "Gestion";
                ewCampoTRelFamilia._Browser._Tabla = "Familias";
                ewCampoTRelFamilia._Browser._Titulo = "Listado de familias";
                ewCampoTRelFamilia._Browser._Titulos_Campos = "Código,Nombre";
                ewCampoTRelFamilia._Browser.NombreMantenimiento = "FAMILIAS";

                ewCampoTRelFamilia._Mante = new btMante();
                ewCampoTRelFamilia._Mante._NombreManteNet = "FAMILIAS";

                ewCampoTRel ewCampoTRelSubfamilia = base._AddCampoTRel("_Subfamilia", "Subfamilia", true, true, true, "Subfamilia", gridColumnsTypes.Texto, null, 0M, null, "");

                ewCampoTRelSubfamilia._Validar_Dato_BaseDatos = "Gestion";
                ewCampoTRelSubfamilia._Validar_Dato_Tabla = "Subfam";
                ewCampoTRelSubfamilia._Validar_Dato_Clave = "Codigo";
                ewCampoTRelSubfamilia._Validar_Dato_Campos = "Nombre";
                ewCampoTRelSubfamilia._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                ewCampoTRelSubfamilia._Validar_Asignar_Cargando = true;
                ewCampoTRelSubfamilia._Error_Validar_Dato = "El código de subfamilia indicado no existe.";

                ewCampoTRelSubfamilia._Browser = new btBrowser();

                ewCampoTRelSubfamilia._Browser._Campos = "Codigo,Nombre";
                ewCampoTRelSubfamilia._Browser._Campo_Predet = "Nombre";
                ewCampoTRelSubfamilia._Browser._Clave = "Codigo";
                ewCampoTRelSubfamilia._Browser._DataBase = "Gestion";
                ewCampoTRelSubfamilia._Browser._Tabla = "Subfam";
                ewCampoTRelSubfamilia._Browser._Titulo = "Listado de subfamilias";
                ewCampoTRelSubfamilia._Browser._Titulos_Campos = "Código,Nombre";
                ewCampoTRelSubfamilia._Browser.NombreMantenimiento = "SUBFAMI";

                ewCampoTRelSubfamilia._Mante = new btMante();
                ewCampoTRelSubfamilia._Mante._NombreManteNet = "SUBFAMI";

                // _Definicion is neither updatable nor editable, so it is only shown and is not
                // written to Descuen; it is filled by the validations above and by the Descuento
                // setters.
                ewCampoTRel ewCampoTRelNombre = base._AddCampoTRel("_Definicion", "", !config_web_e_importar_wl_torbetro, false, false, "Definición", gridColumnsTypes.Texto, null, 0M, null,"");

                ewMascara ewMascaraMaximaPvp = new ewMascara();
                ewMascara ewDecimalesMaximos = new ewMascara();

                // Fills two masks through out parameters; the first formats the PVP column on the
                // next line.
                Divisa._obtenerMascarasMaximas(out ewMascaraMaximaPvp, out ewDecimalesMaximos, ""); 

                base._AddCampoTRel("_Pvp", "Pvp", !config_web_e_importar_wl_torbetro, true, !config_web_e_importar_wl_torbetro, "PVP", gridColumnsTypes.Número, ewMascaraMaximaPvp, 0M, null,"");

                // Each currency row becomes one combo entry "codigo|nombre"; for example a row
                // with codigo "A1" and nombre "B" gives "A1|B".
                DataTable dtMonedas = Divisa._Monedas();
                List<object> listadoTiposMonedas = new List<object>();

                foreach (DataRow row in dtMonedas.Rows)
                {
                    listadoTiposMonedas.Add(row["codigo"].ToString() + "|" + row["nombre"].ToString());
                }
                // The table is disposed once the list holds the plain strings built from it.
                FUNCTIONS._DisposeDatatable(dtMonedas);

                // The currency column uses the overload that also takes an autosize mode and the
                // combo item list, and the new column is passed with this grid to
                // ConfigurarColumnaTRelDivisa.
                FUNCTIONS.ConfigurarColumnaTRelDivisa(base._AddCampoTRel("_Moneda","Moneda", DataGridViewAutoSizeColumnMode.DisplayedCells, true, true, true,"Divisa", gridColumnsTypes.Combo, null, listadoTiposMonedas,""),this);
                // Both discount percentages use the global wc_tpc mask, and the unit limits below
                // use wc_unidades.
                base._AddCampoTRel("_Dto1", "Dto1", true, true, true, "% Dto. 1", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_tpc).ToString()), 0M, null,"");
                base._AddCampoTRel("_Dto2", "Dto2", true, true, true, "% Dto. 2", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_tpc).ToString()), 0M, null,"");
                base._AddCampoTRel("_Unimin", "Uni_min",  ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Uni. Min.", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades).ToString()), 0M, null,"");
                base._AddCampoTRel("_Unimax", "Uni_max", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Uni. Max.", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades).ToString()), 0M, null,"");
                // The start and end dates are plain date cells, seeded by the new-row handler.
                base._AddCampoTRel("_Fecha_ini", "Fecha_In", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha inicial", gridColumnsTypes.Fecha, null, 0M, null,"");
                base._AddCampoTRel("_Fecha_fin", "Fecha_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha final", gridColumnsTypes.Fecha, null, 0M, null,"");
                // The hidden line number is saved with each row and matches the Clave part marked
                // as the line field.
                base._AddCampoTRel("_Linia", "Linia", false, true, false, "", gridColumnsTypes.Texto, null, 0M, null,"");
                // Each of the nine optional columns below is added only when Descuen really has
                // it, so the same code runs on tables with or without them; all are hidden,
                // updatable and not editable.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
                    base._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp"))
                    base._AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
                    base._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar"))
                    base._AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                    base._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                    base._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                    base._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal")) base._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_id"))
                    base._AddCampoTRel("_Guid_Id", "Guid_id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0M, null,"");

                return;
            }
            /// <summary>
            /// Runs the base grid setup first and only then subscribes the new-row handler to
            /// _ManteGrid.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                this._ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Descuen_ManteGrid__DataSource_Row_New_Event);
            }

            /// <summary>
            /// Seeds every new grid row; the order matters, because _Articulo is set before _Talla
            /// and _Color, and those two setters read it.
            /// </summary>
            private void Descuen_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // The lengths are read again for every new row, so a change to the global length
                // settings affects the next row created.
                Int32 config_web_l_marcas = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_marcas));
                Int32 config_web_l_familias = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_familias));
                Int32 config_web_l_subfamilia = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_subfamilia));
                Int32 config_web_l_articulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo));
                Int32 config_web_l_talla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla));
                Int32 config_web_l_color = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color));

                // A new discount starts and ends on today's date until the user edits it.
                base._CurrentItem._Fecha_ini = DateTime.Today;
                base._CurrentItem._Fecha_fin = DateTime.Today;
                // Codes are filled with spaces to their full length; a length of 6 gives six
                // spaces. These go through the setters, so checks there may run on the blank
                // values.
                base._CurrentItem._Articulo = new string(' ', config_web_l_articulo);
                base._CurrentItem._Marca = new string(' ', config_web_l_marcas);
                base._CurrentItem._Familia = new string(' ', config_web_l_familias);
                base._CurrentItem._Subfamilia = new string(' ', config_web_l_subfamilia);
                // With _Articulo holding only spaces, the _Talla and _Color setters return at
                // their first check, so these two lines leave size and colour unchanged.
                base._CurrentItem._Talla = new string(' ', config_web_l_talla);
                base._CurrentItem._Color = new string(' ', config_web_l_color);
                // Numbers start at zero and the description is emptied; _Pvp also resets here,
                // whether or not the article setter already cleared it.
                base._CurrentItem._Dto1 = 0.0M;
                base._CurrentItem._Dto2 = 0.0M;
                base._CurrentItem._Unimin = 0.0M;
                base._CurrentItem._Unimax = 0.0M;
                base._CurrentItem._Definicion ="";
                base._CurrentItem._Pvp = 0.0M;

                // The main maintenance must be a Cliente, or the cast throws; its currency is used
                // only when it is not blank and _RECC is false.
                if (!String.IsNullOrWhiteSpace(((Cliente)this._ewMantePrincipal)._Moneda) && !((Cliente)this._ewMantePrincipal)._RECC)
                {
                    base._CurrentItem._Moneda = ((Cliente)this._ewMantePrincipal)._Moneda;
                }
                else
                {
                    // Example: a client with currency "X" and _RECC false gives "X"; a blank
                    // currency, or _RECC true, gives the global currency code instead.
                    base._CurrentItem._Moneda = EW_GLOBAL._Moneda._Codigo;
                }
            }

            /// <summary>
            /// Key of a discount row: the client code, used as the filter, plus the line number.
            /// </summary>
            public class Clave : IClaves
            {


                public ClaveTRel _Cliente { get; set; }

                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    this._Cliente = new ClaveTRel();
                    // Marking the client part as a filter ties the grid's rows to one client.
                    this._Cliente._EsFiltro = true;

                    this._Linia = new ClaveTRel();
                    this._Linia._EsCampoLinea = true;

                    this._Cliente._Valor = "";
                    this._Linia._Valor = 0;
                }

            }

            public partial class Descuento : ILinTRel
            {
                /// <summary>
                /// Backing fields for the numeric, date and line values; the setters below compare
                /// against them to detect real changes.
                /// </summary>
                private decimal _nPvp;
                private decimal _nDto1;
                private decimal _nDto2;
                private DateTime _dFecha_ini;
                private DateTime _dFecha_fin;
                private decimal _nUnimin;
                private decimal _nUnimax;

                private int _nLinia;
                private DateTime? _dImportar;
                private DateTime? _dExportar;

                private int _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;

                /// <summary>
                /// Owning Descuentos collection; setters use it for the loading flag, for column
                /// checks, for refreshing a column and for _Exportar_Null.
                /// </summary>
                private Descuentos loParent;

                public string _Cliente
                {
                    get { return this._cCliente; }
                    set
                    {
                        // Only a real change stores the code and calls _Exportar_Null; this setter
                        // does not check loParent for null first.
                        if (value != this._cCliente)
                        {
                            this._cCliente = value;
                            loParent._Exportar_Null();


                        }
                    }
                }

                /// <summary>
                /// Works in two steps: outside loading, a changed code is first checked through the
                /// parent; the value left after that check is then stored and the description
                /// rebuilt.
                /// </summary>
                public string _Articulo
                {
                    get { return this._cArticulo; }
                    set
                    {
                        if (loParent != null)
                        {
                            if (!this.loParent._bIsLoading)
                            {
                                if (value != this._cArticulo) //si el codigo es distinto, arrastramos los datos
                                {
                                    // A true result makes the setter drop the typed code, keep the
                                    // current one and refresh the column, so the store step below
                                    // sees no change.
                                    if (this.loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                                    {
                                        value = this._cArticulo;
                                        this.loParent._Refresh("_Articulo");
                                    }
                                }
                           }
                        }
                        if (this._cArticulo != value) //si el codigo es distinto anyadimos los datos
                        {
                            this._cArticulo = value;
                            this.loParent._Exportar_Null();

                            // Clearing the article zeroes the price through the backing field, so
                            // the _Pvp setter and its second _Exportar_Null call are bypassed.
                            if(String.IsNullOrWhiteSpace(_cArticulo))
                            {
                                this._nPvp = new decimal();
                            }

                            // While the parent is loading, the stored description is kept as
                            // loaded instead of being rebuilt.
                            if (loParent != null)
                            {
                                if (!this.loParent._bIsLoading)
                                {
                                    String cDefinicion = this._Obtener_Definicion_Registro_Descuen();
                                    this._Definicion = cDefinicion;
                                }
                            }
                        }
                    }
                }

                public string _Marca
                {
                    get { return this._cMarca; }
                    set
                    { 
                        
                        // Null becomes empty here so the Trim calls below work on value.
                        if(value == null)
                        {
                            value = string.Empty;
                        }

                        if (loParent != null)
                        {
                            if (!this.loParent._bIsLoading)
                            {
                                if (value != this._cMarca) //si el codigo es distinto, arrastramos los datos
                                {
                                    if(!String.IsNullOrWhiteSpace(value))
                                    {
                                        // Typed codes are trimmed and padded on the left with
                                        // zeros to the wn_marcas length; with length 4, " 12 "
                                        // becomes "0012". PadLeft never shortens a longer code,
                                        // and while loading the value is stored as given.
                                        value = value.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_marcas)), '0');
                                    }

                                    // The check runs on the padded code, and a true result keeps
                                    // the current brand.
                                    if (this.loParent.CamposTRel_Validar_Valor("_Marca", value, this))
                                    {
                                        value = this._cMarca;
                                        this.loParent._Refresh("_Marca");
                                    }
                                }
                            }
                        }

                        // The comparison ignores surrounding blanks, so "AB" and "AB  " count as
                        // equal and nothing is stored or rebuilt.
                        if (this._cMarca.Trim() != value.Trim()) //si el codigo es distinto anyadimos los datos
                        {
                            this._cMarca = value;
                            if (loParent != null)
                            {
                                // Unlike _Articulo, the description rebuild and the _Exportar_Null
                                // call both happen only outside loading.
                                if (!this.loParent._bIsLoading)
                                {
                                    String cDefinicion = this._Obtener_Definicion_Registro_Descuen();
                                    this._Definicion = cDefinicion;
                                    this.loParent._Exportar_Null();
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Same steps as _Marca, padding with zeros to the wn_familias length and checking
                /// through the _Familia column.
                /// </summary>
                public string _Familia
                {
                    get { return this._cFamilia; }
                    set
                    {
                        if (value == null)
                        {
                            value = string.Empty;
                        }

                        if (loParent != null)
                        {
                            if (!this.loParent._bIsLoading)
                            {
                                if (value != this._cFamilia) //si el codigo es distinto, arrastramos los datos
                                {
                                    if (!String.IsNullOrWhiteSpace(value))
                                    {
                                        // With a length of 3, "7" becomes "007" before the check.
                                        value = value.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_familias)), '0');
                                    }

                                    if (this.loParent.CamposTRel_Validar_Valor("_Familia", value, this))
                                    {
                                        value = this._cFamilia;
                                        this.loParent._Refresh("_Familia");
                                    }
                                }
                            }
                        }
                        // Surrounding blanks are ignored here too, so only a different trimmed
                        // code is stored.
                        if (this._cFamilia.Trim() != value.Trim()) //si el codigo es distinto anyadimos los datos
                        {
                            this._cFamilia = value;

                            if (loParent != null)
                            {
                                if (!this.loParent._bIsLoading)
                                {
                                    String cDefinicion = this._Obtener_Definicion_Registro_Descuen();
                                    this._Definicion = cDefinicion;
                                    this.loParent._Exportar_Null();
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Same steps as _Marca, using the wn_subfamilia length and the _Subfamilia column.
                /// </summary>
                public string _Subfamilia
                {
                    get { return this._cSubfamilia; }
                    set
                    {
                        if (value == null)
                        {
                            value = string.Empty;
                        }

                        if (loParent != null)
                        {
                            if (!this.loParent._bIsLoading)
                            {
                                if (value != this._cSubfamilia) //si el codigo es distinto, arrastramos los datos
                                {
                                    if (!String.IsNullOrWhiteSpace(value))
                                    {
                                        value = value.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_subfamilia)), '0');
                                    }

                                    if (this.loParent.CamposTRel_Validar_Valor("_Subfamilia", value, this))
                                    {
                                        value = this._cSubfamilia;
                                        this.loParent._Refresh("_Subfamilia");
                                    }
                                }
                            }
                        }
                        // A stored change outside loading rebuilds _Definicion from all the
                        // current codes and calls _Exportar_Null.
                        if (this._cSubfamilia.Trim() != value.Trim()) //si el codigo es distinto anyadimos los datos
                        {
                            this._cSubfamilia = value;
                           
                            if (loParent != null)
                            {
                                if (!this.loParent._bIsLoading)
                                {
                                    String cDefinicion = this._Obtener_Definicion_Registro_Descuen();
                                    this._Definicion = cDefinicion;
                                    this.loParent._Exportar_Null();
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Stores the text without calling _Exportar_Null; the column is not updatable, so
                /// this text is not saved to Descuen.
                /// </summary>
                public string _Definicion
                {
                    get { return this._cDefinicion; }
                    set
                    {
                        if (value != this._cDefinicion)
                        {
                            this._cDefinicion = value;
                        }
                    }
                }

                /// <summary>
                /// Unlike the brand setters, the checks here run even while the parent is loading,
                /// and there is no null-to-empty step.
                /// </summary>
                public string _Talla
                {
                    get { return this._cTalla; }
                    set
                    {
                        // A size needs an article: with a blank article every assignment is
                        // ignored, even clearing the size.
                        if (string.IsNullOrWhiteSpace(this._Articulo))
                        {
                            return;
                        }

                        if (value != this._cTalla)
                        {
                            if (this.loParent != null)
                            {
                                // First the code must pass the column check against
                                // Comunes.Tallas; a true result keeps the current size and
                                // refreshes the column.
                                if (this.loParent.CamposTRel_Validar_Valor("_Talla", value, this))
                                {
                                    value = this._cTalla;
                                    this.loParent._Refresh("_Talla");
                                }
                                else
                                {
                                    // A blank size skips the per-article check, so clearing the
                                    // size needs only the column check.
                                    if (!String.IsNullOrWhiteSpace(this._Articulo) && !String.IsNullOrWhiteSpace(value))
                                    {
                                        // Looks up the article and size pair in art_tall in the
                                        // comunes database; an empty result warns the user and
                                        // keeps the previous size.
                                        if (String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("art_tall", "articulo=" + DB.SQLString(this._Articulo) + " and talla", value, "articulo", "comunes"))))
                                        {
                                            FUNCTIONS._MessageBox("Este código de talla no es válido para el artículo declarado.", "Mantenimiento clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            value = this._cTalla;
                                        }

                                    }
                                }
                            }
                        }
                        // Stores only a real change and then calls _Exportar_Null.
                        if (this._cTalla != value) //si el codigo es distinto anyadimos los datos
                        {
                            this._cTalla = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Mirrors _Talla, checking Comunes.Colores first and then the article and colour
                /// pair in art_colo.
                /// </summary>
                public string _Color
                {
                    get { return this._cColor; }
                    set
                    {
                        // With a blank article every colour assignment is ignored.
                        if (string.IsNullOrWhiteSpace(this._Articulo))
                        {
                            return;
                        }

                        if (value != this._cColor)
                        {
                            if (this.loParent != null)
                            {
                                if (this.loParent.CamposTRel_Validar_Valor("_Color", value, this))
                                {
                                    value = this._cColor;
                                    this.loParent._Refresh("_Color");
                                }
                                else
                                {
                                    if (!String.IsNullOrWhiteSpace(this._Articulo) && !String.IsNullOrWhiteSpace(value))
                                    {
                                        // An empty result from art_colo means the colour is not
                                        // offered for this article, so the user is warned and the
                                        // old colour kept.
                                        if(String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("art_colo", "articulo=" + DB.SQLString(this._Articulo) + " and color", value, "articulo", "comunes"))))
                                        {
                                            FUNCTIONS._MessageBox("Este código de color no es válido para el artículo declarado.", "Mantenimiento clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            value = this._cColor;
                                        }
                                    }
                                }
                            }
                        }

                        // A colour that survives both checks and differs from the stored one is
                        // saved, followed by the _Exportar_Null call.
                        if (this._cColor != value) //si el codigo es distinto anyadimos los datos
                        {
                            this._cColor = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// The price has no validation; any change is stored and reported through
                /// _Exportar_Null.
                /// </summary>
                public decimal _Pvp
                {
                    get { return this._nPvp; }
                    set
                    {
                        if (value != this._nPvp)
                        {
                            this._nPvp = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }
            }
        }
    }
}
