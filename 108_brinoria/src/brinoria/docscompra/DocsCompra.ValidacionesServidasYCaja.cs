/*
 * Validation guards for a purchase-document line that block unit changes going below the units
 * already served, block zero units when boxes are set in single-box mode, and check the line's
 * origin document. Each guard warns through the referenced document's message box. The first and
 * third return true on rejection, but the second returns false.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    using brinoria.interficies;
    using brinoria.functions;



    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin
        {
            #region Declaraciones
            protected dynamic _oDocumentoRef = null;
            private bool _lTraspasando = false;  //Evitar que al traspasar no haga comprobaciones y actualizaciones
            #endregion

            private bool _InfraccionDeUnidadesServidas(decimal nuevoValor) 
            {
                // A nonzero served amount blocks any new value of different sign or smaller
                // magnitude; with 5 served, 3, 0 and -6 are rejected and 7 passes.
                if (decimal.Zero.CompareTo(_Servidas) != 0 && (
                    decimal.Zero.CompareTo(_Servidas) != decimal.Zero.CompareTo(nuevoValor) | Math.Abs(nuevoValor).CompareTo(Math.Abs(_Servidas)) < 0))
                {
                    _oDocumentoRef._MessageBox("No se pueden modificar las unidades por debajo de las ya servidas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return true;
                }
                return false;
            }

            private bool ValidacionArticuloCaja(decimal tnUnidades)
            {
                // Skipped while _lTraspasando is set, so a transfer can leave zero units alongside
                // boxes.
                if (_oDocumentoRef._lModUnicaja && !_lTraspasando && _Cajas != 0 && tnUnidades == 0)
                {
                    _oDocumentoRef._MessageBox("No es posible dejar las unidades a 0 cuando hay cajas indicadas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return false;
                }

                return true;
            }
            protected bool _ExisteLineaOrigen(decimal tnUnidades, 
                                              bool tlOrigenUnidades = false, 
                                              decimal tnUnidadesOld = 0)
	        {
                // With no document number there is no origin to look up.
                if (string.IsNullOrWhiteSpace(_Doc_Num)) { return false; }

                var lDatatableDocOrigen = new DataTable();

                if (_Buscar_Document_Origen_Filtrado_Por_Linea(ref lDatatableDocOrigen))
                {
                    // True results only when an origin row exists and the unit change fails
                    // validation; the table is disposed on both paths.
                    if (!ValidacionModificacionUnidades(tlOrigenUnidades, tnUnidadesOld, tnUnidades, lDatatableDocOrigen))
                    {
                        FUNCTIONS._DisposeDatatable(ref lDatatableDocOrigen);
                        return true;
                    }
                }
                FUNCTIONS._DisposeDatatable(ref lDatatableDocOrigen);
                return false;

	        }
        }
    }
}
