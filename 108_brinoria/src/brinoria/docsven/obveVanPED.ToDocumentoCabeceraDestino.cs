/*
 * Copies header data from this order into a destination document passed in as a dynamic object,
 * after settling the document date and checking that the month is open. One method does all the
 * work. For a cash-sale customer it clones this order's cash-sale data onto the destination and
 * saves it. For an existing destination it only fills header fields that are still blank. For a
 * new one it overwrites the header fields and also copies the footer discount, retention, route
 * and shipping values.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;
using brinoria.docsven;
using brinoria.@global;
using brinoria.cliente;


namespace brinoria.docsven
{
    public partial class obveVanPED : Docsven.obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocumentoImprimibleVFP, brinoria.interficies.IDocumentoMarcas
    {
        /// <summary>
        /// Returns true when the header was filled, and false when the month is closed or a new
        /// destination has no customer. In both false cases _Solo_Lectura_disabled is reset to
        /// false first.
        /// </summary>
        private bool To_Documento_Cabecera_Destino(int tnTipoDoc, DateTime tdFecha, int tnDocumentoOrigen, dynamic toDocumento, bool tlEsNuevo, string tcCliente = "", string tcVendedor = "", string tcOperario = "", string tcObra = "", bool tlActCoste = true, string tcAlmacen = "", string tcFormaPago = "")
        {
            // These global flags decide whether the work (Obra) and operator (Operario) fields
            // take part at all, in both the existing and new branches.
            bool lcObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            bool lcOperari = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            string lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
            if(System.DBNull.Value.Equals(tdFecha))
            {
                tdFecha = System.DateTime.Today;
            }

            // Drops the time part so stored dates carry no time; for example 14:30 on a given day
            // becomes 00:00 of that day.
            if(tdFecha.TimeOfDay.TotalSeconds > 0)
            {
                tdFecha = tdFecha.Date;
            }
            // The closed-month check runs only when tnDocumentoOrigen is 2, and it uses the
            // already truncated date.
            if((tnDocumentoOrigen == 2) && FUNCTIONS._Comprovar_Mes_Cerrado(tdFecha))
            {
                _MessageBox("El mes en el que desea realizar el albarán está cerrado." + Environment.NewLine + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                toDocumento = null;
                _Solo_Lectura_disabled = false;
                return false;
            }
            Cliente lofrmCliLoad = new Cliente("");

            Cliente lofrmCliente = new Cliente(tcCliente);
            // The cash-sale data is loaded through this order with code 2, cloned onto the
            // destination with code 4, and saved only if it exists.
            if(lofrmCliente._Es_Contado())
            {
                Docsven.ewDatosContado loContado = new Docsven.ewDatosContado(this, 2);
                loContado._Load();
                if(loContado._Existe)
                {
                    ((Docsven.ewDatosContado)loContado._Clonar(toDocumento, 4))._Save();
                }
            }

            // For an existing destination, each field is filled from its argument only when the
            // field is blank and the argument is not, so values already set are kept.
            if(!tlEsNuevo)
            {
                if(string.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente) && !string.IsNullOrWhiteSpace(tcCliente))
                {
                    toDocumento._Cabecera._Cliente = tcCliente;
                }

                if(string.IsNullOrWhiteSpace(toDocumento._Cabecera._Almacen) && !string.IsNullOrWhiteSpace(tcAlmacen))
                {
                    toDocumento._Cabecera._Almacen = tcAlmacen;
                }

                if(lcObra)
                {
                    if(string.IsNullOrWhiteSpace(toDocumento._Cabecera._Obra) && !string.IsNullOrWhiteSpace(tcObra))
                    {
                        toDocumento._Cabecera._Obra = tcObra;
                    }
                }

                if(string.IsNullOrWhiteSpace(toDocumento._Cabecera._FormaPago) && !string.IsNullOrWhiteSpace(tcFormaPago))
                {
                    toDocumento._Cabecera._FormaPago = tcFormaPago;
                }

                if(string.IsNullOrWhiteSpace(toDocumento._Cabecera._Vendedor) && !string.IsNullOrWhiteSpace(tcVendedor))
                {
                    toDocumento._Cabecera._Vendedor = tcVendedor;
                }

                // Tarifa comes from this order's header, not from an argument.
                if(string.IsNullOrWhiteSpace(toDocumento._Cabecera._Tarifa) && !string.IsNullOrWhiteSpace(this._Cabecera._Tarifa))
                {
                    toDocumento._Cabecera._Tarifa = this._Cabecera._Tarifa;
                }

                if(lcOperari)
                {
                    if(string.IsNullOrWhiteSpace(toDocumento._Cabecera._Operario) && !string.IsNullOrWhiteSpace(tcOperario))
                    {
                        toDocumento._Cabecera._Operario = tcOperario;
                    }
                }
            }
            else
            {
                // For a new destination the fields are assigned unconditionally, so empty
                // arguments become empty fields; only the customer is checked.
                toDocumento._Cabecera._Fecha = tdFecha;
                toDocumento._Cabecera._Cliente = tcCliente;
                // The early return happens after the date and customer are already written to the
                // destination.
                if(string.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente))
                {
                    _Solo_Lectura_disabled = false;
                    return false;
                }

                if(lcObra)
                {
                    toDocumento._Cabecera._Obra = tcObra;
                }

                toDocumento._Cabecera._FormaPago = tcFormaPago;
                toDocumento._Cabecera._Almacen = tcAlmacen;
                toDocumento._Cabecera._Vendedor = tcVendedor;
                toDocumento._Cabecera._Tarifa = this._Cabecera._Tarifa;
                if(lcOperari)
                {
                    toDocumento._Cabecera._Operario = tcOperario;
                }

                // Footer values are copied only for new destinations. Retention is applied through
                // _AplicarRetencionFiscal rather than assigned directly.
                toDocumento._Pie._DtoPP = _Pie._DtoPP;
                toDocumento._Pie._AplicarRetencionFiscal(_Pie._RetencionPorcen);
                toDocumento._Cabecera._Ruta = this._Cabecera._Ruta;
                toDocumento._Cabecera._Env_cli = this._Cabecera._Env_cli;
            }

            // Observations and channel are copied only for a new destination, and this runs after
            // the branch above.
            if(tlEsNuevo)
            {
                toDocumento._Cabecera._Observacio = this._Cabecera._Observacio;
                toDocumento._Cabecera._Canal = this._Cabecera._Canal;
            }

            return true;
        }
    }
}
