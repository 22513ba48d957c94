/*
 * Checks whether an invoice may take or change an operation type, and exposes a public hook that
 * calls ObtenerOrigenDatos. For operation 2, an attached accounting entry decides the result;
 * without one, the check falls to the tax table of the two supported invoice kinds. For any other
 * operation, the change is blocked while any non-deleted cadastral reference remains. The result
 * is a bool plus an optional message.
 */
using brinoria.@global;
using System;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura : brinoria.interficies.IDatosAdicionalesFactura
    {
        public void _RevisarOrigenDatos()
        {
            ObtenerOrigenDatos();
        }

        public bool _ValidacionTipoOperacion(int tnOperacion, brinoria.interficies.IDatosReferenciasCatastrales toDatosReferenciasCatastrales, out string tcMensaje,
           bool tlPresentarMensaje = true, DataTable tdtIva = null)
        {
            bool llRetorno = true;
            // Both strings start empty, so a passing check always hands back an empty message.
            string lcMensaje = tcMensaje = string.Empty;

            if (tnOperacion == 2)
            {
                if (_oAsiento != null)
                {
                    // When an entry is attached, its own rule decides, and the invoice's tax rows
                    // are never read.
                    llRetorno = ((Asientos)_oAsiento)._ValidacionTipoOperacion(tnOperacion, out lcMensaje);
                }
                else
                {
                    // Any other invoice kind passes operation 2 without a check.
                    if (_oFactura is brinoria.docventatpv.obveVanTPV || _oFactura is brinoria.docsven.obveVanFRA)
                    {
                        if (tdtIva == null)
                        {
                            // A table passed in by the caller is used first; otherwise the invoice
                            // footer's IVA table is read through dynamic binding.
                            tdtIva = ((dynamic)_oFactura)._Pie._Iva;
                        }

                        // Zero or one tax row passes, and a null table counts as zero; two rows
                        // give false.
                        llRetorno = (tdtIva?.Rows.Count ?? 0) <= 1;
                        if (!llRetorno)
                        {
                            lcMensaje = "La factura de venta tiene asignada el tipo de operación 'Arrendamiento locales de negocio'. " + Environment.NewLine +
                                Environment.NewLine + "No se puede indicar más de un tipo de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")) + " con dicho tipo de operación. " +
                                Environment.NewLine + Environment.NewLine + "En caso de tener más de un tipo, se deberá realizar una factura de venta adicional por los conceptos gravados a ese " +
                                "tipo impositivo.";
                        }
                    }
                }
            }
            else if (toDatosReferenciasCatastrales != null)
            {
                // References flagged _DeleteRef are left out of the count.
                if (toDatosReferenciasCatastrales._Referencias?
                    .AsEnumerable()
                    .Where(r => !r._DeleteRef)
                    .ToList()
                    .Count > 0)
                {
                    llRetorno = false;
                    lcMensaje = "La factura de venta actual tiene asignadas referencias catastrales, para cambiar el tipo de operación es necesario previamente eliminar las referencias catastrales.";
                }
            }
            // With tlPresentarMensaje false, the message stays empty, but the return value still
            // reports a failure.
            if (tlPresentarMensaje)
            {
                tcMensaje = lcMensaje;
            }
            return llRetorno;
        }
    }
}
