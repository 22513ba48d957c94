/*
 * A combo that lists accounting entry operations. Each value of eOperacionesAsientos becomes a row
 * with its number as codigo and its description as nombre, after a leading row 0 with an empty
 * name. Subclasses choose which values appear by overriding _Operacion, and _RefreshDatatable
 * rebuilds the list when their rules change.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.ComponentModel;

using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;
using brinoria.contabilidad;

namespace brinoria.txtbox.UserControls
{
    public class txtOperacion : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components = null;

        public txtOperacion()
        {
            InitializeComponent();

            // The table and the combo mode are set only at run time, not while the form designer
            // hosts the control.
            if (!DesignMode)
            {
                this._Preparar_DataTable();
                this._Mostrar_Mante = false;
                this._Tipo_Visual = _Tipos_Visuales.Combo;
            }
        }

        private void _Preparar_DataTable()
        {
            DataTable ldtTemp = new DataTable();
            ldtTemp.Columns.Add("codigo", typeof(int));
            ldtTemp.Columns.Add("nombre", typeof(string));
            ldtTemp.Rows.Add(new object[] { 0, "" });

            // Distinct drops repeated entries, so enum names that share a number give a single
            // row.
            foreach (eOperacionesAsientos loEnumValue in Enum.GetValues(typeof(eOperacionesAsientos)).Cast<eOperacionesAsientos>().Distinct())
            {
                // _Operacion is virtual, so this is where a subclass filters; it is called once
                // per distinct value while the table is built.
                if (this._Operacion(ref ldtTemp, loEnumValue))
                {
                    ldtTemp.Rows.Add(new object[] { Convert.ToInt16(loEnumValue), loEnumValue.__GetDescription() });
                }
            }

            // Sorting by name keeps the blank row 0 first, since an empty string sorts before any
            // other name. ToTable copies the sorted rows into the table given to the combo.
            DataView ldvOrdenado = ldtTemp.DefaultView;
            ldvOrdenado.Sort = "nombre asc";
            DataTable ldt = ldvOrdenado.ToTable();

            this._Clave = "codigo"; 
            this._Concepto = "nombre";

            this._DataTable = ldt;
        }

        private bool OperacionTerritorioCanario(eOperacionesAsientos loEnumValue)
        {
            return (loEnumValue == eOperacionesAsientos.OperacionesSujetasIVACanarias || loEnumValue == eOperacionesAsientos.OperacionesSujetasIPSICanarias);
        }

        private bool EsTerritorioCanarias()
        {
            if (EW_GLOBAL._Empresa._SIITerri == 5 || (EW_GLOBAL._Empresa._SIIGestionTerritorios && EW_GLOBAL._Empresa._SIITerriTerritorio2 == 5))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// By default every operation is shown. The table is passed by ref so an override can
        /// inspect or change it.
        /// </summary>
        protected virtual bool _Operacion(ref DataTable tdtTipoOperacion, eOperacionesAsientos toEnumValue)
        {
            bool lVisualizar = true;
            return lVisualizar;
        }

        protected internal void _RefreshDatatable()
        {
            this._Preparar_DataTable();
        }

        #region Métodos framework

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
