/*
 * Blocks the deletion of an article while technician cost breakdowns in the TEC_ART table of
 * SERVICES still assign it. As an extension attached to the article maintenance, its _Delete
 * checks only in the Before phase. When blocked, it returns false with _Error_Message naming a
 * technician and a cost type. Both constructors set the same table, database and key.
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
    public class ManteExtTecnico_Articulo : brinoria.ewbase._ExtensionMante
    {
        private brinoria.ewbase.ewMante _ewMante;
        private brinoria.formul.Forms.FormMante _oFormMante;

        private const string tabla = "TEC_ART";
        private const string dataBase = "SERVICES";
        private const string clave = "ARTICULO";

        public services _oservices;

        private string _cArticulo;
        public string _Articulo { get { return _cArticulo; } set { _cArticulo = value; } }


        public ManteExtTecnico_Articulo()
        {
            base._Tabla = tabla;
            base._DataBase = dataBase;
            base._Clave = clave;
        }

        public ManteExtTecnico_Articulo(brinoria.formul.Forms.FormMante toForm)
        {
            _oFormMante = toForm;
            _ewMante = toForm._ewMante;

            base._Tabla = tabla;
            base._DataBase = dataBase;
            base._Clave = clave;
        }

        public override bool _Delete()
        {
            // Starts permissive, so any phase other than Before, an empty result and a zero count
            // all allow the delete.
            bool _delete_ = true;
            string _mensageerror = string.Empty;


            if (_delete_)
            {
                if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
                {
                    DataTable lo_datatable = new();

                    // Returns one aggregate row: the count of rows using the article plus the
                    // highest TECNICO and the highest TIPOGASTO. Each maximum is taken separately,
                    // so the pair shown need not come from the same row. Quotes in the code are
                    // doubled for the SQL literal.
                    brinoria.db.DB.SQLExec(string.Format("SELECT COUNT(*) AS registros, MAX(TECNICO), MAX(TIPOGASTO) FROM {0}  WHERE ARTICULO = '{1}'", brinoria.db.DB.SQLDatabase(_DataBase, _Tabla), (_Mante._Codigo ?? string.Empty).Replace("'", "''")), ref lo_datatable, (int)brinoria.db.DB.DBTimeOut.Default);

                    if (lo_datatable is null || lo_datatable.Rows.Count == 0)
                    {
                        _delete_ = true;
                    }
                    else
                    {
                        // Drops the row when its count is zero, which leaves at most one row to
                        // report.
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

                                // Example: rows (T1, 01) and (T2, 03) give count 2 and the text "
                                // del Técnico T2 - Tipo coste 03". Trim removes the leading space
                                // when the message is built.
                                _mensageerror += " del Técnico " + Convert.ToString(myregistro[i][1]) + " - Tipo coste " + Convert.ToString(myregistro[i][2]);

                                _delete_ = false;
                            }
                        }
                    }
                }
            }

            if (!_delete_)
            {
                _Error_Message = string.Format("Este articulo está asignado al desglose de costes {0}. No se puede borrar el articulo.", _mensageerror.Trim());
            }

            return _delete_;
        }
    }

}
