/*
 * Holds the sales templates linked to one client as a grid-backed collection over table D_PLANTCLI
 * in database GESTION, filtered by the client key. Both constructors build the same field
 * structure; the one taking a client code stores it in the key first. Loading is skipped while
 * that key is empty, and saving writes nothing and returns true. Each row has three hidden lookup
 * fields, checked against c_plant by Codigo, that are set up to supply the template's Nombre,
 * Divisa and Tarifa to the row fields _Nombre, _Divisa and _Tarifa. Rows reach their collection
 * through _Parent, and their lookup setters validate only once it is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.cliente
{
    /// <summary>
    /// CLASE: PlantillasVenta
    /// </summary>	
    public class PlantillasVenta : ewManteTRel<PlantillasVenta.PlantillaVenta, PlantillasVenta.Clave>
    {

        /// <summary>
        /// Constructor de la clase PlantillasVenta
        /// </summary>
        public PlantillasVenta()
        {
            // With this constructor the client key keeps the empty value from Clave, so _Load does
            // nothing until a code is assigned to _Claves._Cliente._Valor.
            this.CrearEstructura();
        }

        /// <summary>
        /// Constructor de la clase PlantillasVenta
        /// </summary>
        /// <param name="tcCodigoCliente">Código del cliente</param>
        public PlantillasVenta(string tcCodigoCliente)
        {
            // The code goes into the filter key that _Load checks; a null or empty code leaves the
            // collection unloaded.
            this._Claves._Cliente._Valor = tcCodigoCliente;
            this.CrearEstructura();
        }


        /// <summary>
        /// Carga las plantillas de venta de un cliente
        /// </summary>
        public override void _Load()
        {
            //Cargamos solo si está assignada la clave
            if (!string.IsNullOrEmpty(Convert.ToString(this._Claves._Cliente._Valor))) base._Load();
        }

        /// <summary>Guardar los datos del objeto</summary>     
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public override bool _Save()
        {
            // Nothing is written here, so edits made to these rows are not stored by this object,
            // even though the caller is told the save succeeded.
            return true;
        }

        //Crea la estructura de datos del objeto de negocio
        private void CrearEstructura()
        {
            //Parámetros
            this._DataBase = "GESTION";
            // Rows come from D_PLANTCLI; the client filter comes from the key marked _EsFiltro in
            // Clave, as the condition is left empty.
            this._Tabla = "D_PLANTCLI";
            this._Condicion = "";

            //Campos claves
            base._AddCampoTRel("_Cliente", "Cliente", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            // _Plantilla is the only visible key column, and Fila_Plena uses it alone to decide
            // whether a row counts as filled.
            base._AddCampoTRel("_Plantilla", "Plantilla", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Plantilla", gridColumnsTypes.Texto, null, 0, null, "");

            //Campos normales
            ewCampoTRel _campoTrelPlantillaNombre = base._AddCampoTRel("_PlantillaNombre", "Plantilla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            // This field is hidden and not updatable; it is set up to look up the template code in
            // c_plant.Codigo, read Nombre, apply it while loading and assign it to _Nombre.
            // Duplicates are not allowed.
            _campoTrelPlantillaNombre._PermiteDuplicados = false;
            _campoTrelPlantillaNombre._Validar_Dato_BaseDatos = "GESTION";
            _campoTrelPlantillaNombre._Validar_Dato_Tabla = "c_plant";
            _campoTrelPlantillaNombre._Validar_Dato_Clave = "Codigo";
            _campoTrelPlantillaNombre._Validar_Dato_Campos = "Nombre";
            _campoTrelPlantillaNombre._Validar_Asignar_Cargando = true;
            _campoTrelPlantillaNombre._Validar_Dato_CampoTRel_Asignar = "_Nombre";

            // Same lookup pattern as the name field, reading Divisa from c_plant and targeting
            // _Divisa.
            ewCampoTRel _campoTrelPlantillaDivisa = base._AddCampoTRel("_PlantillaDivisa", "Plantilla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            _campoTrelPlantillaDivisa._PermiteDuplicados = false;
            _campoTrelPlantillaDivisa._Validar_Dato_BaseDatos = "GESTION";
            _campoTrelPlantillaDivisa._Validar_Dato_Tabla = "c_plant";
            _campoTrelPlantillaDivisa._Validar_Dato_Clave = "Codigo";
            _campoTrelPlantillaDivisa._Validar_Dato_Campos = "Divisa";
            _campoTrelPlantillaDivisa._Validar_Asignar_Cargando = true;
            _campoTrelPlantillaDivisa._Validar_Dato_CampoTRel_Asignar = "_Divisa";

            // Same lookup pattern again, reading Tarifa from c_plant and targeting _Tarifa.
            ewCampoTRel _campoTrelPlantillaTarifa = base._AddCampoTRel("_PlantillaTarifa", "Plantilla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            _campoTrelPlantillaTarifa._PermiteDuplicados = false;
            _campoTrelPlantillaTarifa._Validar_Dato_BaseDatos = "GESTION";
            _campoTrelPlantillaTarifa._Validar_Dato_Tabla = "c_plant";
            _campoTrelPlantillaTarifa._Validar_Dato_Clave = "Codigo";
            _campoTrelPlantillaTarifa._Validar_Dato_Campos = "Tarifa";
            _campoTrelPlantillaTarifa._Validar_Asignar_Cargando = true;
            _campoTrelPlantillaTarifa._Validar_Dato_CampoTRel_Asignar = "_Tarifa";

            // _Nombre is visible but neither updatable nor editable, so it only shows the value
            // the lookup supplies.
            base._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto, null, 0, null, "");
            // _Tarifa stays hidden; it is kept on the row for code that reads the template's rate.
            base._AddCampoTRel("_Tarifa", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tarifa", gridColumnsTypes.Texto, null, 0, null, "");

            // The combo options are the currency list returned by Divisa._ListaDivisas, with one
            // extra entry appended after them.
            List<object> ldvDatos = Divisa._ListaDivisas();
            ldvDatos.Add("   |");
            // This call uses a different _AddCampoTRel overload from the other fields: it sets the
            // column to size to its displayed cells and shows a combo filled with ldvDatos.
            ewCampoTRel _campoTrelDivisa = base._AddCampoTRel("_Divisa", "", DataGridViewAutoSizeColumnMode.DisplayedCells, true, false, false, "Divisa", gridColumnsTypes.Combo, null, ldvDatos, "");
            // Further column setup for the currency combo is delegated to FUNCTIONS, which
            // receives both the column and this collection.
            FUNCTIONS.ConfigurarColumnaTRelDivisa(_campoTrelDivisa, this);
        }

        /// <summary>
        /// Esta clase contiene los datos de la cabecera del sistema.
        /// </summary>
        public class Clave : IClaves
        {
            /// <summary>
            /// Propiedad que contiene el código del cliente
            /// </summary>
            public ewbase.ClaveTRel _Cliente { get; set; }

            /// <summary>Constructor de la clase</summary>
            public Clave()
            {
                // The key starts as an empty string and is flagged as a filter, so an unassigned
                // key is exactly the case _Load skips.
                this._Cliente = new brinoria.ewbase.ClaveTRel() { _EsFiltro = true }; this._Cliente._Valor = "";
            }
        }

        /// <summary>Esta clase contiene los datos de la línea.</summary>
        public class PlantillaVenta : ILinTRel
        {
            /// <summary>
            /// Every backing field starts as an empty string, not null, so comparisons in the
            /// setters and in Fila_Plena work on a new row.
            /// </summary>
            private string _cCliente = "";
            private string _cPlantilla = "";
            private string _cPlantillaNombre = "";
            private string _cPlantillaDivisa = "";
            private string _cPlantillaTarifa = "";
            private string _cNombre = "";
            private string _cDivisa = "";
            private string _cTarifa = "";

            /// <summary>
            /// Stays null until _Parent is assigned; while it is null the lookup setters store
            /// values without calling CamposTRel_Validar_Valor.
            /// </summary>
            private PlantillasVenta loParent;

            /// <summary>
            /// Propiedad que contiene el código del cliente
            /// </summary>
            public string _Cliente
            {
                get
                {
                    return this._cCliente;
                }
                set
                {
                    this._cCliente = value;
                }
            }
            /// <summary>
            /// Propiedad que contiene el código de la plantilla
            /// </summary>
            public string _Plantilla
            {
                get
                {
                    return this._cPlantilla;
                }
                set
                {
                    this._cPlantilla = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el nombre de la plantilla
            /// </summary>
            public string _PlantillaNombre
            {
                get
                {
                    return this._cPlantillaNombre;
                }
                set
                {

                    // Values that are not blank are passed through _Punto_Por_Ceros with 0 before
                    // any comparison; null or whitespace values skip that step and are stored as
                    // given.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        value = FUNCTIONS._Punto_Por_Ceros(value.ToString(), 0);
                    }

                    // Validation runs only if the formatted value differs from the stored one and
                    // a parent exists. If CamposTRel_Validar_Valor returns true, the old value is
                    // kept. For example, with "A" stored and "B" assigned, a true result leaves
                    // "A" and a false result stores "B".
                    if (this._cPlantillaNombre != value && this.loParent != null && this.loParent.CamposTRel_Validar_Valor("_PlantillaNombre", value, this))
                    {
                        value = this._cPlantillaNombre;
                    }
                    this._cPlantillaNombre = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el código de la divisa de la plantilla
            /// </summary>
            public string _PlantillaDivisa
            {
                get
                {
                    return this._cPlantillaDivisa;
                }
                set
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        value = FUNCTIONS._Punto_Por_Ceros(value.ToString(), 0);
                    }
                    // Same rule as _PlantillaNombre: an actual change with a parent present is
                    // validated, and the old value is kept when the validator returns true.
                    if (this._cPlantillaDivisa != value && this.loParent != null && this.loParent.CamposTRel_Validar_Valor("_PlantillaDivisa", value, this))
                    {
                        value = this._cPlantillaDivisa;
                    }
                    this._cPlantillaDivisa = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el código de la tarifa de la plantilla
            /// </summary>
            public string _PlantillaTarifa
            {
                get
                {
                    return this._cPlantillaTarifa;
                }
                set
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        value = FUNCTIONS._Punto_Por_Ceros(value.ToString(), 0);
                    }
                    // Same rule again, applied to the template's rate field.
                    if (this._cPlantillaTarifa != value && this.loParent != null && this.loParent.CamposTRel_Validar_Valor("_PlantillaTarifa", value, this))
                    {
                        value = this._cPlantillaTarifa;
                    }
                    this._cPlantillaTarifa = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el nombre de la plantilla
            /// </summary>
            public string _Nombre
            {
                get
                {
                    return this._cNombre;
                }
                set
                {
                    this._cNombre = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el código de la divisa de la plantilla
            /// </summary>
            public string _Divisa
            {
                get
                {
                    return this._cDivisa;
                }
                set
                {
                    this._cDivisa = value;
                }
            }

            /// <summary>
            /// Propiedad que contiene el código de la tarifa de la plantilla
            /// </summary>
            public string _Tarifa
            {
                get
                {
                    return this._cTarifa;
                }
                set
                {
                    this._cTarifa = value;
                }
            }

            /// <summary>
            /// Objeto de negocio al que pertenece esta línea
            /// </summary>
            public object _Parent
            {
                get { return this.loParent; }
                // The cast accepts null, but any object that is not a PlantillasVenta throws
                // InvalidCastException.
                set { this.loParent = (PlantillasVenta)value; }
            }

            /// <summary>
            /// Retorna si la línea está llena
            /// </summary>
            /// <returns></returns>
            public bool Fila_Plena()
            {
                // Only the template code decides fullness; a row holding just a name or a currency
                // still counts as empty.
                return !string.IsNullOrWhiteSpace(this._Plantilla);
            }
        }
    }
}
