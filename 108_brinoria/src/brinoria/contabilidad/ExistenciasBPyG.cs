/*
 * Wraps a DataTable of stock values and shows it in a modal frmExistenciasBPyG, returning true
 * only when the dialog closes with OK; _Show opens it modally too.
 */
using brinoria.contabilidad.Forms;
using brinoria.interficies;
using System.Windows.Forms;
using System.Data;

namespace brinoria.contabilidad {
    public class ExistenciasBPyG : IDualShowMode {
        protected DataTable _dataTableExistencias = new DataTable();

        public DataTable _DataTableExistencias { get { return _dataTableExistencias; } }

        public ExistenciasBPyG(DataTable dtExistencias) {
            // A null table keeps the empty DataTable made with the field, so the form never
            // receives null.
            if(dtExistencias != null) _dataTableExistencias = dtExistencias;
        }

        public bool _Show() {
            return _ShowDialog();
        }

        public bool _ShowDialog() {
            bool lbRes = false;
            var fexistencias = new frmExistenciasBPyG(_dataTableExistencias);
            fexistencias._ShowDialog();
            if(fexistencias.DialogResult == DialogResult.OK) lbRes = true;
            return lbRes;
        }
    }
}
