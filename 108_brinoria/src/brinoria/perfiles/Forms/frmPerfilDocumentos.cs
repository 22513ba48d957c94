/*
 * Edits which document types a profile allows ("Ticket", "Albarán", "Factura") and which one is
 * chosen by default, reading and writing PROFILES.listTipo_Documentos and
 * PROFILES._Documento_Habitual. The constructor loads the combo choices first and then the saved
 * profile values. Aceptar validates through Podemos_Salir and only then rewrites both profile
 * values and sets _Aceptar. Both buttons hide the form instead of closing it, and Cancelar leaves
 * the profile and _Aceptar untouched, so a caller tells the two outcomes apart by _Aceptar.
 */
using System;
using System.Windows.Forms;
using brinoria;
using brinoria.objetos;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.perfiles.Forms
{
    public partial class frmPerfilDocumentos : FormBase
    {
        #region "Constructores"

        public frmPerfilDocumentos()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;

            // The combo items must exist before Seleccionar_Opciones sets the saved default, so
            // that default can match one of them; the check boxes checked in the designer are
            // overwritten there too.
            Actualizar_Valores_Habituales();
            Seleccionar_Opciones();
        }

        #endregion

        #region "Variables principales"

        private bool _lAceptar;
        /// <summary>
        /// Set to true only after Aceptar passes validation and writes the profile; nothing here
        /// resets it to false.
        /// </summary>
        public bool _Aceptar
        {
            get { return _lAceptar; }
            set { _lAceptar = value; }
        }

        #endregion

        #region "Funciones y procedimientos Privados"

        /// <summary>
        /// "Según caja" is the starting choice and the only one exempt from the rule that the
        /// default type must also be allowed.
        /// </summary>
        private void Actualizar_Valores_Habituales()
        {
            cmbDocumento_Habitual.Items.Add("Ticket");
            cmbDocumento_Habitual.Items.Add("Albarán");
            cmbDocumento_Habitual.Items.Add("Factura");
            cmbDocumento_Habitual.Items.Add("Según caja");
            cmbDocumento_Habitual.Text = "Según caja";
        }

        /// <summary>
        /// Each box reflects whether its exact string is in the profile list, so an empty list
        /// clears all three; a blank saved default keeps "Según caja".
        /// </summary>
        private void Seleccionar_Opciones()
        {
            chkTicket.Checked = PROFILES.listTipo_Documentos.Contains("Ticket");
            chkAlbaran.Checked = PROFILES.listTipo_Documentos.Contains("Albarán");
            chkFactura.Checked = PROFILES.listTipo_Documentos.Contains("Factura");

            if (!String.IsNullOrWhiteSpace(PROFILES._Documento_Habitual))
            {
                cmbDocumento_Habitual.Text = PROFILES._Documento_Habitual;
            }

        }
        #endregion

        #region "Eventos"

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            string Cadena = string.Empty;
            string Documento = string.Empty;

            // Podemos_Salir shows its own message and returns false when nothing is checked or the
            // default type is unchecked, which leaves the dialog open.
            if (Podemos_Salir("cmdAceptar_Click") == true)
            {
                Documento = cmbDocumento_Habitual.Text;

                // Repeats the rule from Podemos_Salir: default "Albarán" with chkAlbaran cleared
                // gives a message, a return and no change to the profile.
                if (Documento != "Según caja")
                {
                    if (chkTicket.Checked == false && Documento == "Ticket")
                    {
                        Cadena = "Si no ha seleccionado poder realizar tickets no puede tener ticket como documento habitual.";
                    }
                    if (chkAlbaran.Checked == false && Documento == "Albarán")
                    {
                        Cadena = "Si no ha seleccionado poder realizar albaranes no puede tener albarán como documento habitual .";
                    }
                    if (chkFactura.Checked == false && Documento == "Factura")
                    {
                        Cadena = "Si no ha seleccionado poder realizar facturas no puede tener factura como documento habitual.";
                    }
                }

                if (!String.IsNullOrEmpty(Cadena))
                {
                    FUNCTIONS._MessageBox(Cadena, "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Hand, this);

                    return;
                }

                _Aceptar = true;

                // The list is rebuilt from scratch in the order Ticket, Albarán, Factura, so any
                // other strings it held are dropped.
                PROFILES.listTipo_Documentos.Clear();
                if (chkTicket.Checked == true)
                {
                    PROFILES.listTipo_Documentos.Add("Ticket");
                }
                if (chkAlbaran.Checked == true)
                {
                    PROFILES.listTipo_Documentos.Add("Albarán");
                }
                if (chkFactura.Checked == true)
                {
                    PROFILES.listTipo_Documentos.Add("Factura");
                }

                PROFILES._Documento_Habitual = cmbDocumento_Habitual.Text;
                this.Hide();
            }
          
        }

        private void cmdCancelar_Click(object sender, EventArgs e)
        {
            // Nothing is written to PROFILES, so edits made in the controls never reach the
            // profile.
            this.Hide();
        }

        /// <summary>
        /// The all-unchecked case takes priority over the default check. At most one default
        /// message can apply, because the default equals a single value.
        /// </summary>
        private bool Podemos_Salir(string tcTipo)
        {
            string lcCadena = string.Empty;
            string Documento = string.Empty;
            Boolean lbCorrecto = true;

            Documento = cmbDocumento_Habitual.Text;

            if (chkTicket.Checked == false && chkAlbaran.Checked == false && chkFactura.Checked == false)
            {
                lcCadena = "Debe seleccionar la menos un tipo de documento.";
            }
            else
            {
                if (Documento != "Según caja")
                {
                    if (chkTicket.Checked == false && Documento == "Ticket")
                    {
                        lcCadena = "Si no ha seleccionado poder realizar tickets no puede tener ticket como documento habitual.";
                    }
                    if (chkAlbaran.Checked == false && Documento == "Albarán")
                    {
                        lcCadena = "Si no ha seleccionado poder realizar albaranes no puede tener albarán como documento habitual .";
                    }
                    if (chkFactura.Checked == false && Documento == "Factura")
                    {
                        lcCadena = "Si no ha seleccionado poder realizar facturas no puede tener factura como documento habitual.";
                    }
                }
            }

           if (!String.IsNullOrEmpty(lcCadena))
            {
                lbCorrecto = false;
                FUNCTIONS._MessageBox(lcCadena, "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
           }
            return lbCorrecto;
        }
        #endregion

    }
}
