/*
 * Holds the model 347 configuration, which has a single group of excluded VAT type codes stored in
 * the base ConfigModelo under the key "EXCLUI", the same clave that TiposModelo347 gives that
 * operation type.
 */
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.Clases
{
    public class ConfigModelo347 : ConfigModelo
    {
        public IEnumerable<string> _TiposDeIvaExcluidos
        {
            get { return this.GetValoresPorTipo("EXCLUI"); }
            set { this.SetValoresPorTipo("EXCLUI", value); }
        }

        public ConfigModelo347()
            : base(ModeloFiscal.Modelo347)
        { 
        }


        public void Add_TipoDeIvaExcluido(string codigoTipoIva)
        {
            this.AddValorPorTipo("EXCLUI", codigoTipoIva);
        }

        public void Remove_TipoDeIvaExcluido(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("EXCLUI", codigoTipoIva);
        }


    }
}
