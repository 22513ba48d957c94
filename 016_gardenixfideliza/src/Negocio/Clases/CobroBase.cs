/*
 * Stores and reloads the loyalty-card or gift-card payments attached to one sales document, one
 * table row per payment line. CobroBase holds the document key (ejercicio, empresa, numero, letra,
 * tipo), the card type that picks the table, and a bindable list of CobroBaseLinea lines that all
 * point back to it. _Load reads the rows for that key, and each line fills its balance or points
 * from the addon's web service as it is built. _Save deletes every row for the key and then writes
 * each non-empty line back in list order. Set _TipoTarjeta and the key before loading or saving,
 * because every query is built from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.fideliza.Negocio.Clases
{
    /// <summary>
    /// Owner of the payment lines for one document; subclasses override _Show and _BindForm to
    /// supply a form, and the protected form and button fields are left for them.
    /// </summary>
    public class CobroBase
    {
        /// <summary>
        /// Card kind; the _TipoTarjeta setter maps each value to its table, and lines switch on it
        /// to choose extra columns and web-service calls.
        /// </summary>
        public enum TipoTarjeta
        {
            Fideliza = 1,
            Regalo = 2,
        }

        /// <summary>
        /// Document key fields; every SELECT, DELETE and INSERT in both classes filters or fills
        /// EJERCICIO, EMPRESA, NUMERO, LETRA and TIPO from these.
        /// </summary>
        private string _cEjercicio = string.Empty;
        private string _cEmpresa = string.Empty;
        private string _cNumero = string.Empty;
        private string _cLetra = string.Empty;
        private int _nTipo = 1;

        /// <summary>
        /// Declared dynamic so the _DocLinea setter can read members of whatever document-line
        /// object it is given; a missing member fails only at run time.
        /// </summary>
        private dynamic _oDocLinea;

        /// <summary>
        /// Empty until _TipoTarjeta is set, so _Load and _Delete need the card type set first to
        /// name a table.
        /// </summary>
        private string _cTabla = string.Empty;

        private TipoTarjeta _oTipoTarjeta;

        private decimal _nTotal;
        /// <summary>
        /// Lines shown and saved; _Load replaces the whole list rather than adding to it, so
        /// anything bound to the old list must rebind.
        /// </summary>
        public BindingList<CobroBaseLinea> _lisDetalle = new BindingList<CobroBaseLinea>();

        /// <summary>
        /// Addon instance supplying the database alias and the web service; it stays null if the
        /// constructor finds no addon.
        /// </summary>
        public gardenix.fideliza.fideliza _ofideliza;
        public decimal _Valor_Retornado = 0;

        public string _Ejercicio
        {
            get { return _cEjercicio; }
            set { _cEjercicio = value; }
        }

        public string _Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }

        public string _Numero
        {
            get { return _cNumero; }
            set { _cNumero = value; }
        }

        public string _Letra
        {
            get { return _cLetra; }
            set { _cLetra = value; }
        }

        public int _Tipo
        {
            get { return _nTipo; }
            set { _nTipo = value; }
        }

        /// <summary>
        /// Setting this copies the ejercicio (trimmed, from the document header), empresa, numero
        /// and letra into the key; _Tipo is not changed.
        /// </summary>
        public object _DocLinea
        {
            get { return _oDocLinea; }
            set
            {
                _oDocLinea = value;
                _cEjercicio = _oDocLinea.DocVenta._Cabecera._Ejercicio.Trim();
                _cEmpresa = _oDocLinea._Empresa;
                _cNumero = _oDocLinea._Numero;
                _cLetra = _oDocLinea._Letra;
            }
        }

        public TipoTarjeta _TipoTarjeta
        {
            get { return _oTipoTarjeta; }
            set
            {
                _oTipoTarjeta = value;
                // Values other than the two listed leave the previous table name in place.
                switch (_oTipoTarjeta)
                {
                    case TipoTarjeta.Fideliza:
                        _cTabla = "COBTARJFID";
                        break;
                    case TipoTarjeta.Regalo:
                        _cTabla = "COBTARJREG";
                        break;
                }
            }
        }

        public decimal _Total
        {
            get { return _nTotal; }
            set { _nTotal = value; }
        }

        public string _Tabla
        {
            get { return _cTabla; }
        }

        protected FormBase _oForm;
        protected ewgrid _oGrid;
        protected ewbutton _btMultiples;
        protected brinoria.botones.btDocAceptar _btAceptar;
        protected brinoria.botones.btDocCancelar _btCancelar;

        /// <summary>
        /// Looks the addon up by FIDELIZA._NombreAddOn and keeps it only when found; the cast
        /// throws if the registered object has another type.
        /// </summary>
        public CobroBase()
        {
            object oBase = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
            if (oBase != null)
            {
                _ofideliza = (gardenix.fideliza.fideliza)oBase;
            }
        }

        /// <summary>
        /// Returns the SQLExec result; on failure _lisDetalle keeps its previous contents.
        /// </summary>
        public virtual bool _Load()
        {
            bool _lok = false;

            System.Data.DataTable _dtTable = new System.Data.DataTable();

            _lok = DB.SQLExec(" SELECT *  FROM " + DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) +
                             " WHERE EJERCICIO = " + DB.SQLString(_Ejercicio) +
                             " AND EMPRESA = " + DB.SQLString(_Empresa) +
                             " AND NUMERO = " + DB.SQLString(_Numero) +
                             " AND LETRA = " + DB.SQLString(_Letra) +
                             " AND TIPO = " + DB.SQLString(_Tipo), ref _dtTable);

            if (_lok)
            {
                List<CobroBaseLinea> lisLineas = new List<CobroBaseLinea>();
                // Each row becomes a line, and building a line also calls the web service, so
                // loading a document with n rows makes n service calls.
                if (_dtTable.Rows.Count > 0)
                {
                    foreach (DataRow drItem in _dtTable.Rows)
                    {
                        CobroBaseLinea oDetalle = new CobroBaseLinea(this, drItem);
                        lisLineas.Add(oDetalle);
                    }
                }
                else
                {
                    // With no stored rows, one blank line (LINEA 1, today's date, zero amount) is
                    // added so the user always has a row to fill in.
                    CobroBaseLinea oDetalle = new CobroBaseLinea(this, null);
                    lisLineas.Add(oDetalle);
                }
                _lisDetalle = new BindingList<CobroBaseLinea>(lisLineas.ToList());
            }

            return _lok;
        }

        /// <summary>
        /// Returns true only if every line's delete or save succeeded; the result of the bulk
        /// delete itself is not checked.
        /// </summary>
        public virtual bool _Save()
        {
            bool _bResult = true;

            // All rows for the key are removed first, so lines dropped from the list vanish from
            // the table and each insert below starts from a clean key.
            this._Delete();

            foreach (CobroBaseLinea _Linea in _lisDetalle)
            {
                // A line with a blank card and zero amount counts as empty and is only deleted,
                // never re-inserted.
                if (string.IsNullOrWhiteSpace(_Linea._Tarjeta) && _Linea._Importe == 0)
                {
                    _bResult &= _Linea._Delete();
                }
                else
                {
                    _bResult &= _Linea._Save();
                }
            }

            return _bResult;
        }

        /// <summary>
        /// Base version shows nothing and reports OK; subclasses return the user's choice.
        /// </summary>
        public virtual System.Windows.Forms.DialogResult _Show()
        {
            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Removes every row of the current table for the document key, whatever its LINEA.
        /// </summary>
        private bool _Delete()
        {
            if (!DB.SQLExec("Delete from " + DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) +
                            " WHERE EJERCICIO = " + DB.SQLString(_Ejercicio) +
                            " AND EMPRESA = " + DB.SQLString(_Empresa) +
                            " AND NUMERO = " + DB.SQLString(_Numero) +
                            " AND LETRA = " + DB.SQLString(_Letra) +
                            " AND TIPO = " + DB.SQLString(_Tipo)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a line linked to this owner and numbers it after the last list entry; it is not
        /// added to _lisDetalle, so the caller must add it.
        /// </summary>
        public CobroBaseLinea _NewLine()
        {
            var oNewLine = new CobroBaseLinea(this);
            _LineaMaxima(ref oNewLine);
            return oNewLine;
        }

        public void _LineaMaxima(ref CobroBaseLinea loCobroBaseLinea)
        {
            if (_lisDetalle.Count == 0)
            {
                loCobroBaseLinea._Linea = 1;
                return;
            }

            loCobroBaseLinea._Linea = _lisDetalle[(_lisDetalle.Count) - 1]._Linea + 1;
        }

        /// <summary>
        /// Hook for subclasses to attach controls to a form; the base does nothing.
        /// </summary>
        public virtual void _BindForm(IFormBase toForm)
        {
        }
    }

    /// <summary>
    /// One payment row: card number, date, amount, and either loyalty points and client data or
    /// gift-card type and balance, filled from the owner's card type.
    /// </summary>
    public class CobroBaseLinea
    {
        private int _nLinea = 1;
        private string _cTarjeta = string.Empty;
        private DateTime _dFecha = DateTime.Now;
        private decimal _nImporte;
        private bool _lEnlazado;
        private int _nLinea_Anulada;
        private int _nTipo_Tarjeta;
        private decimal _nPuntos;
        private bool _nPromocion;
        private decimal _nSaldo;
        private decimal _nPuntos_Acumulados;
        private string _cNIF = string.Empty;
        private string _cDatos_Cliente = string.Empty;
        private bool _lAniversario;
        private int _nSemaforo;
        private int _nCom_estado;
        private DateTime _dCom_fecha;
        private DateTime _dCom_ini;
        private string _cSucursal = "";

        /// <summary>
        /// Owner whose key, table, card type and addon are read by every query this line builds;
        /// lines built with the parameterless constructor leave it null.
        /// </summary>
        public CobroBase _CobroBase;

        public int _Linea
        {
            get { return _nLinea; }
            set { _nLinea = value; }
        }

        public string _Tarjeta
        {
            get { return _cTarjeta; }
            set { _cTarjeta = value; }
        }

        public DateTime _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }

        public decimal _Importe
        {
            get { return _nImporte; }
            set { _nImporte = value; }
        }

        public bool _Enlazado
        {
            get { return _lEnlazado; }
            set { _lEnlazado = value; }
        }

        public int _Linea_Anulada
        {
            get { return _nLinea_Anulada; }
            set { _nLinea_Anulada = value; }
        }

        public int _Tipo_Tarjeta
        {
            get { return _nTipo_Tarjeta; }
            set { _nTipo_Tarjeta = value; }
        }

        public decimal _Puntos
        {
            get { return _nPuntos; }
            set { _nPuntos = value; }
        }

        public bool _Promocion
        {
            get { return _nPromocion; }
            set { _nPromocion = value; }
        }

        public decimal _Saldo
        {
            get { return _nSaldo; }
            set { _nSaldo = value; }
        }

        public string _NIF
        {
            get { return _cNIF; }
            set { _cNIF = value; }
        }

        public decimal _Puntos_Acumulados
        {
            get { return _nPuntos_Acumulados; }
            set { _nPuntos_Acumulados = value; }
        }

        public string _Datos_Cliente
        {
            get { return _cDatos_Cliente; }
            set { _cDatos_Cliente = value; }
        }

        public bool _Aniversario
        {
            get { return _lAniversario; }
            set { _lAniversario = value; }
        }

        public int _Semaforo
        {
            get { return _nSemaforo; }
            set { _nSemaforo = value; }
        }

        public int _Com_estado
        {
            get { return _nCom_estado; }
            set { _nCom_estado = value; }
        }

        public DateTime _Com_fecha
        {
            get { return _dCom_fecha; }
            set { _dCom_fecha = value; }
        }

        public DateTime _Com_ini
        {
            get { return _dCom_ini; }
            set { _dCom_ini = value; }
        }

        public string _Sucursal
        {
            get { return _cSucursal; }
            set { _cSucursal = value; }
        }

        public CobroBaseLinea()
        {
        }

        /// <summary>
        /// Without a row the line keeps its defaults; with a row it reads the shared columns and
        /// then the columns and web-service data for the owner's card type, so _TipoTarjeta must be
        /// set before loading.
        /// </summary>
        public CobroBaseLinea(CobroBase toCobroBase, DataRow tdrItem = null)
        {
            decimal _nSaldo_Primero;

            _nSaldo_Primero = 0;

            _CobroBase = toCobroBase;

            if (tdrItem != null)
            {
                _nLinea = Convert.ToInt32(tdrItem["LINEA"]);
                _cTarjeta = Convert.ToString(tdrItem["TARJETA"]);
                _dFecha = Convert.ToDateTime(tdrItem["FECHA"]);
                _nImporte = Convert.ToDecimal(tdrItem["IMPORTE"]);
                _lEnlazado = Convert.ToBoolean(tdrItem["ENLAZADO"]);
                _nLinea_Anulada = Convert.ToInt32(tdrItem["LINEA_ANUL"]);
                switch (_CobroBase._TipoTarjeta)
                {
                    case CobroBase.TipoTarjeta.Fideliza:
                        _nPuntos = Convert.ToDecimal(tdrItem["PUNTOS"]);
                        // Asks the web service for the card's accumulated points and holder
                        // details; the trailing arguments are passed as empty strings and false.
                        _nPuntos_Acumulados = _CobroBase._ofideliza._FidelizaWS._PuntosAcumulados(_cTarjeta, out string _cNif, out string _cNombre, out string _cNombre2,
                                                                                                  out string _cApellido1, out string _cApellido2, out string _cFeccum,
                                                                                                  out bool _bSaldodispConsumo, out bool _bSaldodispDesc, "", "", false);
                        // Client text joins _cNombre2 and both surnames, each trimmed, with single
                        // spaces.
                        string _cDatosCliente = _cNombre2.Trim() + " " + _cApellido1.Trim() + " " + _cApellido2.Trim();
                        _cNIF = _cNif;
                        _cDatos_Cliente = _cDatosCliente;
                        // Any non-blank _cFeccum marks the line as an anniversary.
                        _lAniversario = (!string.IsNullOrWhiteSpace(_cFeccum));
                        // Linked wins over anniversary: enlazado true gives 1; not linked but
                        // anniversary gives 2; neither gives 0.
                        _nSemaforo = _lEnlazado ? 1 : _lAniversario ? 2 : 0;
                        break;
                    case CobroBase.TipoTarjeta.Regalo:
                        _nTipo_Tarjeta = Convert.ToInt32(tdrItem["TIPOTARJ"]);
                        // Only the current balance is kept; the second value returned through out
                        // is discarded.
                        _nSaldo = _CobroBase._ofideliza._FidelizaWS._SaldoTarjetaRegalo(_cTarjeta, out _nSaldo_Primero);
                        break;
                }
            }
        }

        /// <summary>
        /// Deletes by the current _Linea, then inserts, and the insert may renumber the line, so
        /// after saving _Linea can differ from the number that was deleted.
        /// </summary>
        public bool _Save()
        {
            bool _bResult = true;

            _bResult &= _Delete();
            _bResult &= _Insert();

            return _bResult;
        }

        /// <summary>
        /// Removes only the row with this line's LINEA for the owner's key in the owner's current
        /// table.
        /// </summary>
        public bool _Delete()
        {
            if (!DB.SQLExec("Delete from " + DB.SQLDatabase(_CobroBase._ofideliza._AliasDB, _CobroBase._Tabla) +
                            " WHERE EJERCICIO = " + DB.SQLString(_CobroBase._Ejercicio) +
                            " AND EMPRESA = " + DB.SQLString(_CobroBase._Empresa) +
                            " AND NUMERO = " + DB.SQLString(_CobroBase._Numero) +
                            " AND LETRA = " + DB.SQLString(_CobroBase._Letra) +
                            " AND TIPO = " + DB.SQLString(_CobroBase._Tipo) +
                            " AND LINEA = " + DB.SQLString(_Linea)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Table and extra columns come from the card type here, not from the owner's _Tabla; for
        /// an unlisted type nothing is written and true is returned.
        /// </summary>
        public bool _Insert()
        {
            // Renumbers from the table before writing, so the stored LINEA follows rows already
            // saved for this key.
            _Get_Linea();

            string _cTabla = string.Empty;
            string _cExtraDatabase = string.Empty;
            string _cExtraValue = string.Empty;

            switch (_CobroBase._TipoTarjeta)
            {
                case CobroBase.TipoTarjeta.Fideliza:
                    _cTabla = "COBTARJFID";
                    // Loyalty rows also store points and the promotion flag; gift rows store the
                    // card type instead.
                    _cExtraDatabase = ",PUNTOS,PROMO";
                    _cExtraValue = "," + DB.SQLString(_Puntos) +
                                   "," + DB.SQLString(_Promocion);
                    break;
                case CobroBase.TipoTarjeta.Regalo:
                    _cTabla = "COBTARJREG";
                    _cExtraDatabase = ",TIPOTARJ";
                    _cExtraValue = "," + DB.SQLString(_Tipo_Tarjeta);
                    break;
            }

            if (!string.IsNullOrWhiteSpace(_cTabla))
            {
                if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase(_CobroBase._ofideliza._AliasDB, _cTabla) +
                                " (ejercicio,empresa,numero,letra,tipo,linea,tarjeta,fecha,importe,enlazado,linea_anul" + _cExtraDatabase + ") VALUES (" +
                                DB.SQLString(_CobroBase._Ejercicio) + ", " + DB.SQLString(_CobroBase._Empresa) + ", " + DB.SQLString(_CobroBase._Numero) + ", " + DB.SQLString(_CobroBase._Letra) + ", " + DB.SQLString(_CobroBase._Tipo) + ", " + 
                                DB.SQLString(_Linea) + ", " + DB.SQLString(_Tarjeta) + ", " + DB.SQLString(_Fecha) + ", " + DB.SQLString(_Importe) + ", " + DB.SQLString(_Enlazado) + ", " + DB.SQLString(_Linea_Anulada) + " " + _cExtraValue + ") "))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets _Linea to the highest stored LINEA plus one; when no row exists the current number
        /// is kept. After CobroBase._Save's bulk delete, lines numbered 3 and 5 are stored as 3 and
        /// then 4.
        /// </summary>
        private void _Get_Linea()
        {
            DataTable _dtTable = new DataTable();

            string _cTabla = string.Empty;

            switch (_CobroBase._TipoTarjeta)
            {
                case CobroBase.TipoTarjeta.Fideliza:
                    _cTabla = "COBTARJFID";
                    break;
                case CobroBase.TipoTarjeta.Regalo:
                    _cTabla = "COBTARJREG";
                    break;
            }

            if (!string.IsNullOrWhiteSpace(_cTabla))
            {
                // The SQLExec result is ignored; the check below guards against a missing or empty
                // result.
                DB.SQLExec(" SELECT MAX(LINEA) AS LINEA  FROM " + DB.SQLDatabase(_CobroBase._ofideliza._AliasDB, _cTabla) +
                    " WHERE EJERCICIO = " + DB.SQLString(_CobroBase._Ejercicio) +
                    " AND EMPRESA = " + DB.SQLString(_CobroBase._Empresa) +
                    " AND NUMERO = " + DB.SQLString(_CobroBase._Numero) +
                    " AND LETRA = " + DB.SQLString(_CobroBase._Letra) +
                    " AND TIPO = " + DB.SQLString(_CobroBase._Tipo) +
                    "", ref _dtTable);

                // MAX over no rows yields one row holding DBNull, which is why the null-value test
                // is needed on top of the row count.
                if (_dtTable != null && _dtTable.Rows.Count > 0 && _dtTable.Rows[0][0] != DBNull.Value)
                {
                    _Linea = Convert.ToInt32(_dtTable.Rows[0][0]) + 1;
                }

                // The table is released only inside this branch; when no table name matched, the
                // empty DataTable is left for the garbage collector.
                _dtTable.Dispose();
            }
        }
    }
}
