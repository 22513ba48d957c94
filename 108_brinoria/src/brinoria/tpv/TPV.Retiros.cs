/*
 * Handles the withdrawal records (operation "R" rows of the TPV COB_PAGO table) for one _Empresa,
 * _Caja, _Fecha and _Arqueo. _Load reads the matching rows into _lisDetalleRet as RetirosLinea
 * objects, and _Save and _Delete pass the work on to each line. Each of these wraps its work in
 * Before and After add-on hooks, and a false Before hook skips the work. The key properties must
 * be set before _Load, because they make up its WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;


namespace brinoria.tpv
{
    public class Retiros : brinoria.ewbase.ewMante
    {
        private string _cEmpresa = string.Empty;
        [DefaultValue("")]
        public string _Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }

        private string _cCaja = string.Empty;
        [DefaultValue("")]
        public string _Caja
        {
            get { return _cCaja; }
            set { _cCaja = value; }
        }

        private DateTime _dFecha = DateTime.Today;
        public DateTime _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }

        /// <summary>
        /// Read once from the global variable "wc_any" when the instance is built.
        /// </summary>
        private string _cEjercicio = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        public string _Ejercicio
        {
            get { return _cEjercicio; }
            set { _cEjercicio = value; }
        }

        /// <summary>
        /// _Load filters on ARQUEO, so with the default 0 it loads only rows whose ARQUEO is 0.
        /// </summary>
        private int _nAqueo = 0;
        [DefaultValue(0)]
        public int _Arqueo
        {
            get { return _nAqueo; }
            set { _nAqueo = value; }
        }

        /// <summary>
        /// Filled by _Load; each line is built with a reference back to this header.
        /// </summary>
        public System.ComponentModel.BindingList<RetirosLinea> _lisDetalleRet = new System.ComponentModel.BindingList<RetirosLinea>();

        private string _cOperario = "";
        public string _Operario
        {
            get { return _cOperario; }
            set { _cOperario = value; }
        }

        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                // Reached through dynamic, so the assigned object must expose _Cabecera._Operario;
                // an empty or null operator leaves the current _Operario unchanged.
                if (!string.IsNullOrEmpty(((dynamic)_oDocumento)._Cabecera._Operario))
                    _Operario = ((dynamic)_oDocumento)._Cabecera._Operario;
            }
        }

        public Retiros()
        {
            _ManteAdic = "RETIRO";
        }
        /// <summary>
        /// Arquea los retiros si los datos de entrada son correctos.
        /// </summary>
        public void _Arquear(int tArqueo)
        {
            // Zero or negative values do nothing. For example, _Arquear(0) neither changes nor
            // saves anything, while _Arquear(5) sets 5 and saves every line through _Save.
            if ((tArqueo > 0))
            {
                this._Arqueo = tArqueo;
                this._Save();
            }
        }

        public override bool _Delete()
        {
            bool lbRes = true;

            // lbRes takes the Before hook's result, so a refusing hook skips deletion and the
            // method returns false.
            if (lbRes = this._Addons_Delete(TipoExecute.Before))
            {
                // Loops over a copy because the body removes items from _lisDetalleRet. Each line
                // is removed even when its own delete fails, and one failure makes the result
                // false.
                foreach (RetirosLinea loRetiroLin in new List<RetirosLinea>(this._lisDetalleRet))
                {
                    lbRes &= loRetiroLin._Delete();
                    this._lisDetalleRet.Remove(loRetiroLin);
                }
                _lisDetalleRet.Clear();
                // The result of the After hook does not change the returned value.
                this._Addons_Delete(TipoExecute.After);
            }
            return lbRes;
        }

        public override void _Load()
        {

            DataTable loTable = new DataTable();

            if (this._Addons_Load(TipoExecute.Before))
            {
                // The LEFT JOIN keeps rows whose operator has no match in OPERARIO, and
                // NOMBRE_OPERARIO is null for them.
                string loSQL = "SELECT Retiro.Empresa, Retiro.Caja, Retiro.Operario, Retiro.Fecha, Retiro.Linea, Retiro.Moneda, Retiro.Operacion, Retiro.Importe, Retiro.Importediv, Retiro.Concepto, Retiro.Asi, Retiro.Cambio, Retiro.Ejercicio, Retiro.Arqueo, Operario.Nombre AS NOMBRE_OPERARIO FROM " + brinoria.db.DB.SQLDatabase("TPV", "COB_PAGO") + " Retiro LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "OPERARIO") + " Operario ON Retiro.Operario = Operario.Codigo WHERE Retiro.EMPRESA = " + brinoria.db.DB.SQLString(this._Empresa, 0, ' ', false) + " AND Retiro.CAJA      = " + brinoria.db.DB.SQLString(this._Caja, 0, ' ', false) + " AND Retiro.FECHA     = " + brinoria.db.DB.SQLString(this._Fecha, 0, ' ', false) + "  AND Retiro.OPERACION     = " + brinoria.db.DB.SQLString("R", 0, ' ', false) + "  AND Retiro.ARQUEO    = " + brinoria.db.DB.SQLString(_Arqueo, 0, ' ', false) + " ";

                // If the query fails or returns no rows, the properties and _lisDetalleRet are
                // left as they were.
                if (brinoria.db.DB.SQLExec(loSQL, ref loTable) && loTable.Rows.Count > 0)
                {
                    // The header values are taken from the first row; every row already matches
                    // them through the WHERE clause.
                    this._Empresa = Convert.ToString(loTable.Rows[0]["EMPRESA"]);
                    this._Caja = Convert.ToString(loTable.Rows[0]["CAJA"]);
                    this._Fecha = Convert.ToDateTime(loTable.Rows[0]["FECHA"]);
                    this._Arqueo = Convert.ToInt32(loTable.Rows[0]["ARQUEO"]);

                    this._lisDetalleRet.Clear();
                    foreach (DataRow loRow in loTable.Rows)
                    {
                        RetirosLinea loRetiro = new RetirosLinea(this, loRow);
                        this._lisDetalleRet.Add(loRetiro);
                    }
                }

                this._Addons_Load(TipoExecute.After);
            }
        }

        public override bool _Save()
        {
            // Passing null saves every line in _lisDetalleRet.
            return this._Save(null);
        }

        
        public bool _Save(RetirosLinea loLinea)
        {
            bool lbRes = true;

            if (lbRes = this._Addons_Save(TipoExecute.Before))
            {
                if (loLinea!=null) {
                    // When a single line is given, its own save result is reflected in the
                    // value returned.
                    lbRes &= loLinea._Save();
                } else {
                    // Every line is saved even after an earlier failure, and the result is true
                    // only if all of them succeed.
                    foreach (RetirosLinea loRetiroLin in this._lisDetalleRet)
                    {
                        lbRes &= loRetiroLin._Save();
                    }
                }
                this._Addons_Save(TipoExecute.After);
            }
            return lbRes;
        }

        public override void _Show()
        {
            // All lines are saved before the dialog opens, and the form gets this same instance
            // through _Retiro.
            this._Save();
            var frmRetiro = new brinoria.tpv.Forms.frmRetiros() { _Retiro = this };
            frmRetiro._ShowDialog();
        }
    }
}
