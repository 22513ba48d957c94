/*
 * Holds the lot module configuration for one company and saves it. The company comes from the
 * linked maintenance record, or from the wc_empresa global when there is none. Saving may first
 * launch the specific-cost update. It then makes sure the company has a row in LOTES CONFIGURA,
 * writes incident counters per series, saves the company's lot settings and copies them back into
 * global variables. A visual control is created each time _Visible is set to true, and it is
 * rebound on each load.
 */
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Addons;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.trazabilidad.Negocio.Clases
{
    public class Configtrazabilidad
    {
        public gardenix.trazabilidad.Visual.UserControls.Configtrazabilidad _Visual;
        private string _cError_Message;
        public string _Error_Message
        {
            get { return _cError_Message; }
            set { _cError_Message = value; }
        }

       
        /// <summary>
        /// Starts as the session company; _Load replaces it with the maintenance record's code when
        /// one is set.
        /// </summary>
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        bool _bVisible;

        public trazabilidad _oTrazabilidad;
        public DataTable _SerieContadorIncidencias;
        /// <summary>
        /// Code of the company loaded last. The _ewMante setter compares against it so it does not
        /// reload the same company.
        /// </summary>
        string _cCodigoCargado = "";

        ewMante _oMante;

        /// <summary>
        /// Fetches the shared trazabilidad object; if that returns null, _oTrazabilidad stays null.
        /// </summary>
        public Configtrazabilidad()
        {
            Inicialize();
            trazabilidad _oTraza = TRAZABILIDAD._Get_Objeto_Trazabilidad();
            if (_oTraza != null)
            {
                _oTrazabilidad = _oTraza;
            }

        }

        public bool _Visible 
        { 
            get { return _bVisible; }
            // Each assignment of true builds a new visual control bound to this object. Assigning
            // false only clears the flag and leaves any existing control in place.
            set 
            { 
                _bVisible= value;
                if (_bVisible)
                {
                    _Visual = new gardenix.trazabilidad.Visual.UserControls.Configtrazabilidad(this);
                    _Visual._Binding();
                }
            } 
        }

        /// <summary>
        /// Sets the flag without creating a visual control and without fetching the trazabilidad
        /// object.
        /// </summary>
        public Configtrazabilidad(bool tlVisual)
        {
            Inicialize();
            _bVisible = tlVisual;
        }

        private void Inicialize()
        {
            _DataBase = "LOTES";
            _Tabla = "CONFIGURA";
        }

        /// <summary>
        /// Always reports success without doing any work.
        /// </summary>
        public bool _Clonar()
        {
            return true;
        }

        public string _DataBase { get; set; }

        public bool _Delete()
        {
            return true;
        }

        /// <summary>
        /// Always returns true. It only picks the company and rebinds the visual control when one
        /// exists.
        /// </summary>
        public bool _Load()
        {
            if(_ewMante != null)
            {
                _cEmpresa = _ewMante._Codigo;
            }
            else
            {
                _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }
            
            _cCodigoCargado = _cEmpresa;
            if (_Visual != null)
            {
                _Visual._Binding();
            }

            

            return true;
        }

        public IMante _Mante { get; set; }

        public ewMante _ewMante
        {
            get { return _oMante; }
            set 
            { 
                _oMante = value;
                // The new value must not be null, because its _Codigo is read. Assigning a record
                // for the company already loaded skips _Load.
                if(_oMante._Codigo != _cCodigoCargado)
                {
                    _Load();
                }
            }
        }

        /// <summary>
        /// Requires _ewMante to be an Empresa, because it is cast to one on every use.
        /// </summary>
        public bool _Save()
        {
            // Runs the cost update only when specific costs are on in the company's lot settings
            // and the wl_Lcoste_lote global is false.
            if (((Empresa)_ewMante)._LotesConfig._Coste_Lote && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Lcoste_lote"))) 
            {
                ActualizacionCostesEspecificos();
            }


            // If no row exists, inserts one holding only the company code, so the configuration
            // table has a record for this company before the lot settings are saved.
            DataTable dtDatos = new DataTable();
            DB.SQLExec("Select * From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where empresa = " + DB.SQLString(_cEmpresa), ref dtDatos);

            if (dtDatos != null)
            {
                if (dtDatos.Rows.Count == 0)
                {
                    DB.SQLExec("Insert into " + DB.SQLDatabase(_DataBase, _Tabla) + " (empresa) Values (" + DB.SQLString(_cEmpresa) + ")");
                }
            }

            SaveContadoresIncidencias();

            ((Empresa)_ewMante)._LotesConfig.Save();

            // Copies the saved settings into globals, so code that reads them later in the session
            // sees the new values.
            EW_GLOBAL._SetVariable("wl_AutoTransform", ((Empresa)_ewMante)._LotesConfig._Transformacion_Automatica);
            EW_GLOBAL._SetVariable("wl_Lot_mult_pro", ((Empresa)_ewMante)._LotesConfig._Produccion_Multiple);
            EW_GLOBAL._SetVariable("wl_LCOste_lote", ((Empresa)_ewMante)._LotesConfig._Coste_Lote);
            EW_GLOBAL._SetVariable("wl_proform", ((Empresa)_ewMante)._LotesConfig._Utilizar_Formulas);
            EW_GLOBAL._SetVariable("wl_sinCaducidad", ((Empresa)_ewMante)._LotesConfig._Sin_Caducidad);
            EW_GLOBAL._SetVariable("wl_Lot_Imp_Agru", ((Empresa)_ewMante)._LotesConfig._Impresion_Agrupada);
            EW_GLOBAL._SetVariable("wl_LotFito", ((Empresa)_ewMante)._LotesConfig._FitoSanitario);

            return true;
        }


        /// <summary>
        /// Shows a notice, then runs the ACTCOSTLOT listing through a button click; always returns
        /// true.
        /// </summary>
        private bool ActualizacionCostesEspecificos()
        {
            FUNCTIONS._MessageBox("Ha activado Tratamiento de costes específicos en la configuración del Add-on Trazabilidad, a continuación, se ejecutará un proceso para actualizar los costes específicos de los " + ((Empresa)_ewMante)._LotesConfig._Definicion + " con stock en Sage 50." + System.Environment.NewLine + System.Environment.NewLine +
            "Asegúrese de que nadie esté realizando cambios en el stock mientras se ejecuta el proceso." + System.Environment.NewLine + System.Environment.NewLine +
            "En el caso que no pueda ejecutar el proceso en este momento podrá ejecutarlo manualmente desde la opción Actualizar costes específicos lotes en el menú Herramientas/Procesos de Trazabilidad."
            , "Actualización de costes específicos de " + ((Empresa)_ewMante)._LotesConfig._Definicion, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);

            btListados boton = new btListados();
            boton._NombreListado = "ACTCOSTLOT";

            boton.PerformClick();
            return true;
        }


        /// <summary>
        /// Does nothing unless the LOTES module is active and a counters table has been supplied.
        /// Each row's CODIGO gives the series. Every column after the first, other than CODIGO and
        /// NOMBRE, supplies a value that is written to INCIDEN of that series' counter with TIPODOC
        /// 2.
        /// </summary>
        private bool SaveContadoresIncidencias()
        {
            string cSerie = string.Empty;
            string cTipoDoc = string.Empty;
            int iTipoDoc = 0;

            if (EW_GLOBAL._ModuloActivo("LOTES"))
            {
                if (_SerieContadorIncidencias != null)
                {
                    for (int iRow = 0; iRow < _SerieContadorIncidencias.Rows.Count; iRow++)
                    {
                        // Starts at column 1, so the first column is never written.
                        for (int iCol = 1; iCol < _SerieContadorIncidencias.Columns.Count; iCol++)
                        {
                            cSerie = _SerieContadorIncidencias.Columns[iCol].ColumnName;
                            if (cSerie !=  "CODIGO" && cSerie != "NOMBRE")
                            {
                                iTipoDoc = 2;
                                DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "CONTADOR") +
                                    " SET INCIDEN = " + DB.SQLString(_SerieContadorIncidencias.Rows[iRow][cSerie],0,' ',false) +
                                    " WHERE EMPRESA = " + DB.SQLString(_cEmpresa) +
                                    " AND SERIE = " + DB.SQLString(_SerieContadorIncidencias.Rows[iRow]["CODIGO"]) +
                                    " AND TIPODOC = " + DB.SQLString(iTipoDoc));
                            }
                        }
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// Returns true when the latest year in COMUNES EJERCICI differs from the session year
        /// wc_any. For example, with years 12 and 11 and wc_any set to 11 the result is true; with
        /// wc_any set to 12 it is false. An empty table gives false.
        /// </summary>
        public bool ComprobarActivacionCostesEspecificos()
        {
            string cEjercicioAplicacion;
            DataTable dtEjercicios = new DataTable();

            DB.SQLExec("SELECT [any] AS ejer FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " ORDER BY [any] DESC ", ref dtEjercicios);

            if(dtEjercicios.Rows.Count > 0)
            {
                // Trimmed because the value is compared as text with the global.
                cEjercicioAplicacion = Convert.ToString(dtEjercicios.Rows[0]["ejer"]).Trim();
                if (cEjercicioAplicacion != Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public string _Tabla { get; set; }
    }
}
