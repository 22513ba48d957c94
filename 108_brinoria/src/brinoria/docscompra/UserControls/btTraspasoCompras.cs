/*
 * Transfer button for purchase documents: assigning a document enables the button only while that
 * document's header is not marked as transferred, and the document is identified by a two-part
 * key, company then number, which the reload method reads back in that same order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos;

namespace brinoria.docscompra.UserControls
{
    public class btTraspasoCompras : brinoria.objetos.UserControls.btTraspasoBase
    {
        System.ComponentModel.IContainer components;

        public btTraspasoCompras()
        { }

        public override object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
                // Recomputed on every assignment, so a transferred document shows the button
                // disabled.
                Enabled = !_oDocumento._Cabecera._Traspasado;
            }
        }

        protected override List<string> Obtener_Campos_Clave()
        {
            var toCamposClave = new List<string>();
            toCamposClave.Add(_oDocumento._Empresa);
            toCamposClave.Add(_oDocumento._Numero);
            // Order matters: Cargar_Documento reads index 0 as company and index 1 as number.
            return toCamposClave;
        }

        protected override void Cargar_Documento(List<string> toCamposClave)
        {
            _oDocumento._Load(toCamposClave[0], toCamposClave[1]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
