using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        /// <summary>
        /// Sets up the invoice accounting tab: drops the tab when the company does not use it,
        /// otherwise shows the data saved with the posted entry or with the invoice, read-only once
        /// the entry has been sent to the SII.
        /// </summary>
        protected void ConfigurarTabContabilizacion()
        {
            // Stays false unless a posted entry exists and has been sent to the SII; it drives
            // both the read-only state and the button's Enabled state.
            bool _Bloquear = false;

            // Comprobar que se esta mostrando la pestaña
            if (!ewTabImpr.TabPages.Contains(this.ewTabDatosContabilizacion))
                return;

            // Si la empresa no tiene el gestion para contabilizar la pestaña no debe mostrase
            if (!_llEmpresaDatosAdicionalesFacturar && ewTabImpr.TabPages.Contains(this.ewTabDatosContabilizacion))
            {
                // The tab is removed from the control, so on later calls the first check returns
                // early and the tab stays hidden.
                this.ewTabImpr.TabPages.Remove(this.ewTabDatosContabilizacion);
                return;
            }

            // Si la factura del documento es la cargada, no tiene factura o se puede cargar, cargamos los datos de contabilización
            if ((this._Factura != null && this._Documento._Cabecera._Factura == this._Factura._Cabecera._Factura)
                || string.IsNullOrWhiteSpace(this._Documento._Cabecera._Factura)
                || (!string.IsNullOrWhiteSpace(this._Documento._Cabecera._Factura) && this._Factura._Load(this._Documento._Empresa, this._Documento._Cabecera._Factura)))
            {
                // Obtener los datos adicionales si la factura fue contabilizada
                brinoria.interficies.IAsientos _AsientoGuardado = null;
                // Only an invoice with an entry reference has a saved entry to read from.
                if (this._Factura != null && !string.IsNullOrWhiteSpace(this._Factura._Asi))
                {
                    _AsientoGuardado = this._Factura._oAsiento;                    
                }

                // Cargar los datos usados en el ultimo asiento, si no existe cargar los datos de la cabecera de Factura
                if (_AsientoGuardado != null && _AsientoGuardado._Numero > 0)
                {
                    this._oDatosAdiFra = _AsientoGuardado._DatosAdicionalesFactura;
                    // Data taken from an entry that was already sent to the SII must not be edited
                    // from here.
                    _Bloquear = this._EnviadoSII(_AsientoGuardado);
                }
                else
                {
                    this._oDatosAdiFra = this._Factura._DatosAdicionalesFactura;
                }

                // En caso de no tener los datos adicionales rellenos cargar la referencia catastral si procede
                if (string.IsNullOrWhiteSpace(this._oDatosAdiFra._Numero))
                {
                    // Runs on the document's own data, not on the data shown in the tab, so this
                    // check can fill in the cadastral reference.
                    this._Documento._DatosAdicionalesFactura._RevisarReferenciaCatastral(this._Documento._Cabecera._oCliente, this._Documento._Pie._TotalImporte);

                    // Si procede, usar los datos adicionales del documento
                    if (this._Documento._ValidacionTipoOperacionFactura(false))
                    {
                        this._oDatosAdiFra = (IDatosAdicionalesFactura)this._Documento._DatosAdicionalesFactura;
                    }
                }
            }
            else
                return;

            //Crear solo para pintar los datos de contabilización
            IDatosAdicionalesFactura oDatosAdiFraContabilizacionImp = new DatosAdicionalesFactura();

            // The tab edits a copy, so clearing the cadastral reference below does not change the
            // loaded data.
            oDatosAdiFraContabilizacionImp._Clonar(this._oDatosAdiFra);

            //Poner la referencia vacia, no queremos que informe la referencia catastral para pintar en la pestaña de Contabilizacion
            ((DatosAdicionalesFactura)oDatosAdiFraContabilizacionImp)._RevisarReferenciaCatastral(null, 0m);

            // Set before binding, so the controls come up already locked.
            datosFacturaContabilizacionImp._ReadOnly = this._ReadOnly || _Bloquear;
            datosFacturaContabilizacionImp._DatosAdicionalesFactura = oDatosAdiFraContabilizacionImp;
            datosFacturaContabilizacionImp._Factura = this._Factura;
            datosFacturaContabilizacionImp._FormCreado = true;
            datosFacturaContabilizacionImp._Binding();

            // Para la pantalla de imprimir, no mostramos el Borrar datos contabilizacion
            btBorrarDatosContabilizacion.Visible = false;

            // The handler is added on every call, so a second call adds it twice.
            btBorrarDatosContabilizacion.OnClickInvalidate += BtBorrarDatosContabilizacion_OnClickInvalidate;
            btBorrarDatosContabilizacion.Enabled = !_Bloquear;
        }
    }
}
