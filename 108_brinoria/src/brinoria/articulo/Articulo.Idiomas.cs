/*
 * Keeps the per-language descriptions of an article in the Idi_art table of the Gestion database,
 * one row per language of the current company. Loading runs the base load and then
 * _RecalculaIdiomas. That method rebuilds the item list against the company's languages, which
 * _GetIdiomas reads once and caches on the instance. Each Idioma row validates its language code
 * through the parent and calls the parent's _Exportar_Null when its code or definition changes.
 * _ObtenerDefinicion reads a definition back by language code from the items held in memory.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using System.Collections.Generic;
using brinoria.botones;

namespace brinoria.articulo
{
    public partial class Articulo
    {
        public class Idiomas : ewManteTRel<Idiomas.Idioma, Idiomas.Clave>
        {
            #region Constructor
            public Idiomas()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Runs the base load first so that _RecalculaIdiomas works on the rows just read from
            /// Idi_art.
            /// </summary>
            public override void _Load()
            {
                base._Load();
                _RecalculaIdiomas();
            }

            /// <summary>
            /// Does nothing when no article key is set. Otherwise it copies the loaded rows aside,
            /// clears the list and refills it in the order of the company language table. An
            /// existing row for a language is reused with its name refreshed and its definition
            /// kept, and a missing one is created with an empty definition. Example: loaded ES and
            /// FR, company languages ES and EN. The result is ES with its old definition and a new
            /// EN, and FR is dropped.
            /// </summary>
            public void _RecalculaIdiomas()
            {
                String lcIdioma;
                DataTable loDTIdiomas = _GetIdiomas();
                List<Idioma> loDatos;
                Idioma oDatoLinea;
                String lcArticulo;

                lcArticulo = Convert.ToString(_Claves._Articulo._Valor);
                if (!String.IsNullOrEmpty(lcArticulo))
                {
                    loDatos = _Items.ToList();
                    this._Items.Clear();
                    //Recorremos los idiomas de la empresa: se descartan los que ya no existen y se añaden los nuevos
                    foreach (DataRow oRow in loDTIdiomas.Rows)
                    {
                        lcIdioma = Convert.ToString(oRow["CODIGO"]);
                        // Only the first loaded row with this code is reused; further rows with
                        // the same code are not re-added.
                        oDatoLinea = loDatos.Where(loRowPrecios => loRowPrecios._Idioma == lcIdioma).FirstOrDefault();
                        if (oDatoLinea == null)
                        {
                            //Añadimos una línea de idioma a la nueva instancia
                            oDatoLinea = this._Items.AddNew();
                            // New rows get the article code so they belong to the current article;
                            // their definition starts empty.
                            oDatoLinea._Nombre = Convert.ToString(oRow["NOMBRE"]);
                            oDatoLinea._Idioma = lcIdioma;
                            oDatoLinea._Articulo = lcArticulo;
                        }
                        else
                        {
                            oDatoLinea._Nombre = Convert.ToString(oRow["NOMBRE"]);
                            this._Items.Add(oDatoLinea);
                        }
                    }
                }
            }

            /// <summary>
            /// Cache for _GetIdiomas. Nothing here clears it, so languages added to the company
            /// after the first call are not seen by this instance.
            /// </summary>
            DataTable _oDtIdiomas;
            /// <summary>
            /// Reads every IDIOMA row of the current company (wc_empresa) on first use and returns
            /// the same DataTable afterwards.
            /// </summary>
            private DataTable _GetIdiomas()
            {
                if (_oDtIdiomas == null)
                {
                    _oDtIdiomas = new DataTable();
                    DB.SQLExec(String.Format("SELECT * FROM {0} WHERE EMPRESA = {1} ",
                        DB.SQLDatabase("GESTION", "IDIOMA"), DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))), ref _oDtIdiomas);                   
                }
                return _oDtIdiomas;
            }

            /// <summary>
            /// Builds the structure before setting the article key, which _RecalculaIdiomas needs
            /// to be non-empty.
            /// </summary>
            public Idiomas(string tcCodigoArticulo)
            {
                CrearEstructura();
                this._Claves._Articulo._Valor = tcCodigoArticulo;
            }

            /// <summary>
            /// Maps the Idi_art columns. The language column is hidden and not editable, so rows
            /// come from _RecalculaIdiomas rather than from user entry. Among these columns,
            /// _Definicion is the only one the user can type into.
            /// </summary>
            private void CrearEstructura()
            {
                this._DataBase = "Gestion";
                this._Tabla = "Idi_art";
                this._Condicion = "";
                //CAMPOS TIPO REL
                this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                ewCampoTRel oCampoTRel = this._AddCampoTRel("_Idioma", "Idioma", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Idioma");
                // Duplicates are allowed here. The validation checks the code against
                // Idioma.Codigo and copies Nombre into _Nombre, also while loading.
                oCampoTRel._PermiteDuplicados = true;
                oCampoTRel._Validar_Dato_BaseDatos = "Gestion";
                oCampoTRel._Validar_Dato_Tabla = "Idioma";
                oCampoTRel._Validar_Dato_Clave = "Codigo";
                oCampoTRel._Validar_Dato_Campos = "Nombre";
                oCampoTRel._Validar_Asignar_Cargando = true;
                oCampoTRel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");
                this._AddCampoTRel("_Definicion", "Definicion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Definición");
                this._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                // Optional columns are registered only if Idi_art has them.
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                    this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
                    this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
                    this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
                    this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            }

            /// <summary>
            /// Returns the definition of the first row whose language equals tcIdioma, using an
            /// ordinal, case-sensitive comparison. It returns an empty string when tcIdioma is null
            /// or blank or matches no row. It reads only the items in memory, so it reflects edits
            /// that are not yet saved.
            /// </summary>
            public string _ObtenerDefinicion(string tcIdioma)
            {

                var valor = "";
                if (!String.IsNullOrWhiteSpace(tcIdioma))
                {
                    var lista = _Items.Where(loIdioma => loIdioma._Idioma == tcIdioma).Select(loEle => loEle._Definicion).ToList();
                    if (lista != null && lista.Count > 0)
                    {
                        valor = lista.First().ToString();
                    }
                }
                return valor;
            }
            #endregion

            /// <summary>
            /// Sobreescritura de la clase matriz contenedora
            /// </summary>
            [Serializable()]
            public class Clave : brinoria.interficies.IClaves
            {
                #region Tipos Rel. con la Cabecera
                /// <summary>
                /// Se trata de la Id de la cabecera
                /// </summary>
                public ClaveTRel _Articulo { get; set; }
                #endregion

                #region Otras propiedades tipo Rel.
                public ClaveTRel _Idioma { get; set; }     
                #endregion

                #region Constructor
                /// <summary>
                /// Only the article is a filter, so one load brings in all language rows of that
                /// article.
                /// </summary>
                public Clave()
                {
                    this._Articulo = new ClaveTRel();
                    this._Articulo._EsFiltro = true;
                    this._Idioma = new ClaveTRel();
                    this._Idioma._EsFiltro = false;
                   _Articulo._Valor = "";
                   _Idioma._Valor = "";
                }
                #endregion
            }

            #region Propiedades fila
            /// <summary>
            /// Representa un elemento (fila) del Gestor que se trate
            /// </summary>
            public class Idioma : ILinTRel
            {
                #region Constructor
                public Idioma()
                {
                   
                }
                #endregion
                private string _cArticulo = "";
                public string _Articulo
                {
                    get { return this._cArticulo; }
                    set
                    {
                        this._cArticulo = value;
                    }
                }

                private string _cIdioma = "";
                public string _Idioma
                {
                    get { return this._cIdioma; }
                    set
                    {
                        if (this._cIdioma != value)
                        {
                            // With a parent, a true result from CamposTRel_Validar_Valor keeps the
                            // old code; without a parent the value is stored unvalidated.
                            if (this.loParent != null && this.loParent.CamposTRel_Validar_Valor("_Idioma", value, this))
                            {
                                value = this._cIdioma;
                            }
                            this._cIdioma = value;
                            // _Exportar_Null runs whenever a different code was offered, even when
                            // validation kept the old one.
                            if (loParent != null)
                            {
                                this.loParent._Exportar_Null();  // para marcar el estado de exportado si es que está relacionado con un campo de exportación
                            }

                        }
                    }
                }

                private string _cNombre = "";
                public string _Nombre
                {
                    get { return this._cNombre; }
                    set
                    {
                        this._cNombre = value;
                    }
                }

                private string _cDefinicion = "";
                public string _Definicion
                {
                    get { return this._cDefinicion; }
                    set
                    {
                        // Only a real change reaches _Exportar_Null, so assigning the same text
                        // again leaves the export state alone.
                        if (this._cDefinicion != value)
                        {
                            this._cDefinicion = value;
                            if (loParent != null)
                            {
                                this.loParent._Exportar_Null();  // para marcar el estado de exportado si es que está relacionado con un campo de exportación
                            }
                        }
                    }
                }


                private string _cGuid = "";
                public string _Guid
                {
                    get { return this._cGuid; }
                    set
                    {
                        this._cGuid = value;
                    }
                }

                private DateTime? _dImportar;
                public DateTime? _Importar
                {
                    get { return this._dImportar; }
                    set
                    {
                        this._dImportar = value;
                    }
                }

                private int _nCom_estado;
                public int _Com_estado
                {
                    get { return this._nCom_estado; }
                    set
                    {
                        this._nCom_estado = value;
                    }
                }

                private DateTime _dCom_fecha = DateTime.Today;
                public DateTime _Com_fecha
                {
                    get { return this._dCom_fecha; }
                    set
                    {
                        this._dCom_fecha = value;
                    }
                }

                private DateTime _dCom_ini;
                public DateTime _Com_ini
                {
                    get { return this._dCom_ini; }
                    set
                    {
                        this._dCom_ini = value;
                    }
                }

                private string _cSucursal = "";
                public string _Sucursal
                {
                    get { return this._cSucursal; }
                    set
                    {
                        this._cSucursal = value;
                    }
                }

                /// <summary>
                /// Set through _Parent; the cast throws InvalidCastException for an object that is
                /// not an Idiomas.
                /// </summary>
                private Idiomas loParent;
                public object _Parent
                {
                    get { return this.loParent; }
                    set
                    {
                        this.loParent = (Idiomas)value;
                    }
                }

                public bool Fila_Plena()
                {
                    // The check does not trim, so a code made only of spaces still makes the row
                    // count as filled.
                    return this._Idioma != "";
                }


            }
            #endregion
        }

    }
}
