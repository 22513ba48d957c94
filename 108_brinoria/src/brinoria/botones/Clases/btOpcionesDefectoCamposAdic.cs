// Written from its callers, the customer and supplier listings (the options button
// "btOpcionesDefectoCamposAdic": _Negocio) after its sibling btOpcionesPersonalizarFecha: no file
// of the first commit held this button. It opens frmOpcionesDefectoCamposAdic on the listing's
// additional fields, whose filters the dialog edits in place.
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Drawing;

namespace brinoria.botones.Clases
{
    public class btOpcionesDefectoCamposAdic : ewbutton
    {
        /// <summary>
        /// Additional fields of the listing the dialog shows.
        /// </summary>
        public CamposAdicionalesParaListados _Negocio;

        public btOpcionesDefectoCamposAdic()
        {
            Text = "Campos adicionales";
            Click += btOpcionesDefectoCamposAdic_Click;
            Height = 24;
            Width = 200;
            Font = new Font("Segoe UI", 9.5f);
            BackColor = SystemColors.Control;
            Enabled = true;
        }

        /// <summary>
        /// Abre la ventana de selección de campos adicionales del listado
        /// </summary>
        public void btOpcionesDefectoCamposAdic_Click(object sender, EventArgs e)
        {
            using (var loOpciones = new brinoria.formul.Forms.frmOpcionesDefectoCamposAdic(_Negocio))
            {
                loOpciones._ShowDialog();
            }
        }
    }
}
