/*
 * Provides a button that generates the SEPA file of a bank remittance or shows a file generated
 * earlier. With _ListasPrevias set, _eAccion picks the action directly; otherwise a context menu
 * offering both actions appears when the document already has a _RutaSEPA, and generation runs
 * straight away when it does not. Generation runs the document's checks, then _GenerarSepa, offers
 * to print the remittance on success and finally raises _SepaGeneradoCorrectamente.
 */
using System;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.interficies;
using brinoria.functions;


namespace brinoria.contabilidad.UserControls
{
    public class btRemesaGenerarSepa : ewbutton
    {
        public bool _ListasPrevias;
        public AccionGenerarVisualizarSepaRemesa _eAccion;
        /// <summary>
        /// Remittance acted on; it must be set through _Documento before a click, as the handlers
        /// use it without a null check.
        /// </summary>
        private IRemesaBancaria _oDocumento;

        /// <summary>
        /// Raised after every generation attempt that passed _Comprobaciones_GenerarSepa, whether
        /// _GenerarSepa succeeded or not, so subscribers should re-read the document state.
        /// </summary>
        public event EventHandler _SepaGeneradoCorrectamente;

        public btRemesaGenerarSepa()
        {
            // The click handler is attached only when DesignMode reports run time.
            if (!DesignMode)
                Click += new EventHandler(ewbtRemesaGenerarSepa_Click);
        }


        public IRemesaBancaria _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private void ewbtRemesaGenerarSepa_Click(object sender, EventArgs e)
        {
            // Cleared first so an error left by an earlier operation is not shown by any branch
            // below.
            _oDocumento._Error_Message = "";
            if (_ListasPrevias)
            {
                switch (_eAccion)
                {
                    case AccionGenerarVisualizarSepaRemesa.Generar:
                        generarFicheroSepa();
                        break;
                    case AccionGenerarVisualizarSepaRemesa.Visualizar:
                        visualizarFicheroSepa();
                        break;
                }
            }
            else
            {
                // A non-blank _RutaSEPA means a file was generated before, so the user chooses
                // between regenerating and viewing it.
                if (!string.IsNullOrWhiteSpace(_Documento._RutaSEPA))
                {
                    ewcontextmenustrip loMenuOpciones = new ewcontextmenustrip();

                    ToolStripMenuItem loTSMOpcMenuGenerar = new ToolStripMenuItem();
                    loTSMOpcMenuGenerar.Text = "Generar";
                    loTSMOpcMenuGenerar.Name = "Generar";
                    loTSMOpcMenuGenerar.ToolTipText = "Generar fichero SEPA";
                    loTSMOpcMenuGenerar.Click += new EventHandler(opcMenuGenerar);
                    loMenuOpciones.Items.Add(loTSMOpcMenuGenerar);

                    ToolStripMenuItem loTSMOpcMenuVisualizar = new ToolStripMenuItem();
                    loTSMOpcMenuVisualizar.Text = "Visualizar";
                    loTSMOpcMenuVisualizar.Name = "Visualizar";
                    loTSMOpcMenuVisualizar.ToolTipText = "Visualizar fichero SEPA generado con anterioridad";
                    loTSMOpcMenuVisualizar.Click += new EventHandler(opcMenuVisualizar);
                    loMenuOpciones.Items.Add(loTSMOpcMenuVisualizar);

                    // The menu opens 15 pixels right of and below the mouse pointer, so it does
                    // not cover the clicked point.
                    loMenuOpciones.Show(Cursor.Position.X + 15, Cursor.Position.Y + 15);

                }
                else generarFicheroSepa();
                
            }
        }
        private void opcMenuGenerar(object sender, System.EventArgs e)
        {
            generarFicheroSepa();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void generarFicheroSepa()
        {
            
            if (!_oDocumento._Comprobaciones_GenerarSepa())
            {
                string lcTextError = _oDocumento._Error_Message;
                if (string.IsNullOrWhiteSpace(lcTextError)) lcTextError = "No se ha podido generar fichero SEPA de la remesa.";
                FUNCTIONS._MessageBox(lcTextError, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Yes is the default in the print question, unlike the confirmations elsewhere, since
            // printing follows a successful generation.
            if (_oDocumento._GenerarSepa())
            {
                if (DialogResult.Yes == FUNCTIONS._MessageBox("Fichero SEPA generado correctamente." + Environment.NewLine + Environment.NewLine + "¿Desea imprimir la remesa ahora?", "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    // Decido no usar el _Print del IRemesaBancaria, porque quiero saber la type real para llamar luego a el RecordSource del informe
                    dynamic loRemesa = (dynamic)_Documento;
                    loRemesa._Print();
                }
            }
            else
            {
                // A failed generation with no message shows nothing, but the event below is still
                // raised.
                string lcTextError = _oDocumento._Error_Message;
                if (!string.IsNullOrWhiteSpace(lcTextError))
                    FUNCTIONS._MessageBox(lcTextError, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            _SepaGeneradoCorrectamente?.Invoke(this, EventArgs.Empty);
        }

        private void opcMenuVisualizar(object sender, System.EventArgs e)
        {
            visualizarFicheroSepa();
        }
        private void visualizarFicheroSepa()
        {
            // Only failures are reported, and only when the document supplied an error text.
            if (!_oDocumento._VisualizarSepa())
            {
                string lcTextError = _oDocumento._Error_Message;
                if (!string.IsNullOrWhiteSpace(lcTextError))
                    FUNCTIONS._MessageBox(lcTextError, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        



     
    }
}
