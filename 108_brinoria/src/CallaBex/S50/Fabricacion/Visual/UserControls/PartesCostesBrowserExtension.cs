/*
 * Shows the details of the cost report selected in a browser grid. When the current row changes,
 * it reads that row's NUMERO, queries the report and its cost type name for the current company,
 * and fills two labels and the notes box. The controls are cleared on construction, before each
 * query and when no row is current.
 */
using brinoria.@global;
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul;
using brinoria.formul.UserControls;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public partial class PartesCostesBrowserExtension : BrowserPropiedadesExtendidas
    {
        private DataRow previousRow;
        private DataTable datospartes;
        bool conPartes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));
        public PartesCostesBrowserExtension()
        {
            InitializeComponent();
            VaciarControles();
            // Registers NUMERO as a required field; _CurrentCellChanged reads this column from
            // _CurrentRow to build its query.
            _RequiredFields.Add("NUMERO");
        }

        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {

                if (_CurrentRow != null)
                {
                    if (previousRow == null || previousRow != _CurrentRow)
                    {
                        // Both the company code and the report number go through DB.SQLString
                        // before being concatenated into the SQL text.
                        string lcCodigoEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        string numero = _CurrentRow["numero"].ToString();
                        // Clearing before the query means a failed lookup leaves blank controls
                        // rather than the previous report's data.
                        VaciarControles();
                        datospartes = new DataTable();
                        // The left join keeps the report even when its tipo_coste has no TIPO_COST
                        // row; nombrecoste is then DBNull, which Convert.ToString turns into an
                        // empty string.
                        if (DB.SQLExec("select a.numero as numero, a.tipo_coste as tipo_coste, a.observacio as observaciones, b.nombre as nombrecoste "+
                            "From "+DB.SQLDatabase("c_partes")+" a "+
                            "Left Join " +DB.SQLDatabase("tipo_cost")+" b on a.tipo_coste = b.codigo "+
                            "Where a.empresa = " + DB.SQLString(lcCodigoEmpresa) + " and a.numero = " + DB.SQLString(numero), ref datospartes))
                        {
                            numero = Convert.ToString(datospartes.Rows[0]["numero"]);
                            string tipo_coste = Convert.ToString(datospartes.Rows[0]["tipo_coste"]);
                            string nombrecoste = Convert.ToString(datospartes.Rows[0]["nombrecoste"]);
                            string observaciones = Convert.ToString(datospartes.Rows[0]["observaciones"]);
                            this.ewlabelNumeroParte.Text = numero;
                            // For example, tipo_coste "03" with nombrecoste "Pintura" shows as "03
                            // Pintura".
                            this.ewlabelTipoYNombre.Text = tipo_coste + " " + nombrecoste;
                            // Notes containing \rtf are loaded into a temporary RichTextBox to
                            // extract plain text, so the textbox shows no raw markup.
                            if (observaciones.Contains("\\rtf"))
                            {
                                using (var _rtb = new RichTextBox())
                                {
                                    _rtb.Rtf = observaciones;
                                    observaciones = _rtb.Text;
                                }
                            }

                            ewtextboxOservaciones.Text = observaciones;
                        }
                    }
                }
                else
                {
                    VaciarControles();
                }
            }
            catch (Exception exc)
            {
                // Any exception from the query or conversions is logged, and the controls keep
                // their state at that point.
                DB.Registrar_Error(exc);
            }
        }


        private void VaciarControles()
        {
            this.ewlabelNumeroParte.Text = "";
            this.ewlabelTipoYNombre.Text = "";
            this.ewtextboxOservaciones.Text = "";
        }

        private void AlbaranCompraBrowserExtension_Resize(object sender, EventArgs e)
        {
        }

        private void NotificarAlUsuario(string mensaje)
        {
            ((FormBase)this.FindForm())._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
    }
}
