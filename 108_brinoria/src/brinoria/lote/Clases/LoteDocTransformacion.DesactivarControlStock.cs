/*
 * Supplies this lot type's stock-control override from the lot configuration.
 */
namespace brinoria.lote.Clases {
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.interficies;
    
    public partial class LoteDocTransformacion : Lote, IFabricacionExtendidas {

        public override bool _Desactivar_Control_Stock() {
            // Read from _oLotesConfig on each call; nothing is cached here.
            return this._oLotesConfig._SinMov_Ltdtran;
        }

    }

}
