/*
 * Holds the model 349 configuration as four groups of VAT type codes kept in the base ConfigModelo
 * store under the keys "SE_349", "EM_349", "EH_349" and "EXCLUI". These keys are the same claves
 * that TiposModelo349 declares for its operation types, so each operation type there has a
 * matching property here. Each group has a list property for reading or replacing it and an
 * Add_/Remove_ pair for single codes, and both sides reach the same entry only because they share
 * the key literal.
 */
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.Clases
{
    public class ConfigModelo349 : ConfigModelo
    {

        public IEnumerable<string> _IvaDevengadoDeducibleAdquisicionesIntracomunitariasServicios
        {
            get { return this.GetValoresPorTipo("SE_349"); }
            set { this.SetValoresPorTipo("SE_349", value); }
        }

        public IEnumerable<string> _EntregasEfectuadasImportadorIdentificado
        {
            get { return this.GetValoresPorTipo("EM_349"); }
            set { this.SetValoresPorTipo("EM_349", value); }
        }

        public IEnumerable<string> _EntregasEfectuadasRepresentanteFiscalImportadorNoIdentificado
        {
            get { return this.GetValoresPorTipo("EH_349"); }
            set { this.SetValoresPorTipo("EH_349", value); }
        }

        public IEnumerable<string> _TiposDeIvaExcluidos
        {
            get { return this.GetValoresPorTipo("EXCLUI"); }
            set { this.SetValoresPorTipo("EXCLUI", value); }
        }


        /// <summary>
        /// Unlike the 340 and 347 configurations, this one also passes the text "349" and
        /// FamiliaModelo.Impuestos to the base constructor.
        /// </summary>
        public ConfigModelo349()
            : base(ModeloFiscal.Modelo349, "349", FamiliaModelo.Impuestos)
        { 
        }

        public void Add_IvaDevengadoDeducibleAdquisicionesIntracomunitariasServicios(string codigoTipoIva)
        {
            this.AddValorPorTipo("SE_349", codigoTipoIva);
        }

        public void Remove_IvaDevengadoDeducibleAdquisicionesIntracomunitariasServicios(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("SE_349", codigoTipoIva);
        }

        public void Add_EntregasEfectuadasImportadorIdentificado(string codigoTipoIva)
        {
            this.AddValorPorTipo("EM_349", codigoTipoIva);
        }

        public void Remove_EntregasEfectuadasImportadorIdentificado(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("EM_349", codigoTipoIva);
        }

        public void Add_EntregasEfectuadasRepresentanteFiscalImportadorNoIdentificado(string codigoTipoIva)
        {
            this.AddValorPorTipo("EH_349", codigoTipoIva);
        }

        public void Remove_EntregasEfectuadasRepresentanteFiscalImportadorNoIdentificado(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("EH_349", codigoTipoIva);
        }

        /// <summary>
        /// Edits the "EXCLUI" group, the only one of the four that TiposModelo349 creates with
        /// tlUnico set to true.
        /// </summary>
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
