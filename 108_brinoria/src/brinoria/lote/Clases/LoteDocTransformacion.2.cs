namespace brinoria.lote.Clases {
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using sage.CollectionExtensionMethods;
    using brinoria.AsientosContables.Clases;
    using brinoria.Clases;
    using brinoria.Clases.DataBase;
    using brinoria.controles;
    using brinoria.DatosFinancieros.Clases;
    using brinoria.db;
    using brinoria.GestionYMantenimientos.Clases;
    using brinoria.interficies;
    using brinoria.objetos.Documentos;
    
    public partial class LoteDocTransformacion : Lote, IFabricacionExtendidas {

        /// <summary>
        /// Overrides the base lot rule: when the lot settings flag no movements for transformation
        /// documents, stock control is switched off and their lots record no stock movements.
        /// </summary>
        public override bool _Desactivar_Control_Stock() {
            return this._oLotesConfig._SinMov_Ltdtran;
        }

    }

}
