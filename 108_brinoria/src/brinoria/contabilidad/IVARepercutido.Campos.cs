// Written from its callers: the fields, constructor and option check of the output VAT book that
// the other pieces of IVARepercutido read (set up like the input VAT book, IVASoportado.cs).
using System;
using System.Windows.Forms;
using brinoria.global;

namespace brinoria.contabilidad
{
    public partial class IVARepercutido : IVA
    {
        protected internal bool _lOrdenFecha = false;
        private bool lTPV = EW_GLOBAL._ModuloActivo("TPV");
        private bool lFactSer;
        private bool lSerFact;
        private bool lMiAsesoria;
        private bool _lImprimirVertical;
        private bool lSepararFacturasRectificativas;
        private bool lSepararFacturasDeTickets;
        private bool lIncluirExentos = true;
        private eTipoListadoIva _tipoListadoIva = eTipoListadoIva.Normal;
        private eTipoFecha _tipoFecha = eTipoFecha.Expedicion;
        private int _iteracionProgreso;
        private decimal _progresoTotal;
        /// <summary>
        /// Tells the user that the official format of the issued-invoices book must be exported to
        /// CSV or XLS to be accepted for electronic filing.
        /// </summary>
        private const string EXPLICACION_MODO_OFICIAL = "Para una correcta exportación del Libro de facturas expedidas en formato oficial, deberá exportar la información a CSV(Excel) o XLS(Excel), ya que dichos formatos son los aceptados por la agencia tributaria para la presentación electrónica de dicho libro.";

        public IVARepercutido()
        {
            this.VerImportes0 = true;
            this.lFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
            this.lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
            this._cLibro = "repercutido";
            // Cash-basis records of this book are dated by fechacobro.
            this._cCampoFechaCJ = "fechacobro";
        }

        /// <summary>
        /// Hook for derived books to add columns; the text is concatenated without a separator.
        /// </summary>
        protected internal virtual string _CamposExtra()
        {
            return "";
        }

        /// <summary>
        /// Hook for derived books to add joins; it goes before the WHERE clause.
        /// </summary>
        protected internal virtual string _JoinsExtra()
        {
            return "";
        }

        /// <summary>
        /// The official layout lists every invoice in its own order, so the options that separate
        /// corrective invoices and tickets are disabled and unchecked while it is chosen.
        /// </summary>
        private void RevisarEstadoCheckbox(string tcControlName)
        {
            if (diccionarioControlesOpciones.ContainsKey(tcControlName) && diccionarioControlesOpciones[tcControlName] is Control)
            {
                _ModificarControlOpciones(tcControlName, "Enabled", !TipoDeListadoOficial());
                if (TipoDeListadoOficial())
                {
                    _ModificarControlOpciones(tcControlName, "Checked", false);
                }
            }
        }
    }
}
