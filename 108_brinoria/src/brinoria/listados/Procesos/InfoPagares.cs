/*
 * Holds one promissory note or cheque built from a group of payment forecast rows, with its
 * number, bank, supplier, amount and dates. The note number keeps its first value as a baseline,
 * so a blank entry can restore it and _PagareModificado can tell whether it changed. _Codigo and
 * _UpdateBanco both identify each forecast row by the same six columns. _PrevisionesToDataTable
 * projects those rows into a table flagged as cheques.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.db;

namespace brinoria.listados.Procesos
{
    public class InfoPagares
    {
        private bool _bSeleccionado = true;
        private string _cCodigo;
        private bool _bCheque;
        private string _cPagare;
        private string _cBanco;
        private string _cEmpresa;
        private string _cProveedor;
        private string _cNombreBanco;
        private string _cPagareInicial;
        private string _cErrorMessage;
        private string _cNombreProveedor;
        private Decimal _nImporte;
        private DateTime _oEmision;
        private DateTime _oVencimiento;
        private List<DataRow> _oPrevisiones;

        public string _Codigo
        {
            get
            {
                // The code is built once and cached. Each row becomes its six key values joined by
                // '_', and rows are joined by '@', e.g. 01_P5_F9_1_3_0 for a single row. Later
                // changes to _Previsiones don't alter a code that is already built.
                if (string.IsNullOrEmpty(this._cCodigo))
                    this._cCodigo = string.Join("@", _oPrevisiones.Select(loPrevision => $"{loPrevision["empresa"]}_{loPrevision["proveedor"]}_{loPrevision["factura"]}_{loPrevision["numereb"]}_{loPrevision["periodo"]}_{loPrevision["pendiente"]}"));

                return this._cCodigo;
            }
        }
        public string _ErrorMessage { get { return this._cErrorMessage; } set { this._cErrorMessage = value; } }
        public bool _Seleccionado { get => _bSeleccionado; set => _bSeleccionado = value; }
        public bool _Cheque { get => _bCheque; set => _bCheque = value; }
        public string _Empresa { get => _cEmpresa; set => _cEmpresa = value; }
        public string _Pagare
        {
            get
            {
                // An unselected entry reports an empty number, although the stored value is kept.
                return !_Seleccionado ? "" : this._cPagare;
            }
            set
            {
                // value must not be null, since Trim is called on it. The first non-blank value
                // becomes the baseline unless _PagareInicial was set earlier. A blank or
                // whitespace value restores the baseline, e.g. baseline 100, set 105, then set ' '
                // gives 100 again and _PagareModificado false.
                if (!string.IsNullOrEmpty(value.Trim()))
                {
                    this._cPagare = value;

                    if (string.IsNullOrEmpty(this._cPagareInicial))
                        this._cPagareInicial = value;
                }
                else
                {
                    this._cPagare = this._cPagareInicial;
                }
            }
        }
        public string _Banco { get => _cBanco; set => _cBanco = value; }
        public string _NombreBanco { get => _cNombreBanco; set => _cNombreBanco = value; }
        public string _Proveedor { get => _cProveedor; set => _cProveedor = value; }
        public string _NombreProveedor { get => _cNombreProveedor; set => _cNombreProveedor = value; }
        public Decimal _Importe { get => _nImporte; set => _nImporte = value; }
        public DateTime _Vencimiento { get => _oVencimiento; set => _oVencimiento = value; }
        public DateTime _Emision { get => _oEmision; set => _oEmision = value; }
        public bool _PagareModificado { get => this._cPagare != this._cPagareInicial; }
        public string _PagareInicial { set => this._cPagareInicial = value; }
        public List<DataRow> _Previsiones { get => _oPrevisiones; set => _oPrevisiones = value; }
        public bool _UpdateBanco(string tcCuentaBanco)
        {
            bool lbUpdate = true;
            string lcTabla;

            List<string> loSql = new List<string>();

            // Nothing runs when the account is unchanged or there are no rows, and true is
            // returned. _Banco itself is not changed here.
            if (tcCuentaBanco != this._Banco)
            {
                if (this._oPrevisiones?.Count > 0)
                {
                    lcTabla = DB.SQLDatabase("COMUNES", "PREVIS");

                    this._oPrevisiones.ForEach(f =>
                    {
                        loSql.Add("UPDATE " + lcTabla + " SET BANCO = " + DB.SQLString(tcCuentaBanco) +
                            " WHERE EMPRESA = " + DB.SQLString(f["empresa"]) + 
                            " AND PROVEEDOR = " + DB.SQLString(f["proveedor"]) + 
                            " AND FACTURA = " + DB.SQLString(f["factura"]) +
                            " AND NUMEREB = " + DB.SQLString(f["numereb"]) +
                            " AND PERIODO = " + DB.SQLString(f["periodo"]) +
                            " AND PENDIENTE = " + DB.SQLString(f["pendiente"])
                        );
                    });

                    // All per-row UPDATE statements are sent as one ';'-separated batch, and the
                    // result of that batch is returned.
                    lbUpdate = DB.SQLExec(string.Join(";", loSql));
                }
            }

            return lbUpdate;
        }
        public DataTable _PrevisionesToDataTable()
        {
            // The cheque column is set to true for every row, whatever _Cheque holds.
            return this._oPrevisiones.Select(loRow => new {
                empresa = loRow["empresa"],
                proveedor = loRow["proveedor"],
                factura = loRow["factura"],
                numereb = loRow["numereb"],
                pendiente = loRow["pendiente"],
                emision = loRow["emision"],
                periodo = loRow["periodo"],
                vencim = loRow["vencim"],
                importe = loRow["importe"],
                banco = loRow["banco"],
                cheque = true
            }).__CopyToDataTable();
        }
    }
}
