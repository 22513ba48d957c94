/*
 * Stores in the CONCIASI table which reconciliation line each accounting entry line belongs to,
 * and keeps that entry line's checked mark in step. ApuntesContables holds one line's key
 * (company, asi, line number) and its display data. Its _Save turns the key into a detached
 * DataRow and compares it with the previous snapshot to choose insert, update or nothing. It then
 * runs the SQL and pushes the checked mark and any extract reference to the loaded entry. Entries
 * load lazily into a dictionary keyed by entry number that the caller supplies and all apuntes
 * built with it share; ConciliacionReglasMovimientos just holds one movement rule read from a
 * DataRow.
 */
namespace brinoria.contabilidad
{
    using brinoria.db;
    using brinoria.interficies;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;

    public partial class Conciliacion : brinoria.listados.Clases.Procesos, INotifyPropertyChanged
    {
        public partial class ApuntesContables
        {
            /// <summary>
            /// Keeps the caller's entry dictionary rather than a copy, so every apunte built with
            /// the same dictionary reuses entries already loaded by the others.
            /// </summary>
            public ApuntesContables(string tcEmpresa, string tcAsi, int tnLinea, ref Dictionary<int, IAsientos> toDicAsientos)
            {
                _dicAsientosConciliacionAsientos = toDicAsientos;
                _cEmpresa = tcEmpresa;
                _cAsi = tcAsi;
                _nLinea = tnLinea;
            }
            public bool _Save(bool tlConciliar)
            {
                // A line number of 0 skips all SQL and the checked-mark update and reports
                // success.
                if (_Linea == 0)
                    return true;
                bool ok = true;
                // Captured before InsertUpdateLinea replaces the snapshot, because the Update
                // branch must find the row by its old key.
                DataRow drAnterior = _drLineaCopia;

                InsertUpdateLinea();

                // Nothing means the key equals the last saved snapshot, so neither SQL nor
                // ActualizarPunteo runs.
                if (_eInsertUpdate != eTipoActualizacionAsiento.Nothing)
                {
                    switch (_eInsertUpdate)
                    {
                        case eTipoActualizacionAsiento.Insert:
                            {
                                // Reached on the first save of an instance, when no snapshot
                                // exists yet.
                                ok = DB.SQLExec(
                                "Insert Into " + DB.SQLDatabase("GESTION", "CONCIASI") +
                                "(EMPRESA, ASI, LINIA) " +
                                "Values(" +

                                DB.SQLString(_Empresa, 0) + ", " +
                                DB.SQLString(_Asi, 0) + ", " +
                                DB.SQLString(_Linea, 0) +
                                ")");
                            }
                            break;
                        // Update moves the CONCIASI row from the previous key to the current one,
                        // and the reconciled mark is still refreshed below.
                        case eTipoActualizacionAsiento.Update:
                            {
                                ok = DB.SQLExec(
                                "Update " + DB.SQLDatabase("GESTION", "CONCIASI") +
                                " SET EMPRESA = " + DB.SQLString(_Empresa, 0) + ", " +
                                "ASI = " + DB.SQLString(_Asi, 0) + ", " +
                                "LINIA = " + DB.SQLString(_Linea, 0) +
                                " WHERE EMPRESA = " + DB.SQLString(Convert.ToString(drAnterior["_Empresa"]), 0) + " " +
                                " AND ASI = " + DB.SQLString(Convert.ToString(drAnterior["_Asi"]), 0) + " " +
                                "AND LINIA = " + DB.SQLString(Convert.ToInt32(drAnterior["_Linea"]), 0));
                            }
                            break;
                        default: ok = true; break;
                    }

                    // The checked mark is only pushed after the SQL succeeded, and its result
                    // becomes the method's result.
                    if (ok)
                    {
                        ok = ActualizarPunteo(_Punteo);
                    }
                }
                return ok;
            }
            public bool _Delete()
            {
                // Matches on the current key, not on the last saved snapshot, so a key changed
                // since the last save targets the new key.
                return DB.SQLExec("Delete from " + DB.SQLDatabase("GESTION", "CONCIASI") +
                                    " WHERE EMPRESA = " + DB.SQLString(_Empresa, 0) + " " +
                                    " AND ASI = " + DB.SQLString(_Asi, 0) + " " +
                                    "AND LINIA = " + DB.SQLString(_Linea, 0));
            }
            public void _DesConciliar()
            {
                // Unmarks the entry line first and then removes the CONCIASI row; neither result
                // is returned.
                ActualizarPunteo(false);
                _Delete();
            }
            /// <summary>
            /// Copies another apunte's loaded state, including its resolved entry line, so
            /// CargarAsiento will not reload it; the saved-key snapshot is not copied.
            /// </summary>
            public void _Clonar(ApuntesContables toApunteContable)
            {
                _oAsientoLinea = toApunteContable._oAsientoLinea;
                _cEmpresa = toApunteContable._Empresa;
                _cAsi = toApunteContable._Asi.Trim();
                _nAsiento = toApunteContable._Asiento;
                _dFecha = toApunteContable._Fecha;
                _cDefinicion = toApunteContable._Definicion;
                _nDebe = toApunteContable._Debe;
                _nHaber = toApunteContable._Haber;
                _lPunteoAsiento = toApunteContable._lPunteoAsiento;
                _nLinea = toApunteContable._Linea;
                // Old and new values are set equal so the copied concept counts as unchanged.
                _cCampoConceptoConciliacion._OldVal = _cCampoConceptoConciliacion._NewVal = toApunteContable._ConceptoConciliacion;
                _cNombreConceptoConciliacion = toApunteContable._NombreConceptoConciliacion;
                _lPunteo = toApunteContable._Punteo;
                _oForm = toApunteContable._oForm;
                _cReferenciaExtracto = toApunteContable._ReferenciaExtracto;
            }
            public bool _ValidarApunte()
            {
                // Returns false only when the entry line and its entry are found and the entry is
                // marked in use; if either is missing the apunte is accepted.
                CargarAsiento();
                bool result = true;
                if (_oAsientoLinea != null)
                {
                    if (((AsientosLinea)_oAsientoLinea)._oAsiento != null)
                    {
                        result = !((AsientosLinea)_oAsientoLinea)._oAsiento._EnUso;
                    }
                }
                return result;
            }
            public void _ActualizarInformacionPunteo(int tnLinea, string tcReferencia, bool tlActualizarReferencia)
            {
                // The reference is cleared unless the caller asks to keep it, and ActualizarPunteo
                // only writes a non-blank reference to the entry.
                _Linea = tnLinea;
                _ReferenciaExtracto = tlActualizarReferencia ? tcReferencia : "";
            }
            //...............................................Métodos privados
            private void Load(DataRow tdrApuntes)
            {
                // Column names are fixed; the line number comes from linconciasi, and a null in a
                // numeric, date or boolean column makes the conversion throw.
                _cEmpresa = tdrApuntes["empresa"].ToString();
                _cAsi = tdrApuntes["asi"].ToString().Trim();
                _nLinea = Convert.ToInt32(tdrApuntes["linconciasi"]);
                _nAsiento = Convert.ToInt32(tdrApuntes["numero"]);
                _dFecha = Convert.ToDateTime(tdrApuntes["fecha"]);
                _cDefinicion = tdrApuntes["definicion"].ToString();
                _nDebe = Convert.ToDecimal(tdrApuntes["debe"]);
                _nHaber = Convert.ToDecimal(tdrApuntes["haber"]);
                _lPunteo = Convert.ToBoolean(tdrApuntes["punteo"]);
                // Both checked flags start from the same punteo column.
                _lPunteoAsiento = Convert.ToBoolean(tdrApuntes["punteo"]);
                _cCampoConceptoConciliacion._OldVal = _cCampoConceptoConciliacion._NewVal = tdrApuntes["conciconcep"].ToString();
                _cNombreConceptoConciliacion = tdrApuntes["nombreconconcil"].ToString();
                _cContrapartida = tdrApuntes["contrapartida"].ToString();
            }
            private void CargarAsiento()
            {
                // Runs only once per instance; after the line is found later calls do nothing.
                if (_oAsientoLinea == null)
                {
                    IAsientos loAsiento = null;
                    // With no entry number, the entry is built from _Asi just to learn its number,
                    // and that instance is then cached instead of building a second one.
                    if (_Asiento == 0)
                    {
                        loAsiento = new Asientos(_Asi, eTipoOrigenAsiento.Defecto, _oForm);
                        _nAsiento = loAsiento._Numero;
                    }
                    // Example: two apuntes of entry 42 share one dictionary; the first adds key 42
                    // and stores a new Asientos, the second finds it and reuses it.
                    if (!_dicAsientosConciliacionAsientos.ContainsKey(_Asiento))
                        _dicAsientosConciliacionAsientos.Add(_Asiento, null);
                    if (_dicAsientosConciliacionAsientos[_Asiento] == null)
                    {
                        if (loAsiento == null)
                            loAsiento = new Asientos(_Asi, eTipoOrigenAsiento.Defecto, _oForm);
                        _dicAsientosConciliacionAsientos[_Asiento] = loAsiento;
                    }
                    // Takes the first line of the cached entry whose _Asi matches; if none
                    // matches, _oAsientoLinea stays null and is looked up again next call.
                    var lstLinea = _dicAsientosConciliacionAsientos[_Asiento]._Lineas.Where(lin => lin._Asi == _Asi);
                    if (lstLinea != null && lstLinea.Count() > 0)
                    {
                        _oAsientoLinea = lstLinea.First();
                    }
                }
            }
            private DataRow DataRowLinea()
            {
                // Only the three key properties become columns, so the snapshot tracks key changes
                // and ignores amounts, dates and concepts.
                var properties = TypeDescriptor.GetProperties(typeof(ApuntesContables));
                var lstKey = new List<string>() { "_Empresa", "_Asi", "_Linea" };
                if (_dtLineaCopia == null)
                {
                    _dtLineaCopia = new DataTable();
                    foreach (PropertyDescriptor prop in properties)
                    {
                        if (!string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && lstKey.Contains(prop.Name))
                        {
                            // DataColumn does not accept Nullable types, so a nullable property
                            // gets a column of its underlying type.
                            _dtLineaCopia.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                        }
                    }
                }
                // The row is never added to the table; the table only supplies the schema shared
                // by every snapshot.
                var dr = _dtLineaCopia.NewRow();
                foreach (PropertyDescriptor prop in properties)
                {
                    if (!string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && lstKey.Contains(prop.Name))
                    {
                        try
                        {
                            // A null value or a getter that throws both end up stored as DBNull.
                            dr[prop.Name] = prop.GetValue(this) ?? DBNull.Value;
                        }
                        catch (Exception)
                        {
                            dr[prop.Name] = DBNull.Value;
                        }
                    }
                }
                return dr;
            }
            private void InsertUpdateLinea()
            {
                var drAux = DataRowLinea();
                if (_drLineaCopia != null)
                {
                    // DataRowComparer compares the column values, so a snapshot with an equal
                    // company, asi and line number counts as unchanged.
                    if (!DataRowComparer.Default.Equals(_drLineaCopia, drAux))
                    {
                        _eInsertUpdate = eTipoActualizacionAsiento.Update;
                    }
                    else
                    {
                        _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
                    }
                }
                else
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Insert;
                }
                // The snapshot is replaced before _Save runs any SQL.
                _drLineaCopia = null;
                _drLineaCopia = drAux;
            }

            private bool ActualizarPunteo(bool tlValor)
            {
                // Llamamos a CargarAsiento para instanciar correctamente _oAsientoLinea.
                CargarAsiento();
                if (_oAsientoLinea != null)
                {
                    // A non-blank extract reference is copied onto the whole entry and the entry
                    // is saved before the line is marked.
                    if (!string.IsNullOrWhiteSpace(_ReferenciaExtracto))
                    {
                        if (((AsientosLinea)_oAsientoLinea)._oAsiento != null)
                        {
                            ((AsientosLinea)_oAsientoLinea)._oAsiento._Referencia = _ReferenciaExtracto;
                            ((AsientosLinea)_oAsientoLinea)._oAsiento._Save();
                        }
                    }
                    // Sets the line's mark to the given value, so _DesConciliar passes false and
                    // _Save passes _Punteo.
                    _oAsientoLinea._Puntear(tlValor);
                }

                // Returns true whether or not an entry line was found.
                return true;
            }
        }

        /// <summary>
        /// Holds one movement rule: a code, a concept, a search text, debit and credit accounts, a
        /// bank and a definition text.
        /// </summary>
        public class ConciliacionReglasMovimientos
        {
            public string _Codigo = string.Empty;
            public string _Concepto = string.Empty;
            public string _TextBus = string.Empty;
            public string _CtaDebe = string.Empty;
            public string _CtaHaber = string.Empty;
            public string _Banco = string.Empty;
            public string _TextDef = string.Empty;

            public ConciliacionReglasMovimientos() { }
            /// <summary>
            /// Convert.ToString turns DBNull into an empty string, so null columns leave empty
            /// fields rather than null.
            /// </summary>
            public ConciliacionReglasMovimientos(DataRow tdrRow)
            {
                _Codigo = Convert.ToString(tdrRow["codigo"]);
                _Concepto = Convert.ToString(tdrRow["concepto"]);
                _TextBus = Convert.ToString(tdrRow["textbus"]);
                _CtaDebe = Convert.ToString(tdrRow["ctadebe"]);
                _CtaHaber = Convert.ToString(tdrRow["ctahaber"]);
                _Banco = Convert.ToString(tdrRow["banco"]);
                _TextDef = Convert.ToString(tdrRow["textdef"]);
            }
        }
    }
}
