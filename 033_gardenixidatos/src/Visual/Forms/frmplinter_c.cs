// Written from its callers: plinter_c (the data guide maintenance) names it as its
// _FormManteBaseType, and the guide's pages (configuracionCSV, MapeoGuia, HistoricoGuia) wait for
// the form that holds them to hand them the guide (_PlantillaDatos), to join their events (the file
// settings refresh the mapping grid and set its template kind, the mapping tells the settings when
// its columns change) and to lock them with the form; plinter_c's export and import of a guide and
// the guide copy dialog (frmDuplicarGuia) are its options.
using System.Windows.Forms;
using brinoria.formul.Forms;
using gardenix.idatos.Negocio.Mantes;
using gardenix.idatos.Visual.UserControls;

namespace gardenix.idatos.Visual.Forms
{
    public partial class frmplinter_c : FormMante
    {
        private readonly configuracionCSV configuracionCSV;
        private readonly MapeoGuia mapeoGuia;
        private readonly HistoricoGuia historicoGuia;

        public frmplinter_c()
        {
            this.Text = "Mantenimiento de guías de datos";

            this.configuracionCSV = new configuracionCSV { Dock = DockStyle.Fill };
            this.mapeoGuia = new MapeoGuia { Dock = DockStyle.Fill };
            this.historicoGuia = new HistoricoGuia { Dock = DockStyle.Fill };

            this.tpGeneral.Text = "Configuración";
            this.tpGeneral.Controls.Add(this.configuracionCSV);
            TabPage tpMapeo = new TabPage("Mapeo de campos");
            tpMapeo.Controls.Add(this.mapeoGuia);
            TabPage tpHistorico = new TabPage("Histórico");
            tpHistorico.Controls.Add(this.historicoGuia);
            this.ewtcPaginas.TabPages.Add(tpMapeo);
            this.ewtcPaginas.TabPages.Add(tpHistorico);

            this.configuracionCSV.RefrescoGridGuia += (sender, e) => this.mapeoGuia.RefrescoGrid();
            this.configuracionCSV.TipoGuia += (sender, e) => this.mapeoGuia.TipoGuia();
            // The file settings stay open while the guide maps no column, and close once it does.
            this.mapeoGuia.TipoPlantilla += (sender, e) => this.configuracionCSV.TipoPlantilla(
                this.mapeoGuia._PlantillaDatos._Lineas == null || this.mapeoGuia._PlantillaDatos._Lineas.Count == 0);
        }

        /// <summary>
        /// The guide's options: export it to a .guide file (plinter_c._ExportarGuia), import one
        /// (plinter_c._ImportarGuia, which asks for the file) and duplicate it under a new code
        /// (frmDuplicarGuia, which shows the copy when asked to).
        /// </summary>
        protected override void _PrepararMenu(brinoria.objetos.ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Exportar guía").Name = "exportar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += (sender, e) => ((plinter_c)_ewMante)._ExportarGuia();
            toMenuStrip.Items.Add("Importar guía").Name = "importar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += (sender, e) => ((plinter_c)_ewMante)._ImportarGuia(sender, e);
            toMenuStrip.Items.Add("Duplicar guía").Name = "duplicar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += (sender, e) =>
            {
                var loDuplicar = new gardenix.elvotec.Visual.Forms.frmDuplicarGuia { _Codigo = _ewMante._Codigo };
                loDuplicar._ShowDialog();
                if (loDuplicar.DialogResult == DialogResult.OK)
                {
                    _ewMante._Codigo = loDuplicar._Codigo;
                    _Refresh();
                }
            };
        }

        /// <summary>
        /// Hands the guide being shown to its three pages, which bind themselves to it.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            plinter_c loGuia = (plinter_c)_ewMante;
            this.configuracionCSV._PlantillaDatos = loGuia;
            this.mapeoGuia._PlantillaDatos = loGuia;
            this.historicoGuia._PlantillaDatos = loGuia;
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            this.configuracionCSV._BloquearControles();
            this.mapeoGuia._BloquearControles();
            this.historicoGuia._BloquearControles();
        }

        /// <summary>
        /// The file settings are checked before the guide is saved; the mapping grid is told the
        /// guide was saved.
        /// </summary>
        protected override bool _Guardar()
        {
            if (!this.configuracionCSV._Validar())
            {
                _MessageBox(this.configuracionCSV._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            bool llOk = base._Guardar();
            if (llOk)
            {
                this.mapeoGuia._GuardarRegistro();
            }
            return llOk;
        }
    }
}
