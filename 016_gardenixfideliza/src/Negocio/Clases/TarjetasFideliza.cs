/*
 * Holds the customer data tied to a loyalty card and moves it between the loyalty web service, the
 * postal-code and country lookup tables, and a CONTADO row keyed by the attached document's
 * company, number, series and type 1. _CargarDatosTarjeta fills the fields from the service's card
 * record. _Load and _Save read and write the same fields against CONTADO. Every service call goes
 * through the addon reference found in the constructor. _Load needs _Documento set first, while
 * _Save does no database work when it is null.
 */
using System;
using System.Data;
using CallaBex.S50.Addons;
using brinoria.db;
using gardenix.fideliza;
namespace gardenix.fideliza.Negocio.Clases
{
    public class TarjetasFideliza
    {
        
        #region Propiedades
        /// <summary>
        /// Remains null when GetAddon returns null, and every method that calls the web service
        /// dereferences it.
        /// </summary>
        public gardenix.fideliza.fideliza _ofideliza;
        /// <summary>
        /// Declared dynamic, so _Numero, _Letra and _Empresa are bound only at run time; an object
        /// lacking them fails inside _Load or _Save rather than at compile time.
        /// </summary>
        private dynamic _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        /// <summary>
        /// Set by _Load to true when the CONTADO row is found and false otherwise; a successful
        /// _Save also sets it to true.
        /// </summary>
        public bool _Existe { get; set; }
        public string _Codigo { get; set; } = String.Empty;
        public string _Cif { get; set; } = "";
        public string _Password { get; set; } = "";
        public string _Nombre { get; set; } = "";
        public string _Apellido1 { get; set; } = "";
        public string _Apellido2 { get; set; } = "";
        public string _Direccion { get; set; } = "";
        public string _Poblacion { get; set; } = "";
        public string _CodPost { get; set; } = "";
        public string _Provincia { get; set; } = "";
        public string _Telefono { get; set; } = "";
        public string _Movil { get; set; } = "";
        public string _Email { get; set; } = "";
        public DateTime? _Fecha_Nacimiento { get; set; }
        public char _Sexo { get; set; }
        public int _Hijos { get; set; }
        public int _Consumo { get; set; }
        public DateTime? _Caducidad_Password { get; set; }
        public int _Asociado { get; set; }
        public bool _Borrado { get; set; }
        public string _Cuenta { get; set; } = "";
        public string _Empresa { get; set; } = "";
        public string _Fax { get; set; } = "";
        public string _Pais { get; set; } = "";
        public string _TPrincipal { get; set; } = string.Empty;
        /// <summary>
        /// Filled by _Show from the service just before the form opens, so it is stale or zero
        /// until then.
        /// </summary>
        public decimal _Valor_Punto { get; set; }
        /// <summary>
        /// Defaults to true and becomes false only if a loaded card's activa value is something
        /// other than "1".
        /// </summary>
        public bool _Activa { get; set; } = true;
        #endregion

        #region Constructores
        public TarjetasFideliza()
        {
            // The addon is cast directly, so a registered addon of another type raises
            // InvalidCastException here.
            var oFideliza = AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
            if (oFideliza != null)
            {
                this._ofideliza = (gardenix.fideliza.fideliza)oFideliza;
            }
        }
        #endregion
        #region Métodos
        /// <summary>
        /// Reads the point value first, then hands this same instance to the form so it can use the
        /// fields; the dialog is modal.
        /// </summary>
        public virtual void _Show(bool tlSoloActivar = false)
        {
            this._Valor_Punto = this._ofideliza._FidelizaWS._ValorPunto(1, "", "");
            var ofrmTarjetasFideliza = new gardenix.fideliza.Visual.Forms.frmTarjetasFideliza(this) { _SoloActivar = tlSoloActivar };
            ofrmTarjetasFideliza._ShowDialog();
        }

        /// <summary>
        /// The ref parameter always receives the service's accumulated points, even when the method
        /// then returns false. The call differs from _Puntos_Disponibles only in its final flag,
        /// true here.
        /// </summary>
        public bool _PuntosTarjetaFideliza(string tcTarjeta,ref int tnPuntos)
        {
            tnPuntos = this._ofideliza._FidelizaWS._PuntosAcumulados(tcTarjeta, out string tcTarjetaF, out string tcUniqueId, out string tcClave,out string tcEstado, out string tcDescestado, out string tcMensaje, out bool tlEsEnvioMensaje, out bool tlDeteccionFraude, "", "", true);
            // A blank card number echoed back by the service yields false; the other out values
            // are discarded.
            if (String.IsNullOrWhiteSpace(tcTarjetaF))
            {
                return false;
            }       
            return true;
        }

        /// <summary>
        /// Obtiene los datos de una tarjeta
        /// </summary>
        /// <param name="tcTarjeta">Número de la tarjeta</param>
        public DataTable _DatosTarjetaFideliza(string tcTarjeta)
        {
            // The card number goes in the sixth argument after fixed values; the table is returned
            // as given and may be null, which _CargarDatosTarjeta checks.
            DataTable loTarjeta   = this._ofideliza._FidelizaWS._BuscarTarjeta(1, "", "", "", "", tcTarjeta, true);
            return loTarjeta;
        }

        /// <summary>
        /// Uses only the first row. When no table or no row comes back, every field keeps its
        /// previous value.
        /// </summary>
        public void _CargarDatosTarjeta(string tcTarjeta)
        {
            DataTable oTarjeta = _DatosTarjetaFideliza(tcTarjeta);
            if (oTarjeta != null && oTarjeta.Rows.Count > 0)
            {
                this._Nombre = oTarjeta.Rows[0]["nombre_solo"].ToString();
                this._Apellido1 = oTarjeta.Rows[0]["apellido1"].ToString();
                this._Apellido2 = oTarjeta.Rows[0]["apellido2"].ToString();
                this._Direccion = oTarjeta.Rows[0]["direccion"].ToString();
                this._CodPost = oTarjeta.Rows[0]["cp"].ToString();

                DataTable oTabla = new DataTable();
                // Resolves town and province from the postal code just copied; with no match, the
                // earlier _Poblacion and _Provincia stay as they were.
                DB.SQLExec("select codigo, poblacion, provincia from " + DB.SQLDatabase("GESTION", "CODPOS") + " where codigo = " + DB.SQLString(this._CodPost) + "", ref oTabla);

                if (oTabla != null && oTabla.Rows.Count > 0)
                {
                    this._Poblacion = Convert.ToString(oTabla.Rows[0]["poblacion"]);
                    this._Provincia = Convert.ToString(oTabla.Rows[0]["provincia"]);
                }

                this._Cif = oTarjeta.Rows[0]["nif"].ToString();
                this._Telefono = oTarjeta.Rows[0]["telefono"].ToString();
                this._Movil = oTarjeta.Rows[0]["movil"].ToString();
                this._Email = oTarjeta.Rows[0]["email"].ToString();
                this._Fax = oTarjeta.Rows[0]["fax"].ToString();
                // A blank hijos becomes 0; otherwise it is converted, so "2" gives 2.
                if (String.IsNullOrWhiteSpace(oTarjeta.Rows[0]["hijos"].ToString()))
                {
                    this._Hijos = 0;
                }
                else
                {
                    this._Hijos = Convert.ToInt32(oTarjeta.Rows[0]["hijos"]);

                }

                this._Empresa = oTarjeta.Rows[0]["empresa"].ToString();
                // Keeps only the first character, so "Mujer" gives 'M'; an empty value gives a
                // space rather than the default '\0'.
                if (Convert.ToString(oTarjeta.Rows[0]["sexo"]).Length > 0)
                {
                    this._Sexo = Convert.ToChar(oTarjeta.Rows[0]["sexo"].ToString().Substring(0,1));
                }
                else
                {
                    this._Sexo = ' ';
                }
                // Both a blank value and "0000-00-00" become DateTime.Now, so after loading the
                // date is never null; "1985-03-12" converts normally.
                if (String.IsNullOrWhiteSpace(oTarjeta.Rows[0]["fecha_nacimiento"].ToString()))
                {
                    this._Fecha_Nacimiento = DateTime.Now;
                }
                else
                {
                    this._Fecha_Nacimiento = (oTarjeta.Rows[0]["fecha_nacimiento"].ToString().Trim() == "0000-00-00" ? DateTime.Now : Convert.ToDateTime(oTarjeta.Rows[0]["fecha_nacimiento"]));
                }
                // The service's pais value is matched against the letra column and the table's
                // codigo is stored; no match leaves _Pais unchanged.
                string paises = "SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "PAISES") + " WHERE letra = " + DB.SQLString(oTarjeta.Rows[0]["pais"]);
                DataTable paiss = new DataTable();
                DB.SQLExec(paises, ref paiss);
                if (paiss != null && paiss.Rows.Count > 0)
                {
                    this._Pais = paiss.Rows[0]["codigo"].ToString();
                }

                // Only the exact string "1" counts as active; "0", "true" or an empty value all
                // give false.
                this._Activa = oTarjeta.Rows[0]["activa"].ToString()=="1"?true:false;
            }
        }

        public void _ActivarTarjetaFideliza(string tcTarjeta)
        {
           this._ofideliza._FidelizaWS._ActivarTarjetaFidelizacion(tcTarjeta);
        }
        /// <summary>
        /// Returns false only when the query fails. A missing row still returns true, and _Existe
        /// tells which case occurred.
        /// </summary>
        public bool _Load()
        {
            DataTable tDatos = new DataTable();

            string cDoc = _oDocumento._Numero;
            string cSerie = _oDocumento._Letra; ;
            int nTipo = 1;

            // The number is formatted by SQLString with length 10 and a space filler, the same
            // form _Save uses, so both address the same row.
            string cSQL = "SELECT * FROM " + DB.SQLDatabase("CONTADO") + " WHERE empresa = " +
                            DB.SQLString(_oDocumento._Empresa) + " " +
                            "AND numero = " + DB.SQLString(cDoc, 10, ' ', true) + " " +
                            "AND letra = " + DB.SQLString(cSerie) + " " +
                            "AND tipo = " + DB.SQLString(nTipo);
            if (!DB.SQLExec(cSQL, ref tDatos)) { return false; }
            {
                if (tDatos.Rows.Count > 0)
                {
                    // All three name fields come from the single nombre column, and _Save writes
                    // back only _Nombre.
                    _Nombre = tDatos.Rows[0]["nombre"].ToString();
                    _Apellido1 = tDatos.Rows[0]["nombre"].ToString();
                    _Apellido2 = tDatos.Rows[0]["nombre"].ToString();
                    _Direccion = tDatos.Rows[0]["direccion"].ToString();
                    _CodPost = tDatos.Rows[0]["codpost"].ToString();
                    _Poblacion = tDatos.Rows[0]["poblacion"].ToString();
                    _Provincia = tDatos.Rows[0]["provincia"].ToString();
                    _Pais = tDatos.Rows[0]["pais"].ToString();
                    _Cif = tDatos.Rows[0]["cif"].ToString();
                    _Telefono = tDatos.Rows[0]["telefono"].ToString();
                    _Email = tDatos.Rows[0]["email"].ToString();
                    _Existe = true;
                }
                else
                {
                    _Existe = false;

                }

                tDatos = null;
                return true;
            }
        }
        /// <summary>
        /// A blank _Nombre returns false before anything else. With no document it returns true and
        /// sets _Existe without writing.
        /// </summary>
        public bool _Save()
        {
            DataTable tDatos = new DataTable();
            string cSQL = "";

            if (String.IsNullOrWhiteSpace(_Nombre)) { return false; }

            if (_oDocumento != null)
            {
                string cDoc = _oDocumento._Numero;
                string cSerie = _oDocumento._Letra;
                int nTipo = 1;

                cSQL = "SELECT * FROM " + DB.SQLDatabase("CONTADO") + " WHERE empresa = " +
                                DB.SQLString(_oDocumento._Empresa) + " " +
                                "AND numero = " + DB.SQLString(cDoc, 10, ' ', true) + " " +
                                "AND letra = " + DB.SQLString(cSerie) + " " +
                                "AND tipo = " + DB.SQLString(nTipo);
                if (!DB.SQLExec(cSQL, ref tDatos)) { return false; }

                // An existing row is updated under the same four-part key; otherwise a row is
                // inserted with tipo written as the literal 1.
                if (tDatos.Rows.Count > 0)
                {
                    cSQL = "UPDATE " + DB.SQLDatabase("CONTADO") + " SET " +
                            "nombre = " + DB.SQLString(_Nombre) + ", " +
                            "direccion = " + DB.SQLString(_Direccion) + ", " +
                            "codpost = " + DB.SQLString(_CodPost) + ", " +
                            "poblacion = " + DB.SQLString(_Poblacion) + ", " +
                            "provincia = " + DB.SQLString(_Provincia) + ", " +
                            "pais = " + DB.SQLString(_Pais) + ", " +
                            "cif = " + DB.SQLString(_Cif) + ", " +
                            "telefono = " + DB.SQLString(_Telefono) + ", " +
                            "email = " + DB.SQLString(_Email) + " " +
                            "WHERE empresa = " + DB.SQLString(_oDocumento._Empresa) + " " +
                            "AND numero = " + DB.SQLString(cDoc, 10, ' ', true) + " " +
                            "AND letra = " + DB.SQLString(cSerie) + " " +
                            "AND tipo = " + DB.SQLString(nTipo);

                }
                else
                {
                    cSQL = "INSERT INTO " + DB.SQLDatabase("CONTADO") + "(empresa," + "numero," + "letra," + "tipo," + "nombre," + "direccion," +
                             "codpost," + "poblacion," + "provincia," + "pais," + "cif," + "telefono," + "email" + ") " + "VALUES(" +
                             DB.SQLString(_oDocumento._Empresa) + ", " +
                             DB.SQLString(cDoc, 10, ' ', true) + ", " +
                             DB.SQLString(cSerie) + ", " +
                             DB.SQLString(1) + ", " +
                             DB.SQLString(_Nombre) + ", " +
                             DB.SQLString(_Direccion) + ", " +
                             DB.SQLString(_CodPost) + ", " +
                             DB.SQLString(_Poblacion) + ", " +
                             DB.SQLString(_Provincia) + ", " +
                             DB.SQLString(_Pais) + ", " +
                             DB.SQLString(_Cif) + ", " +
                             DB.SQLString(_Telefono) + ", " +
                             DB.SQLString(_Email) + ") ";
                }

                tDatos = null;
                // Only a failed write returns false, leaving _Existe untouched.
                if (!DB.SQLExec(cSQL)) { return false; }
            }

            _Existe = true;
            return true;
        }
        /// <summary>
        /// Same service call as _PuntosTarjetaFideliza but with the final flag false. The echoed
        /// card number is not checked, so the value is returned whatever the service reports.
        /// </summary>
        public decimal _Puntos_Disponibles(string tcTarjeta)
        {
            
            decimal tnvalor = this._ofideliza._FidelizaWS._PuntosAcumulados(tcTarjeta, out string tcTarjetaF, out string tcUniqueId, out string tcClave, out string tcEstado, out string tcDescestado, out string tcMensaje, out bool tlEsEnvioMensaje, out bool tlDeteccionFraude, "", "", false);
           
            return tnvalor;
        }
        #endregion
    }
}
