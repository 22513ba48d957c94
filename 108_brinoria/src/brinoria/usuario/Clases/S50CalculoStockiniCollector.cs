/*
 * Reports a recalculation of initial stock to a web service through the S50InfoCollector base.
 * EnviarDatos skips demo groups and wraps _Tipo in a one-row table. Each row becomes a DatosInfo
 * record whose Datos field is Base64 of a small JSON object. The JSON of the whole list then goes
 * to EnviarDatosWebservice. _Grupo, _Empresa and _Tipo must be set before EnviarDatos is called.
 */
using Newtonsoft.Json;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace brinoria.usuario.Clases
{
    class S50CalculoStockiniCollector : S50InfoCollector
    {
        public String _Grupo { get; set; }
        public String _Empresa { get; set; }
        public Int32 _Tipo { get; set; }

        public S50CalculoStockiniCollector()
        {
            _ErrorMessage = "Se ha producido error al enviar datos de cálculo de stock inicial de la instalacion";
        }

        public override void EnviarDatos()
        {
            EnviarDatosCalculoStockiniDB();
        }

        [ExcludeFromCodeCoverage]
        private void EnviarDatosCalculoStockiniDB()
        {
            GruposEmpFuncs loGruposEmpFuncs = new GruposEmpFuncs();

            // Demo groups send nothing: the method returns before any table or request is built.
            if (loGruposEmpFuncs.EsGrupoDemo(_Grupo))
                return;

            DataTable ldtEnvio = new DataTable();
            ldtEnvio.Columns.Add("changed", typeof(Int32));
            // The single row carries _Tipo under the column name that CodificarDatos reads back as
            // "changed".
            ldtEnvio.Rows.Add(_Tipo);

            String lcDatos = JsonConvert.SerializeObject(ConvertirDataTableEnvio(ldtEnvio));

            EnviarDatosWebservice(lcDatos);
        }        

        protected override List<DatosInfo> ConvertirDataTableEnvio(DataTable tdtEnvio)
        {
            List<DatosInfo> loListDatos = new List<DatosInfo>();

            foreach (DataRow ldr in tdtEnvio.Rows)
            {
                // Empresa is the plain concatenation of _Grupo and _Empresa, so group "01" and
                // company "002" give "01002"; a null part concatenates as empty.
                DatosInfo loDatosInfo = new DatosInfo()
                {
                    Licencia = LICENCIAS._CodigoLicencia(),
                    Empresa = _Grupo + _Empresa,
                    Variable = "STOCKINIUPDATED",
                    Ejercicio = "",
                    Datos = CodificarDatos(ldr)
                };
                loListDatos.Add(loDatosInfo);
            }

            return loListDatos;
        }

        protected override String CodificarDatos(DataRow ldr)
        {
            DatosNumCalculoStockiniDB loDatosNumCalculoStockiniDB = new DatosNumCalculoStockiniDB()
            {
                changed = Convert.ToInt32(ldr["changed"]),
            };

            String lcJSON = JsonConvert.SerializeObject(loDatosNumCalculoStockiniDB);

            // For _Tipo 1 the JSON is {"changed":1}, sent as eyJjaGFuZ2VkIjoxfQ==. This Base64
            // text then sits inside the outer JSON built in EnviarDatosCalculoStockiniDB.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(lcJSON));
        }

        public class DatosNumCalculoStockiniDB
        {
            public Int32 changed { get; set; }
        }
    }
}
