/*
 * Maintenance form that binds the tax-type grid to the detail collection of a
 * ContadorOrdenSoportado record and shows its messages. OnLoad attaches the grid and the
 * validation-error handler, stretches the grid columns to fill, and subscribes to the record's
 * info messages. _BloquearControles keeps the grid's editability in step with the name field.
 */
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmConatadoresOrden : brinoria.formul.Forms.FormMante
    {
        /// <summary>
        /// Tax name read from the global "wc_iva" variable, used in the title of validation errors.
        /// </summary>
        string _cNombreImpuesto = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva"));
        public frmConatadoresOrden()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (_ewMante != null)
            {
                // _ewMante must be a ContadorOrdenSoportado here, or the cast throws.
                var oDetalleTipos = ((ContadorOrdenSoportado)_ewMante)._DetalleTipos;
                // The grid and error handler are attached only while the detail has no grid, so a
                // second load does not subscribe the handler twice.
                if (oDetalleTipos._Grid == null)
                {
                    oDetalleTipos._Grid = this._oGridTiposIva;
                    oDetalleTipos._Error_Validar_DetalleTipo += new ContadorOrdenSoportado.ContadorOrdenDetalleTipos._Error_Validar_DetalleTipo_Handler(this.Evento__Error_Validar_Tipo);
                }
                this._oGridTiposIva._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                this._ewMante._Info_Message_After += _ewMante__Info_Message_After;
               
            }
        }

     
     

        /// <summary>
        /// Shows the message as an error only when there is a sender and the text is not blank.
        /// </summary>
        void _ewMante__Info_Message_After(object sender, brinoria.ewbase.MessageEventArgs e)
        {
            if (sender != null)
                if (!String.IsNullOrWhiteSpace(e._Mensaje))
                    base._MessageBox(e._Mensaje, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
        }

        void _ewMante__Error_Message_After(String tcMissatge)
        {
            if (!String.IsNullOrWhiteSpace(tcMissatge))
            {
                base._MessageBox(tcMissatge, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                // Clearing the stored error keeps the same message from being shown again.
                this._ewMante._Error_Message = "";
            }
        }
        protected override void _BloquearControles()
        {
            // Runs after the base lock so that ewtextboxNombre.ReadOnly already holds the new lock
            // state that the grid copies.
            base._BloquearControles();
            this._oGridTiposIva._ReadOnly = this.ewtextboxNombre.ReadOnly;
        }
        private void Evento__Error_Validar_Tipo(string tcErrorMessage)
        {
            base._MessageBox(tcErrorMessage, string.Format("Validar tipo de {0}", this._cNombreImpuesto), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }
       
    }
}
