  /*
   * A dialog that shows extra data for one line of a template (plinter_c): of its stacked user
   * controls, it reveals the ones whose field id matches the one requested and hands them that
   * line's list of plinter_d2 items. The full constructor stores its arguments and the template,
   * then refrescarUserControls picks the matching controls and calls refrescarInforadi for each.
   * refrescarInforadi sets the panel title, passes context strings and the line's item list to the
   * control, and fills that list from configuration when it is empty. The dialog turns read-only
   * when the template is only showing a record, and Accept and Cancel set the DialogResult.
   */
  using System;
using System.Linq;
using System.Windows.Forms;

using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Interficies;
using gardenix.idatos.Visual.UserControls;

using brinoria.formul.Forms;
using brinoria.ewbase;
using System.Data;

namespace gardenix.idatos.Visual.Forms
{
    public partial class frmDatosAdicionales : FormDialog
    {
        /// <summary>
        /// Column, guide code and values are passed only to inforadiAyuda; every other control is
        /// refreshed with empty strings for them.
        /// </summary>
        private string tcColumna = String.Empty;
        private string tcCodigoGuia = String.Empty;
        private string tcValores = String.Empty;

        /// <summary>
        /// tnIndex selects the line in _PlantillaDatos._Lineas, and tnIdCampo decides which
        /// controls are shown.
        /// </summary>
        private int tnIndex;
        private int tnIdCampo;

        private Negocio.Mantes.plinter_c _oPlantillaDatos = null;
        /// <summary>
        /// The getter creates an empty template on first read, so it never returns null; assigning
        /// null only makes the next read build a fresh one.
        /// </summary>
        public Negocio.Mantes.plinter_c _PlantillaDatos
        {
            get
            {
                if (_oPlantillaDatos == null)
                {
                    _oPlantillaDatos = new Negocio.Mantes.plinter_c();
                }
                return _oPlantillaDatos;
            }
            set { _oPlantillaDatos = value; }
        }

        public frmDatosAdicionales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first because refrescarUserControls uses the controls, and
        /// the template must be assigned before the refresh because refrescarInforadi reads its
        /// lines.
        /// </summary>
        public frmDatosAdicionales(int index, int idCampo, string columna, string codigo, string valores,Negocio.Mantes.plinter_c oPlantillaDatos)
        {

            InitializeComponent();

            tnIndex = index;
            tnIdCampo = idCampo;
            tcColumna = columna;
            tcCodigoGuia = codigo;
            tcValores = valores;
            _PlantillaDatos = oPlantillaDatos;

            refrescarUserControls();

            if (_PlantillaDatos._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                this._ReadOnly = true;
            }
        }

        private void refrescarUserControls()
        {
            // With a field id of zero or less nothing is refreshed, and every control keeps the
            // Visible = false it gets in InitializeComponent.
            if (tnIdCampo > 0)
            {
                // Each block sets the control's _Visible flag whether or not it matches, but sets
                // Visible only when it does; for example tnIdCampo 50002 shows just
                // inforadiPrecio, whose _Idcampo is 50002.
                inforadiPrecio._Visible = inforadiPrecio._Idcampo == tnIdCampo;
                if (inforadiPrecio._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiPrecio, String.Empty, String.Empty, String.Empty);
                    inforadiPrecio.Visible = true;
                }

                inforadiStock._Visible = inforadiStock._Idcampo == tnIdCampo;
                if (inforadiStock._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiStock, String.Empty, String.Empty, String.Empty);
                    inforadiStock.Visible = true;
                }

                inforadiVenlote._Visible = inforadiVenlote._Idcampo == tnIdCampo;
                if (inforadiVenlote._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiVenlote, String.Empty, String.Empty, String.Empty);
                    inforadiVenlote.Visible = true;
                }

                // The balance control also answers to 50058: with tnIdCampo 50058 it is shown and
                // refreshed with 50058, so the title and configuration lookups use 50058 and not
                // 50008.
                inforadiSaldo._Visible = (inforadiSaldo._Idcampo == tnIdCampo || (inforadiSaldo._Idcampo == 50008 && tnIdCampo == 50058));
                if (inforadiSaldo._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiSaldo, String.Empty, String.Empty, String.Empty);
                    inforadiSaldo.Visible = true;
                }

                inforadiVenserie._Visible = inforadiVenserie._Idcampo == tnIdCampo;
                if (inforadiVenserie._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiVenserie, String.Empty, String.Empty, String.Empty);
                    inforadiVenserie.Visible = true;
                }

                inforadiStockMaximo._Visible = inforadiStockMaximo._Idcampo == tnIdCampo;
                if (inforadiStockMaximo._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiStockMaximo, String.Empty, String.Empty, String.Empty);
                    inforadiStockMaximo.Visible = true;
                }

                inforadiStockMinimo._Visible = inforadiStockMinimo._Idcampo == tnIdCampo;
                if (inforadiStockMinimo._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiStockMinimo, String.Empty, String.Empty, String.Empty);
                    inforadiStockMinimo.Visible = true;
                }

                inforadiUnicaja._Visible = inforadiUnicaja._Idcampo == tnIdCampo;
                if (inforadiUnicaja._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiUnicaja, String.Empty, String.Empty, String.Empty);
                    inforadiUnicaja.Visible = true;
                }

                inforadiEjercAmort._Visible = inforadiEjercAmort._Idcampo == tnIdCampo;
                if (inforadiEjercAmort._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiEjercAmort, String.Empty, String.Empty, String.Empty);
                    inforadiEjercAmort.Visible = true;
                }

                inforadiRetCliTipo._Visible = inforadiRetCliTipo._Idcampo == tnIdCampo;
                if (inforadiRetCliTipo._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiRetCliTipo, String.Empty, String.Empty, String.Empty);
                    inforadiRetCliTipo.Visible = true;
                }

                inforadiRetCliPorcentaje._Visible = inforadiRetCliPorcentaje._Idcampo == tnIdCampo;
                if (inforadiRetCliPorcentaje._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiRetCliPorcentaje, String.Empty, String.Empty, String.Empty);
                    inforadiRetCliPorcentaje.Visible = true;
                }

                inforadiRetProvTipo._Visible = inforadiRetProvTipo._Idcampo == tnIdCampo;
                if (inforadiRetProvTipo._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiRetProvTipo, String.Empty, String.Empty, String.Empty);
                    inforadiRetProvTipo.Visible = true;
                }

                inforadiRetProvPorcentaje._Visible = inforadiRetProvPorcentaje._Idcampo == tnIdCampo;
                if (inforadiRetProvPorcentaje._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiRetProvPorcentaje, String.Empty, String.Empty, String.Empty);
                    inforadiRetProvPorcentaje.Visible = true;
                }

                inforadiPartidasPendiente._Visible = inforadiPartidasPendiente._Idcampo == tnIdCampo;
                if (inforadiPartidasPendiente._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiPartidasPendiente, String.Empty, String.Empty, String.Empty);
                    inforadiPartidasPendiente.Visible = true;
                }


                inforadiPresupuestaria._Visible = inforadiPresupuestaria._Idcampo == tnIdCampo;
                if (inforadiPresupuestaria._Visible)
                {
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiPresupuestaria, String.Empty, String.Empty, String.Empty);
                    inforadiPresupuestaria.Visible = true;
                }



                // Help is decided by configuration, not by _Idcampo, so it can show alongside
                // another matched control; both then refresh the same line, and the later call
                // sees a list that is already filled and does not seed it again.
                inforadiAyuda._Visible = idatosConfig._ExisteCampoAyudaLogico(tnIdCampo);
                if (inforadiAyuda._Visible)
                {
                    // The help control takes the requested field id as its own and is the only one
                    // that receives column, guide code and values.
                    inforadiAyuda._Idcampo = tnIdCampo;
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiAyuda, tcColumna, tcCodigoGuia, tcValores);
                    inforadiAyuda.Visible = true;
                }
            }
        }

        private void refrescarInforadi(int lnIndex, int lnIdCampo, IInforadi toUserControl, string tcColumna = "", string tcCodigoGuia = "", string tcValores = "")
        {
            DataTable loPlinter_d2 = new DataTable(); ;
            // Looks up the field's type row by id; the id is an integer, so the quoted filter
            // expression stays well formed.
            DataRow[] laDatosPlinter_d2 = _PlantillaDatos._ObtenerCamposTipoDato().Select("idcampo = '" + lnIdCampo.ToString() + "'");

            if (laDatosPlinter_d2.Count() > 0)
            {
                // The title is taken from the first matching row's "nombre"; with no row the panel
                // keeps its previous title.
                ewPanelTituloInfoAdic._Titulo = laDatosPlinter_d2[0]["nombre"].ToString().Trim();
            }

            toUserControl._Columna = tcColumna;
            toUserControl._Valores = tcValores;
            toUserControl._CodigoGuia = tcCodigoGuia;
            // The control is given the line's item list before any seeding, and the seed items
            // below are added through the control's property.
            toUserControl._Plinter_d2 = _PlantillaDatos._Lineas[lnIndex]._Plinter_d2;

            // Seeding happens only when the line has no items, so reopening the dialog for a line
            // keeps the items it already has.
            if (_PlantillaDatos._Lineas[lnIndex]._Plinter_d2.Count == 0)
            {
                foreach (DataRow row in idatosConfig._ObtenerCamposAdicionalesCampo(lnIdCampo).Rows)
                {
                    // Each configuration row holds a comma-separated campo_ad list; "12, 15"
                    // yields two items with _IdCampo 12 and 15. An empty or non-numeric entry,
                    // such as the one after a trailing comma, makes Convert.ToInt32 throw.
                    String[] laListaCamposAd = Convert.ToString(row["campo_ad"]).Split(",".ToCharArray());
                    for (int lnIndexCampo = 0; lnIndexCampo < laListaCamposAd.Length; lnIndexCampo++)
                    {
                        plinter_d2 loItemPlinter = new plinter_d2();

                        // Each new item is tied to the template code and to the line's Id_rela and
                        // Id_rela_D1 values.
                        loItemPlinter._Codigo = _PlantillaDatos._Codigo;
                        loItemPlinter._Id_d = _PlantillaDatos._Lineas[lnIndex]._Id_rela;
                        loItemPlinter._Id_d1 = _PlantillaDatos._Lineas[lnIndex]._Id_rela_D1;
                        loItemPlinter._IdCampo = Convert.ToInt32(laListaCamposAd[lnIndexCampo].Trim());
                        toUserControl._Plinter_d2.Add(loItemPlinter);
                    }
                }
            }

            // Writes back whatever list the control exposes, so the line ends up with the
            // control's items.
            _PlantillaDatos._Lineas[lnIndex]._Plinter_d2 = toUserControl._Plinter_d2;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Because the form is a dialog, setting DialogResult closes it and reports OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            ResetearValores();
        }

        private void ResetearValores()
        {
        }

        private void frmDatosAdicionales_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing also runs when the form is closed by means other than the buttons, so
            // this check reaches a Cancel result however it was set.
            if (this.DialogResult == DialogResult.Cancel)
            {
                ResetearValores();
            }
        }
    }
}
