using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using gardenix.factucert.DataAccess.Clases;

namespace gardenix.factucert.Negocio.Documentos
{
    public static class ExtensionRectificativaAbono
    {
        [ExcludeFromCodeCoverage]
        public static void DatosRectificativaAbono(ref brinoria.docsven.DatosIvaRectificativa stDatos, DataTable dtDatos, string cEmpresa)
        {
            if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
            {
                DatosAdicionalesFacturarAlbaranDA registroAccesoDatos = new DatosAdicionalesFacturarAlbaranDA();

                //Traemos la lista de modelos con los que trabaja este sistema de formulario y según está configurado el tipo de iva traeremos el que coincida para
                //hacer las sumas
                List<string> listaModelosExluidos = registroAccesoDatos.GetListaModelosExcluidos(cEmpresa);

                stDatos.BaseIva = dtDatos.AsEnumerable().Where(lin => !registroAccesoDatos.TieneTipoIvaConfiguradoEnModelo(cEmpresa, lin["codigo"].ToString(), "EXCLUI", listaModelosExluidos)).Sum(lin => lin.Field<decimal>("baseiva"));
                stDatos.Iva = dtDatos.AsEnumerable().Where(lin => !registroAccesoDatos.TieneTipoIvaConfiguradoEnModelo(cEmpresa, lin["codigo"].ToString(), "EXCLUI", listaModelosExluidos)).Sum(lin => lin.Field<decimal>("impiva"));
                stDatos.Recargo = dtDatos.AsEnumerable().Where(lin => !registroAccesoDatos.TieneTipoIvaConfiguradoEnModelo(cEmpresa, lin["codigo"].ToString(), "EXCLUI", listaModelosExluidos)).Sum(lin => lin.Field<decimal>("imprec"));
            }
        }
    }

}
