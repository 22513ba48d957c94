using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using brinoria.db;
using EW = brinoria.@global.EW_GLOBAL;

namespace brinoria.tpv.Clases
{
    public class ConexionSincro
    {
        private int _nId = 0;

        private List<string> _oConectorERP_ValoresDefecto;
        //Valor de la config del conector si hay arqueo o no
        public bool _DocumentosArqueados
        {
            get
            {
                // The arqueo flag sits at index 7 of the connector's default values; with fewer
                // items, or with Torbetro disabled, it counts as false.
                if(_oConectorERP_ValoresDefecto.Count > 7)
                {
                    return Convert.ToBoolean(_oConectorERP_ValoresDefecto[7]);
                }
                return false;
            }

        }

        public string _Usuario
        {
            get
            {
                DataTable dtbConectorLogSincro = new DataTable();
                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("ZALLAVIASYS", "log_sincro")} ", ref dtbConectorLogSincro);

                // The id is one more than the highest id in the log, so an empty log gives
                // ARQUEO1 and ids 1 to 3 give ARQUEO4. Reading this property also sets _nId, which
                // _Bloquear then inserts.
                _nId = 1;
                if (dtbConectorLogSincro != null)
                    foreach (DataRow oRow in dtbConectorLogSincro.Rows)
                        _nId = Math.Max(_nId, Convert.ToInt32(oRow["id"]) + 1);

                return $"ARQUEO{_nId}";
            }
        }

        private bool _lhera;

        private string _cUsuario;



        public ConexionSincro()
        {
            _oConectorERP_ValoresDefecto = new List<string>();

            _lhera = Convert.ToBoolean(EW._GetVariable("wl_Torbetro"));

            if (_lhera)
            {
                DataTable dtbConectorERPValor = new DataTable();
                DB.SQLExec($"SELECT valdefecto FROM {DB.SQLDatabase("TPV", "enlace_erp")} WHERE empresa = {DB.SQLString(Convert.ToString(EW._GetVariable("wc_empresa")), 0, ' ', false)}", ref dtbConectorERPValor);

                if (dtbConectorERPValor != null && dtbConectorERPValor.Rows.Count > 0)
                {
                    // Only the first matching connector row is read, and its default values are
                    // stored as an XML-serialised string list.
                    _oConectorERP_ValoresDefecto = _DeserializeList(dtbConectorERPValor.Rows[0]["valdefecto"].ToString());
                }

            }
        }

        private List<string> _DeserializeList(string tcData)
        {
            List<string> _Algo = new List<string>();

            XmlSerializer oSC = new XmlSerializer(_Algo.GetType());
            StringReader oRead = new StringReader(tcData);

            return (List<string>)oSC.Deserialize(oRead);

        }

        public bool _Ejecutandose()
        {
            DataTable table = new DataTable();

            if(_lhera)
            { 
                // Rows whose user starts with ARQUEO are this class's own locks, so they are
                // excluded; any other row means a synchronisation is running.
                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("ZALLAVIASYS", "log_sincro")} WHERE USUARI NOT LIKE 'ARQUEO%' ", ref table);
            }
            
            
            // Si hay datos, ya hay un proceso de Torbetro ejecutándose
            return  table != null && table.Rows.Count > 0;
        }

        public bool _Bloquear()
        {
            var _lError = false;

            if (_lhera)
            {
                // The user must be read before the insert, because reading it is what sets the
                // _nId used in the row.
                _cUsuario = _Usuario;

            //Crea un registro en el log para indicar que el proceso está bloqueado
            DB.SQLExec($"INSERT INTO {DB.SQLDatabase("ZALLAVIASYS", "log_sincro")} (id, aplica, tempshora, usuari) " +
                $"VALUES ({_nId}, 0 , {DB.SQLString(DateTime.Now, 0, ' ', false)}, {DB.SQLString(_cUsuario, 0, ' ', false)} ); ");
            }
            // No failure is ever reported; this always returns false.
            return _lError;
        }

        public void _DesBloquear()
        {
            // Only the lock taken by this instance is removed, and the stored user is cleared so a
            // second call does nothing.
            if (_lhera && !string.IsNullOrEmpty(_cUsuario))
            {
                //Borra el registro del log para indicar que no hay ningún proceso ejecutándose
                DB.SQLExec($"DELETE FROM {DB.SQLDatabase("ZALLAVIASYS", "log_sincro")} WHERE USUARI = {DB.SQLString(_cUsuario, 0, ' ', false)} ");
                _cUsuario = "";
            }
        }
    }
}
