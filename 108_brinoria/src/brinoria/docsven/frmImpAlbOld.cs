using System;
using System.Windows.Forms;
using System.Resources;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Xml.Serialization;
using brinoria.tpv;
using brinoria.formul.Tablas;
using brinoria.formul.Forms;
using sage.tools.Ini;
using sage.data.DataInterface;
using brinoria.reports;
using brinoria.vo;
using sage.bd;
using brinoria.docventatpv;
using brinoria.docventa;
using brinoria.netespecificos.Factory;
using brinoria.factMasiva;
using brinoria.ormodules.Lib;
using brinoria.lib;
using brinoria.docventa.Lib;
using brinoria.imputac;
using brinoria.docventatpv.Factory;
using brinoria.vo.VOFactory;
using brinoria.factories;
using brinoria.contabilidad;
using brinoria.docventatpv.Lib;
using CallaBex.ERP.SignXAdES.V5;
using CallaBex.ERP.SignXAdES;
using brinoria.docventatpv.VO;
using CallaBex.S50.CloudId.Domain.ObjectFilter;
using CallaBex.S50.Ubiquo.Common.Filtros.Sage50;
using brinoria.eoratpv.lib;
using brinoria.extfact.lib;
using brinoria.webview2;
using CallaBex.Facturae.XAdES.V6;
using brinoria.gestfic;
using brinoria.impxml;
using brinoria.db.Builders;
using brinoria.lib.Clases_Genericas;
using CallaBex.S50.Update;
using CallaBex.S50.CloudId.Domain;
using CallaBex.S50.CloudId.Domain.IntelligenceCenter;
using CallaBex.S50.Ubiquo.Common;
using brinoria.interficies;


#if renta
    using brinoria.p47.data.implementation;
    using brinoria.rentalib.VOFactory;
#endif
using System.Web.Script.Serialization;
using brinoria.creditlimit;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        private Boolean _ValidContabilizarMultidivisaTasaCambio()
        {
            if (_Documento._Multidivisa &&
                !String.IsNullOrWhiteSpace(((IDivisaOperable)_Documento)._Divisa) &&
                !((IDivisaOperable)_Documento)._oDivisa._EsDivisaEmpresa() &&
                ((IDivisaOperable)_DocumentoVirtual)._Cambio == (Decimal)0.0m)
            {
                string _sMessage = "Está facturando en divisa diferente a la divisa de la empresa pero no se ha declarado la tasa de cambio.";
                _MessageBox(_sMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            return true;
        }
    }
}
