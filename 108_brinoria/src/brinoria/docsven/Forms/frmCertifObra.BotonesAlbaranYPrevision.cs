/*
 * Adds handlers to the work-certification form that open the linked delivery note, show the
 * collection forecast for that note's invoice, filter and apply the sales-quote picker, and host
 * add-on tabs beside the lines grid. The delivery-note and forecast handlers take the note's
 * series and number from the current document. The forecast handler reads the note's header row
 * through DB.SQLREGValor and stops with a message unless that row has both an invoice and an
 * accounting entry. The quote picker's before-handler builds its filter from
 * condicionbrowserpresuven and the work code, and its after-handler copies the chosen series and
 * number into the document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using brinoria.interficies;
using brinoria.@global;
using brinoria.botones;
using brinoria.cliente;
using brinoria.db;
using brinoria.formul;

namespace brinoria.docsven.Forms
{
    public partial class frmCertifObra : FormBaseDocumento
    {
        #region fuctions
        private void ewbuttonAlbaran_Click(object sender, EventArgs e)
        {
            // Without a delivery-note number there is nothing to open, so the user gets an error
            // message and the handler returns.
            if (string.IsNullOrWhiteSpace(((CertifObra)Documento)._NumeroAlbaran))
            {
                _MessageBox("No existe albarán del certificado actual.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            WidgetsNavigateClass wnc = new WidgetsNavigateClass();
            wnc._ShowDialog = true;
            IFormBase pantalla = null;
            // The key passed is the series followed by the number, so series "A" with number "123"
            // gives "A123". The screen opens as a dialog because _ShowDialog is set.
            wnc._OpenPantallaDocument("brinoria.docsven.Forms.frmDocVentaAlbaran", typeof(frmDocVentaAlbaran), ref pantalla, new object[] { ((CertifObra)Documento)._LetraAlbaran + ((CertifObra)Documento)._NumeroAlbaran }, "ALBAVEN");
            // The certificate is reloaded after the dialog closes, so the form picks up changes
            // made from the delivery note.
            Documento._Load();

            // If the reloaded document has no number, the navigation table is rebuilt with null
            // and the form moves to a new document.
            if (string.IsNullOrWhiteSpace(Documento._Numero))
            {
                ((CertifObra)Documento)._CrearDataTableNavegacion(null);
                New();
            }

        }
        private void ewbuttonPrevision_Click(object sender, System.EventArgs e)
        {
            string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            int ejercicio = System.Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
            string tabla = "C_ALBVEN";
            string tabsql = "EMPRESA+LETRA+NUMERO";
            // The value joins company, series and number in the same order as the key expression,
            // so both strings must stay aligned.
            string campos = empresa + ((CertifObra)Documento)._LetraAlbaran + ((CertifObra)Documento)._NumeroAlbaran;
            System.Collections.Generic.Dictionary<string, object> hs = DB.SQLREGValor(tabla, tabsql, campos, "GESTION");
            // An empty invoice field on the delivery note means the certificate has not been
            // invoiced.
            if (string.IsNullOrWhiteSpace(hs["factura"].ToString()))
            {
                _MessageBox("Este certificado no está facturado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            // An empty entry field means the invoice has not been posted, so there is no forecast
            // to show.
            if(string.IsNullOrWhiteSpace(hs["asi"].ToString()))
            {
                _MessageBox("La factura no está contabilizada, no se puede mostrar la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            // The forecast opens for order 1 with unpaid and pending both set to 0, and is forced
            // to show as a dialog.
            new PrevisionCobro { _Empresa = empresa, _Ejercicio = ejercicio, _Factura = hs["factura"].ToString(), _Orden = 1, _Impagado = 0, _Pendiente = 0, _ForzarShowDialog = true }._Show();
        }
        #endregion

        #region events
        private void btBrowPresupuestoVenta1__Click_After(bool tlAceptar)
        {
            // Fields change only when the picker was accepted. Its SERIE and DOCUMENTO entries
            // fill the series and quote boxes, and then the document.
            if (tlAceptar)
            {
                txtLetra._Codigo = btBrowPresupuestoVenta1._CodigosDiccionario["SERIE"].ToString();
                this.ewtextboxPresuven.Text = btBrowPresupuestoVenta1._CodigosDiccionario["DOCUMENTO"].ToString(); 
                ((CertifObra)Documento)._Letra = this.txtLetra._Codigo;
                ((CertifObra)Documento)._Presuven = this.ewtextboxPresuven.Text;

                // The work field is refreshed from the document after the quote has been assigned
                // to it.
                txtObra._Codigo = ((CertifObra)Documento)._Obra;
                ewtextboxNumero.Focus();
            }
        }

        private void btBrowPresupuestoVenta1__Click_Before(ref bool tlOk)
        { 
            string auxconcat = "";
            // " and " is inserted only when the base condition is non-empty. With a base of "x=1"
            // and a work code, the filter becomes "x=1 and a.Obra = " followed by the quoted code.
            if (!string.IsNullOrWhiteSpace(condicionbrowserpresuven))
            {
                auxconcat = " and ";
            }
            

            if (!string.IsNullOrWhiteSpace(txtObra._Codigo))
            {
                btBrowPresupuestoVenta1._Condicion = condicionbrowserpresuven + auxconcat +
                     @"a.Obra = " + brinoria.db.DB.SQLString(txtObra._Codigo);
            }
            else
            {
                // When no work is chosen, only quotes that have a non-empty work are listed.
                btBrowPresupuestoVenta1._Condicion = condicionbrowserpresuven + auxconcat +
                @"a.Obra <> '' ";
            }

        }

        private void ewtablelayoutpanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ewtextboxTotalActual_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Addons

        /// <summary>
        /// Each control that implements ICustomObjectTab gets its own tab, which it fills. Its
        /// TabIndex is the tab count before it is added.
        /// </summary>
        public override void _AddonsAddCustomObject(Control toControl)
        {
            if (toControl is ICustomObjectTab)
            {
                TabPage l_tabPage = new TabPage(((ICustomObjectTab)toControl).TabText);
                toControl.Location = new System.Drawing.Point(0, 0);
                toControl.Dock = DockStyle.Fill;
                toControl.TabIndex = ewtabcontrolLineas.TabPages.Count;
                l_tabPage.Controls.Add(toControl);
                ewtabcontrolLineas.TabPages.Add(l_tabPage);

                // On the first add the lines grid moves from the inner panel into the lines tab
                // and the tab control is shown. Later adds skip this step because the grid's
                // parent is already that tab.
                if (mantegridLinies.Parent != tabPageLineas)
                {
                    ewpanelLineasInterior.Controls.Remove(mantegridLinies);

                    ewpanelLineasInterior.Controls.Add(ewtabcontrolLineas);

                    tabPageLineas.Controls.Add(mantegridLinies);

                    mantegridLinies.Top = 0;
                    mantegridLinies.Left = 0;
                    mantegridLinies.Width = tabPageLineas.Width;
                    mantegridLinies.Height = tabPageLineas.Height;

                    ewtabcontrolLineas.Visible = true;
                }
            }
            else
            {
                // Any control that does not implement ICustomObjectTab is rejected with an
                // exception.
                throw new Exception("Se intenta añadir un objeto que no cumple la interfaz ICustomObjectTab");
            }
        }
        #endregion

        #region funciones auto
        private void btNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            
        }
        #endregion
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null when the designer created no components, so it is disposed
            // only if present.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
