/*
 * Loads and saves the document-management settings kept in a single row of the GESTDOCCFG table in
 * the GESTDOC database. The constructor only sets the database and table names. _Load reads the
 * row, creating it first if the table is empty, then copies its columns into the properties and
 * rebinds the visual control if there is one. Assigning _ewMante runs _Load whenever its code
 * differs from the last one loaded, and setting _Visible to true builds a new visual control bound
 * to this instance. _Save writes back only the encryption type, the service type, the two flags
 * and a onedrive value recomputed from the stored row.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using gardenix.gestdoc.Negocio.Clases;
using gardenix.gestdoc.Visual.UserControls;
using System;
using System.ComponentModel;
using System.Data;

namespace gardenix.gestdoc.Negocio.Clases
{
    public class gestdocConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts from the global wc_empresa variable; _Load overwrites it with the maintenance
        /// object's code when one is assigned.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        private int _nTipoEncriptacion;
        private bool _lOneDrive;
        private int _nTipoServicio;
        private string _cCuentaOneDrive = "";
        private string _cRutaDocsOneDrive = "";
        private string _cRefreshTokenOneDrive = "";
        private string _cResourceIdsOneDrive = "";
        private string _cClientIdOneDrive = "";
        private bool _lObserNewVersDoc;
        private bool _lCopiaLocalDocumentos;
        public gardenix.gestdoc.Visual.UserControls.gestdocConfig _Visual;
        private bool _lVisible;
        private string _cError_Message;
        private ewMante _oMante;
        /// <summary>
        /// Code of the company whose settings were last loaded; it starts empty, so the first
        /// assignment of a maintenance object with a non-empty code triggers a load.
        /// </summary>
        private string _cCodigoCargado = "";
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string tcPropiedadModificada)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(tcPropiedadModificada));
        }

        public string _Empresa 
        { 
            get => _cEmpresa; 
            private set => _cEmpresa = value; 
        }

        public int _TipoEncriptacion 
        { 
            get => _nTipoEncriptacion; 
            set => _nTipoEncriptacion = value; 
        }

        public bool _OneDrive 
        { 
            get => _lOneDrive; 
            set => _lOneDrive = value; 
        }

        public int _TipoServicio 
        { 
            get => _nTipoServicio; 
            set => _nTipoServicio = value; 
        }

        public string _CuentaOneDrive 
        { 
            get => _cCuentaOneDrive; 
            set => _cCuentaOneDrive = value; 
        }

        public string _RutaDocsOneDrive 
        { 
            get => _cRutaDocsOneDrive; 
            set => _cRutaDocsOneDrive = value; 
        }

        public string _RefreshTokenOneDrive 
        { 
            get => _cRefreshTokenOneDrive; 
            set => _cRefreshTokenOneDrive = value; 
        }

        public string _ResourceIdsOneDrive 
        { 
            get => _cResourceIdsOneDrive; 
            set => _cResourceIdsOneDrive = value; 
        }

        public string _ClientIdOneDrive 
        { 
            get => _cClientIdOneDrive; 
            set => _cClientIdOneDrive = value; 
        }

        public bool _ObserNewVersDoc 
        { 
            get => _lObserNewVersDoc; 
            set => _lObserNewVersDoc = value; 
        }

        public bool _CopiaLocalDocumentos 
        { 
            get => _lCopiaLocalDocumentos; 
            set => _lCopiaLocalDocumentos = value; 
        }

        public bool _Visible
        {
            get => _lVisible;
            set 
            { 
                _lVisible = value;
                if (_lVisible)
                {
                    // Every assignment of true creates a new control and replaces any earlier one,
                    // while assigning false leaves _Visual unchanged.
                    _Visual = new gardenix.gestdoc.Visual.UserControls.gestdocConfig(this);
                    _Visual._Binding();
                }
            }        
        }

        public string _DataBase { get; set; }

        public string _Tabla { get; set; }
        
        public string _Error_Message 
        { 
            get => _cError_Message; 
            set => _cError_Message = value; 
        }

        public IMante _Mante { get; set; }

        public ewMante _ewMante
        {
            get => _oMante;
            set
            {
                _oMante = value;
                // Assigning a maintenance object whose code equals _cCodigoCargado skips the
                // reload, so reassigning the same company does not query the table again.
                if (_oMante._Codigo != _cCodigoCargado)
                {
                    _Load();
                }
            }
        }

        public gestdocConfig()
        {
            Inicialize();
        }

        private void Inicialize()
        {
            _DataBase = "GESTDOC";
            _Tabla = "GESTDOCCFG";
        }

        public bool _Load()
        {
            if (_ewMante != null)
            {
                _cEmpresa = _ewMante._Codigo;
            }
            else
            {
                _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            }
            // Recorded before the query, so a later _ewMante assignment with the same code is
            // treated as already loaded.
            _cCodigoCargado = _cEmpresa;

            DataTable loTable = new DataTable();
            DB.SQLExec("Select * From " + DB.SQLDatabase(_DataBase, _Tabla), ref loTable);
            // An empty table gets a default row with onedrive false and is read again, so the
            // block below sees exactly one row.
            if (loTable != null && loTable.Rows.Count == 0)
            {
                DB.SQLExec("Insert into " + DB.SQLDatabase(_DataBase, _Tabla) + " (onedrive) Values (" + DB.SQLFalse() + ") ");
                DB.SQLExec("Select * From " + DB.SQLDatabase(_DataBase, _Tabla), ref loTable);
            }
            
            // With two or more rows nothing is copied and the properties keep their earlier
            // values.
            if (loTable != null && loTable.Rows.Count == 1)
            {
                _TipoEncriptacion = Convert.ToInt32(loTable.Rows[0]["tipoenc"]);
                _CuentaOneDrive = Convert.ToString(loTable.Rows[0]["usuario"]);
                _RutaDocsOneDrive = Convert.ToString(loTable.Rows[0]["url"]).Trim();
                _RefreshTokenOneDrive = Convert.ToString(loTable.Rows[0]["refreshtoken"]);
                _ResourceIdsOneDrive = Convert.ToString(loTable.Rows[0]["resourceids"]);
                _ClientIdOneDrive = Convert.ToString(loTable.Rows[0]["clientid"]);
                _ObserNewVersDoc = Convert.ToBoolean(loTable.Rows[0]["obsnewvers"]);
                _CopiaLocalDocumentos = Convert.ToBoolean(loTable.Rows[0]["coplocdoc"]);
                _TipoServicio = Convert.ToInt32(loTable.Rows[0]["tiposerv"]);
                // OneDrive se considera activo si hay cuenta + refresh (OAuth)
                _OneDrive = !string.IsNullOrWhiteSpace(_CuentaOneDrive) && !string.IsNullOrWhiteSpace(_RefreshTokenOneDrive);
            }

            // Refreshes the bindings of an existing control so it shows the values just read.
            if (_Visual != null)
            {
                _Visual._Binding();
            }
            // Returns true in every case, even when no row was copied.
            return true;
        }

        public bool _Save()
        {
            bool isOk = true;
            // Computed from the stored row, not from the in-memory properties, because account,
            // token, url, client and resource fields are not written by this method.
            bool lOneDriveConfigurado = false;

            DataTable loTable = new DataTable();
            DB.SQLExec("Select * From " + DB.SQLDatabase(_DataBase, _Tabla), ref loTable);
            if (loTable != null && loTable.Rows.Count == 0)
            {
                // After inserting a default row, lOneDriveConfigurado stays false, so the update
                // below writes onedrive as false.
                DB.SQLExec("Insert into " + DB.SQLDatabase(_DataBase, _Tabla) + " (onedrive) Values (" + DB.SQLFalse() + ") ");
            }
            else
            {
                // For example, a stored usuario and refreshtoken with a blank url make isOk false,
                // set the error message and skip the update.
                lOneDriveConfigurado = !string.IsNullOrWhiteSpace(Convert.ToString(loTable.Rows[0]["usuario"]))
                    && !string.IsNullOrWhiteSpace(Convert.ToString(loTable.Rows[0]["refreshtoken"]));
                if (lOneDriveConfigurado)
                {
                    isOk = !string.IsNullOrWhiteSpace(Convert.ToString(loTable.Rows[0]["url"]).Trim());
                    if (!isOk)
                    {
                        _Error_Message = "Es necesario especificar la ruta por defecto de la sincronización.";
                    }
                }
            }

            if (isOk)
            {
                // The update has no WHERE clause, so it applies to every row of the table, and its
                // success becomes the method's result.
                isOk = DB.SQLExec("update " + DB.SQLDatabase(_DataBase, _Tabla) + " set " +
                            "tipoenc = " + DB.SQLString(_TipoEncriptacion, 0, ' ', false) + ", " +
                            "onedrive = " + DB.SQLString(lOneDriveConfigurado, 0, ' ', false) + ", " +
                            "tiposerv = " + DB.SQLString(_TipoServicio, 0, ' ', false) + ", " +
                            "obsnewvers = " + (_ObserNewVersDoc ? DB.SQLTrue() : DB.SQLFalse()) + ", " +
                            "coplocdoc = " + (_CopiaLocalDocumentos ? DB.SQLTrue() : DB.SQLFalse()));
            }
            // False means either the sync path is missing, with _Error_Message set, or the update
            // failed.
            return isOk;
        }
    }
}
