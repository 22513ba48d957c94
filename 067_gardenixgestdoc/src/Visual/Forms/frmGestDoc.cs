/*
 * Hosts the document-management user control inside a dialog form and keeps the window title in
 * step with its settings. The link list and link object are stored here and also handed to the
 * control. Setting the link description rebuilds the title from that description, the read-only
 * access level and the subscription flag of the gestdoc object loaded at construction.
 */
using gardenix.gestdoc.Visual.UserControls;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.gestdoc.Visual.Forms
{
    public partial class frmGestDoc : FormDialog
    {

        #region Interface
        /// <summary>
        /// Each assignment to _DocumentosEnlace passes the same list on to usrctrGestDoc as well.
        /// </summary>
        private List<string> _lstDocumentosEnlace = new List<string>();

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes these runtime links
        /// into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> _DocumentosEnlace
        {
            get { return _lstDocumentosEnlace; }
            set
            {
                _lstDocumentosEnlace = value;
                usrctrGestDoc._DocumentosEnlace = value;
            }
        }

        private IGestionDocumental _oEnlace;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IGestionDocumental _Enlace
        {
            get { return _oEnlace; }
            set { _oEnlace = value; usrctrGestDoc._Enlace = _oEnlace; }
        }


        private string _cDescripcionDocEnlace = "";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _DescripcionDocEnlace
        {
            get { return _cDescripcionDocEnlace; }
            set { _cDescripcionDocEnlace = value; actualizarTituloFormulario(value); }
        }
        private void actualizarTituloFormulario(string tcDescripDocEnlace)
        {
            // Example: description "Factura" with read-only access gives "Gestión documental
            // (Factura) (Sólo lectura) ", while an empty or whitespace description adds no
            // brackets.
            this.Text = "Gestión documental " +
                (!string.IsNullOrWhiteSpace(tcDescripDocEnlace) ? "(" + tcDescripDocEnlace + ") " : "") +
                (this._NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura ? "(Sólo lectura) " : "") +
                (_oGestDoc._BajaSuscripcion ? "(Baja subscripción)" : "");
        }

        #endregion


        public frmGestDoc()
        {
            ConstructorPrivado();
            // The user-switch buttons stay visible only while a debugger is attached.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                btnUSERPRUEBA.Visible = false;
                btnUSERSUPERVISOR.Visible = false;
            }
        }

        private gestdoc _oGestDoc;

        private void ConstructorPrivado()
        {
            // Runs first because the controls it creates are used by the property setters and by
            // the title code.
            InitializeComponent();
            this._MostrarCrearAccesoDirecto = true;
            this._MostrarAccesoFavoritos = true;
            this._MostrarCrearTareaProgramada = false;
            this._Pantalla = "GESTDOC";

            // At design time no gestdoc object is loaded, so _oGestDoc stays null.
            if (!this.DesignMode)
            {
                // Must be loaded before _DescripcionDocEnlace is set, because the title rebuild
                // reads _BajaSuscripcion from it.
                _oGestDoc = GESTDOC._Get_Objeto_GestDoc(false);
                this.Text = "Gestión documental" +
                    (this._NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura ? "(Sólo lectura) " : "") +
                    (_oGestDoc._BajaSuscripcion ? " (Baja subscripción)" : "");
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Changes the global "wc_usuario" variable and then reloads the control's documents so
            // they reflect that user.
            EW_GLOBAL._SetVariable("wc_usuario", "SUPERVISOR");
            usrctrGestDoc._ArboRefrescarDocumentos();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            EW_GLOBAL._SetVariable("wc_usuario", "PRUEBA");
            usrctrGestDoc._ArboRefrescarDocumentos();
        }
    }
}
