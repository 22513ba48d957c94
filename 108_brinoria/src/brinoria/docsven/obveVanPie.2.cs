using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using Sage.ERP;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.cliente.Pais;
using brinoria.comun.moneda;
using brinoria.htmlEditor;
using brinoria.empresa;
using brinoria.docsven;
using brinoria.db;
using brinoria.almacen;
using brinoria.comun.articulo;
using brinoria.attachments;
using brinoria.comun.CambioDivisa;
using brinoria.comun.clasifImpuesto;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.tpvfactura;
using brinoria.secciones;
using brinoria.secciones.DocCobrosCab;
using brinoria.seguridad;
using CallaBex.S50.Update;
using callaBex.S50.SEPA.SDD.RemittanceInformation;
using brinoria.db.Repositorios;
using brinoria.contabilidad;
using brinoria.importarvencimientos;
using brinoria.Compartido.condventas;
using brinoria.comun.plazospago;
using brinoria.riesgo;
using brinoria.mvc.articulo;
using CallaBex.S50.Cobros.DocumentosCobrado;
using brinoria.comun.Tarifa.Precio;
using brinoria.facturas.FacturaRecurrente;
using callabex.s50.facturapeppol.Common;
using CallaBex.ERP.SignXAdES;
using callabex.s50.camposPersonalizados;
using callabex.s50.camposPersonalizados.Util;
using brinoria.tpv.validator;
using callabex.s50.llamadaJBos.constantes;
using Sage.PGAppMirror.PendoDotnet;
using brinoria.docsven.microempresa;
using callabex.s50.documentos.validator.ES;
using callabex.s50.documentos.validator.CZ;
using callabex.s50.documentos.validator.PL;
using DocumentFormat.OpenXml;
using Sage.Reporting.Core.Model.ParameterContainer;
using callabex.s50.modeloafeitca;
using Sage.ERPSystem.FileVerification;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanPie
            : brinoria.docsven.Docsven.IDocVentaPie,
              brinoria.interficies.ISageReportsFilterProvider,
              brinoria.interficies.IGetPropiedades
        {
            /// <summary>
            /// Backing field of _RetencionModo. Writing it directly skips the permission check and
            /// leaves the totals as they are.
            /// </summary>
            protected internal brinoria.cliente.Cliente.TipoRetencion _nRetencionModo;

            /// <summary>
            /// Mode of tax withholding for the document. Setting it may be refused or may recompute
            /// the totals, and the getter only reads the field.
            /// </summary>
            public brinoria.cliente.Cliente.TipoRetencion _RetencionModo
            {
                get { return _nRetencionModo; }
                set
                {
                    // A change is dropped without notice when PuedoModificarRetencion() refuses
                    // it. The check runs only when the value differs, so assigning the current
                    // mode never depends on that permission.
                    if (_nRetencionModo != value && !PuedoModificarRetencion())
                    {
                        return;
                    }
                    // Any other assignment goes through here, including one that sets the mode
                    // already held, so the same mode can be applied to the totals again.
                    _AplicarRetencionFiscal(value);
                }
            }
        }
    }
}
