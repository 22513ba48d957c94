/*
 * Dialog that either starts the document migration or, when its checkbox is ticked, turns the
 * add-on off instead, both through a Migrar object that receives this form. The constructor builds
 * a default folder from the server path variable and the current group, creates it and shows it.
 * Accept confirms, validates the folder with Comprobar, confirms again and runs Proceso.
 * ActuaBarra is public so the progress panel can be driven from outside.
 */
using brinoria;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using gardenix.gestdoc.Negocio.Clases;
using System;
using System.Windows.Forms;
using brinoria.@global;
using IO = System.IO;
using brinoria.db;

namespace gardenix.gestdoc.Visual.Procesos
{
    public partial class frmMigrar : FormDialog
    {
        private Migrar _oMigrar;
        string _tcRutaBase = string.Empty;

        public frmMigrar()
        {
            InitializeComponent();
            // With server variable "X" and group "01" the path is
            // "X\MODULOS\GESTDOC\MIGRARDOCS01\"; the trailing backslash matters for the equality
            // check on accept.
            _tcRutaBase = IO.Path.Combine(Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim(), "MODULOS\\GESTDOC\\MIGRARDOCS" + FUNCTIONS._Grupo_Actual() + "\\");
            txtSelDirectorio1._Text = _tcRutaBase;
            _oMigrar = new Migrar(this);
            _oMigrar.CrearCarpeta(_tcRutaBase);

            // Replaces the designer text so the label names the product read from a global
            // variable.
            ewlabel1.Text = "Seleccione la carpeta donde se guardarán los ficheros de la gestión documental (Zallavia) para migrarlos a " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // This path never migrates: Yes disables the add-on and closes with OK, No keeps the
            // dialog open.
            if (chkMigrar.Checked)
            {
                if (FUNCTIONS._MessageBox("¿ Está seguro que no quiere migrar los documentos de la gestión documental ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                {
                    _oMigrar.DesactivarAddon();
                    DialogResult = DialogResult.OK;
                }
                else
                    DialogResult = DialogResult.None;
                return;
            }

            string lc_ruta = txtSelDirectorio1._Text.Trim();
            // Exact string comparison, trailing backslash included; a folder the user chose is not
            // created here.
            if (lc_ruta == _tcRutaBase)
            {
                //Por defecto si no lo tiene creado se crea.
                _oMigrar.CrearCarpeta(lc_ruta);
            }
            // Comprobar returns an error message, and a blank result means the folder is usable.
            string lcresultado = _oMigrar.Comprobar(lc_ruta);
            if (!string.IsNullOrWhiteSpace(lcresultado))
            {
                FUNCTIONS._MessageBox(lcresultado, Text , MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }
            if (FUNCTIONS._MessageBox("¿ Desea iniciar el proceso de migración de la gestión documental ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
            {
                _oMigrar.Proceso();
                //Sento ok el DialogResult para que cierre, aunque luego en el proceso se controle.
                DialogResult = DialogResult.OK;
            }
            else
                DialogResult = DialogResult.None;
        }

        /// <summary>
        /// The panel shows only when text is non-blank or tnValor is above 0, so a call with no
        /// arguments hides it. Maximum and Value change only for positive arguments, so 0 never
        /// resets the bar. ("Copiando", 3, 10) shows 3 of 10.
        /// </summary>
        public void ActuaBarra(string tcTexto = "", int tnValor = 0, int tnMax = 0)
        {
            bool llVisible = false;
            if (!string.IsNullOrWhiteSpace(tcTexto) || tnValor > 0)
            {
                llVisible = true;
            }

            ewlabel2.Text = tcTexto;
            if (tnMax > 0)
            {
                // Maximum is set before Value so a new, larger maximum can take the value without
                // the bar rejecting it.
                ewprogressbar1.Maximum = tnMax;
            }
            if (tnValor > 0)
            {
                ewprogressbar1.Value = tnValor;
            }

            ewpanel1.Visible = llVisible;
            ewlabel2.Visible = llVisible;
            ewprogressbar1.Visible = llVisible;
            // Refresh repaints the form immediately so each update becomes visible.
            Refresh();
        }
    }
}
