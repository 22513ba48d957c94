/*
 * Runs a two-tab wizard step: the first tab picks which data groups to send and the second sets a
 * priority for each chosen item. Both tabs are registered as wizard pages, and next/back move
 * between them by changing the selected tab. The rule object given to _negocioOffline is passed to
 * both child pages, so all three share it. Advancing from the first tab stores the selection and
 * fills the priority grid. Advancing from the second tab copies the grid into the rule's
 * Prioridades map. _negocioOffline must be set before _LoadWizardPages, since Init reads it.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.ewbase.UserControls;

using brinoria.ewbase.Clases;
using brinoria.formul.UserControls;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Visual.UserControls

{
    public partial class AsistenteOfflineCIPaso2 : MultiPagesWizard
    {
        private AsistenteOffCargaInicialBizRule negOffline = null;

        internal AsistenteOffCargaInicialBizRule _negocioOffline
        {
            get
            {
                return this.negOffline;
            }
            set
            {
                this.negOffline = value;
                // Controls[0] is the single page control the designer puts in each tab; the casts
                // here and below throw if that layout changes.
                AsistenteOfflineCIPaso21 ctrl0 = ((AsistenteOfflineCIPaso21)tpDatosEnviar.Controls[0]);
                ctrl0._negocioOffline = negOffline;

                AsistenteOfflineCIPaso22 ctrl2 = ((AsistenteOfflineCIPaso22)tpPrioridades.Controls[0]);
                ctrl2._negocioOffline = negOffline;
                
            }
        }

        public AsistenteOfflineCIPaso21 _DatosAEnviar;

        public AsistenteOfflineCIPaso22 _Prioridades;


        public AsistenteOfflineCIPaso2()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it uses the tab pages that method creates.
            this.LoadIni();
        }

        private void LoadIni()
        {
            tpDatosEnviar.BackColor = Color.White;
            tpPrioridades.BackColor = Color.White;

            PaginaPasoWizard paginaDatosEnviar = new PaginaPasoWizard();
            // Page names match the TabPage names, so the name can be used as a key into TabPages.
            paginaDatosEnviar._NombrePagina = "tpDatosEnviar";
            paginaDatosEnviar._DescripcionPaso = "Datos a enviar";
            paginaDatosEnviar._FinalizarEnabled = false;
            this._AddPage(paginaDatosEnviar);

            PaginaPasoWizard paginaPrioridades = new PaginaPasoWizard();
            paginaPrioridades._NombrePagina = "tpPrioridades";
            paginaPrioridades._DescripcionPaso = "Prioridades";
            paginaPrioridades._FinalizarEnabled= false;
            this._AddPage(paginaPrioridades);

            // Shows the tab whose name matches the base class's active page.
            ewtabcontrolNoBorder1.SelectedTab = ewtabcontrolNoBorder1.TabPages[base._ActivePage._NombrePagina];
        }

        public void _LoadWizardPages()
        {
            AsistenteOfflineCIPaso21 ctrl0 = ((AsistenteOfflineCIPaso21)tpDatosEnviar.Controls[0]);
            ctrl0.Init();
        }


        public override bool _BeforeNext()
        {
            AsistenteOfflineCIPaso21 ctrl0 = ((AsistenteOfflineCIPaso21)tpDatosEnviar.Controls[0]);
            
                 // Tab 0 is the data selection; any other index is treated as the priority tab.
                 if (this.ewtabcontrolNoBorder1.SelectedIndex == 0) 
                 {
                     if (!ctrl0.HayAlgunoMarcado())
                     {
                         brinoria.functions.FUNCTIONS._MessageBox("Es necesario marcar, como mínimo, un grupo de datos.", "Atención",
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return false;
                     }
                                        
                     else
                     {
                         // Passing null makes GetClaves collect the ids from the checked panels
                         // itself.
                         _negocioOffline.Selecteds = ctrl0.GetClaves(null);
                         AsistenteOfflineCIPaso22 ctrl2 = ((AsistenteOfflineCIPaso22)tpPrioridades.Controls[0]);
                         // Fills the grid from the Selecteds just stored, so this order is needed.
                         ctrl2.FillData();
                         this.ewtabcontrolNoBorder1.SelectedIndex = 1;
                     }

                }
                else
                {
                    // Column 0 is id and column 2 is prioridad, following the column order set in
                    // FillData. For example, the row (5, "X", "Sucursal") sets Prioridades[5] to
                    // false. Convert.ToInt16 throws OverflowException for ids outside the Int16
                    // range.
                    foreach (DataRow item in _negocioOffline.PrioridadesEnvio.Rows)
                    {
                        if (!_negocioOffline.Prioridades.ContainsKey(System.Convert.ToInt16(item[0])))
                        {
                            _negocioOffline.Prioridades.Add(System.Convert.ToInt16(item[0]), System.Convert.ToString(item[2]).ToLower() == "central");
                            
                        }
                        else
                        { 
                            // Overwrites an existing key, so going back and advancing again
                            // updates the value instead of failing on a duplicate Add.
                            _negocioOffline.Prioridades[System.Convert.ToInt16(item[0])] = (System.Convert.ToString(item[2]).ToLower() == "central");                           
                        }
                    }
                }
                           
            return true;
        }
        public override  bool _BeforeBefore()
        {
            // Leaving the priority tab returns to the first tab. This method always allows the
            // move.
            if (this.ewtabcontrolNoBorder1.SelectedIndex == 1)
            {
                this.ewtabcontrolNoBorder1.SelectedIndex = 0;
                
            }
            return true;
        }

        public void _Binding()
        {
            AsistenteOfflineCIPaso21 ctrl0 = ((AsistenteOfflineCIPaso21)(tpDatosEnviar.Controls[0]));
            ctrl0._Binding();
            
            AsistenteOfflineCIPaso22 ctrl2 = ((AsistenteOfflineCIPaso22)tpPrioridades.Controls[0]);
            ctrl2._Binding();
           

        }


    }
}
