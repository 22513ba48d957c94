// Written from its callers (frmGestionPerfil, frmPerfil, ewGestion_Perfiles): the drop-down of the
// documents a profile can be designed for, in the order of _Tipipo_Documento_Perfil (index 0 is the
// till document, 1 the order, 2 the invoice, as frmGestionPerfil chooses them), each with its
// screen as Buscar_Pantalla_Tipodoc names it. The texts are those frmPerfil selects and reads.
using System;

namespace brinoria.perfiles
{
    public class ewComboboxDocumentosPerfil : brinoria.objetos.ewcombobox
    {
        private static readonly string[] _aNombres = { "Ticket / Albarán", "Pedido", "Factura", "Presupuesto", "Depósito",
            "Albarán compra", "Pedido compra", "Factura compra", "Presupuesto compra", "Depósito compra" };

        private static readonly string[] _aPantallas = { "albatpv", "pediven", "verfact", "presuven", "depoven",
            "albacom", "pedicom", "factucom", "precom", "depocom" };

        /// <summary>While false, the designer ignores the change of document (it is choosing it itself).</summary>
        public bool _ControlarCambios { get; set; } = true;

        /// <summary>Index of the screen tcPantalla; unknown screens are the till document (0).</summary>
        public static int _Indice_Pantalla(string tcPantalla)
        {
            int lnIndice = Array.IndexOf(_aPantallas, (tcPantalla ?? string.Empty).Trim().ToLower());
            return lnIndice < 0 ? 0 : lnIndice;
        }

        /// <summary>Fills the list with the documents and chooses the one at tnIndice.</summary>
        public void _Refrescar_Documentos(int tnIndice)
        {
            bool llControlar = _ControlarCambios;
            _ControlarCambios = false;
            BeginUpdate();
            Items.Clear();
            Items.AddRange(_aNombres);
            EndUpdate();
            SelectedIndex = tnIndice >= 0 && tnIndice < Items.Count ? tnIndice : 0;
            _ControlarCambios = llControlar;
        }

        /// <summary>tipodoc (_Tipipo_Documento_Perfil) of the document chosen: 1-5 sales, 11-15 purchases.</summary>
        public int _Devolver_Tipodoc()
        {
            int lnIndice = SelectedIndex < 0 ? 0 : SelectedIndex;
            return lnIndice < 5 ? lnIndice + (int)_Tipipo_Documento_Perfil.Caja : lnIndice - 5 + (int)_Tipipo_Documento_Perfil.AlbaranComp;
        }

        /// <summary>Module (OBJETOS.MODULO) of the document chosen: 1 sales, 2 purchases.</summary>
        public string _Devolver_Modulo()
        {
            return _Devolver_Tipodoc() >= (int)_Tipipo_Documento_Perfil.AlbaranComp ? "2" : "1";
        }
    }
}
