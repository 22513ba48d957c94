/*
 * Blocks the deletion of a route while any service in the C_SERVICIOS table of SERVICES still
 * refers to it. As an extension attached to a maintenance, its _Delete is called around the main
 * delete. Only the Before call runs the query; a false result with _Error_Message set tells the
 * user which service holds the route. Both constructors set the same table, database and key.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.services.Negocio.Mantes
{
    public class ManteExtServ_Rutas : brinoria.ewbase._ExtensionMante
    {
        private brinoria.ewbase.ewMante _ewMante;
        private brinoria.formul.Forms.FormMante _oFormMante;

        private const string tabla = "C_SERVICIOS";
        private const string dataBase = "SERVICES";
        private const string clave = "RUTA";

        public services _oservices;

        private string _cRuta;
        public string _Ruta { get { return _cRuta; } set { _cRuta = value; } }


        public ManteExtServ_Rutas()
        {
            base._Tabla = tabla;
            base._DataBase = dataBase;
            base._Clave = clave;
        }

        public ManteExtServ_Rutas(brinoria.formul.Forms.FormMante toForm)
        {
            _oFormMante = toForm;
            _ewMante = toForm._ewMante;

            base._Tabla = tabla;
            base._DataBase = dataBase;
            base._Clave = clave;
        }

        /// <summary>
        /// Returns true unless the Before-phase query finds at least one service with this route.
        /// Every other phase returns true without querying.
        /// </summary>
        public override bool _Delete()
        {
            bool _delete_ = true;
            string _mensageerror = string.Empty;

            if (_delete_)
            {
                if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
                {
                    DataTable lo_datatable = new();

                    // COUNT(*) without GROUP BY always yields exactly one row, so column 1 is the
                    // highest service number using the route. Quotes in the code are doubled so
                    // they stay inside the SQL literal.
                    brinoria.db.DB.SQLExec(string.Format("SELECT COUNT(*) AS registros, MAX(NUMERO) FROM {0}  WHERE RUTA = '{1}'", brinoria.db.DB.SQLDatabase(_DataBase, _Tabla), (_Mante._Codigo ?? string.Empty).Replace("'", "''")), ref lo_datatable, (int)brinoria.db.DB.DBTimeOut.Default);

                    if (lo_datatable is null || lo_datatable.Rows.Count == 0)
                    {
                        _delete_ = true;
                    }
                    else
                    {
                        // Only a row with a nonzero count means the route is in use; when no
                        // service matches, the single row has registros 0 and is filtered out.
                        List<DataRow> myregistro = lo_datatable.AsEnumerable().Where(y => y.Field<int>("registros") != 0).ToList();

                        if (myregistro.Count() == 0)
                        {
                            _delete_ = true;
                        }
                        else
                        {
                            for (int i = 0; i < myregistro.Count(); i++)
                            {
                                if (!string.IsNullOrWhiteSpace(_mensageerror))
                                {
                                    _mensageerror += " y ";
                                }

                                // At most one row survives the filter, so only one number is ever
                                // appended and the " y " separator is not reached.
                                _mensageerror += Convert.ToString(myregistro[i][1]);

                                _delete_ = false;
                            }
                        }
                    }
                }
            }

            if (!_delete_)
            {
                // Example: services 10 and 15 use the route, which gives registros 2 and MAX 15,
                // so the message cites número 15.
                _Error_Message = string.Format("Esta ruta está asignada al servicio número {0}. No se puede borrar la ruta.", _mensageerror.Trim());
            }

            return _delete_;
        }
    }

}
