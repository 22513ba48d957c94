/*
 * Finishes a client change on an invoice once the base change-of-client step has succeeded. It
 * moves the invoice's row in c_factvana to the new client and takes the new client's first
 * shipping line of type 2 as the preferred one. It also drops the administrative centres bound to
 * the invoice and rechecks the cadastral reference against the new client. The method is declared
 * with new, so these steps run only when it is called through this type.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Management.Instrumentation;
using brinoria.cliente;
using brinoria.db;
using brinoria.interficies;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    // *******************************************************************************************
    /// <summary>
    /// Documentos de venta - Cabecera (Factura)
    /// </summary>
    public partial class obveVanCabFRA : obveVanCabTPV
    {
        // ********************************************************************************************
        /// <summary>
        /// Procesos de cambio de cliente - Final
        /// </summary>
        /// <param name="toClienteAnterior"></param>
        /// <param name="toClienteNuevo"></param>
        /// <param name="tlRiesgo"></param>
        /// <param name="tnRecalcularPrecios"></param>
        protected internal new bool _ProcesosCambioClienteAfter(Cliente toClienteAnterior, Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0)
        {
            // The base step runs first, and its result decides whether any of the invoice-specific
            // work below happens.
            bool lbRes = base._ProcesosCambioClienteAfter(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios);
            if (lbRes)
            {
                // The update runs only when both the company and the invoice number are non-blank;
                // otherwise no row is touched.
                if ((!string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa)) && (!string.IsNullOrWhiteSpace(_Factura)))
                {
                    // ACTUALIZAR FRAC CON EL CLIENTE
                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "c_factvana") + " set cliente=" + DB.SQLString(toClienteNuevo._Codigo) + " where empresa=" + DB.SQLString(_oDocVentaRef._Empresa) + " and factura=" + DB.SQLString(_Factura) + " ");
                }

                // ENVÍO PREFERENTE
                DataTable dtEnv_cli = new DataTable();
                if ((DB.SQLExec("SELECT direccion, codpos, poblacion, provincia, nombre, linea, telefono, pais, tipo FROM " + DB.SQLDatabase("ENV_CLI") + " WHERE cliente = " + DB.SQLString(toClienteNuevo._Codigo) + " ORDER BY linea", ref dtEnv_cli, 0, false)) && (dtEnv_cli.Rows.Count > 0))
                {
                    IEnumerable<DataRow> dwEnv_clie = from r in dtEnv_cli.AsEnumerable()
                                                      where r.Field<int>("tipo") == 2
                                                      select r;

                    if (dwEnv_clie.Count() > 0)
                        _Env_cli = dwEnv_clie.First().Field<int>("linea");
                }
                dtEnv_cli.Clear();
                dtEnv_cli = null;


                // TRATAMIENTO CENTROS ADMINISTRATIVOS
                if (((CentrosAdministrativosFactura)_oDocVentaRef._CentrosAdministrativos).Count() > 0)
                {
                    // Stored records are deleted only if they exist; the in-memory reference is
                    // cleared either way.
                    if (((CentrosAdministrativosFactura)_oDocVentaRef._CentrosAdministrativos)._ExistenRegistros)
                    {
                        // Borrar los existentes para lanzar un nuevo. La comparación tendrá el mismo resultado y cargará los nuevos y correctos
                        ((CentrosAdministrativosFactura)_oDocVentaRef._CentrosAdministrativos)._Delete();
                    }
                    // Quitamos la referencia al servicio actualmente asignado de la factura
                    _oDocVentaRef._oCentrosAdministrativos = null;
                }

                // Actualizar Rerefencia Catastral
                if (_oDocVentaRef._DatosAdicionalesFactura != null)
                {
                    // Passes the new client and the invoice total from the footer; the save right
                    // after stores whatever this check changed.
                    _oDocVentaRef._DatosAdicionalesFactura._RevisarReferenciaCatastral(toClienteNuevo, _oDocVentaRef._Pie._TotalImporte);

                    _oDocVentaRef._DatosAdicionalesFactura._Save();
                }
            }

            // The result returned is always the base step's result.
            return lbRes;
        }
    }
}
