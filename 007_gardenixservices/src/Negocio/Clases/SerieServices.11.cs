using System.Runtime.CompilerServices;
using System.Windows.Forms;
using sage.scca.datoMaestro.ws;
using brinoria.ewbase;
using brinoria.dm.vd.agen;
using brinoria.dm.vd.cond;
using brinoria.ewbase.Controles;
using brinoria.serie;
using sage.Integracion.Facturae.Negocio;
using brinoria.db;
using brinoria.ewbase.Clases;
using sage.Integracion.Base.Clases;
using sage.scca.datoMaestroCom.ws;
using sage.scvc.documentosCom.ws;
using sage.scvc.documentosCom.ws.Data;
using sage.scvc.documentosCom.ws.Parametros;
using sage.scma.Logica;
using sage.scvc.documentosCom.ws.Datos;
using brinoria.db.ConsultaCampos;
using brinoria.integracion.webinformes.Helper;
using brinoria.db.Loggers;
using brinoria.ewbase.Debug;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
    }
}
