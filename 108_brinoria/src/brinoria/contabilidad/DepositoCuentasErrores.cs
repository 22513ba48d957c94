/*
 * Shows the rows of the shared DepositoCuentas.errores table as a report. _DataTable hands the
 * report a copy of that table, _ReportColumns fixes which columns appear and in what order, and
 * each column gets a Spanish caption.
 */
using brinoria.listados.Clases;
using System.Collections.Generic;
using System.Data;

namespace brinoria.contabilidad
{public class DepositoCuentasErrores : Listados
    {

        public override string _ReportFile
        {
            get
            {
                return "list_errores_deposito_cuentas.report";
            }
        }


        public override System.Data.DataTable _DataTable()

        {

            // Copying keeps the rename below, and anything the report does with the rows, off the
            // shared error table.
            var dtp = DepositoCuentas.errores.Copy();

            dtp.TableName = "mitabla";

            return dtp;

        }

        public override  List<string> _ReportColumns
        {
            get
            {
                return new List<string>  { "tipoError", "codigo","fecha", "descripcion", "values", "originalCondition", "condition", "cuadro", "codes" };
            }
        }

        /// <summary>
        /// Captions are keyed by the same names that _ReportColumns lists.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> tldColumnCaptions = new Dictionary<string, string> {
            { "originalCondition", "Condición original" },
            { "condition", "Condición evaluada" },
            { "cuadro", "Cuadro" },
            {"fecha","Fecha" },
                {"descripcion","Descripción" },
            {"tipoError","Tipo" },{"codigo","Código" },{"values","Valores" },{"codes","Códigos" }
            };



            base._SetColumnCaptions(tldColumnCaptions);
        }


    }
}
