using System;
using brinoria.functions;
using System.Data;
using brinoria.contabilidad;
using brinoria.@global;

namespace brinoria.objetos
{
    public class txtTipoClaveRECC : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        #region CONSTRUCTOR
        public txtTipoClaveRECC()
        {
            InitializeComponent();

            // control de "DESIGN-MODE"
            if (!this.DesignMode && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                _Preparar_DataTable();

                this._Mostrar_Mante = false;
                this._Tipo_Visual = _Tipos_Visuales.Combo;
            }
        }
        #endregion
        #region Métodos PRIVADOS de la clase
        private void _Preparar_DataTable()
        {
            //Crear una tabla temporal para guardar los medios de cobro y pago predefinidos en RECC
            DataTable objTabla = new DataTable();
            objTabla.Columns.Add("codigo", typeof(string));
            objTabla.Columns.Add("nombre", typeof(string));

            //recorrer la enumeración para obtener el valor numérico y la descripción        
            foreach (MedioDeCobroPagoRECC st in Enum.GetValues(typeof(MedioDeCobroPagoRECC)))
            {
                // The "0" prefix gives one-digit values a two-digit code, for example 3 becomes
                // "03"; a value of 10 or more would become "010".
                string ccCodigoNumerico = "0" + Convert.ToString(Convert.ToInt16(st));   //value          
                string ccDescripcion = ccCodigoNumerico + " - " + st.__GetDescription(); //description            

                //add to table
                objTabla.Rows.Add(ccCodigoNumerico, ccDescripcion);
            }

            //ordenar la tabla por la segunda columna concepto ascendente
            DataView view = objTabla.DefaultView;
            // Because each name starts with its code, sorting by name sorts by code text, for
            // example "01 - …" comes before "02 - …".
            view.Sort = "nombre asc";

            DataTable ordenados = new DataTable();
            ordenados = view.ToTable();

            this._Clave = "codigo";
            this._Concepto = "nombre";
            this._DataTable = ordenados;
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtTipoClaveRECC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoClaveRECC";
            this.Size = new System.Drawing.Size(204, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
