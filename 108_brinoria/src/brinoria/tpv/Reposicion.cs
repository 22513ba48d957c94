/*
 * Manages the REPOSI records for one _Empresa, _Caja, _Fecha and _Arqueo, kept as a bindable list
 * of ReposicionLinea objects that each hold this object as parent. _Load fills that list from the
 * matching rows. When no rows are found, it looks up the latest ARQUEOS entry up to the date and
 * may take its REPENCAJA as _Reposicion_Inicial. The whole-object save and delete run between the
 * base class add-on hooks and leave the actual writes to each line. _Show saves first and then
 * opens frmReposicion on this object, and _Arquear stamps a new _Arqueo value and saves again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.@global;
using brinoria.interficies;
using System.ComponentModel;
using brinoria.db;
using brinoria.ewbase;
using brinoria.tpv;
using brinoria.functions;
using brinoria.tpv.Forms;

namespace brinoria.tpv
{
    public class Reposicion : ewMante
    {
		
            public Reposicion()
        {
            _ManteAdic = "REPOSICION";
        }

        private string _cEmpresa = string.Empty;
        [DefaultValue("")]
        public string _Empresa
        {
            get { return _cEmpresa; }
            set{_cEmpresa = value;}
        }

        private string _cCaja = string.Empty;
        public string _Caja
        {
            get{ return _cCaja; }
            set { _cCaja = value; }
        }

        private DateTime _dFecha = DateTime.Today;
        public DateTime _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }

        private int _nAqueo = 0;
        [DefaultValue(0)]
        public int _Arqueo
        {
            get { return _nAqueo; }
            set { _nAqueo = value; }
        }

        /// <summary>
        /// Read once, when the object is built, from the global variable wc_any. Convert.ToString
        /// turns a null object into an empty string.
        /// </summary>
        private string _cEjercicio = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        public string _Ejercicio
        {
            get { return _cEjercicio; }
            set { _cEjercicio = value; }
        }

        private string _cOperario = "";
        public string _Operario
        {
            get { return _cOperario; }
            set { _cOperario = value; }
        }

        private Object _oDocumento;
        public Object _Documento 
        {
            get { return _oDocumento; }
            // The value is read through dynamic, so an object without _Cabecera._Operario fails at
            // run time. An empty operator on the document leaves the current _Operario unchanged.
            set 
            {   
                _oDocumento = value;
                if (!string.IsNullOrEmpty(((dynamic)_oDocumento)._Cabecera._Operario))
                {
                    _Operario = ((dynamic)_oDocumento)._Cabecera._Operario;
                }
            }
        }

        /// <summary>
        /// Only the fallback branch of _Load assigns this, so a later load that finds rows leaves
        /// the previous value in place.
        /// </summary>
        public decimal _Reposicion_Inicial;

        /// <summary>
        /// A BindingList lets the form's grid see additions and removals.
        /// </summary>
        public BindingList<ReposicionLinea> _lisDetalleRep = new BindingList<ReposicionLinea>();

        public override void _Load()
        {
            string sqlSentence = string.Empty;
            DataTable dtResultado = new DataTable();
            // If the Before hook returns false, nothing is read and the After hook is skipped.
            if (_Addons_Load(TipoExecute.Before))
            {
                //seleccionamos la reposicion de la caja en la fecha y arqueo indicado
                sqlSentence = "SELECT Reposi.Empresa, Reposi.Caja, Reposi.Fecha, Reposi.Moneda, Reposi.Reposicion, Reposi.Ejercicio, Reposi.Cambio, Reposi.Operario, Reposi.Linea, Reposi.Arqueo, Reposi.Asi, Operario.Nombre AS NOMBRE_OPERARIO " +
                    "FROM " + DB.SQLDatabase("TPV", "REPOSI") + " Reposi " +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPERARIO") + " Operario ON Reposi.Operario = Operario.Codigo " +
                    "WHERE REPOSI.EMPRESA = " + DB.SQLString(_Empresa) + " " +
                    "AND REPOSI.CAJA      = " + DB.SQLString(_Caja) + " " +
                    "AND REPOSI.FECHA     = " + DB.SQLString(_Fecha.Date) + "  " +
                    "AND REPOSI.ARQUEO    = " + DB.SQLString(_Arqueo) + " ";

                // The key properties are refreshed from the first row, with the date cut to the
                // day. Each row then becomes its own line.
                if (DB.SQLExec(sqlSentence, ref dtResultado) && dtResultado.Rows.Count > 0)
                {
                    _Empresa = Convert.ToString(dtResultado.Rows[0]["EMPRESA"]);
                    _Caja = Convert.ToString(dtResultado.Rows[0]["CAJA"]);
                    _Fecha = Convert.ToDateTime(dtResultado.Rows[0]["FECHA"]).Date;
                    _Arqueo = Convert.ToInt32(dtResultado.Rows[0]["ARQUEO"]);

                    _lisDetalleRep.Clear();

                    foreach(DataRow row in dtResultado.Rows)
                    {
                        ReposicionLinea oLinea = new ReposicionLinea(this, row);
                        this._lisDetalleRep.Add(oLinea);
                    }
                }
                else
                {
                    // This branch also runs when the query itself fails, not only when it returns
                    // no rows.
                    _lisDetalleRep.Clear();
                    // Sorted by date and then by NUMERO, both descending, so row 0 is the latest
                    // entry on or before _Fecha.
                    sqlSentence = "SELECT REPENCAJA, FECHA as maxfecha FROM " + DB.SQLDatabase("TPV", "ARQUEOS") +
                        " WHERE EMPRESA  = " + DB.SQLString(_Empresa) +
                        " AND CAJA       = " + DB.SQLString(_Caja) +
                        " AND FECHA     <= " + DB.SQLString(_Fecha.Date) + "  " +
                        "ORDER BY FECHA DESC, NUMERO DESC ";
                    if (DB.SQLExec(sqlSentence, ref dtResultado) && dtResultado.Rows.Count > 0)
				    {
                        decimal repenCaja = Convert.ToDecimal(dtResultado.Rows[0]["REPENCAJA"]);
                        DateTime maxFecha = Convert.ToDateTime(dtResultado.Rows[0]["MAXFECHA"]);
                        // dtResultado is reused. The query checks for REPOSI rows with the same
                        // _Arqueo from that entry's date up to _Fecha.
                        sqlSentence = "SELECT * FROM " + DB.SQLDatabase("TPV", "REPOSI") +
                                        " WHERE REPOSI.EMPRESA = " + DB.SQLString(_Empresa) +
                                        " AND REPOSI.CAJA      = " + DB.SQLString(_Caja) +
                                        " AND REPOSI.FECHA     >= " + DB.SQLString(maxFecha) + "  " +
                                        "AND REPOSI.FECHA     <= " + DB.SQLString(_Fecha.Date) + "  " +
                                        "AND REPOSI.ARQUEO    = " + DB.SQLString(_Arqueo) + " ";

                        // For example, an entry dated the 3rd with REPENCAJA 150 and a _Fecha of
                        // the 5th, with no REPOSI rows in between, gives _Reposicion_Inicial =
                        // 150. Any row in that range leaves the value as it was.
                        if (DB.SQLExec(sqlSentence, ref dtResultado) && dtResultado.Rows.Count == 0)
                        {
                            _Reposicion_Inicial = repenCaja;
                        }
                    }
                }

                this._Addons_Load(TipoExecute.After);
            }
        }

        public override bool _Save()
        {
            return this._Save(null);
        }

        public bool _Save(ReposicionLinea loLinea) 
        {
            bool bRet = true;
            // A false Before hook returns false at once and writes no lines.
            if (bRet = this._Addons_Save(TipoExecute.Before))
            {
                if (loLinea != null)
                {
                    // When a single line is given, only that line is written, and its own result
                    // is the returned value.
                    bRet = loLinea._Save();
                }
                else
                {
                    foreach (ReposicionLinea oLinea in _lisDetalleRep)
                    {
                        // Because of &=, the loop keeps saving after a line fails, and the result
                        // is true only if every line succeeds. An empty list returns true.
                        bRet &= oLinea._Save();
                    }
                }
                // The After hook's result does not change the returned value.
                this._Addons_Save(TipoExecute.After);
            }
            return bRet;
        }

        public override bool _Delete()
        {
            bool bRet;
            if (bRet = this._Addons_Delete(TipoExecute.Before))
            {
                foreach (ReposicionLinea oLinea in _lisDetalleRep)
                {
                    // Every line is attempted even after a failure.
                    bRet &= oLinea._Delete();
                }
                // The list is cleared whatever the line results were.
                _lisDetalleRep.Clear();
                this._Addons_Delete(TipoExecute.After);
            }

            return bRet;
        }

        public bool _Delete(ReposicionLinea toReposicionLin)
        {
            // No add-on hooks run here, and the line leaves the list even when its delete fails.
            bool bRet = toReposicionLin._Delete();
            _lisDetalleRep.Remove(toReposicionLin);
            return bRet;
        }

        public override void _Show()
        {
            // Pending lines are written before the dialog opens, and the result of that save is
            // ignored.
            this._Save();

            frmReposicion frm = new global::brinoria.tpv.Forms.frmReposicion();
            frm._Reposicion = this;
            frm._ShowDialog();
        }
        public void _Arquear(int tnArqueo)
        {
            // Zero or negative values are ignored. Any other value replaces _Arqueo and saves
            // every line.
            if (tnArqueo > 0)
            {
                _Arqueo = tnArqueo;
                _Save();
            }
        }
        public bool _Existe_Reposicion()
        {
            string sqlSentence = string.Empty;
            bool bReturn = false;

            DataTable dtResultado = new DataTable();

            //seleccionamos la reposición de la caja en la fecha y arqueo indicado
            sqlSentence = "SELECT Reposi.Reposicion " +
                "FROM " + DB.SQLDatabase("TPV", "REPOSI") +
                " WHERE REPOSI.EMPRESA = " + DB.SQLString(_Empresa) +
                " AND REPOSI.CAJA      = " + DB.SQLString(_Caja) +
                " AND REPOSI.FECHA     = " + DB.SQLString(_Fecha.Date) + "  " +
                "AND REPOSI.ARQUEO    = " + DB.SQLString(_Arqueo) + " ";

            // True only when the query runs and returns at least one row.
            bReturn = DB.SQLExec(sqlSentence, ref dtResultado);
            if (bReturn && dtResultado.Rows.Count > 0)
            {
                bReturn = true;
            }
            else
            {
                bReturn = false;
            }

            return bReturn;
        }


    }
}
