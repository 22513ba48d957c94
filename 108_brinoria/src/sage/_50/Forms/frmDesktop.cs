/*
 * A dialog that asks for a desktop layout name and the menu module that layout should open by
 * default. OnLoad fills the module combo from the global desktop controller's Menu50 widget, with
 * an empty key meaning all menus. Accept blocks closing while the name is blank, and cancel clears
 * the name. The caller reads _NombreDesktop and _MenuDefecto after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.ewbase.Clases;
using brinoria.objetos;
using brinoria.@global;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Cryptography;
using brinoria.perfiles;
using CallaBex.ERP.SEPA;
using brinoria.ewbase;

namespace sage._50.Forms
{
    public partial class frmDesktop : FormDialog
    {
        public frmDesktop()
        {
            InitializeComponent();
        }

        public string _Titulo
        {
            set { Text = value; }
        }
        private string _cNombreDesktop = string.Empty;
        public string _NombreDesktop
        {
            get { return _cNombreDesktop; }
            // Also copies the value into the textbox, so a name set before showing appears for
            // editing.
            set { _cNombreDesktop = value; ewtextboxNombre.Text = value; }
        }

        public string _MenuDefecto 
        { 
            // Returns the Key of the selected pair, or null when nothing is selected.
            get { return ewComboMenu.SelectedValue as string; }
            set 
            {
                // Before OnLoad binds the combo it has no items, so a value set at that point is
                // ignored.
                if(ewComboMenu.Items.Count > 0)
                {
                    ewComboMenu.SelectedValue = value;
                }
            }
        }

        protected internal string _ModuloDefecto
        {
            get { return ewComboMenu.Text; }
        }

        void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The text is trimmed first, so a name of only spaces is rejected.
            if (String.IsNullOrWhiteSpace(ewtextboxNombre.Text.Trim()))
            {
                _MessageBox("Es necesario que especifique la nombre del diseño del escritorio.",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,DialogResult.OK );
                ewtextboxNombre.Focus();
                // Resetting DialogResult keeps the dialog open so the user can correct the name.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            else
            {
                // Stores the text as typed, without trimming.
                _NombreDesktop = ewtextboxNombre.Text;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Dictionary<string, string> loDicModulos = new Dictionary<string, string>();
            // When this flag is true, the CONTABILIDAD module is left out of the list.
            bool llNoMostrarContabilidad = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
            Dictionary<string, string> loTagsItem = new Dictionary<string, string>();
            loDicModulos.Add("", "Todos");
            ControladorDesktop loControlador = EW_GLOBAL._GetVariable("wo_ControladorDesktop") as ControladorDesktop;
            if (loControlador != null)
            {
                // Matches the exact type Menu50 only, and takes the first such widget.
                Menu50 loMenu = loControlador._GetWidgets().Where(f => f.GetType() == typeof(Menu50)).FirstOrDefault() as Menu50;
                if (loMenu != null && loMenu._MenuModulos != null)
                    loMenu._MenuModulos.DropDownItems.Cast<ToolStripItem>().Where(f => !(f is Menu50.ExtendedToolStripSeparator))
                        .ToList().ForEach(f =>
                        {
                            loTagsItem = f.Tag as Dictionary<string, string>;
                            // For an item with Text "Ventas" and Tag {modulo: "VENTAS"}, the key
                            // is "VENTAS" and "Ventas" is shown. An item without that tag uses its
                            // text as both key and label.
                            string lcKey = loTagsItem != null && loTagsItem.ContainsKey("modulo") ? loTagsItem["modulo"] : f.Text;
                            if (!(lcKey == "PORTALCLI"))
                            {
                                if (!(lcKey == "CONTABILIDAD" && llNoMostrarContabilidad))
                                {
                                    // For a duplicate key, the first item's text is kept.
                                    if (!loDicModulos.ContainsKey(lcKey))
                                    {
                                        loDicModulos.Add(lcKey, f.Text);
                                    }
                                }
                            }
                        });
            }
            ewComboMenu.DisplayMember = "Value";
            ewComboMenu.ValueMember = "Key";
            // The combo is bound to KeyValuePair entries, with Key as the value and Value as the
            // label.
            ewComboMenu.DataSource = loDicModulos.ToList();


            TextoInformacion textoInformacion = new TextoInformacion
            {
                _TextoParrafos = new List<string>()
            };
            textoInformacion._Titulo = "Escritorio por defecto del menú";
            textoInformacion._TextoParrafos.Add("La selección de un escritorio por defecto de menú implica que al cargar dicho menú se mostrará automáticamente el escritorio que va a crear.");
            textoInformacion._TextoParrafos.Add("Si quieres que este nuevo escritorio sea el utilizado en todos los menús, selecciona la opción Todos.");
            btInfo1._TextoInformacion = textoInformacion;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Clears the name, so a caller checking _NombreDesktop sees nothing was created.
            _NombreDesktop = "";
        }
    }
}
