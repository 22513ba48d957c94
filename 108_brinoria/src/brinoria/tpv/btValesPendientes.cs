/*
 * A button that, when clicked, creates a btListados for the "VALESPTES" listing and triggers it
 * through PerformClick.
 */
using brinoria.botones.Clases;
using System;
using System.Windows.Forms;

namespace brinoria.tpv {
    public class btValesPendientes : brinoria.objetos.ewbutton {
        public btValesPendientes() { this.Text = "Vales pendientes"; this.Click += new EventHandler(btValesPendientes_Click); }
        public void btValesPendientes_Click(object sender, EventArgs e) {
            // A fresh btListados is created on every click and never added to a form; it is only
            // clicked in code.
            btListados listado = new btListados() { _NombreListado = "VALESPTES", _ShowDialog = true };
            listado.PerformClick();
        }
    }
}
