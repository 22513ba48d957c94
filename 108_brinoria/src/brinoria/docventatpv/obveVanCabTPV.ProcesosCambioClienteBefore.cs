/*
 * Prepares a TPV sales document for a change of customer. For document types other than 1, it sets
 * the footer's financial surcharge from the new customer and opens cash-customer data entry for
 * cash or generic customers. It then applies the customer's holidays, updates points when enabled,
 * and moves the document's c_packli rows to the new customer. It reloads the default rate and, if
 * the SQL update succeeded, clears _CliFinal, _Recc and _Mandato; that update's result is
 * returned.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : obveVanCab, IMarcaFacturable
    {
        protected internal virtual bool _ProcesosCambioClienteBefore(cliente.Cliente toClienteAnterior, cliente.Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0)
        {
            var ok = true;
            Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cliport"));

            if (_Tipo_Doc != 1)
            {
                decimal recargo = Convert.ToDecimal(toClienteNuevo._Campo("recarfin"));
                // A zero customer surcharge falls back to rec_finan of the customer's payment
                // method in table fpag, and a blank method keeps zero; for example recarfin 0 with
                // a method whose rec_finan is 2 gives 2.
                if (recargo == 0m)
                {
                    var formaPago = Convert.ToString(toClienteNuevo._Campo("fpag"));
                    if (!string.IsNullOrWhiteSpace(formaPago))
                    {
                        object valor = DB.SQLValor("fpag", "codigo", formaPago, "rec_finan", "GESTION");
                        recargo = Convert.ToDecimal(valor);
                    }
                }

                _oDocVentaRef._Pie._RecFinan = recargo;
            }

            if (_Tipo_Doc != 1 && (toClienteNuevo._Es_Contado() || toClienteNuevo._Codigo == _lcClivarios))
            {
                // With the TPV module active the form needs wl_fichacli set; without TPV this
                // check always passes.
                if ((EW_GLOBAL._ModuloActivo("TPV") && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fichacli"))) || !EW_GLOBAL._ModuloActivo("TPV"))
                {
                    // The contado form is built once and reused on later customer changes.
                    if (_DatosContado == null)
                        _DatosContado = new ewDatosContado(this, _oDocVentaRef._nTipoDoc);

                    if (_oDocVentaRef._LinkForm)
                        _DatosContado._Show();
                }
            }

            VacacionesCliente(toClienteNuevo);

            if (_llPuntos)
                _Actualizar_Puntos_Cliente(toClienteAnterior, toClienteNuevo);
            
            var actualizado = Convert.ToBoolean(ok);
            if (ok)
            {
                // Rows are matched on the referenced document's empresa, albaran number and letra.
                var sql = " update " + DB.SQLDatabase("gestion", "c_packli") + "  set cliente=" +
                            DB.SQLString(toClienteNuevo._Codigo) + "  where empresa=" +
                            DB.SQLString(_oDocVentaRef._Empresa) + " " + " and albaran=" +
                            DB.SQLString(_oDocVentaRef._Numero) + " " + " and letra=" +
                            DB.SQLString(_oDocVentaRef._Letra);

                actualizado = Convert.ToBoolean(DB.SQLExec(sql));
            }

            ok = Convert.ToBoolean(actualizado);
            // This runs whether or not the update succeeded; its result replaces the parameter and
            // is not returned.
            tnRecalcularPrecios = _Cargar_Tarifa_Defecto(false, true);
            if (ok)
            {
                _CliFinal = string.Empty;
                _Recc = false;
                _Mandato = string.Empty;
            }
            return ok;
        }
    }
}
