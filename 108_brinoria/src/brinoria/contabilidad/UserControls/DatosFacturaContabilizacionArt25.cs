/*
 * Lets the user enter the extra article 25 data of an invoice: an advance payment yes/no choice,
 * an asset type, a document type, a protocol number and a notary name. The constructor fills the
 * three combos with fixed code tables. Assigning _DatosArt25 binds the five controls to that
 * object's properties, and _ReadOnly switches all five on or off together. The two
 * SelectedIndexChanged handlers enable the document type only for the first asset type, and the
 * protocol and notary boxes only when the first document type is also chosen; when fields are
 * turned off, VaciarNotario clears them.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static brinoria.functions.ExtensionesFUNCTIONS;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacionArt25 : UserControl
    {
        #region Variables

        bool _lReadOnly;
        IDatosAdicionalesFacturaArt25 _oDatosArt25;

        #endregion
        #region Propiedades

        /// <summary>
        /// Setting this calls EstadoControles, which gives all five inputs the same Enabled state
        /// and ignores the asset and document type rules until a combo selection changes again.
        /// </summary>
        public virtual bool _ReadOnly
        {
            get => _lReadOnly;
            set
            {
                _lReadOnly = value;
                EstadoControles();
            }
        }

        /// <summary>
        /// Hidden from designer serialization, so the form designer never writes this runtime data
        /// object into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDatosAdicionalesFacturaArt25 _DatosArt25
        {
            get => _oDatosArt25;
            set
            {
                // The field is stored before Binding runs, because Binding reads _oDatosArt25 to
                // attach the controls.
                _oDatosArt25 = value;
                Binding();
            }
        }
        #endregion
        #region Métodos Constructores
        public DatosFacturaContabilizacionArt25()
        {
            // InitializeComponent must run first, since ConfiguracionInicial fills combos that it
            // creates.
            InitializeComponent();

            ConfiguracionInicial();

        }

        #endregion        
        #region Métodos/Funciones

        void Binding()
        {
            // Combos bind SelectedValue, so the stored property holds the integer codigo column
            // rather than the shown text. Text boxes bind Text directly.
            ewComboPagoAnticipado.__BindearControl("SelectedValue", _oDatosArt25, "_SII25Pago");
            ewComboTipoBien.__BindearControl("SelectedValue", _oDatosArt25, "_SII25TBien");
            ewComboTipoDoc.__BindearControl("SelectedValue", _oDatosArt25, "_SII25TDoc");
            txtProtocolo.__BindearControl("Text", _oDatosArt25, "_SII25Prot");
            txtNotario.__BindearControl("Text", _oDatosArt25, "_SII25Nota");
        }

        private void ConfiguracionInicial()
        {
            // Each combo is filled only while it has no DataSource, so a source set elsewhere is
            // kept.
            if (ewComboPagoAnticipado.DataSource == null) DefinirComboPagos();
            if (ewComboTipoBien.DataSource == null) DefinirComboTipoBien();
            if (ewComboTipoDoc.DataSource == null) DefinirComboTipoDoc();
        }
        private void DefinirComboTipoDoc()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("codigo", typeof(int));
            tabla.Columns.Add("nombre", typeof(string));

            DataRow fila = tabla.NewRow();
            fila["codigo"] = 1;
            fila["nombre"] = "01: Notarial";
            tabla.Rows.Add(fila);

            fila = tabla.NewRow();
            fila["codigo"] = 2;
            fila["nombre"] = "02: Privado";
            tabla.Rows.Add(fila);

            fila = tabla.NewRow();
            fila["codigo"] = 3;
            fila["nombre"] = "03: Otros";
            tabla.Rows.Add(fila);

            fila = tabla.NewRow();
            // A fifth row with code -1 and empty text is added last, so index 0 is still code 1,
            // Notarial, which the handlers test for.
            fila["codigo"] = -1;
            fila["nombre"] = "";
            tabla.Rows.Add(fila);

            // Making codigo the primary key keeps codes unique, so adding a duplicate code would
            // throw.
            tabla.PrimaryKey = new DataColumn[] { tabla.Columns["codigo"] };

            // ValueMember and DisplayMember are set before DataSource. DropDownList then stops
            // free text, so only listed codes can be chosen.
            ewComboTipoDoc.ValueMember = "codigo";
            ewComboTipoDoc.DisplayMember = "nombre";
            ewComboTipoDoc.DataSource = tabla;
            ewComboTipoDoc.DropDownStyle = ComboBoxStyle.DropDownList;

        }

        private void DefinirComboTipoBien()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("codigo", typeof(int));
            tabla.Columns.Add("nombre", typeof(string));

            // Rows go in code order, so SelectedIndex 0 is code 1, the only asset type that
            // enables the document type.
            DataRow fila = tabla.NewRow();
            fila["codigo"] = 1;
            fila["nombre"] = "01: Adquisición, entrega o ejecución de obras que tengan por objeto bienes inmuebles.";
            tabla.Rows.Add(fila);

            fila = tabla.NewRow();
            fila["codigo"] = 2;
            fila["nombre"] = "02: Adquisición, entrega o ejecución de obras que tengan por objeto bienes muebles.";
            tabla.Rows.Add(fila);

            fila = tabla.NewRow();
            fila["codigo"] = 3;
            fila["nombre"] = "03: Adquisición o cesión de elementos del inmovilizado intangible consistente en el derecho de uso de propiedad industrial o intelectual.";
            tabla.Rows.Add(fila);

            fila = tabla.NewRow();
            fila["codigo"] = 4;
            fila["nombre"] = "04: Adquisición o cesión de inmovilizado intangible consistente en el derecho de uso de conocimientos no patentados.";
            tabla.Rows.Add(fila);

            fila = tabla.NewRow();
            fila["codigo"] = 5;
            fila["nombre"] = "05: Adquisición o cesión del inmovilizado intangible consistente en concesiones administrativas.";
            tabla.Rows.Add(fila);

            tabla.PrimaryKey = new DataColumn[] { tabla.Columns["codigo"] };

            ewComboTipoBien.ValueMember = "codigo";
            ewComboTipoBien.DisplayMember = "nombre";
            ewComboTipoBien.DataSource = tabla;
            ewComboTipoBien.DropDownStyle = ComboBoxStyle.DropDownList;

        }

        private void DefinirComboPagos()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("codigo", typeof(int));
            tabla.Columns.Add("nombre", typeof(string));

            DataRow fila = tabla.NewRow();
            fila["codigo"] = 1;
            fila["nombre"] = "SI";
            tabla.Rows.Add(fila);

            fila = tabla.NewRow();
            fila["codigo"] = 2;
            fila["nombre"] = "NO";
            tabla.Rows.Add(fila);

            tabla.PrimaryKey = new DataColumn[] { tabla.Columns["codigo"] };

            ewComboPagoAnticipado.ValueMember = "codigo";
            ewComboPagoAnticipado.DisplayMember = "nombre";
            ewComboPagoAnticipado.DataSource = tabla;
            ewComboPagoAnticipado.DropDownStyle = ComboBoxStyle.DropDownList;

        }
       
        #endregion

        #region Métodos/eventos 
        private void ewComboTipoBien_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool permiteArt25 = false;
            bool permiteNotario = false;
            // The advance payment combo's Enabled state stands for "not read-only" here, so a
            // read-only control keeps everything below disabled.
            bool permitePagos = ewComboPagoAnticipado.Enabled;
            
            // Example: choosing code 2 gives index 1, so permiteArt25 is false, the document type
            // and both text boxes are disabled, and VaciarNotario resets the document type as
            // well.
            permiteArt25 = permitePagos && ewComboTipoBien.SelectedIndex == 0;
            permiteNotario = permitePagos && ewComboTipoDoc.SelectedIndex == 0;            

            ewComboTipoDoc.Enabled = permiteArt25;
            txtProtocolo.Enabled = permiteArt25 && permiteNotario;
            txtNotario.Enabled = permiteArt25 && permiteNotario;
            // Enabled is set before VaciarNotario runs, because VaciarNotario reads
            // ewComboTipoDoc.Enabled to decide whether to reset the document type too.
            if (!txtProtocolo.Enabled || !ewComboTipoDoc.Enabled)
            {
                VaciarNotario();
            }
        }
        private void ewComboTipoDoc_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool permiteNotario = false;
            // Only the payment combo and the document type are checked here, not the asset type.
            permiteNotario = ewComboPagoAnticipado.Enabled && ewComboTipoDoc.SelectedIndex == 0;     
            
            txtProtocolo.Enabled = permiteNotario;
            txtNotario.Enabled = permiteNotario;
            if (!permiteNotario)
            {
                VaciarNotario();
            }
        }

        private void VaciarNotario()
        {
            // With no data object attached, only the controls are cleared.
            if (_oDatosArt25 != null)
            {
                _oDatosArt25._SII25Prot = "";
                _oDatosArt25._SII25Nota = "";
                // The document type is reset to 0 only when its combo is disabled, so a user's
                // choice in an enabled combo is kept.
                if(!ewComboTipoDoc.Enabled) _oDatosArt25._SII25TDoc = 0;
            }

            txtProtocolo.Text = "";
            txtNotario.Text = "";
            if (!ewComboTipoDoc.Enabled) ewComboTipoDoc.Text = "";
        }

       private void EstadoControles()
        {
            // Every control follows _ReadOnly alone; the dependent rules apply again only on the
            // next SelectedIndexChanged.
            ewComboPagoAnticipado.Enabled = !_ReadOnly;
            ewComboTipoBien.Enabled = !_ReadOnly;
            ewComboTipoDoc.Enabled = !_ReadOnly;
            txtProtocolo.Enabled = !_ReadOnly;
            txtNotario.Enabled = !_ReadOnly;
        }

        #endregion
    }
}
