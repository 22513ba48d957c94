/*
 * Sets up this print dialog and checks its input before it closes. After construction it limits
 * which user options are shown, makes the language and printer fields combos, and hands the
 * document to datosFacturaContabilizacionImp. It also subscribes to the tab and e-document events.
 * On Accept in multiple mode it validates extra options and mass mail settings. A change of print
 * type readjusts the form and, outside loading, reloads the saved options.
 */
using System;
using System.Windows.Forms;
using brinoria.txtbox;
using brinoria.reports;
using brinoria.objetos;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.txtbox.UserControls;


namespace brinoria.docsven
{
	public partial class frmImpAlb : brinoria.formul.Forms.FormPrintDialog
	{
		void _AfterConstructor()
		{
            this._ConfigUserOptionsAllowed = true;
			this._MostrarCrearAccesoDirecto = false;
			this._MostrarAccesoFavoritos = false;
			this._MostrarCrearTareaProgramada = false;
			// The language field becomes an optional combo only when _lSage50 is false.
			if (!this._lSage50)
            {
				this.txtIdioma._Valor_Vacio = true;
				this.txtIdioma._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            }
			this.txtImpresora1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;

			datosFacturaContabilizacionImp._Documento = this._Documento;
		
			this.ewTabImpr._OnUserControlAdded += new AddOnsUserControlController.DelegateOnUserControlAdded(EwTabImpr__OnUserControlAdded);
			this.chFacturaElectronicaDoc._OnCheckedChanged += new UserControls.chFacturaElectronicaDoc.OnCheckedChanged(ChFacturaElectronicaDoc__OnCreateChecked);
        }

		private void EwTabImpr__OnUserControlAdded(AddOnsUserControlController toSender, IAddOnsUserControl toUserControl)
		{
			// Each control added to the tab is loaded and then bound, in that order.
			toUserControl.Load();
			toUserControl.Binding();
		}

        private void frmImpAlb_Load(object sender, System.EventArgs e)
        {
             this._Configurar_Formulario();
        }

        /// <summary>
        /// Método que implementa el evento que se produce cuando el usuario pulsa el botón aceptar
        /// </summary>
        private void FrmImprimirDocVenta__Click_Before_Aceptar(ref bool tlOk)
        {
            if (tlOk == true && _TipoImpresion == ImpresionNormalMultiple.Multiple)
            {
				#region Eventos
				// The document is read through dynamic, so a missing _DocPrint member fails only
				// at run time.
				IDocPrint docPribt = ((dynamic)_oDocumento)._DocPrint;
                if(docPribt._UserControlAdicional != null && docPribt._UserControlAdicional is OpcionesAdicionalesImpresion)
				{
                    tlOk = ((OpcionesAdicionalesImpresion)docPribt._UserControlAdicional)._Valida();
				}
				if (tlOk && !(ewImpresionMasivaMail._Valida()))
				{
					// Setting DialogResult to None keeps the dialog open when the mail settings
					// fail validation.
					this.DialogResult = DialogResult.None;
				}
				#endregion
			}
		}

        #region Metodos Auxiliares
        /// <summary>
        /// Método que ajusta el formulario al tipo de impresión seleccionado en el desplegable.
        /// </summary>
        private void cmbTipoImpresion_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._Ajustes_Tipo_Impresion(this.cmbTipoImpresion.SelectedIndex);
            // While the form is loading, only the layout is adjusted.
            if (_lLoading == false)
            {
                this._LoadLastUserAction(false, false);
                string currentSelection;    
                // Index 2 selects IMP_FACT and index 1 selects IMP_TICK. Any other index, such as
                // 0 or -1, selects IMP_ALB.
                if (this.cmbTipoImpresion.SelectedIndex == 2)
                {
                    currentSelection = "IMP_FACT";
                }
                else if (this.cmbTipoImpresion.SelectedIndex == 1)
                {
                    currentSelection = "IMP_TICK";
                }
                else
                {
                    currentSelection = "IMP_ALB";
                }
                this._ConfigUserOptionsReLoad(currentSelection);
            }
        }
        #endregion
    }
}
