/*
 * Declares the contract for the SII data of an IVA record: type, rectification, exemption and
 * non-subject causes, DUA and devengo fields, DOI and sending data, and related quotas. Every
 * property has both a getter and a setter. Besides the setters, _Load takes a DataRow and three
 * _Clonar overloads take an IAsientosSII, an IDatosAdicionalesFactura or an IDatosRectificativa.
 * _Clear takes no arguments.
 */
using brinoria.contabilidad;
using System;
using System.Data;
using System.ComponentModel;

namespace brinoria.interficies
{
    public interface IAsientosSII
    {
        string _SIITipo { get; set; }
        int _SIIRectificar { get; set; }
        string _SIIFactura { get; set; }
        DateTime? _SIIFechaRecti { get; set; }
        DateTime? _SIIFechaOperRecti { get; set; }
        string _SIIEjercicio { get; set; }
        decimal _SIIBase { get; set; }
        decimal _SIIIVA { get; set; }
        decimal _SIIRecargo { get; set; }
        string _SIIMotivo { get; set; }
        int _SIIEstado { get; set; }
        bool _SIITercero { get; set; }
        int _TBTercero { get; set; }
        string _SIINumIni { get; set; }
        string _SIINumFin { get; set; }
        bool _SIITransfer { get; set; }
        bool _SIICargado { get; set; }
        string _SIIDescOpe { get; set; }
        string _FEOriRazCo { get; set; }
        string _FEOriRazDe { get; set; }
        string _FEOriTipDe { get; set; }
        bool _FEUltFra { get; set; }
        bool _SIIF1NoId { get; set; }
        bool _SIIF2 { get; set; }
        bool _SIIF2Id { get; set; }
        bool _SIIGas { get; set; }
        bool _SIIPrevio { get; set; }
        string _SIINifSuc { get; set; }
        string _SIIRazSuc { get; set; }

        string _SIIExenta { get; set; }
        string _SIIDuaLC { get; set; }
        string _SIIDuaOri { get; set; }
        string _SIINumDER { get; set; }

        /// <summary>
        /// The _SII25 group mixes int codes with two string fields.
        /// </summary>
        int _SII25Pago { get; set; }
        int _SII25TBien { get; set; }
        int _SII25TDoc { get; set; }
        string _SII25Prot { get; set; }
        string _SII25Nota { get; set; }
        DateTime? _SIIDuaFRe { get; set; } // fecha de registro en el SII de la DUA de origen de la importación, necesario para las compras en modo contado
        bool _SIIRECM { get; set; }

        /// <summary>
        /// The _SII412 and _SII424 groups each pair a string with a nullable date.
        /// </summary>
        string _SII412Jus { get; set; }
        DateTime? _SII412Fec { get; set; }

        string _SII424Jus { get; set; }
        DateTime? _SII424Fec { get; set; }

        string _SIIDua599 { get; set; }
        string _SIIDuaCLC { get; set; }

        /// <summary>
        /// The _SIIDevengo group keeps its own strings, nullable dates and decimal amounts.
        /// </summary>
        string _SIIDevengoFraIni { get; set; }
        string _SIIDevengoEjerIni { get; set; }
        DateTime? _SIIDevengoFechaIni { get; set; }
        DateTime? _SIIDevengoFechaOper { get; set; }
        decimal _SIIDevengoBase { get; set; }
        decimal _SIIDevengoTPCIva { get; set; }
        decimal _SIIDevengoCuota { get; set; }
        decimal _SIIDevengoRecargo { get; set; }

        string _SIIPeriod { get; set; }

        string _SIIFraMod { get; set; }
        /// <summary>
        /// Causes are plain ints, with a separate field for the Canarias exemption cause.
        /// </summary>
        int _SIICausaExencion { get; set; }
        int _SIICausaExencionCanarias { get; set; }
        int _SIICausaNoSujeta { get; set; }

        int _SIIDOIOpe { get; set; }
        int _SIIDOIDec { get; set; }
        int _SIIDOIPla { get; set; }
        string _SIIDOIDes { get; set; }
        string _SIIDOIDoc { get; set; }

        int _SIITipEnv { get; set; }
        string _SIIAutoriz { get; set; }

        decimal _SIICuotaAIEM { get; set; }

        string _SIICAC { get; set; }

        decimal _SIICuotaCAC { get; set; }
        bool _SIIExenCAC { get; set; }
        bool _SIIRegSusCAC { get; set; }

        TipoFacturaRectificativaDatos _SIIRectificativaDatos { get; set; }

        /// <summary>
        /// A settable BindingList of IExencionesSII, so the whole list can be swapped as well as
        /// edited.
        /// </summary>
        BindingList<IExencionesSII> _SIIDesgloseExenciones { get; set; }
        bool _SIIEnCaDep { get; set; }

        #region Métodos

        /// <summary>
        /// The three _Clonar overloads take unrelated parameter types. A call with a bare null
        /// matches all three, and the C# compiler rejects it as ambiguous, so cast the null to the
        /// intended type.
        /// </summary>
        void _Clonar(IAsientosSII toAsientosSII);

        void _Clonar(IDatosAdicionalesFactura toDatosAdicionalesFactura);

        void  _Clonar(IDatosRectificativa toDatosRecti);

        void _Load(DataRow tdrIva);

        void _Clear();

        #endregion
    }
}
