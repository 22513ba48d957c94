/*
 * Adds an entry to a given billing menu that opens a web help chat in a small window and passes an
 * identifier derived from the licence. The menu item comes in through the constructor, and
 * _CargarMenuChatBot must run before the entry exists. The click handler then builds the address,
 * sizes the window and places it beside the form named frmPrincipal when that form is open.
 */
using System;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul.Forms;
using static brinoria.objetos.Menu50;
using System.Windows.Forms;
using System.Drawing;

namespace gardenix.factucert.Negocio.Clases
{
    public class MenuChatBot
    {
        ToolStripMenuItem _MenuFacturacion;
        public MenuChatBot()
        {
        }

        /// <summary>
        /// Only this constructor sets the menu; after the parameterless one, _CargarMenuChatBot
        /// returns without doing anything.
        /// </summary>
        public MenuChatBot(ToolStripMenuItem tcMenuItem)
        {
            _MenuFacturacion = tcMenuItem;
        }

        public void _CargarMenuChatBot()
        {
            if (_MenuFacturacion == null)
            {
                return;
            }

            if (_MenuFacturacion.DropDownItems.ContainsKey("Ayuda legal TicketBAI"))
            {
                return;
            }

            Color loTSSBorderColor = Color.FromArgb(203, 203, 201);

            // The separator is added first so the new entry sits apart from the existing items; it
            // uses the border colour defined just above.
            ToolStripItem loExtendedToolStripSeparator = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), loTSSBorderColor)
            {
                Text = "-",
            };
            _MenuFacturacion.DropDownItems.Add(loExtendedToolStripSeparator);

            var loToolStripItem = new ToolStripMenuItem
            { 
                Text = "Ayuda legal TicketBAI",
                TextAlign = ContentAlignment.MiddleCenter,
                Alignment = ToolStripItemAlignment.Left
            };
            loToolStripItem.Click += loMenuChatBot_Click;
            loToolStripItem.Padding = new Padding(0, 3, 0, 3);
            _MenuFacturacion.DropDownItems.Add(loToolStripItem);
        }

        void loMenuChatBot_Click(object sender, EventArgs e)
        {

            // The identifier is the MD5 of the licence value, lower-cased and trimmed, and it is
            // appended to the query string.
            string lcIdLicencia = brinoria.functions.FUNCTIONS._Md5(LICENCIAS._Licencia).ToLower().Trim();
            string lcUrl = "https://helpdesk.example/?d=" + lcIdLicencia;

            var loForm = new frmWebViewGenerico("CHATBOT", "Ayuda legal TicketBAI", new Uri(lcUrl));
            loForm.TopMost = true;

            loForm._Ancho = 400;
            loForm._Alto = 600;

            loForm._MostrarAccesoFavoritos = false;
            loForm._MostrarCrearAccesoDirecto = false;
            loForm._MostrarGestionAccesos = false;

            Form loNewParentForm = Application.OpenForms["frmPrincipal"];

            if (loNewParentForm != null)
            {
                loForm.StartPosition = FormStartPosition.Manual;

                loForm.Left = 70;
                // Centres the window vertically against the main form's height: a 900-pixel form
                // and a 600-pixel window give a Top of 150, while a form shorter than 600 gives a
                // negative Top.
                loForm.Top = (loNewParentForm.Height - loForm._Alto) / 2;
                loForm.Owner = loNewParentForm;
            }

            loForm._Show();
        }
    }
}
