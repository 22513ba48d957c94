/*
 * Defines the barcode lines of an article as a grid-backed detail list built on ewManteTRel.
 * CrearEstructura registers the columns of the Gestion Barras table. Size and colour become
 * editable, validated columns or hidden ones depending on global settings, and the optional
 * columns are added only when the table has them. Each Barra row keeps its values in private
 * fields and calls back into its parent Barras from its setters. Those setters check a new barcode
 * against the grid and the database, and a new size or colour against the owning Articulo's sizes
 * and colours and against the other rows. A refused value is replaced by the stored one, so the
 * field keeps its old content after the error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
    //-------------------------------------------------------
    public partial class Articulo
    {
        public partial class Barras: ewManteTRel<Barras.Barra, Barras.Clave>
        { 
            //-------------------------------------------------------
            private void CrearEstructura()
            {
                // _DataBase and _Tabla must be set before the SQLExisteCampo probes at the end of
                // this method, which read them to look for optional columns.
                _DataBase = "Gestion";
                _Tabla    = "Barras";
                _Condicion = "";

                // Barcode, size, colour and units are read-only in the grid unless the wl_torbetro
                // setting is on. The hidden key and bookkeeping columns stay non-editable either
                // way.
                ewCampoTRel.Editable le = ewCampoTRel.Editable.No;
                // The variable goes through Convert.ToBoolean, so a null value reads as false and
                // the columns stay read-only, while a value Convert cannot turn into a boolean
                // throws.
                if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")) == true)
                {
                    le = ewCampoTRel.Editable.Si;
                }

                // The article column is hidden and not editable but still marked Updatable, so
                // every barcode row carries its article code.
                this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                // Duplicates are disallowed for this column; the _Barras setter also asks the
                // parent through CamposTRel_Validar_Valor and then runs its own query over the
                // whole table.
                this._AddCampoTRel("_Barras", "Barras", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, le, "Barras")._PermiteDuplicados = false;
                // With wl_color on, size and colour become visible columns whose codes are looked
                // up in the Comunes Tallas and Colores tables, with browse and maintenance buttons
                // attached; duplicates are allowed because several barcodes may share one size or
                // colour.
                if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_color")) == true)
                {
                    ewCampoTRel campoTalla = this._AddCampoTRel("_TallaErp", "TallaErp", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, le, "Talla");
                    campoTalla._PermiteDuplicados = true;
                    campoTalla._Validar_Dato_BaseDatos = "Comunes";
                    campoTalla._Validar_Dato_Tabla = "Tallas";
                    campoTalla._Validar_Dato_Clave = "Codigo";
                    campoTalla._Validar_Dato_Campos = "Nombre";
                    campoTalla._Validar_Asignar_Cargando = true;
                    campoTalla._Error_Validar_Dato = "El código de talla relacionado en el artículo no existe en el mantenimiento de tallas";
                    campoTalla._Browser = new botones.btBrowTalla();
                    campoTalla._Mante = new botones.btManteTallas();
                   
                    ewCampoTRel campoColor = this._AddCampoTRel("_ColorErp", "ColorErp", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, le, "Color");
                    campoColor._PermiteDuplicados = true;
                    campoColor._Validar_Dato_BaseDatos = "Comunes";
                    campoColor._Validar_Dato_Tabla = "Colores";
                    campoColor._Validar_Dato_Clave = "Codigo";
                    campoColor._Validar_Dato_Campos = "Nombre";
                    campoColor._Validar_Asignar_Cargando = true;
                    campoColor._Error_Validar_Dato = "El código de color relacionado en el artículo no existe en el mantenimiento de colores";
                    campoColor._Browser = new botones.btBrowColor();
                    campoColor._Mante = new botones.btManteColores();
                }
                else
                {
                    // With wl_color off the same columns are still registered, hidden and
                    // read-only but Updatable, so their stored values are loaded and written back
                    // rather than dropped.
                    this._AddCampoTRel("_TallaErp", "TallaErp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Talla");
                    this._AddCampoTRel("_ColorErp", "ColorErp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Color");
                }
                // Units take their caption from _cDesUnidades and are formatted with the global
                // unit mask.
                this._AddCampoTRel("_Unidades", "Unidades", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, le, this._cDesUnidades, gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()));
                this._AddCampoTRel("_AgrupErp", "AgrupErp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                this._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                // Each optional column is registered only if SQLExisteCampo finds it in the table,
                // so the same structure runs on databases with or without it; the matching Barra
                // properties then just keep their defaults.
                if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                {
                    this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
                {
                    this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
                {
                    this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
                if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
                {
                	this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
            }
            //-------------------------------------------------------
            private bool _ValidaTallasColoresUnico(string tcColor, string tcTalla, string tcBarras)
            {
                // Returns true, meaning no clash, unless both colour and size are non-blank; then
                // it is true only when no row in _Items has the same trimmed size, colour and
                // barcode. Example: with a row M / RED / 8410001 already listed, calling with RED,
                // M and 8410001 counts one match and returns false, while any other barcode
                // returns true.
                Boolean llret = true;

                if (!(string.IsNullOrWhiteSpace(tcColor)) && !(string.IsNullOrWhiteSpace(tcTalla)))
                {
                    return ((from loTallasColores in this._Items
                             where loTallasColores._TallaErp.Trim() == tcTalla.Trim() 
                             && loTallasColores._ColorErp.Trim() == tcColor.Trim()
                             && loTallasColores._Barras.Trim() == tcBarras.Trim()
                             select loTallasColores).Count() == 0);
                }

                return llret;
            }
            //-------------------------------------------------------
            private bool _ValidaColor(string tcColor)
            {
                // Accepts a blank colour, a parent that isn't an Articulo, or an article without
                // sizes and colours. Otherwise the trimmed code must equal the _Color of some row
                // in the article's _ArticuloColores, compared without trimming that row value.
                // tcColor must not be null because Trim is called on it first; the _ColorErp
                // setter only calls this with non-blank values.
                Boolean llret = true;

                if (string.IsNullOrEmpty(tcColor.Trim()) == false)
                {
                    if ((_ewMantePrincipal is Articulo))
                    {
                        Articulo loArticulo = (Articulo)this._ewMantePrincipal;
                        
                        if (loArticulo._Con_TallasyColores)
                        {
                            return ((from loArticuloColores in loArticulo._ArticuloColores._Items
                                     where loArticuloColores._Color == tcColor.Trim()
                                     select loArticuloColores).Count() > 0);
                        }
                    }
                }

                return llret;
            }
            //-------------------------------------------------------
            private bool _ValidaTalla(string tcTalla)
            {
                // Same rule as _ValidaColor, checked against the _Talla of the article's
                // _ArticuloTallas rows.
                Boolean llret = true;

                if (string.IsNullOrEmpty(tcTalla.Trim()) == false)
                {
                    if ((_ewMantePrincipal is Articulo))
                    {
                        Articulo loArticulo = (Articulo)this._ewMantePrincipal;
                        
                        if (loArticulo._Con_TallasyColores)
                        {
                            return ((from loArticuloTallas in loArticulo._ArticuloTallas._Items
                                     where loArticuloTallas._Talla == tcTalla.Trim()
                                     select loArticuloTallas).Count() > 0);
                        }
                    }
                }

                return llret;
            }
            //----------------------------------------------------------
            private bool _Tiene_TallasyColores()
            {
                // An is test on a null parent is false, so a list without a main maintenance
                // reports no sizes and colours.
                if ((_ewMantePrincipal is Articulo))
                {
                    Articulo loArticulo = (Articulo)this._ewMantePrincipal;
                    return loArticulo._Con_TallasyColores;
                }
                return false;
            }
            //-------------------------------------------------------
            //-------------------------------------------------------
            //-------------------------------------------------------
            public class Clave:IClaves
            {
                public ClaveTRel _Articulo { get; set; }
                public ClaveTRel _Barras { get; set; }
                //---------------------------------------------------                
                public Clave()
                {
                    // The article part of the key is marked as a filter and the barcode part is
                    // not; both start as empty strings until a caller sets the article code.
                    this._Articulo = new ClaveTRel();
                    this._Articulo._EsFiltro = true;
                    this._Barras = new ClaveTRel();
                    this._Barras._EsFiltro = false;
                    this._Articulo._Valor = "";
                    this._Barras._Valor = "";
                }
            }
            //-------------------------------------------------------
            //-------------------------------------------------------
            //-------------------------------------------------------
            public class Barra : ILinTRel
            {
                #region propiedades
                private String _cArticulo = "";
                public String _Articulo
                {
                    get { return this._cArticulo; }
                    set { if (this._cArticulo != value)
                        {
                            // Every tracked setter in Barra stores and calls _Exportar_Null only
                            // when the value really changes, so reassigning the same value leaves
                            // the parent untouched; these setters expect loParent to be set.
                            this._cArticulo = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private String _cBarras = "";
                public String _Barras
                {
                    get
                    {
                        return this._cBarras;
                    }
                    set
                    {
                        // comprueba si el valor no está duplicado
                        if (this.loParent != null)
                        {
                            // A true result from CamposTRel_Validar_Valor means the value is
                            // refused, so the current barcode is put back and the comparison at
                            // the end finds nothing changed.
                            if (this.loParent.CamposTRel_Validar_Valor("_Barras", value, this) == true)
                            {
                                value = this._cBarras; 
                            }
                            else if (String.IsNullOrWhiteSpace(value) == false)
                            {
                                // The database lookup runs only for a non-blank value that differs
                                // from the current one once both are trimmed, and never while the
                                // parent is loading rows, when each loaded barcode would find its
                                // own record.
                                if (this._cBarras.Trim() != value.Trim() && this.loParent._bIsLoading == false)
                                {                                    
                                    Dictionary<string, Object> CamposWhere = new Dictionary<string, Object>();
                                    CamposWhere.Add("BARRAS", value);
                                    // The query matches the whole BARRAS table on the barcode with
                                    // no article filter, so a code already saved for any article,
                                    // this one included, is refused.
                                    brinoria.db._Vista loBarra = new db._Vista("GESTION", "BARRAS", CamposWhere);
                                    if (loBarra._Reccount > 0)
                                    {
                                        ((brinoria.objetos.UserControls.Mantegrid)this.loParent._Grid)._Show_Error_Message("Ha introducido un valor que ya está asignado a otro registro." + System.Environment.NewLine + "No se permiten valores duplicados en este campo.");
                                        value = this._cBarras;
                                    }
                                    
                                    CamposWhere.Clear();
                                    CamposWhere = null;
                                }
                            }
                        }
                        
                        // After a refusal value equals the stored barcode, so nothing is stored
                        // and the parent isn't notified; for example, typing 8410001 when it
                        // already exists in the table leaves _cBarras as it was.
                        if (this._cBarras != value)
                        {
                            this._cBarras = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private decimal _nUnidades = 0;
                public decimal _Unidades
                {
                    get { return this._nUnidades; }
                    set
                    {
                        if (this._nUnidades != value)
                        {
                            this._nUnidades = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }
                private String _cTallaErp = "";
                public String _TallaErp
                {
                    get
                    {
                        // A null field reads as an empty string, so callers such as
                        // _ValidaTallasColoresUnico can call Trim on it.
                        if (string.IsNullOrEmpty(_cTallaErp))
                        {
                            
                            return string.Empty;
                        }

                        return this._cTallaErp;
                    }
                    set
                    {
                        if (!string.IsNullOrWhiteSpace(value)) // si está seteado protege
                        {

                            // While the parent is loading, any non-blank size is taken as is. On
                            // an edit it must first belong to the article and then must not repeat
                            // another row's size with this row's current colour and barcode; a
                            // failure shows the message and keeps the old size.
                            if (this.loParent._bIsLoading == false)
                            {
                                if (this.loParent._ValidaTalla(value) == false)
                                {
                                    ((brinoria.objetos.UserControls.Mantegrid)this.loParent._Grid)._Show_Error_Message(
                                       string.Format("El artículo no tiene asignada la talla", System.Environment.NewLine));
                                    value = this._cTallaErp;
                                    
                                }
                                else if (this.loParent._ValidaTallasColoresUnico(this._ColorErp, value, this._Barras) == false)
                                {
                                    ((brinoria.objetos.UserControls.Mantegrid)this.loParent._Grid)._Show_Error_Message(
                                       string.Format("Ya existe un registro para esta talla y color", System.Environment.NewLine));
                                    value = this._cTallaErp;
                                }
                            }
                        }
                        else
                        {
                            // A null or blank size is normalised to an empty string and skips
                            // every check.
                            value = string.Empty;
                        }

                        if (this._cTallaErp != value)
                        {
                            this._cTallaErp = value;
                            this.loParent._Exportar_Null();
                        }

                    }
                }
                

                private String _cColorErp = "";
                public String _ColorErp
                {
                    get
                    {
                        if (string.IsNullOrEmpty(_cColorErp))
                        {
                            
                            return string.Empty;
                        }

                        return this._cColorErp;
                    }
                    set
                    {
                        // Unlike _TallaErp, a blank or null colour is not normalised: it skips the
                        // checks and is stored as given, and the getter turns only null into an
                        // empty string.
                        if ((!string.IsNullOrWhiteSpace(value)) && (this.loParent._bIsLoading == false)) // si está seteado protege
                        {
                            // The checks run in the same order as for sizes: membership in the
                            // article's colours first, then uniqueness against this row's current
                            // size and barcode.
                            if (this.loParent._ValidaColor(value) == false)
                            {
                                ((brinoria.objetos.UserControls.Mantegrid)this.loParent._Grid)._Show_Error_Message(
                                    string.Format("El artículo no tiene asignado el color", System.Environment.NewLine));
                                value = this._cColorErp;
                            }
                            else if (this.loParent._ValidaTallasColoresUnico(value, this._TallaErp, this._Barras) == false)
                            {
                                ((brinoria.objetos.UserControls.Mantegrid)this.loParent._Grid)._Show_Error_Message(
                                    string.Format("Ya existe un registro para esta talla y color", System.Environment.NewLine));
                                value = this._cColorErp;
                            }
                        }

                        if (this._cColorErp != value)
                        {
                            this._cColorErp = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private int _nAgrupErp = 0;
                public int _AgrupErp
                {
                    get { return this._nAgrupErp; }
                    set
                    {
                        if (this._nAgrupErp != value)
                        {
                            this._nAgrupErp = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private String _cGuid = "";
                public string _Guid
                {
                    get { return this._cGuid; }
                    // _Guid and the additional fields below store the value without a change check
                    // and without notifying the parent.
                    set { this._cGuid = value; }
                }

                //----------------------------------------------
                //_Campos adicionales
                //----------------------------------------------
                private DateTime? _dImportar;
                public DateTime? _Importar
                {
                    get { return this._dImportar; }
                    set { this._dImportar = value; }
                }
                private Int32 _nCom_estado = 0;
                public Int32 _Com_estado
                {
                    get { return this._nCom_estado; }
                    set { this._nCom_estado = value; }
                }
                /// <summary>
                /// _Com_fecha starts as today's date when the row is created, and _Com_ini as the
                /// default DateTime.
                /// </summary>
                private DateTime _dCom_fecha = DateTime.Today;
                public DateTime _Com_fecha
                {
                    get { return this._dCom_fecha; }
                    set { this._dCom_fecha = value; }
                }
                private DateTime _dCom_ini = new DateTime();
                public DateTime _Com_ini
                {
                    get { return this._dCom_ini; }
                    set { this._dCom_ini = value; }
                }
                private String _cSucursal = "";
                public String _Sucursal
				{
					get { return this._cSucursal; }
					set { this._cSucursal = value; }
				}
                //Implementación padre
                private Barras loParent;
                /// <summary>
                /// The setter casts to Barras, so assigning any other non-null object throws
                /// InvalidCastException.
                /// </summary>
                public object _Parent { get { return this.loParent; } set { this.loParent = (Barras)value; } }
                #endregion //fin propiedades
                //------------------------------------------------------
                public Barra()
                {

                }
                //------------------------------------------------------
                //------------------------------------------------------
                //------------------------------------------------------
                public bool Fila_Plena()
                {
                    // A row counts as filled once its barcode is not the empty string; a
                    // blank-only barcode still counts as filled.
                    return (this._Barras != "");
                }
            }//fin clase Row
        }//fin clase Barras
    }//fin clase principal
}//fin namespace
