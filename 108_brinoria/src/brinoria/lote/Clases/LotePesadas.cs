/*
 * Holds one weighing line of a lot: boxes, units, gross weight, pallet tare and unit tare, each
 * kept in an ewCampo with a new and an old value. Every setter recalculates the net weight through
 * _Recalcular_Peso, using boxes or units as the tare multiplier according to the flag set at
 * construction. _Save inserts a row into the PESADAS table of the LOTES database only when units
 * and gross weight are both nonzero. _Delete reads the matching row's CREATED value into
 * _OldCreated before deleting it, and _Insert writes that value back whenever it is set.
 */
using System;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.lote.Clases
{
    public class LotePesadas
    {
        /// <summary>
        /// Together with _Asi, this forms the filter that _Delete uses to find and remove the row.
        /// </summary>
        public int _Linia { get; set; }

        /// <summary>
        /// The getter turns a null new value into 0 and copies it into a null old value, so
        /// Convert.ToDecimal never receives null. The setter moves the current value into _OldVal
        /// before storing the new one, then recalculates the net weight.
        /// </summary>
        public decimal _Cajas
        {
            get
            {
                if (_nCajas._NewVal == null) _nCajas._NewVal = 0.0m;
                if (_nCajas._OldVal == null) _nCajas._OldVal = _nCajas._NewVal;
                return Convert.ToDecimal(_nCajas._NewVal);
            }

            set
            {
                if (_nCajas._NewVal == null) _nCajas._NewVal = 0.0m;
                _nCajas._OldVal = _nCajas._NewVal;
                _nCajas._NewVal = value;

                _Recalcular_Peso();
            }
        }
        public decimal _Unidades
        {
            get
            {
                if (_nUnidades._NewVal == null) _nUnidades._NewVal = 0.0m;
                if (_nUnidades._OldVal == null) _nUnidades._OldVal = _nUnidades._NewVal;
                return Convert.ToDecimal(_nUnidades._NewVal);
            }
            set
            {
                if (_nUnidades._NewVal == null) _nUnidades._NewVal = 0.0m;
                _nUnidades._OldVal = _nUnidades._NewVal;
                _nUnidades._NewVal = value;

                _Recalcular_Peso();
            }
        }
        public decimal _PesoBruto
        {
            get
            {
                if (_nPesoBruto._NewVal == null) _nPesoBruto._NewVal = 0.0m;
                if (_nPesoBruto._OldVal == null) _nPesoBruto._OldVal = _nPesoBruto._NewVal;
                return Convert.ToDecimal(_nPesoBruto._NewVal);
            }
            set
            {
                if (_nPesoBruto._NewVal == null) _nPesoBruto._NewVal = 0.0m;
                _nPesoBruto._OldVal = _nPesoBruto._NewVal;
                _nPesoBruto._NewVal = value;
                
                _Recalcular_Peso();
            }
        }
        public decimal _TaraPalet
        {
            get
            {
                if (_nTaraPalet._NewVal == null) _nTaraPalet._NewVal = 0.0m;
                if (_nTaraPalet._OldVal == null) _nTaraPalet._OldVal = _nTaraPalet._NewVal;
                return Convert.ToDecimal(_nTaraPalet._NewVal);
            }
            set
            {
                if (_nTaraPalet._NewVal == null) _nTaraPalet._NewVal = 0.0m;
                _nTaraPalet._OldVal = _nTaraPalet._NewVal;
                _nTaraPalet._NewVal = value;
                
                _Recalcular_Peso();
            }
        }
        public decimal _TaraUnitario
        {
            get
            {
                if (_nTaraUnitario._NewVal == null) _nTaraUnitario._NewVal = 0.0m;
                if (_nTaraUnitario._OldVal == null) _nTaraUnitario._OldVal = _nTaraUnitario._NewVal;
                return Convert.ToDecimal(_nTaraUnitario._NewVal);
            }
            set
            {
                if (_nTaraUnitario._NewVal == null) _nTaraUnitario._NewVal = 0.0m;
                _nTaraUnitario._OldVal = _nTaraUnitario._NewVal;
                _nTaraUnitario._NewVal = value;
                
                _Recalcular_Peso();
            }
        }
        /// <summary>
        /// Read-only. Only _Recalcular_Peso writes it, so it reads 0 until one of the input setters
        /// has run.
        /// </summary>
        public decimal _PesoNeto
        {
            get
            {
                if (_nPesoNeto._NewVal == null) _nPesoNeto._NewVal = 0.0m;
                if (_nPesoNeto._OldVal == null) _nPesoNeto._OldVal = _nPesoNeto._NewVal;
                return Convert.ToDecimal(_nPesoNeto._NewVal);
            }
        }
        /// <summary>
        /// Written into the ASI column and used in the filter that _Delete applies.
        /// </summary>
        public string _Asi { get; set; } = string.Empty;

        /// <summary>
        /// Chooses whether unit tare is multiplied by boxes (true) or by units (false). Only the
        /// constructor sets it, and it defaults to false.
        /// </summary>
        private bool _lCajas;
        private ewCampo _nCajas = new ewCampo();
        private ewCampo _nUnidades = new ewCampo();
        private ewCampo _nPesoBruto = new ewCampo();
        private ewCampo _nTaraPalet = new ewCampo();
        private ewCampo _nTaraUnitario = new ewCampo();
        private ewCampo _nPesoNeto = new ewCampo();
        /// <summary>
        /// Null and DateTime.MinValue both mean "no CREATED value", and _Insert then leaves that
        /// column out.
        /// </summary>
        public DateTime? _OldCreated;

        /// <summary>
        /// Leaves _Asi empty and _lCajas false, so the net weight is based on units.
        /// </summary>
        public LotePesadas()
        {
        }
        public LotePesadas(string tcAsi, bool tlCajas = false)
        {
            this._Asi = tcAsi;
            this._lCajas = tlCajas;
        }

        public bool _Save()
        {
            string lcSt = string.Empty;

            //incorporo la del body solo me con valor
            if (this._Unidades != 0 && this._PesoBruto != 0)
            {
                // Rows with zero units or zero gross weight are not written, yet _Save still
                // returns true in both cases.
                this._Insert();
            }

            return true;
        }

        private bool _Insert()
        {
            string lcSt = string.Empty;

            // The CREATED column is written only when _OldCreated differs from DateTime.MinValue.
            // A null _OldCreated is treated the same as DateTime.MinValue, so CREATED is left out.
            lcSt = "INSERT INTO " + DB.SQLDatabase("LOTES", "PESADAS") +
                   "  (UNIDADES,BRUTO,TARA1,TARA2,PESO,ASI,LINIA,CAJAS" + ((this._OldCreated ?? DateTime.MinValue) == DateTime.MinValue ? "" : ",CREATED") + ") VALUES (" +
                   DB.SQLString(this._Unidades, 0) + ", " + DB.SQLString(this._PesoBruto, 0) + ", " + DB.SQLString(this._TaraPalet, 0) + ", " + DB.SQLString(this._TaraUnitario, 0) + ", " + DB.SQLString(this._PesoNeto, 0) + ", " + DB.SQLString(this._Asi, 0)+ ", " + DB.SQLString(this._Linia, 0) + ", " + DB.SQLString(this._Cajas, 0) + " " + ((this._OldCreated ?? DateTime.MinValue) == DateTime.MinValue ? "" : ", " + DB.SQLString(this._OldCreated, 0)) + ") ";
            // Returns false only when SQLExec reports failure.
            if (!DB.SQLExec(lcSt)) return false;

            return true;
        }

        private bool _Delete()
        {
            // The same ASI and LINIA condition is used both to read CREATED and to delete, so both
            // steps target the same row.
            string lcFiltro = " AND ASI = " + DB.SQLString(this._Asi, 0) + "  AND LINIA = " + DB.SQLString(this._Linia, 0) + " ";
            
            // Captures the creation time before the row is removed.
            this._OldCreated = Convert.ToDateTime(DB.SQLValor("PESADAS", "1=1 " + lcFiltro + " AND '' ", "", "CREATED", "LOTES"));

            lcFiltro = "DELETE FROM " + DB.SQLDatabase("LOTES", "PESADAS") + " WHERE 1=1 " + lcFiltro;
            // The result of SQLExec is not checked, so _Delete returns true in every case.
            DB.SQLExec(lcFiltro);

            return true;
        }

        private void _Recalcular_Peso()
        {
            if (this._lCajas == true)
            {
                // Example: gross 500, pallet tare 20, boxes 10, unit tare 1.5 gives 500 − 20 − 15
                // = 465.
                this._nPesoNeto._NewVal = this._PesoBruto - this._TaraPalet - (this._Cajas * this._TaraUnitario);
            }
            else
            {
                // Example: gross 500, pallet tare 20, units 40, unit tare 1.5 gives 500 − 20 − 60
                // = 420. Setting boxes still triggers this branch, but boxes do not affect the
                // result here.
                this._nPesoNeto._NewVal = this._PesoBruto - this._TaraPalet - (this._Unidades * this._TaraUnitario);
            }
        }
    }
}
