using System;
using System.Windows.Forms;
using System.Resources;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Xml.Serialization;
using brinoria.tpv;
using brinoria.formul.Forms;
using brinoria.reports;
using brinoria.docventatpv;
using brinoria.contabilidad;
using CallaBex.ERP.SignXAdES;
using CallaBex.S50.Update;
using brinoria.interficies;


#if renta
    using brinoria.p47.data.implementation;
    using brinoria.rentalib.VOFactory;
#endif
using System.Web.Script.Serialization;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        private Boolean _ValidContabilizarMultidivisaTasaCambio()
        {
            if (_Documento._Multidivisa &&
                !String.IsNullOrWhiteSpace(((IDivisaOperable)_Documento)._Divisa) &&
                !((IDivisaOperable)_Documento)._oDivisa._EsDivisaEmpresa() &&
                ((IDivisaOperable)_DocumentoVirtual)._Cambio == 0.0m)
            {
                string _sMessage = "Está facturando en divisa diferente a la divisa de la empresa pero no se ha declarado la tasa de cambio.";
                _MessageBox(_sMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            return true;
        }
    }
}
