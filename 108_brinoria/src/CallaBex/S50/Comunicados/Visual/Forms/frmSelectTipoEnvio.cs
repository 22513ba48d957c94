/*
 * Dialog that lets the user pick how a communication is sent. It fills a drop-down list with every
 * value of TipoEnvioComunicados, showing each value's description, and preselects EMail. The
 * choice is copied to _TipoEnvio only when the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    public partial class frmSelectTipoEnvio : FormDialog
    {
        /// <summary>
        /// Keeps EMail unless the dialog closes with OK, so the caller can read it after a cancel.
        /// </summary>
        public CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados _TipoEnvio = CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados.EMail;

        public frmSelectTipoEnvio()
        {
            InitializeComponent();
            DataTable toDataTable = new DataTable();            
            // The id column holds each enum value as int and is the combo's value; nombre holds
            // its description and is what the user sees.
            toDataTable.Columns.Add("id", typeof(int));
            toDataTable.Columns.Add("nombre", typeof(string));
            foreach( CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados lfc in Enum.GetValues(typeof(CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados)))
            {
                toDataTable.Rows.Add((int)lfc, FUNCTIONS._GetEnumDescription(lfc));
            } 
            this.ewcomboTipoEnvio.DataSource = toDataTable;
            this.ewcomboTipoEnvio.ValueMember = "id";
            this.ewcomboTipoEnvio.DisplayMember = "nombre";
            // Must be an int to match the id column type, or no row gets selected.
            this.ewcomboTipoEnvio.SelectedValue = Convert.ToInt32(CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados.EMail);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Read after base.OnClosing, so any other DialogResult leaves _TipoEnvio unchanged.
            if (DialogResult == DialogResult.OK)
                _TipoEnvio = (CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados)this.ewcomboTipoEnvio.SelectedValue;
        }

    }
}
