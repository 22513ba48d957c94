/*
 * Defines the EAN lines of an article, stored in the Lotes Barean table, on the same ewManteTRel
 * grid base as the article's other detail lists. Both constructors build the column structure, and
 * the one taking a code also sets the article key. Each EAN row keeps its values in private
 * fields. It asks its parent EAN128 to validate the article and EAN codes before accepting them,
 * and calls _Exportar_Null on the parent when a tracked value changes. Validar_EAN14 computes the
 * check digit that completes a code of at least thirteen characters.
 */
using System;
using brinoria.ewbase;
using brinoria.db; 
using brinoria.interficies;
using brinoria.global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
    //-------------------------------------------------------
    public partial class Articulo
    {
        //-------------------------------------------------------
        public class EAN128 : ewManteTRel<EAN128.EAN,EAN128.Clave>
        {
            public EAN128()
            {
                this.CrearEstructura();
            }
            public EAN128(String tcCodigoArticulo)
            {
                this.CrearEstructura();
                // Only the article part of the key is set here; the EAN and line parts keep the
                // empty string and zero given in Clave.
                this._Claves._Articulo._Valor = tcCodigoArticulo;
            }
           

            //Crea la estructura del objeto
            private void CrearEstructura()
            {
                // The database and table must be set before the SQLExisteCampo probes further
                // down, which read them.
                this._DataBase = "Lotes";
                this._Tabla = "Barean";
                this._Condicion = "";

                // The article column is looked up in Gestion Articulo by Codigo, and the Nombre
                // found is assigned to _Nombre; duplicates are allowed because every EAN row of an
                // article repeats its code.
                brinoria.ewbase.ewCampoTRel loArti = this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Artículo");
                loArti._PermiteDuplicados = true;
                loArti._Validar_Dato_BaseDatos = "Gestion";
                loArti._Validar_Dato_Tabla = "Articulo";
                loArti._Validar_Dato_Clave = "Codigo";
                loArti._Validar_Dato_Campos = "Nombre";
                loArti._Validar_Asignar_Cargando = true;
                loArti._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                // EAN codes may not repeat in the list, and _Error_Duplicados is the text used
                // when a repeated code is refused.
                brinoria.ewbase.ewCampoTRel loEan = this._AddCampoTRel("_Ean", "Ean", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "EAN");
                loEan._PermiteDuplicados = false;
                loEan._Error_Duplicados = "Este código EAN ya está asignado al artículo." + System.Environment.NewLine + "No se permiten valores duplicados en el código EAN.";
                this._AddCampoTRel("_Nombre", "Nombre", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Definición");
                // Units and decimals are editable numeric columns, with units formatted by the
                // global unit mask.
                this._AddCampoTRel("_Unidades", "Unidades", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Unid. Logística", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()));
                this._AddCampoTRel("_Decimales", "Decimales", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Decimales", gridColumnsTypes.Número, new ewMascara("9"));
                // With wl_peso on, the net column is hidden but still editable and updatable; with
                // it off the net column shows in the grid, and both cases use the weight mask.
                if (System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso")) == true)
                {
                    this._AddCampoTRel("_Neto", "Neto", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Neto", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso).ToString()));
                }
                else
                {
                    this._AddCampoTRel("_Neto", "Neto", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Neto", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso).ToString()));
                }
                // Parcial and Linia are hidden bookkeeping columns; Linia is the line part of the
                // key defined in Clave.
                this._AddCampoTRel("_Parcial", "Parcial", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Parcial");
                this._AddCampoTRel("_Linia", "Linia", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Linia");

                //----------------------------------------------
                //_Campos adicionales
                //----------------------------------------------
                if (brinoria.db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                {
                    // Optional columns are registered only when the table has them, so the
                    // matching EAN properties otherwise keep their defaults.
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
                //----------------------------------------------
            }//fin función
            //-------------------------------------------------------
            //-------------------------------------------------------
            //-------------------------------------------------------
            public class Clave:IClaves
            {
                public ClaveTRel _Articulo { get; set; }
                public ClaveTRel _Ean { get; set; }
                public ClaveTRel _Linia { get; set; }
                //---------------------------------------------------                
                public Clave()
                {
                    this._Articulo = new ClaveTRel();
                    this._Articulo._EsFiltro = true;
                    this._Ean = new ClaveTRel();
                    this._Ean._EsFiltro = false;
                    this._Linia = new ClaveTRel();
                    // Linia is marked as the line field but as neither key nor filter, and it
                    // starts at the integer zero while the other parts start as empty strings.
                    this._Linia._EsCampoLinea = true;
                    this._Linia._EsFiltro = false;
                    this._Linia._EsClave = false;
                    this._Articulo._Valor = "";
                    this._Ean._Valor = "";
                    this._Linia._Valor = 0;
                }
            }//fin clase clave
            //-------------------------------------------------------
            //-------------------------------------------------------
            //-------------------------------------------------------
            public class EAN : ILinTRel
            {
                #region Propiedades
                private String _cArticulo = "";
                public String _Articulo
                {
                    get { return this._cArticulo; }
                    set 
                    {
                        // Validation runs only when the code changes, and a true result from
                        // CamposTRel_Validar_Valor puts the old code back. Unlike the Barra
                        // setters, _Exportar_Null is still called in that case, because the change
                        // test was made on the incoming value before it was replaced.
                        if (this._cArticulo != value )
                        {
                            // comprueba que se puede añadir el dato al _CampoTRel
                            if (this.loParent != null && this.loParent.CamposTRel_Validar_Valor("_Articulo", value, this) == true)
                            {
                                value = this._cArticulo;
                            }

                            this._cArticulo = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }
                private String _cEan = "";
                public String _Ean
                {
                    get { return this._cEan; }
                    set { 
                        // Same pattern as _Articulo: a refused EAN is replaced by the old one, and
                        // the column is registered with _PermiteDuplicados false.
                        if (this._cEan != value )
                        {
                            // comprueba que se puede añadir el dato al _CampoTRel
                            if (this.loParent != null && this.loParent.CamposTRel_Validar_Valor("_Ean", value, this) == true)
                            {
                                value = this._cEan;
                            }

                            this._cEan = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private String _cNombre = "";
                public String _Nombre
                {
                    get { return this._cNombre; }
                    // _Nombre is filled by the article lookup and does not notify the parent;
                    // neither do _Linia or the additional fields below.
                    set { this._cNombre = value; }
                }

                private decimal _cUnidades = 0;
                public decimal _Unidades
                {
                    get { return this._cUnidades; }
                    set { if (this._cUnidades != value)
                        {
                            this._cUnidades = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private int _nDecimales = 0;
                public int _Decimales
                {
                    get { return this._nDecimales; }
                    set { if (this._nDecimales != value)
                        {
                            this._nDecimales = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private decimal _cNeto = 0;
                public decimal _Neto
                {
                    get { return this._cNeto; }
                    set 
                    {
                        if (this._cNeto != value)
                        {
                            this._cNeto = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private int _nParcial = 0;
                public int _Parcial
                {
                    get { return this._nParcial; }
                    set
                    {
                        if (this._nParcial != value)
                        {
                            this._nParcial = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }

                private int _nLinia = 0;
                public int _Linia
                {
                    get { return this._nLinia; }
                    set { this._nLinia = value;
                    }
                }
                //----------------------------------------------
                //_Campos adicionales
                //----------------------------------------------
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
                EAN128 loParent;
                /// <summary>
                /// The setter casts to EAN128, so assigning any other non-null object throws
                /// InvalidCastException.
                /// </summary>
                public object _Parent { get { return this.loParent; } set { this.loParent = (EAN128)value; } }
                #endregion //fin propiedades
                //------------------------------------------------------
                public EAN()
                {

                }
                //------------------------------------------------------
                //------------------------------------------------------
                //------------------------------------------------------
                public bool Fila_Plena()
                {
                    // An EAN row counts as filled once its code is not the empty string.
                    return (this._Ean != "");
                }
                //------------------------------------------------------
                //------------------------------------------------------
                //------------------------------------------------------
                public string Validar_EAN14(string tcCadena)
                {
                    // Null, blank or shorter input is returned unchanged. Otherwise only the first
                    // 13 characters are kept and a computed check digit is appended, so a 14th
                    // character supplied by the caller is always replaced.
                    int lnNum = 0;
                    int lnDigito = 0;
                    int lnAux = 0;
                    //si tiene al menos 13 caracteres, autocalcula el 14o dígito
                    string lcEAN = tcCadena;
                    if (!String.IsNullOrWhiteSpace(tcCadena) && tcCadena.Length >= 13)
                    {
                        lcEAN = tcCadena.Substring(0, 13);
                        // Characters at the even one-based positions 2 to 12 count once, and the
                        // next loop adds the odd positions 1 to 13 times three.
                        // Char.GetNumericValue gives -1 for a non-digit, which the > 0 test drops,
                        // so a letter counts as zero.
                        for (int i = 12; i > 0; i -= 2)
                        {
                            lnDigito = (int)Char.GetNumericValue(Convert.ToChar(lcEAN.Substring(i - 1, 1)));
                            //solo acumula si es >0
                            if (lnDigito > 0)
                            {
                                lnNum += lnDigito;
                            }
                        }
                        for (int i = 13; i >= 1; i -= 2)
                        {
                            lnDigito = (int)Char.GetNumericValue(Convert.ToChar(lcEAN.Substring(i - 1, 1)));
                            //solo acumula si es >0
                            if (lnDigito > 0)
                            {
                                lnNum += lnDigito * 3;
                            }
                        }
                        // The check digit brings the weighted sum up to the next multiple of ten,
                        // with 10 mapped to 0. Example: for 1234567890123 the even positions give
                        // 2+4+6+8+0+2 = 22 and the odd ones (1+3+5+7+9+1+3) x 3 = 87. The total is
                        // 109, so the digit is 10 - 9 = 1 and the result is 12345678901231.
                        lnAux = 10 - (lnNum % 10);
                        if (lnAux == 10) lnAux = 0;
                        lcEAN += (Convert.ToString(lnAux)).Substring(0, 1);
                        if (lcEAN.Substring(lcEAN.Length - 1, 1) == "*")
                        {
                            lcEAN = lcEAN.Substring(0, 13) + "0";
                        }
                    }//fin if
                    return lcEAN;
                }//fin función
            }//fin clase row
        }//fin clase EAN128
    }//fin clase principal
}
