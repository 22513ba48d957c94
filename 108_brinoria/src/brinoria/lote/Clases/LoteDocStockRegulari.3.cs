using System.Windows.Forms;
using brinoria.interficies;
using brinoria.clases;
using System.Security.Cryptography;
using brinoria.db.cnComun.Interfaces;
using brinoria.clases.entities;
using brinoria.lote.Clases.Helper;
using brinoria.db.cnComun.DataBase;
using brinoria.lote.EventosInternos;
using brinoria.lote.Clases.DatabaseFactory;
using brinoria.clases.CONTROLES_NUEVOS_50.EMD;
using brinoria.clases.CONTROLES_NUEVOS_50.InformesLote;
using brinoria.clases.CONTROLES_NUEVOS_50.Logga;
using sage.msg;
using brinoria.db.cnComun;
using static brinoria.lote.Clases.LoteCRM;
using Config = brinoria.db.cnComun.Configs.Config;
using MonetaryInfo = brinoria.clases.MonetaryInfo;
using CallaBex.S50.Messaging.Constants;
using CallaBex.S50.Messaging.Interface;
using lote.EventosInternos;
using CallaBex.Onboarding;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockRegulari : Lote, IStockExt, ILinVenDetOperable
    {
        /// <summary>
        /// Stock control for this document is switched off exactly when the batch settings mark it
        /// as creating no movements, so the stock checks only run on documents that actually move
        /// stock.
        /// </summary>
        public override bool _Desactivar_Control_Stock()
        {
            // Reads the live setting on every call, so a configuration change applies to the next
            // check.
            return _oLotesConfig._SinMov_Ltalbre;
        }
    }
}
