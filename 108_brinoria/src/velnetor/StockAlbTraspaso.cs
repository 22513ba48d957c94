/*
 * Manages a stock transfer note that moves goods from an origin warehouse to a destination
 * warehouse. The header lives in C_ALBATR and the lines in D_ALBATR of the GESTION database, both
 * keyed by company and a number right-aligned to 10 characters. Loading runs one join query, takes
 * the header from the first row and turns every row into a nested ArticuloStockAlbTraspaso line.
 * Saving writes the header, then each line upserts its own row and posts two stock movements
 * through its updaters, one for the origin warehouse and one for the destination. Line costs come
 * from the origin warehouse at the header date, so changing either reprices every line, and the
 * date is locked once any line has units. New numbers come from the company's TRASPASO counter,
 * and line snapshots (mementos) are taken only while loading or saving.
 */
#region Using

using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.tools;
using velnetor.Forms;
using brinoria.lote.Clases;
using Microsoft.Win32;
using brinoria.formul.Forms;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using brinoria.serie;
using System.Collections.Generic;
using brinoria.lote;
using velnetor;
using System.Data;

#endregion Using

namespace velnetor
{
    public class StockAlbTraspaso : DocumentStock<StockAlbTraspaso.ArticuloStockAlbTraspaso>
    {
        #region Member variables

        //Tipo de calculo del stock
        public int _TipoValoracion;

        /// <summary>
        /// Cached answer to whether the header row is stored. It is null until checked, true once
        /// GarantizarExistenciaDocumento finds or inserts the row, and false after a failed insert,
        /// so the next line save checks again. _Delete sets it to the opposite of its result, so
        /// after a successful delete a later line save looks for the header again.
        /// </summary>
        private bool? Existe = null;

        /// <summary>
        ///     Indica que se están guardando todas las líneas del documento, y si alguna ha movido stock
        /// </summary>
        private bool _lGuardandoLineas = false;
        /// <summary>
        /// Set only by line saves that run while _lGuardandoLineas is true, and read by _Save once
        /// its line loop ends.
        /// </summary>
        private bool _lLineasMovieronStock = false;

        #endregion

        #region Properties

        /// <summary>
        /// The number is stored trimmed and right-aligned to 10 characters, so "42" and " 42 " both
        /// become eight spaces followed by "42". This is the same form that _Resta_Numero compares
        /// against the counter and that the padded SQL parameters use.
        /// </summary>
        public string _Numero
        {
            get
            {
                return _cNumero;
            }
            set
            {
                _cNumero = value.Trim().PadLeft(10);
            }
        }
        string _cNumero = "";
        public string _AlmacenOrigen
        {
            get
            {
                // A null value is replaced by an empty string in the field itself, so later reads
                // and the SQL writes see "" rather than null.
                if (_cAlmacenOrigen._NewVal == null)
                {
                    _cAlmacenOrigen._NewVal = string.Empty;
                }
                return Convert.ToString(_cAlmacenOrigen._NewVal);
            }
            set
            {
                // The previous value is moved into _OldVal before the new one is stored, so that
                // _Changed can be checked. Assigning the value already held does not reprice or
                // save anything.
                _cAlmacenOrigen._OldVal = _cAlmacenOrigen._NewVal;
                _cAlmacenOrigen._NewVal = value;
                if (_cAlmacenOrigen._Changed())
                {
                    //Actualizar coste de las líneas
                    foreach (ArticuloStockAlbTraspaso loEle in _DocumentLineas)
                    {
                        loEle._nCoste._NewVal = loEle._Obtener_Coste();
                    }
                    if (_DocumentLineas.Count > 0)
                    {
                        _Save();
                    }

                    // The stock display is refreshed only when a form is attached. Without one,
                    // the change stays in this object.
                    if (_oForm != null)
                    {
                        ((frmAlbaranTraspaso)_oForm)._Refrescar_Stock();
                        _oForm.Refresh();
                    }
                }

                // The base warehouse follows the origin on every assignment, changed or not.
                // _Load_Cabecera keeps the same rule by copying the origin into _cAlmacen.
                _Almacen = value;
            }
        }
        ewCampo _cAlmacenOrigen = new ewCampo();
        public string _AlmacenDestino
        {
            get
            {
                if (_cAlmacenDestino._NewVal == null)
                {
                    _cAlmacenDestino._NewVal = string.Empty;
                }
                return Convert.ToString(_cAlmacenDestino._NewVal);
            }
            set
            {
                // Changing the destination reprices nothing and saves nothing, because
                // _Obtener_Coste reads only the origin warehouse and the date.
                _cAlmacenDestino._OldVal = _cAlmacenDestino._NewVal;
                _cAlmacenDestino._NewVal = value;
            }
        }
        ewCampo _cAlmacenDestino = new ewCampo();
        public string _Operario
        {
            get
            {
                return _cOperario;
            }
            set
            {
                // A non-blank code is looked up in the COMUNES OPERARIO table. An unknown code
                // only sets _Error_Message and is still stored. A blank value skips the lookup.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    string valor = DB.SQLValor("OPERARIO", "CODIGO", value, "CODIGO", "COMUNES").ToString();
                    if (!string.IsNullOrWhiteSpace(value) && string.IsNullOrEmpty(valor))
                    {
                        _Error_Message = "El operario no existe.";
                    }
                }
                _cOperario = value;
            }
        }
        string _cOperario = "";
        public string _Obra
        {
            get
            {
                return _cObra;
            }
            set
            {
                // Works like _Operario but looks up the OBRA table: an unknown code sets the
                // message and is kept anyway.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    string valor = DB.SQLValor("OBRA", "CODIGO", value, "CODIGO", "COMUNES").ToString();
                    if (!string.IsNullOrWhiteSpace(value) && string.IsNullOrEmpty(valor))
                    {
                        _Error_Message = "La obra no existe.";
                    }
                }
                _cObra = value;
            }
        }
        string _cObra = "";
        public override DateTime? _Fecha
        {
            get
            {
                return base._Fecha;
            }
            set
            {
                // The date is frozen once the document holds lines with nonzero units, since those
                // lines' costs and the destination updater's date were taken from the current
                // date. In that case only the message is set and the old date stays.
                if (!_Documento_Vacio() && _Lineas.Where(loEle => (loEle._Unidades != 0.0M)).Count() != 0)
                {
                    _Error_Message = "No se permite cambiar de fecha cuando hay líneas con unidades informadas.";
                    return;
                }
                base._Fecha = value;
                // Once the date really changes, every line is repriced at the new date and the
                // document is saved once, as in the origin warehouse setter.
                if (_dFecha._Changed())
                {
                    //Actualizar coste de las líneas
                    foreach (ArticuloStockAlbTraspaso loEle in _DocumentLineas)
                    {
                        loEle._nCoste._NewVal = loEle._Obtener_Coste();
                    }
                    if (_DocumentLineas.Count > 0)
                    {
                        _Save();
                    }

                    if (_oForm != null)
                    {
                        ((frmAlbaranTraspaso)_oForm)._Refrescar_Stock();
                        _oForm.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// The report base name and the preview title are fixed, and both setters ignore any
        /// assignment.
        /// </summary>
        public override string _ReportBase
        {
            get
            {
                return "albarantraspaso";
            }
            set { }
        }

        public override string _ReportTitlePreview
        {
            get
            {
                return "Albarán de traspaso";
            }
            set { }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Maps database key columns to the properties that hold them. A new dictionary is built on
        /// each read.
        /// </summary>
        public override Dictionary<string, string> _Keys
        {
            get
            {
                Dictionary<string, string> ldicKeys = new Dictionary<string, string>()
                {
                    { "EMPRESA", "_Empresa" },
                    { "NUMERO", "_Numero" }
                };
                return ldicKeys;
            }
        }

        #endregion

        #region Sobrecargas

        public StockAlbTraspaso()
        {
            // The navigation object shares the key, database and tables with the document. It is
            // limited to the company held in wc_empresa at the time this constructor runs.
            _Clave = _Navegacion._Clave = "EMPRESA,NUMERO";
            _Navegacion._Condicion = "EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
            _DataBase = _Navegacion._DataBase = "GESTION";
            _Tabla = _Navegacion._Tabla = "C_ALBATR";
            _TablaDatos = "D_ALBATR";
        }

        #endregion

        /// <summary>
        /// Called by each line's _Save before its upsert, so the header row exists before any line
        /// row is written. When Existe is already true the query is skipped. Otherwise NUMERO is
        /// read by company and number, and the header is inserted if it is missing.
        /// </summary>
        internal void GarantizarExistenciaDocumento()
        {
            if (Existe != null && Existe.Value)
            {
                System.Diagnostics.Trace.WriteIf(System.Diagnostics.Debugger.IsAttached, "La cabecera existe, me ahorro la consulta", "Negocio");
                return;
            }

            string documentoExiste = Convert.ToString(DB.SQLValor(_Tabla, new[] { "EMPRESA", "NUMERO" }, new[] { _Empresa, _Numero }, "NUMERO", "GESTION"));
            // An empty result means no header row. Existe then takes the insert's result, so a
            // failed insert leaves it false and the check runs again on the next line save.
            Existe = string.IsNullOrEmpty(documentoExiste) ? _Save_Capsalera(false) : true;
        }

        /// <summary>
        /// With tlUpdate false, this inserts a header with user, company, padded number, the date
        /// part of _Fecha, stock date, both warehouses, operator, obra and notes. With true, it
        /// updates those editable columns plus MODIFIED, keyed by company and number. A read-only
        /// document returns false without touching the database.
        /// </summary>
        protected internal bool _Save_Capsalera(bool tlUpdate)
        {
            string tcComm = string.Empty;
            if (_Solo_Lectura)
            {
                return false;
            }
            if (!tlUpdate)
            {
                /* ADD */
                tcComm = " Insert Into " + DB.SQLDatabase("GESTION", _Tabla)
                    + " (USUARIO,EMPRESA,NUMERO,FECHA,FECHASTOCK,ALMORIG,ALMDEST,OPERARIO,OBRA,"
                    + " OBSERVACIO) "
                    + " Values("
                    + DB.SQLString(_lcUsuario) + ", " + DB.SQLString(_Empresa) + ", "
                    + DB.SQLString(_Numero, 10, ' ', true) + ", " + DB.SQLString(((DateTime)_Fecha).Date) + ", "
                    + DB.SQLString(_FechaStock) + ", " + DB.SQLString(_AlmacenOrigen) + ", "
                    + DB.SQLString(_AlmacenDestino) + ", " + DB.SQLString(_Operario) + ", "
                    + DB.SQLString(_Obra) + ", " + DB.SQLString(_Observaciones)
                    + ")";
            }
            else
            {
                /* UPDATE */
                tcComm = " Update " + DB.SQLDatabase("GESTION", _Tabla)
                    + " Set FECHA = " + DB.SQLString(((DateTime)_Fecha).Date) + ", "
                    + " FECHASTOCK = " + DB.SQLString(_FechaStock) + ", "
                    + " ALMORIG = " + DB.SQLString(_AlmacenOrigen) + ", "
                    + " ALMDEST = " + DB.SQLString(_AlmacenDestino) + ", "
                    + " OPERARIO = " + DB.SQLString(_Operario) + ", "
                    + " OBRA = " + DB.SQLString(_Obra) + ", "
                    + " OBSERVACIO = " + DB.SQLString(_Observaciones) + ", "
                    + " MODIFIED = " + DB.SQLString(System.DateTime.Now) + " "
                    + " Where EMPRESA = " + DB.SQLString(_Empresa) + " And NUMERO = " + DB.SQLString(_Numero)
                    + " ";
            }

            bool tlComm = DB.SQLExec(tcComm);

            // A failed statement copies the database error into _Error_Message and reports false.
            if (!tlComm)
            {
                _Error_Message = DB.Error_Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// A number counts as used if it appears for this company in either the header table or the
        /// lines table. The lines table is queried only when no header has it, so a line row left
        /// without a header still blocks the number. A failed query records the error, but the row
        /// count is still read, and an empty table counts as free.
        /// </summary>
        protected internal bool _Comprovar_Existeix_Numero(string tcNumero)
        {
            bool tlRetorn = false;
            string lcWhere = string.Empty;
            string lcOrderBy = string.Empty;

            DataTable ldtNumero = new DataTable();

            if (!DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("GESTION", _Tabla)
                + " WHERE empresa= " + DB.SQLString(_Empresa) + "  AND numero= " + DB.SQLString(tcNumero, 10, ' ', true) + " ", ref ldtNumero))
            {
                _Error_Message = DB.Error_Message;
            }
            if (ldtNumero.Rows.Count != 0)
            {
                tlRetorn = true;
            }
            else
            {
                if (!DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("GESTION", _TablaDatos)
                + " WHERE empresa= " + DB.SQLString(_Empresa) + " AND numero= " + DB.SQLString(tcNumero, 10, ' ', true) + " ", ref ldtNumero))
                {
                    _Error_Message = DB.Error_Message;
                }
                if (ldtNumero.Rows.Count != 0)
                {
                    tlRetorn = true;
                }
                else
                {
                    tlRetorn = false;
                }
            }

            return tlRetorn;
        }

        /// <summary>
        /// Takes numbers from the company's TRASPASO counter until one is free or the attempts run
        /// out. Each attempt increments and reads the counter inside one begin/commit pair.
        /// </summary>
        public string _Obten_Nuevo_Numero()
        {
            bool tlExisteix = false;
            bool tlOk = false;
            bool tlOk1 = false;
            int tnNum = 0;
            string tcNumero = string.Empty;

            DataTable ldtNumero = new DataTable();

            do
            {
                DB.SQLBegin();

                tlOk = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET traspaso =  traspaso + 1 WHERE codigo = " + DB.SQLString(_Empresa) + " ");

                tlOk1 = DB.SQLExec("SELECT traspaso FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo =" + DB.SQLString(_Empresa) + " ", ref ldtNumero);

                DB.SQLCommit();

                // Worked case: the counter holds 41. The update makes it 42, "42" is read back,
                // and if _Comprovar_Existeix_Numero finds no document with it the loop ends and
                // "42" is returned. If it is taken, the next pass increments again and tries 43.
                // tlExisteix becomes true when the number is free.
                if (tlOk && tlOk1 && ldtNumero.Rows.Count > 0)
                {
                    tcNumero = Convert.ToString(ldtNumero.Rows[0]["TRASPASO"]);
                    tlExisteix = (!_Comprovar_Existeix_Numero(tcNumero));
                }
                else
                {
                    // If the update or the select fails, or no company row is found, the loop
                    // stops and an empty number is returned.
                    tcNumero = string.Empty;
                    tlExisteix = true;
                }

                // The table is recreated so the next pass does not read rows left by this one.
                ldtNumero = new DataTable();
                tnNum++;
            } while (!tlExisteix && tnNum <= 10);

            // tnNum runs from 0 to 10, so there are at most eleven attempts. If all of them hit
            // used numbers, the last number read is returned even though it is in use.
            return tcNumero;
        }

        /// <summary>
        /// Deletes the header only when _Documento_Vacio holds, then tries to hand the number back
        /// to the counter. A document that is not empty, or is read-only, returns false.
        /// </summary>
        protected internal bool _Borrar_Capsalera()
        {
            string tcComm = string.Empty;
            bool tlComm = false;
            if (_Solo_Lectura)
            {
                return false;
            }
            if (_Documento_Vacio())
            {
                tlComm = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", _Tabla) + _Where());
                if (tlComm)
                {
                    _Resta_Numero();
                }
            }
            else
            {
                tlComm = false;
            }
            return tlComm;
        }

        /// <summary>
        /// Gives a number back by decrementing TRASPASO, but only when the counter still equals
        /// this document's number. Example: the counter is 42, and "42" trimmed and padded to 10
        /// matches _Numero, so it drops to 41. If a later number has been handed out, the counter
        /// is left alone. The result is then the select's success rather than an update's.
        /// </summary>
        protected internal bool _Resta_Numero()
        {
            bool tlComm = false;
            DataTable ldtNumero = new DataTable();
            string tcComm = string.Empty;
            string lcCampoEmpresa = "TRASPASO";
            tlComm = DB.SQLExec("SELECT " + lcCampoEmpresa + " FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(_Empresa) + " ", ref ldtNumero);
            tcComm = "UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET " + lcCampoEmpresa + "= " + lcCampoEmpresa + " - 1 WHERE codigo= " + DB.SQLString(_Empresa) + " ";
            if (tlComm && ldtNumero.Rows.Count > 0 && Convert.ToString(ldtNumero.Rows[0][lcCampoEmpresa]).Trim().PadLeft(10) == _Numero)
            {
                tlComm = DB.SQLExec(tcComm);
            }
            return tlComm;
        }

        /// <summary>
        /// Keys passed to the add-ons: EJERCICIO from wc_any (trimmed), plus the company and the
        /// padded number.
        /// </summary>
        protected internal override Dictionary<string, object> _ObtenerDiccionarioClavesDocumento()
        {
            Dictionary<string, object> ldicRetorno = new Dictionary<string, object>();

            ldicRetorno.Add("EJERCICIO", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim());
            ldicRetorno.Add("EMPRESA", _Empresa);
            ldicRetorno.Add("NUMERO", _Numero);

            return ldicRetorno;
        }

        /// <summary>
        /// Returns an empty key when there is no number. Otherwise the key is wc_any trimmed, the
        /// company and the padded number, joined with no separators.
        /// </summary>
        public override string _Obtener_Clave_Documento()
        {
            if (String.IsNullOrWhiteSpace(this._Numero))
                return "";
            else
                return Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim() + this._Empresa + this._Numero;
        }

        /// <summary>
        /// True when at least one line has nonzero units. This is the same test the _Fecha setter
        /// uses to freeze the date.
        /// </summary>
        public bool _HayUnidades()
        {
            return _Lineas.Where(loEle => (loEle._Unidades != 0.0M)).Count() != 0;
        }

        #region Methods

        /// <summary>
        /// Both warehouses are reset through their fields, with old and new values equal, so the
        /// _AlmacenOrigen setter's repricing and save do not run. Operator and obra go through
        /// their setters, but blank values skip the lookups.
        /// </summary>
        public override void _New()
        {
            base._New();
            _Numero = "";
            _cAlmacenOrigen._NewVal = _cAlmacenOrigen._OldVal = "";
            _cAlmacenDestino._NewVal = _cAlmacenDestino._OldVal = "";
            _Operario = "";
            _Obra = "";
        }

        /// <summary>
        /// Number, date, origin and destination are checked in order, and the first failure stops
        /// the rest. A year before 1950 counts as no date. The operator check runs whenever
        /// _bOperario is set, whatever the earlier results, and its message replaces any earlier
        /// one.
        /// </summary>
        public override bool _Es_Valido()
        {
            bool tlRetorno = true;

            if (string.IsNullOrWhiteSpace(_Numero))
            {
                tlRetorno = false;
                _Mensaje_Error = "Debe introducir el número de documento en la cabecera.";
            }
            if (tlRetorno)
            {
                if (((DateTime)_Fecha).Year < 1950)
                {
                    tlRetorno = false;
                    _Mensaje_Error = "Debe introducir una fecha en la cabecera.";
                }
            }
            if (tlRetorno && string.IsNullOrWhiteSpace(_AlmacenOrigen))
            {
                tlRetorno = false;
                _Mensaje_Error = "Debe introducir el almacén origen en la cabecera.";
            }
            if (tlRetorno && string.IsNullOrWhiteSpace(_AlmacenDestino))
            {
                tlRetorno = false;
                _Mensaje_Error = "Debe introducir el almacén destino en la cabecera.";
            }
            if (_bOperario && string.IsNullOrWhiteSpace(_Operario))
            {
                tlRetorno = false;
                _Mensaje_Error = "No se ha entrado el operario.";
            }
            return tlRetorno;
        }

        /// <summary>
        /// Every field is loaded with its old value equal to its new value, so nothing looks
        /// changed after loading and no repricing or stock posting follows. Operator and obra are
        /// set through their fields, which skips the existence lookups.
        /// </summary>
        public override void _Load_Cabecera(DataRow toLin)
        {
            _cEmpresa = toLin["EMPRESA"].ToString();
            _dFecha._NewVal = _dFecha._OldVal = Convert.ToDateTime(toLin["FECHA"]);
            _dFechaStock._NewVal = _dFechaStock._OldVal = Convert.ToDateTime(toLin["FECHASTOCK"]);
            _cAlmacenOrigen._NewVal = _cAlmacenOrigen._OldVal = toLin["ALMORIG"].ToString();
            _cAlmacenDestino._NewVal = _cAlmacenDestino._OldVal = toLin["ALMDEST"].ToString();
            _Observaciones = toLin["observacio"].ToString();
            _cOperario = toLin["operario"].ToString();
            _cObra = toLin["obra"].ToString();

            _cAlmacen._NewVal = _cAlmacen._OldVal = _cAlmacenOrigen._NewVal;
            // The type test sets _dExportar only when the column holds a date. A database null
            // arrives as a non-date value and leaves _dExportar unchanged.
            if (toLin["exportar"].GetType().ToString().Trim().ToLower() == "system.datetime")
            {
                _dExportar = Convert.ToDateTime(toLin["exportar"]);
            }
        }

        /// <summary>
        /// Returns one row per line, with the header columns repeated on each row and rows ordered
        /// by linia. The inner join means a header without lines returns no rows. ARTICULO is
        /// left-joined, so NOMBREARTICULO is null for a code not found there. d.valora is exposed
        /// as valoracion.
        /// </summary>
        public override bool _Consulta_Datos(ref DataTable tdtDatos)
        {
            bool tlOk = DB.SQLExec("SELECT c.empresa,c.numero,c.fecha,c.fechastock,c.observacio,c.almorig,c.almdest,c.operario,c.estado,c.keycopy,c.actualizarstock,c.obra,c.exportar, "
                + "d.articulo,d.unidades,d.linia,d.pmcom,d.serie,d.nombre,d.talla,d.color,d.tipo,d.peso,d.cajas,d.escandal, d.valora as valoracion, d.asi , ARTICULO.NOMBRE as NOMBREARTICULO, d.valora as valoracion "
                + "FROM " + DB.SQLDatabase("GESTION", _Tabla) + " c " + Environment.NewLine
                + "INNER JOIN " + DB.SQLDatabase("GESTION", _TablaDatos) + " d On c.empresa = d.empresa and c.numero = d.numero " + Environment.NewLine
                + "LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON ARTICULO.CODIGO = d.ARTICULO " + Environment.NewLine
                + "WHERE c.empresa = " + DB.SQLString(_Empresa) + " AND " + " c.numero = " + DB.SQLString(_Numero, 10, ' ', true) + " " + Environment.NewLine
                + "ORDER BY c.empresa,c.numero,d.linia "
                , ref tdtDatos);
            if (!tlOk)
            {
                _Error_Message = DB.Error_Message;
            }

            return tlOk;
        }

        /// <summary>
        /// Marks the document as loading, so that the line constructors take mementos, runs the
        /// before add-ons, fills header and lines from _Consulta_Datos, then runs base loading, the
        /// after add-ons and navigation positioning.
        /// </summary>
        public override bool _Load()
        {
            IsLoading = true;
            DataTable ldtDocumento = new DataTable();
            bool tlOk = false;

            if (_Empresa == null || _Numero == null)
                return false;

            _CarregantDocGuardat = true;

            // Padding again leaves a number set through _Numero unchanged, since the setter
            // already produced 10 characters.
            _Numero = _Numero.PadLeft(10, ' ');

            if (!_Addons_Load(TipoExecute.Before))
            {
                return false;
            }

            tlOk = _Consulta_Datos(ref ldtDocumento);

            if (tlOk)
            {
                if (ldtDocumento.Rows.Count > 0)
                {
                    // Every row repeats the header columns, so the first row is enough to fill the
                    // header.
                    _Load_Cabecera(ldtDocumento.Rows[0]);
                    _DocumentLineas.Clear();
                    foreach (DataRow ldrLin in ldtDocumento.Rows)
                    {
                        ArticuloStockAlbTraspaso loEle = new ArticuloStockAlbTraspaso(this, ldrLin);
                        _DocumentLineas.Add(loEle);
                    }
                    DataRow[] ldrLineaMax = ldtDocumento.Select("", "linia DESC");
                    if (ldrLineaMax.Count() != 0)
                    {
                        _nLinMax = Convert.ToInt32(ldrLineaMax[0]["linia"]);
                    }
                    ldrLineaMax = null;
                }
            }
            else
            {
                tlOk = false;
            }


            // Base loading and the after add-ons run even when the query failed or found no rows.
            // The return value still reports the query result.
            base._Load();

            _Addons_Load(TipoExecute.After);

            // The key names come from splitting _Clave, "EMPRESA,NUMERO", so EMPRESA is paired
            // with the company and NUMERO with the number before the navigation moves to this
            // document.
            if (_oNavegacion != null)
            {
                Dictionary<string, object> ldicClaves = new Dictionary<string, object>();
                string[] lcClaves = _oNavegacion._Clave.Split(',');
                ldicClaves.Add(lcClaves[0], _Empresa);
                ldicClaves.Add(lcClaves[1], _Numero);
                _oNavegacion._GoTo(ldicClaves);

            }

            _CarregantDocGuardat = false;
            IsLoading = false;
            return tlOk;
        }

        /// <summary>
        /// Writes the header and then each line. An empty document deletes its header instead.
        /// </summary>
        public override bool _Save()
        {
            string tcComm = string.Empty;
            bool tlComm = false;
            bool tlUltimaLinea = false;

            if (_Solo_Lectura)
            {
                return false;
            }

            if (!_Addons_Save(TipoExecute.Before))
            {
                return false;
            }

            // When a form is attached and the in-use record is not being edited, nothing is
            // written and success is reported.
            bool tlEnEdicion = _loEnUso != null && _loEnUso._Editando;
            if (this._FormDocumento != null && !tlEnEdicion) //Si abrimos desde el form comprovamos si se ha borrado o añadido linias.
                return true;

            if (!_Documento_Vacio())
            {
                // The header is inserted when no row exists for company and number, and updated
                // otherwise.
                string existe = Convert.ToString(DB.SQLValor(_Tabla, new[] { "EMPRESA", "NUMERO" }, new[] { _Empresa, _Numero }, "NUMERO", "GESTION"));
                tlComm = string.IsNullOrEmpty(existe)
                    ? _Save_Capsalera(false)
                    : _Save_Capsalera(true);

                if (tlComm)
                {
                    Int32 lnLinCount = _DocumentLineas[_DocumentLineas.Count - 1]._Linea;
                    _lGuardandoLineas = true;
                    _lLineasMovieronStock = false;
                    try
                    {
                    foreach (ArticuloStockAlbTraspaso loEle in _DocumentLineas)
                    {
                        if (lnLinCount == loEle._Linea)
                        {
                            tlUltimaLinea = (string.IsNullOrWhiteSpace(loEle._Articulo) && string.IsNullOrWhiteSpace(loEle._NombreArticulo));
                        }

                        if (!tlUltimaLinea)
                        {
                            // The first line that fails stops the loop. The remaining lines are
                            // not saved and the result is false.
                            tlComm = loEle._Save();
                            if (!tlComm)
                            {
                                break;
                            }
                        }
                    }
                    }
                    finally
                    {
                        // Clearing the flag in finally keeps later single-line saves committing
                        // the header fields themselves, even if a line save throws.
                        _lGuardandoLineas = false;
                    }
                    // The header's date and warehouses are committed once every line has moved its
                    // stock, so each line sees their change.
                    if (_lLineasMovieronStock)
                    {
                        _dFecha._Update();
                        _cAlmacenOrigen._Update();
                        _cAlmacenDestino._Update();
                    }
                }
            }
            else
            {
                // A document judged empty has its header removed and its number handed back
                // through _Borrar_Capsalera.
                tlComm = _Borrar_Capsalera();
            }

            // The after add-ons run whatever the outcome, and their result is ignored.
            _Addons_Save(TipoExecute.After);
            return tlComm;
        }

        /// <summary>
        /// Refuses read-only documents, a failed before add-on and any line whose removal would
        /// leave destination stock negative. It then deletes every line, the header and the
        /// document-management entries, and releases the document.
        /// </summary>
        public override bool _Delete()
        {
            string tcComm = string.Empty;
            bool tlComm = false;
            string mensajeValidacion;

            if (_Solo_Lectura)
            {
                _Mensaje_Error = "Documento de sólo lectura, no es posible borrar el documento.";
                return false;
            }

            if (!_Addons_Delete(TipoExecute.Before))
            {
                return false;
            }

            bool lSePuedeBorrar = SePuedeBorrar(out mensajeValidacion);
            if (!lSePuedeBorrar)
            {
                _Error_Message = mensajeValidacion;
                return false;
            }

            if (_DocumentLineas.Count != 0)
            {
                // Element 0 is always taken because a successful line _Delete removes itself from
                // _DocumentLineas. On a failure the loop breaks, since the same line would
                // otherwise be retried forever.
                while (_DocumentLineas.Count > 0)
                {
                    tlComm = _DocumentLineas[0]._Delete();
                    if (!tlComm)
                    {
                        break;
                    }
                }
            }
            else
            {
                tlComm = true;
            }

            // The header is deleted only when every line went. _Borrar_Capsalera additionally
            // requires _Documento_Vacio.
            tlComm = tlComm && _Borrar_Capsalera();
            if (tlComm)
            {
                FUNCTIONS._DeleteGestionDocumental(this);

                // The lock is released only when the document is not marked as in use, but
                // _loEnUso._DescargarDatos runs in either case.
                if (!_EnUso)
                {
                    _Bloquear_Documento(false);
                }

                _loEnUso._DescargarDatos();
            }

            _Addons_Delete(TipoExecute.After);

            // After a successful delete Existe becomes false, so a later line save looks for and
            // recreates the header.
            this.Existe = !tlComm;

            return tlComm;
        }

        /// <summary>
        /// Checks every line rather than stopping at the first problem. The message lists the
        /// trimmed article codes of all failing lines, separated by commas.
        /// </summary>
        private bool SePuedeBorrar(out string mensaje)
        {
            List<String> articulosConProblemas = new List<string>();
            bool retorno = true;
            mensaje = string.Empty;

            foreach (ArticuloStockAlbTraspaso loEle in _Lineas)
            {
                if (!loEle.SePuedeBorrar())
                {
                    retorno = false;
                    articulosConProblemas.Add(loEle._Articulo.TrimEnd());
                }
            }

            if (!retorno)
            {
                mensaje = "No se puede eliminar documento porque la eliminación resultaría en stock negativo en los siguientes artículos:" + Environment.NewLine;
                mensaje += string.Join(",", articulosConProblemas);
            }

            return retorno;
        }
        public override void _Show()
        {
            // A false wl_normal is treated as a consolidated company, and only an information
            // message is shown instead of the form.
            Boolean lConso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));

            if (!lConso)
            {
                _MessageBoxDoc("En una empresa consolidada no se puede entrar Albaranes de traspaso." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Albarán de traspaso", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                frmAlbaranTraspaso tfrmAlbaranTraspaso = new frmAlbaranTraspaso(this);
                tfrmAlbaranTraspaso._ShowDialog();
            }
        }

        /// <summary>
        /// Adds report parameters to the base ones: the number, each warehouse as its code plus a
        /// space plus its name from ALMACEN, obra and operator with their looked-up values, the
        /// valuation text and whether valuation is visible.
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            string tcTipoValoracion = "";
            Dictionary<string, object> ldicParam = base._Obtener_Filtros_SageReports(tdicParametros);

            string almOrig = this._AlmacenOrigen + " " + DB.SQLValor("ALMACEN", "CODIGO", _AlmacenOrigen, "NOMBRE", "GESTION").ToString().Trim();
            string almDest = this._AlmacenDestino + " " + DB.SQLValor("ALMACEN", "CODIGO", _AlmacenDestino, "NOMBRE", "GESTION").ToString().Trim();
            // For obra, the looked-up column is CODIGO, so the code is shown twice rather than a
            // name.
            var obra = this._Obra + " " + DB.SQLValor("OBRA", "CODIGO", _Obra, "CODIGO", "COMUNES").ToString().Trim();
            var operario = this._Operario + " " + DB.SQLValor("OPERARIO", "CODIGO", _Operario, "NOMBRE", "COMUNES").ToString().Trim();
            ldicParam.Add("wc_Numero", _Numero);
            ldicParam.Add("wc_Almorig", almOrig);
            ldicParam.Add("wc_Almdest", almDest);
            ldicParam.Add("wc_Obra", obra);
            ldicParam.Add("wc_Operario", operario);

            // The valuation text follows _TipoValoracion. A value of 0, or anything other than 1
            // to 3, gives an empty string.
            switch (_TipoValoracion)
            {
                case 1:
                    tcTipoValoracion = "PM.Stock";
                    break;
                case 2:
                    tcTipoValoracion = "Último Coste";
                    break;
                case 3:
                    tcTipoValoracion = "PM.Compra";
                    break;
            }
            ldicParam.Add("wc_TipoValoracion", tcTipoValoracion);

            // Valuation is hidden only for users who are not superusers and who hold option
            // "0013". A superuser always sees it.
            bool vl_noVerValoracion = !(Usuario._This._IsSuperUser) //O tiene la opción especial
            && Usuario._This._Opcesp("0013");
            ldicParam.Add("wl_Valoracion", !vl_noVerValoracion);

            return ldicParam;
        }

        /// <summary>
        /// Adds the tipo column that _Report_FillExtraLine fills with each line's valuation label.
        /// </summary>
        public override void _Report_CreateColumns(ref DataTable tdtLineas)
        {
            base._Report_CreateColumns(ref tdtLineas);
            tdtLineas.Columns.Add("tipo", typeof(String));
        }

        public override void _Report_FillExtraLine(ref DataRow tdrLinea, IDocStockLinea toLinea)
        {
            ArticuloStockAlbTraspaso loLinea = (ArticuloStockAlbTraspaso)toLinea;

            // A valuation outside 0 to 3 leaves tipo unassigned. The valoracion column always gets
            // the line's unit cost.
            switch (loLinea._Valoracion)
            {
                case 0:
                    tdrLinea["tipo"] = string.Empty;
                    break;
                case 1:
                    tdrLinea["tipo"] = "P.M. Stock";
                    break;
                case 2:
                    tdrLinea["tipo"] = "Último coste";
                    break;
                case 3:
                    tdrLinea["tipo"] = "P.M. Compra";
                    break;
            }

            tdrLinea["valoracion"] = loLinea._Coste;
        }

        /// <summary>
        /// The number is passed without the padding arguments used in the queries. This clause is
        /// shared by the header delete, the line delete and the PEDINT_REG update.
        /// </summary>
        protected override string _Where()
        {
            return " Where empresa = " + DB.SQLString(_Empresa) + " AND numero = " + DB.SQLString(_Numero);
        }

        /// <summary>
        /// The key dictionary is built once and handed to each add-on after it is told the phase.
        /// The result is whatever the last add-on that did not throw returned, so an earlier false
        /// can be overwritten. Exceptions are reported through _Addons_Messagebox and do not stop
        /// the loop. With no add-ons, the result is true.
        /// </summary>
        protected internal override bool _Addons_Load(TipoExecute teBeforeAfter)
        {
            bool tlExecute = true;
            Dictionary<string, object> ldicParametros = this._ObtenerDiccionarioClavesDocumento();
            if (this._Addons.Count > 0)
            {
                foreach (KeyValuePair<string, object> de in this._Addons)
                {
                    try
                    {
                        IExtensionDocsStock loExtensio = (IExtensionDocsStock)de.Value;
                        loExtensio._eBeforeAfter = teBeforeAfter;
                        tlExecute = loExtensio._Load(ldicParametros);
                    }
                    catch (Exception ex)
                    {
                        this._Addons_Messagebox(de.Key, "Load", ex.Message);
                    }
                }
            }
            return tlExecute;
        }

        protected internal override bool _Addons_Delete(TipoExecute teBeforeAfter)
        {
            return base._Addons_Delete(teBeforeAfter);
        }

        #endregion Methods 

        #region Nested Types

        /// <summary>
        /// One line of the transfer. Besides the base origin updater it owns a destination updater,
        /// so saving or deleting a line posts stock movements for both warehouses.
        /// </summary>
        public class ArticuloStockAlbTraspaso : DocumentStockLinea
        {
            /// <summary>
            /// wl_stock is read once, when the line is created, so later changes to that setting
            /// are not seen by existing lines.
            /// </summary>
            readonly bool NoDejarVenderSiNoHayStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            #region Private Members
            private StockAlbTraspaso _oStockAlbTr;
            /// <summary>
            /// Unit cost, stored in PMCOM. _Cargar_Valores_Stock hands it to both updaters as
            /// Importe1 and as the extended cost.
            /// </summary>
            protected internal ewCampo _nCoste = new ewCampo();
            protected internal ewCampo _nValoracion = new ewCampo();
            /// <summary>
            /// Destination counterpart of the base _oUpdateStock, which _Cargar_Valores_Stock
            /// points at the origin warehouse.
            /// </summary>
            protected internal Update_Stocks _oUpdateStockDestino = new Update_Stocks();
            private Int32 _nTipo; //1 la de arrastrar unidades de docAnteriro, 0 la de sumar unidades/n+unidades*0,01
            #endregion Private Members

            #region Protected Internal Members

            /// <summary>
            /// Lot records for this line. After the row is written, each one is stamped with the
            /// line number and saved. Null means there is nothing to save.
            /// </summary>
            protected internal List<LoteAlbTraspaso> _oLotes;

            #endregion Protected Internal Members


            #region Properties
            /// <summary>
            /// When no document is set, a new empty StockAlbTraspaso is created and kept, so reads
            /// through this property get blank values instead of a null reference. Methods that use
            /// _oStockAlbTr directly do not get this fallback.
            /// </summary>
            public StockAlbTraspaso _StockAlbTr
            {
                get
                {
                    if (_oStockAlbTr == null)
                    {
                        _oStockAlbTr = new StockAlbTraspaso();
                    }
                    return _oStockAlbTr;
                }
                set
                {
                    _oStockAlbTr = value;
                }
            }
            /// <summary>
            /// A null cost reads as 0. A change made through the setter first runs the extension
            /// cost handler and then saves the line at once, which is why document-wide repricing
            /// writes _nCoste._NewVal directly.
            /// </summary>
            public override Decimal _Coste
            {
                get
                {
                    if (_nCoste._NewVal == null)
                    {
                        _nCoste._NewVal = 0.0M;
                    }
                    return Convert.ToDecimal(_nCoste._NewVal);
                }
                set
                {
                    if (_nCoste._NewVal == null)
                    {
                        _nCoste._NewVal = 0.0M;
                    }
                    _nCoste._OldVal = _nCoste._NewVal;
                    _nCoste._NewVal = value;
                    if (_nCoste._Changed())
                    {
                        string mensaje = String.Empty;
                        this.__Gestion_Delegada_Ext_Coste(value, ref mensaje);
                        _Save();
                    }
                }
            }
            public Int32 _Valoracion
            {
                get
                {
                    if (_nValoracion._NewVal == null)
                    {
                        _nValoracion._NewVal = 0;
                    }
                    return Convert.ToInt32(_nValoracion._NewVal);
                }
                set
                {
                    if (_nValoracion._NewVal == null)
                    {
                        _nValoracion._NewVal = 0;
                    }
                    // A value that _ValorCorrectoValoracion rejects is replaced by the current
                    // valuation, so the assignment then changes nothing.
                    if (!_ValorCorrectoValoracion(value))
                    {
                        value = (Int32)_nValoracion._NewVal;
                    }
                    _nValoracion._OldVal = _nValoracion._NewVal;
                    _nValoracion._NewVal = value;
                    if (_nValoracion._Changed())
                    {
                        // The cost is recalculated only when the article is neither costed by lot
                        // (it has no lots at the line date or _lcoste_lote is off) nor serialised,
                        // or when the line has zero units. The new cost goes through _Coste, so a
                        // different value saves the line.
                        if (((!_oArticulo._Con_Lotes(_Fecha) || (!_lcoste_lote)) && !_oArticulo._UsaSeries) || _Unidades.Equals(0.0M))
                        {
                            //Actualiza el coste del stock con la nueva valoración
                            _oArticulo._Stock._Almacen = "";
                            _Coste = _Obtener_Coste();
                        }
                    }
                }
            }
            public Int32 _Tipo
            {
                get
                {
                    return _nTipo;
                }
                set
                {
                    _nTipo = value;
                }
            }

            public List<LoteAlbTraspaso> _Lotes
            {
                get
                {
                    return _oLotes;
                }
                set
                {
                    _oLotes = value;
                }
            }

            /// <summary>
            /// Number, origin and destination are read from the parent document on every access, so
            /// a header change is seen by all lines at once.
            /// </summary>
            public override string _Numero
            {
                get
                {
                    return _StockAlbTr._Numero;
                }
            }

            public override string _Almacen
            {
                get
                {
                    return _StockAlbTr._AlmacenOrigen;
                }
            }

            public override string _AlmacenDestino
            {
                get
                {
                    return _StockAlbTr._AlmacenDestino;
                }
            }

            /// <summary>
            /// Mirrors _Coste. Assignments are ignored.
            /// </summary>
            public Decimal _Precio
            {
                get
                {
                    return _Coste;
                }
                set
                {
                }
            }
            /// <summary>
            /// The six discount fields, like _Asi below, are plain storage and are not written by
            /// this class's _Save.
            /// </summary>
            private decimal _privateDto1;
            public decimal _Dto1
            {
                get { return _privateDto1; }
                set { _privateDto1 = value; }
            }

            private decimal _privateDto2;
            public decimal _Dto2
            {
                get { return _privateDto2; }
                set { _privateDto2 = value; }
            }

            private decimal _privateDto3;
            public decimal _Dto3
            {
                get { return _privateDto3; }
                set { _privateDto3 = value; }
            }

            private decimal _privateDto4;
            public decimal _Dto4
            {
                get { return _privateDto4; }
                set { _privateDto4 = value; }
            }

            private decimal _privateDto5;
            public decimal _Dto5
            {
                get { return _privateDto5; }
                set { _privateDto5 = value; }
            }

            private decimal _privateDto6;
            public decimal _Dto6
            {
                get { return _privateDto6; }
                set { _privateDto6 = value; }
            }
            private string _cAsi = string.Empty;
            public string _Asi
            {
                get { return _cAsi; }
                set { _cAsi = value; }
            }
            #endregion

            /// <summary>
            /// Builds a line with no parent document and takes no memento.
            /// </summary>
            public ArticuloStockAlbTraspaso() : base()
            {

            }

            /// <summary>
            /// A new empty line starts with zero cost and type 0. SaveMemento stores a snapshot
            /// only if the parent is loading.
            /// </summary>
            public ArticuloStockAlbTraspaso(StockAlbTraspaso toStockAlbTr) : base(toStockAlbTr)
            {
                _oStockAlbTr = toStockAlbTr;
                _nCoste._NewVal = _nCoste._OldVal = 0;
                _nTipo = 0;
                SaveMemento();
            }

            /// <summary>
            /// Builds a line from a _Consulta_Datos row: VALORACION is the alias of d.valora, PMCOM
            /// holds the cost and TIPO the type. The stock updaters are prepared at once, and since
            /// _Load runs with IsLoading set, the memento records the stored state.
            /// </summary>
            public ArticuloStockAlbTraspaso(StockAlbTraspaso toStockAlbTr, DataRow tdrItem)
                : base(toStockAlbTr, tdrItem)
            {
                _oStockAlbTr = toStockAlbTr;
                _Asi = Convert.ToString(tdrItem["ASI"]);
                _nValoracion._OldVal = _nValoracion._NewVal = Convert.ToInt32(tdrItem["VALORACION"]);
                _nCoste._NewVal = _nCoste._OldVal = Convert.ToDecimal(tdrItem["PMCOM"]);
                _nTipo = Convert.ToInt32(tdrItem["TIPO"]);
                _Cargar_Valores_Stock();
                SaveMemento();
            }

            /// <summary>
            /// Builds a line for an article code. The article defaults, valuation and cost
            /// included, are loaded before the code, size and colour fields are filled.
            /// </summary>
            public ArticuloStockAlbTraspaso(StockAlbTraspaso toStockAlbTr, string tcArticulo, string tcTalla, string tcColor)
                : base(toStockAlbTr)
            {
                _oStockAlbTr = toStockAlbTr;
                _oArticulo._Codigo = tcArticulo;
                _Cargar_Valores_Por_Defecto_Articulo();
                _cArticulo._NewVal = tcArticulo;
                _cTalla._NewVal = tcTalla;
                _cColor._NewVal = tcColor;
                SaveMemento();
            }

            /// <summary>
            /// A snapshot is taken only while the parent document is loading or this line is
            /// saving, so the memento reflects stored state. Calls at any other time do nothing.
            /// </summary>
            protected internal override void SaveMemento()
            {
                if (this._oStockAlbTr.IsLoading || this.IsSaving)
                {
                    this.Memento = new ArticuloStockAlbTraspasoMemento(this);
                }
            }

            #region Methods

            public override void _Cargar_Valores_Por_Defecto_Articulo()
            {
                base._Cargar_Valores_Por_Defecto_Articulo();
                if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    // Under the new calculation, articles with series or lots get valuation 1, and
                    // other articles get the global wn_valoracion. Under the old calculation the
                    // line valuation is 0 and _Obtener_Coste uses the document's _TipoValoracion
                    // instead.
                    if (_llNuevoCalculo)
                    {
                        if (_oArticulo._UsaSeries || _oArticulo._Con_Lotes(_oStockAlbTr._Fecha))
                        {
                            _Valoracion = 1;
                        }
                        else
                        {
                            _Valoracion = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valoracion"));
                        }
                    }
                    else
                    {
                        _Valoracion = 0;
                    }
                    // Old and new cost are set equal, so the initial cost is not treated as a
                    // change and the _Coste setter's save does not run.
                    _nCoste._NewVal = _nCoste._OldVal = _Obtener_Coste();
                    _nTipo = 0;
                }
            }

            /// <summary>
            /// Shows the size and colour units dialog. The first selected row fills this line, and
            /// every further row becomes a new saved line. The result is true only when rows were
            /// selected.
            /// </summary>
            public override bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
            {
                DataTable ldtTallasColoresSel = null;
                bool tlRetorn = true;
                // The dialog constructor decides through llMostrar whether the dialog is needed.
                // When it is not, no selection exists, the previous values are restored below and
                // false is returned.
                frmUnidadesTallasColores tfrmUnidadesTallasColores = new frmUnidadesTallasColores(_oArticulo, out bool llMostrar);
                if (llMostrar)
                {
                    tfrmUnidadesTallasColores._Talla = _Talla;
                    tfrmUnidadesTallasColores._Color = _Color;
                    tfrmUnidadesTallasColores._Unidades = _Unidades;
                    tfrmUnidadesTallasColores._Cajas = _Cajas;
                    tfrmUnidadesTallasColores._ShowDialog();
                    if (tfrmUnidadesTallasColores.DialogResult == DialogResult.OK)
                    {
                        ldtTallasColoresSel = tfrmUnidadesTallasColores._Tallas_Colores_Sel;
                    }
                    else if (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color))
                    {
                        _oDocumentStock._Mensaje_Error = "Es necesario indicar una Talla y un Color";
                        _nUnidades._NewVal = _nUnidades._OldVal;
                        return false;
                    }
                }

                if (ldtTallasColoresSel != null && ldtTallasColoresSel.Rows.Count > 0)
                {
                    ArticuloStockAlbTraspaso loLinea = null;
                    Decimal lnUniInicio = 0.0M;
                    bool primero = true;

                    foreach (DataRow ldr in ldtTallasColoresSel.Rows)
                    {
                        // Size and colour are padded to the document's lengths for the extra
                        // lines. The first row uses the raw strings.
                        string tcTalla = ldr["talla"].ToString().Trim().PadRight(_oDocumentStock._nLongTalla);
                        string tcColor = ldr["color"].ToString().Trim().PadRight(_oDocumentStock._nLongColor);
                        decimal tnUnidades = Convert.ToDecimal(ldr["unidades"]);
                        decimal cambioUnidad = 0.0M;
                        decimal cambioCaja = 0.0M;
                        bool mostrarUnioad = false;
                        string mensaje = string.Empty;

                        if (primero)
                        {
                            _cColor._NewVal = _oArticulo._Color = ldr["color"].ToString();
                            _cTalla._NewVal = _oArticulo._Talla = ldr["talla"].ToString();
                            _nUnidades._NewVal = Convert.ToDecimal(ldr["unidades"]);

                            // When the dialog had boxes, the row value is read as boxes. Example:
                            // 3 boxes with _Unicaja 12 give 36 units.
                            if (tfrmUnidadesTallasColores._Cajas != 0.0m) //El artículo tiene cajas
                            {
                                _nCajas._NewVal = tnUnidades;
                                _nUnidades._NewVal = Convert.ToDecimal(_nCajas._NewVal) * _oArticulo._Unicaja;
                            }
                            else
                            {
                                _nUnidades._NewVal = tnUnidades;
                            }

                            // The units held before this edit are the starting point for the stock
                            // check and the value restored if it fails.
                            lnUniInicio = Convert.ToDecimal(_nUnidades._OldVal);

                            // Weight follows units: 36 units of an article weighing 0.5 give 18.
                            if (_oArticulo._Con_Peso)
                            {
                                _nPeso._NewVal = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                            }

                            _nCoste._NewVal = _nCoste._OldVal = _Obtener_Coste();

                            // Article validation runs only when _llTorbetro is set. Otherwise the
                            // line goes straight to lot review and the stock check.
                            if (!_llTorbetro || _Validar_Articulo(ref tnUnidades, ref cambioUnidad, ref cambioCaja, ref mostrarUnioad, ref mensaje, "", _Linea))
                            {
                                // On the first row the argument is !tlForzar, so lots are assigned
                                // to this line only when tlForzar is true.
                                _Revisar_Unidades_Asignadas_Tallas_Colores(primero && !tlForzar);
                                _Cargar_Valores_Stock();

                                // Stock is checked for the move from the previous units to the new
                                // ones. On failure, units, boxes, colour and size go back, but
                                // weight and cost keep their new values.
                                if (!_Validar_Stock(lnUniInicio, Convert.ToDecimal(_nUnidades._NewVal), ""))
                                {
                                    _nUnidades._NewVal = lnUniInicio;
                                    _nCajas._NewVal = _nCajas._OldVal;
                                    _cColor._NewVal = _cColor._OldVal;
                                    _cTalla._NewVal = _cTalla._OldVal;
                                }

                                _Save();
                            }
                            else
                            {
                                // A line that fails article validation is emptied: no units, and
                                // blank size and colour on both the line and the article.
                                _nUnidades._NewVal = 0;
                                _cColor._NewVal = _oArticulo._Color = "";
                                _cTalla._NewVal = _oArticulo._Talla = "";
                            }
                            primero = false;
                        }
                        else
                        {
                            //Reservar y guardar la nueva línea
                            loLinea = _oDocumentStock._AddLinea();
                            // The extra line gets the row's units as they are, with no conversion
                            // from boxes.
                            loLinea._Add(_oArticulo._Codigo, Convert.ToDecimal(ldr["unidades"]), tcTalla, tcColor, 0.0M, 0.0M);


                            if (!_llTorbetro || loLinea._Validar_Articulo(ref tnUnidades, ref cambioUnidad, ref cambioCaja, ref mostrarUnioad, ref mensaje, "", loLinea._Linea))
                            {
                                loLinea._nCoste._NewVal = loLinea._nCoste._OldVal = loLinea._Obtener_Coste();
                                // primero is already false here, so lots are assigned to every
                                // extra line whose article uses them.
                                loLinea._Revisar_Unidades_Asignadas_Tallas_Colores(primero && !tlForzar);
                                loLinea._Cargar_Valores_Stock();

                                // Extra lines are checked with their own units, from zero. On
                                // failure only their units are zeroed.
                                if (!loLinea._Validar_Stock(0.0M, loLinea._Unidades, ""))
                                {
                                    loLinea._Unidades = 0.0M;
                                }

                                loLinea._Save();
                            }
                            else
                            {
                                // An extra line that fails article validation is removed from the
                                // document.
                                _oDocumentStock._DeleteLinea(loLinea);
                            }
                        }
                    }
                    tlRetorn = true;
                }
                else
                {
                    // A null selection, after a cancel with size and colour set or when no dialog
                    // was shown, restores the previous values. An empty selection clears the line.
                    if (ldtTallasColoresSel == null)
                    {
                        _cColor._NewVal = _cColor._OldVal;
                        _cTalla._NewVal = _cTalla._OldVal;
                        _nUnidades._NewVal = _nUnidades._OldVal;
                    }
                    else
                    {
                        _cColor._NewVal = "";
                        _cTalla._NewVal = "";
                        _nUnidades._NewVal = 0;
                       _oArticulo._Color = "";
                       _oArticulo._Talla = "";
                    }
                    tlRetorn = false;
                }
                return tlRetorn;
            }

            /// <summary>
            /// Prepares both stock updaters from this line. Without an article, a code or a parent
            /// document it returns before the base preparation, leaving the updaters as they were.
            /// </summary>
            public override void _Cargar_Valores_Stock()
            {
                if (_oArticulo == null)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    return;
                }
                if (_oStockAlbTr == null)
                {
                    return;
                }
                base._Cargar_Valores_Stock();
                // The origin updater is typed AlbaTrasOri on the origin warehouse, with units,
                // cost as both Importe1 and extended cost, Importe2 0, coefficient 1 and no
                // client.
                _oUpdateStock._Documento = Update_Stocks._TipoDocumento.AlbaTrasOri;
                _oUpdateStock._Almacen = _oStockAlbTr._cAlmacenOrigen;
                _oUpdateStock._Unidades = _nUnidades;
                _oUpdateStock._Importe1 = _nCoste;
                _oUpdateStock._Importe2 = new ewCampo(0);
                _oUpdateStock._CosteExtendido = _nCoste;
                _oUpdateStock._Coef = new ewCampo(1);
                _oUpdateStock._Cliente = new ewCampo("");

                // The destination updater gets the same values on the destination warehouse, typed
                // AlbaTrasDest, and is also given the date, article, colour and size here.
                _oUpdateStockDestino._Documento = Update_Stocks._TipoDocumento.AlbaTrasDest;
                _oUpdateStockDestino._Almacen = _oStockAlbTr._cAlmacenDestino;
                _oUpdateStockDestino._Fecha = _oDocumentStock._dFecha;
                _oUpdateStockDestino._Articulo = _cArticulo;
                _oUpdateStockDestino._oArticulo = _oArticulo;
                _oUpdateStockDestino._Color = _cColor;
                _oUpdateStockDestino._Talla = _cTalla;
                _oUpdateStockDestino._Unidades = _nUnidades;
                _oUpdateStockDestino._Importe1 = _nCoste;
                _oUpdateStockDestino._Importe2 = new ewCampo(0);
                _oUpdateStockDestino._CosteExtendido = _nCoste;
                _oUpdateStockDestino._Coef = new ewCampo(1);
                _oUpdateStockDestino._Cliente = new ewCampo("");
            }

            /// <summary>
            /// Passes straight through to _Establecer_Propiedades with the same defaults.
            /// </summary>
            public void _Establecer_Propiedades_AlbTraspaso(string tcArticulo, string tcTalla, string tcColor,
           decimal tnUnidades = 1, decimal tnPrecio = 0.0M, bool tlPreguntarTallaColor = true)
            {
                _Establecer_Propiedades(tcArticulo, tcTalla, tcColor, tnUnidades, tnPrecio, tlPreguntarTallaColor);
            }

            #endregion Methods 

            #region Methods

            protected override void _Revisar_Unidades_Asignadas_Tallas_Colores(Boolean tlPrimera)
            {
                // Lots are assigned only for lot articles when tlPrimera is false. The assignment
                // works on the units field, and its result is written back as this line's units.
                if (_UsaLotes && !tlPrimera)
                {
                    LoteDocStockTraspaso loLotes = new LoteDocStockTraspaso() { _ewUnidades = _nUnidades };
                    loLotes._Iniciar_Asignacion_Lotes(this);
                    _nUnidades._NewVal = loLotes._ewUnidades._NewVal;
                }
            }

            /// <summary>
            /// Refuses when removal would leave destination stock negative. Otherwise it deletes
            /// the row, detaches the line from the document, then posts the reversal to both
            /// warehouses and runs the extension delete.
            /// </summary>
            public override bool _Delete()
            {
                bool tlBorrar = true;

                if (!SePuedeBorrar())
                {
                    _DocumentStock._Error_Message = "No se puede eliminar la línea porque la eliminación resultaría en stock negativo para el artículo";
                    return false;
                }

                tlBorrar = DB.SQLExec("Delete From " + DB.SQLDatabase("GESTION", _oStockAlbTr._TablaDatos) + _StockAlbTr._Where() + " AND linia = " + DB.SQLString(_Linea));

                if (tlBorrar)
                {
                    // Removing the line from _DocumentLineas is what lets the document's _Delete
                    // loop move on to the next line.
                    _Delete_After();
                    _StockAlbTr._DocumentLineas.Remove(this);
                }
                else//Damos a conocer el error
                    _StockAlbTr._Mensaje_Error = DB.Error_Message;

                // Before both updaters run, units are set to null and boxes and weight to zero, so
                // the values they post are those of an emptied line. The final result comes from
                // the extension delete.
                if (tlBorrar && _oArticulo != null)
                {
                    if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                    {
                        _nUnidades._NewVal = null;
                        _nCajas._NewVal = 0;
                        _nPeso._NewVal = 0;
                        _oUpdateStock._Update();
                        _oUpdateStockDestino._Update();
                        tlBorrar = this.__Delete_Extendido();
                    }
                }
                return tlBorrar;
            }

            /// <summary>
            /// Clears ALBREG in COMUNES PEDINT_REG for this document. The header clause is
            /// lowercased and "numero" is replaced, so "where empresa = … and numero = …" becomes
            /// "where empresa = … and albreg = …". The base method runs first and both results are
            /// combined.
            /// </summary>
            public override bool _Delete_After(bool tlPresentarMensaje = true)
            {
                bool tlBorrar2 = DB.SQLExec("Update " + DB.SQLDatabase("COMUNES", "PEDINT_REG") + " Set ALBREG = '' " + this._oStockAlbTr._Where().ToLower().Replace("numero", "albreg"));
                return base._Delete_After(tlPresentarMensaje) && tlBorrar2;
            }

            /// <summary>
            /// Upserts this line's row, saves its lots, posts stock when units or cost changed, and
            /// records the saved state.
            /// </summary>
            public override bool _Save()
            {
                string tcComm = string.Empty;
                bool tlComm = false;

                if (this._oStockAlbTr._Solo_Lectura)
                    return false;
                // A line that is not dirty, or whose line number is 0, writes nothing and reports
                // success.
                if (!IsDirty) return true;
                if (this._Linea.Equals(0)) return true;

                IsSaving = true;
                // The header must exist before its lines, so it is checked and inserted if needed
                // on every line save.
                this._oStockAlbTr.GarantizarExistenciaDocumento();

                String where = " WHERE EMPRESA = " + DB.SQLString(this._oStockAlbTr._Empresa) + " AND NUMERO = " + DB.SQLString(_StockAlbTr._Numero, 10, ' ', true) + " AND LINIA = " + DB.SQLString(_Linea);

                // This is one upsert batch. It updates the row keyed by company, padded number and
                // line if it exists, and inserts it otherwise. The update writes the article code
                // into SERIE and the name into NOMBRE, while the insert writes "C-" plus the code
                // into SERIE.
                if (DB.SQLExec(" IF EXISTS " + Environment.NewLine +
                " ( SELECT empresa FROM " + DB.SQLDatabase("GESTION", this._oStockAlbTr._TablaDatos) + where
                + " ) " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " Update " + DB.SQLDatabase("GESTION", this._StockAlbTr._cTablaDatos)
                + " Set ARTICULO = " + DB.SQLString(_Articulo)
                + ", " + " SERIE = " + DB.SQLString(_Articulo)
                + ", " + " NOMBRE = " + DB.SQLString(_NombreArticulo)
                + ", " + " UNIDADES = " + DB.SQLString(_Unidades)
                + ", " + " PMCOM = " + DB.SQLString(_Coste)
                + ", " + " CAJAS = " + DB.SQLString(_Cajas)
                + ", " + " PESO = " + DB.SQLString(_Peso)
                + ", " + " TALLA = " + DB.SQLString(_Talla)
                + ", " + " COLOR = " + DB.SQLString(_Color)
                + ", " + " TIPO = " + DB.SQLString(_Tipo)
                + ", " + " ESCANDAL = " + DB.SQLString(_Escandal)
                + ", " + " VALORA = " + DB.SQLString(_Valoracion)
                + ", " + " MODIFIED = " + DB.SQLString(DateTime.Now)
                + " " + where + Environment.NewLine +
                " END " + Environment.NewLine +
                " ELSE " + Environment.NewLine +
                " BEGIN" + Environment.NewLine +
                "Insert Into " + DB.SQLDatabase("GESTION", this._StockAlbTr._TablaDatos) + Environment.NewLine +
                "(USUARIO, EMPRESA, NUMERO, ARTICULO, SERIE, NOMBRE, UNIDADES, LINIA, PMCOM, TALLA, COLOR, PESO, CAJAS, TIPO, ESCANDAL, VALORA) " +
                "Values(" + DB.SQLString(this._StockAlbTr._lcUsuario) + ", " + DB.SQLString(this._StockAlbTr._Empresa) + ", " + DB.SQLString(this._StockAlbTr._Numero) +
                ", " + DB.SQLString(_Articulo) + ", " + DB.SQLString("C-" + _Articulo) + ", " + DB.SQLString(_NombreArticulo) + ", " + DB.SQLString(this._Unidades) + ", " + DB.SQLString(this._Linea) +
                ", " + DB.SQLString(_Coste) + ", " + DB.SQLString(_Talla) + ", " + DB.SQLString(_Color) + ", " + DB.SQLString(_Peso) + ", " + DB.SQLString(_Cajas) +
                "," + DB.SQLString(_Tipo) + ", " + DB.SQLString(_Escandal) + ", " + DB.SQLString(_Valoracion) + ")"  + Environment.NewLine+
                " END ")
                )
                {
                    if (_Lotes != null) //Si hay lotes, guardar registro
                    {
                        foreach (brinoria.lote.Clases.LoteAlbTraspaso loEle in _Lotes)
                        {
                            loEle._Linia = this._Linea;
                            loEle._Save();
                        }
                    }

                    //Actualizacion del formulario de stocks
                    bool lSerieConUnidadesAlguna = !string.IsNullOrWhiteSpace(_oArticulo._Codigo) && _oArticulo._UsaSeries && _cArticulo._Changed() && this._Unidades.Equals(1.0M);
                    if ((!string.IsNullOrWhiteSpace(_oArticulo._Codigo)
                      && (this._nUnidades._Changed() || this._nCoste._Changed() || this._nCosteExtendido._Changed())) | lSerieConUnidadesAlguna)
                    {
                        ActualizarStocks();
                        // The destination movement is posted only when the article code, old or
                        // new, is not blank.
                        if (!string.IsNullOrWhiteSpace(this._oUpdateStockDestino._Articulo._OldVal.ToString()) || !string.IsNullOrWhiteSpace(this._oUpdateStockDestino._Articulo._NewVal.ToString()))
                        {
                            this._oUpdateStockDestino._Update();
                        }
                        // During a full document save, the header's date and warehouse fields are
                        // left for _Save to commit after the loop. A single-line save commits them
                        // here.
                        if (this._oStockAlbTr._lGuardandoLineas)
                        {
                            this._oStockAlbTr._lLineasMovieronStock = true;
                        }
                        else
                        {
                            this._oStockAlbTr._dFecha._Update();
                            this._oStockAlbTr._cAlmacenOrigen._Update();
                            this._oStockAlbTr._cAlmacenDestino._Update();
                        }
                        // The line's posted fields are marked as saved, so the next save compares
                        // against these values.
                        this._cArticulo._Update();
                        this._cTalla._Update();
                        this._cColor._Update();
                        this._nUnidades._Update();
                        this._nCajas._Update();
                        this._nPeso._Update();
                    }

                    tlComm = true;
                }
                else
                {
                    this._StockAlbTr._Mensaje_Error = DB.Error_Message;
                    tlComm = false;
                }

                if (tlComm)
                {
                    // IsSaving is still true here, so SaveMemento takes a snapshot of the saved
                    // line.
                    SaveMemento();
                }
                IsSaving = false;

                return tlComm;
            }

            /// <summary>
            /// Computes the unit cost taken from the source warehouse at the header date. When
            /// wl_torbetro is set, the TORBETRO last cost is used and valuation is ignored. Otherwise the
            /// line's own valuation is used under the new calculation, or the document-wide
            /// _TipoValoracion under the old one: 1 for average stock cost, 2 for last cost, 3 for
            /// average purchase cost. Any other value gives 0.
            /// </summary>
            protected internal decimal _Obtener_Coste()
            {
                decimal tnCoste = 0.0M;
                decimal tnCosteLocal = 0.0M;

                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                {
                    tnCoste = Convert.ToDecimal(_oArticulo._Coste_Ultimo_TORBETRO(_oStockAlbTr._AlmacenOrigen, _oStockAlbTr._Fecha, ""));
                    return tnCoste;
                }

                // The article's stock object is set to the Stocks calculation before any cost is
                // read, and it stays set after the return.
                _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                int tipoValoracion = 0;
                if (_llNuevoCalculo)
                {
                    tipoValoracion = _Valoracion;
                }
                else
                {
                    tipoValoracion = this._oStockAlbTr._TipoValoracion;
                }

                switch (tipoValoracion)
                {
                    case 1:
                        tnCoste = _oArticulo._Coste_Medio_stock(_oStockAlbTr._AlmacenOrigen, _oStockAlbTr._Fecha);
                        break;
                    case 2:
                        tnCoste = _oArticulo._Coste_Ultimo(out tnCosteLocal, _oStockAlbTr._AlmacenOrigen, _oStockAlbTr._Fecha, "", true);
                        break;
                    case 3:
                        tnCoste = _oArticulo._Coste_Medio_Compra(_oStockAlbTr._AlmacenOrigen, _oStockAlbTr._Fecha);
                        break;
                }

                return tnCoste;
            }

            /// <summary>
            /// Runs the extension check first. Under stock control, lines whose article uses
            /// neither lots nor series need destination stock that is not negative and covers the
            /// line. Example: stock 10 and a line of 4 leave 6, which is allowed. A line of 12
            /// leaves -2 and is refused. Articles marked _NoTenerEnCuentaStock always pass.
            /// </summary>
            internal bool SePuedeBorrar()
            {
                string mensaje;
                bool comprobacionExtension = this.__Comprobaciones_Borrado_Extendido(out mensaje);

                if (comprobacionExtension && NoDejarVenderSiNoHayStock && !_UsaLotes && !_UsaSeries)
                {
                    if (_oArticulo._NoTenerEnCuentaStock)
                        return true;
                    decimal stockAlmacen = this._Obtener_Stock(_oStockAlbTr._AlmacenDestino);

                    return stockAlmacen >= 0 && (stockAlmacen - _Unidades >= 0);
                }
                return comprobacionExtension;
            }

            /// <summary>
            /// A units change is refused when it would leave the destination short. The same rule
            /// applies to an article change.
            /// </summary>
            protected override bool ValidarCambioUnidadesDocumentoEspecifico(decimal value, ref String mensaje)
            {
                bool retorno = this.LosArticulosNormalesNoSeQuedanSinStockConElCambioActual(value);

                if (!retorno)
                {
                    mensaje = "No se puede realizar la modificación porque resultaría en stock negativo para el artículo";
                }

                return retorno;
            }

            protected override bool ValidarCambioArticuloDocumentoEspecifico(decimal value, ref String mensaje)
            {
                bool retorno = this.LosArticulosNormalesNoSeQuedanSinStockConElCambioActual(value);

                if (!retorno)
                {
                    mensaje = "No se puede realizar el cambio de artículo porque resultaría en stock negativo para el artículo actual";
                }

                return retorno;
            }

            /// <summary>
            /// Under stock control, for articles without lots or series, the destination stock
            /// minus the current units plus value must not go below zero. Example: stock 10,
            /// current units 4 and value 1 give 7, which is allowed. Stock 3, units 5 and value 1
            /// give -1, which is refused. A destination that is already negative lets the change
            /// through.
            /// </summary>
            private bool LosArticulosNormalesNoSeQuedanSinStockConElCambioActual(decimal value)
            {
                bool retorno = true;

                if (NoDejarVenderSiNoHayStock && !_UsaLotes && !_UsaSeries)
                {
                    decimal stockAlmacen = this._Obtener_Stock(_oStockAlbTr._AlmacenDestino);
                    if(stockAlmacen < 0)
                        return true;
                    retorno = stockAlmacen >= 0 && (stockAlmacen - _Unidades + value >= 0);
                }

                return retorno;
            }

            /// <summary>
            /// Returns today's total stock for the line's article, size and colour in the given
            /// warehouse. A blank article code, a blank warehouse or no article object gives 0.
            /// </summary>
            internal decimal _Obtener_Stock(string almacen)
            {
                if (string.IsNullOrWhiteSpace(_Articulo) || string.IsNullOrWhiteSpace(almacen))
                    return 0;
                if (this._oArticulo == null)
                    return 0;
                _oArticulo._Calcular_Stock(DateTime.Now.Date, almacen, _Talla, _Color);

                return _oArticulo._Stock._Total_Existencias;
            }

            /// <summary>
            /// Copies values by field name onto this line's non-public instance fields, including
            /// protected and internal ones inherited from base classes, without running any setter,
            /// repricing or save. _nUnidades expects an ewCampo: its new value becomes this line's
            /// new units and the previous units move to _OldVal. Values of any other type for
            /// _nUnidades are ignored. A value that cannot be assigned is logged and skipped.
            /// </summary>
            public override void _UpdateSilent(Dictionary<string, object> toValores)
            {
                var campos = typeof(ArticuloStockAlbTraspaso).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                foreach (var campo in campos)
                {
                    if (toValores.ContainsKey(campo.Name))
                    {
                        try
                        {
                            if (campo.Name == "_nUnidades")
                            {
                                var campo2 = toValores[campo.Name] as ewCampo;
                                if (campo2 != null)
                                {
                                    _nUnidades._OldVal = _nUnidades._NewVal;
                                    _nUnidades._NewVal = Convert.ToDecimal(campo2._NewVal);
                                }
                            }
                            else
                                campo.SetValue(this, toValores[campo.Name]);
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }
                    }
                }
            }
            #endregion Methods 
        }
        #endregion Nested Types

        #region Memento

        /// <summary>
        /// Snapshot of a line that adds the units with series, type, cost and valuation to the base
        /// fields, so that Equals can compare a live line with its saved state.
        /// </summary>
        internal sealed class ArticuloStockAlbTraspasoMemento : DocStockLineaMemento, IEquatable<ArticuloStockAlbTraspaso>
        {
            private readonly Int32 _UnidadesConSerie;
            private readonly Int32 _Tipo;
            private readonly Decimal _Coste;
            private readonly Int32 _Valoracion;

            private ArticuloStockAlbTraspasoMemento()
            {
                // no se permite invocar el constructor por defecto
            }

            public ArticuloStockAlbTraspasoMemento(ArticuloStockAlbTraspaso origen)
                : base(origen)
            {
                this._UnidadesConSerie = origen._UnidadesConSerie;
                this._Tipo = origen._Tipo;
                this._Coste = origen._Coste;
                this._Valoracion = origen._Valoracion;
            }

            public override bool Equals(IDocStockLinea other)
            {
                // Anything that is not an ArticuloStockAlbTraspaso arrives as null in the typed
                // overload.
                return this.Equals(other as ArticuloStockAlbTraspaso);
            }

            public bool Equals(ArticuloStockAlbTraspaso other)
            {
                return base.Equals(other)
                    && this._UnidadesConSerie == other._UnidadesConSerie
                    && this._Tipo == other._Tipo
                    && this._Coste == other._Coste
                    && this._Valoracion == other._Valoracion;
            }

        }
        #endregion

    }
}
