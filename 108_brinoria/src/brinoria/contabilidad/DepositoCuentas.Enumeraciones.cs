using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.reports;

//! @file DepositoCuentas.cs
/** @brief Clase DepositoCuentas
*/
//! Clase DepositoCuentas
namespace brinoria.contabilidad
{   
    [Serializable]
    public partial class DepositoCuentas : ewManteExtended
    {
        #region ENUMERADORES
        /// <summary>
        /// Identity document kinds; values 1 to 6 are the codes stored and compared, so renumbering
        /// changes the meaning of saved records.
        /// </summary>
        public enum TipoDoc
        {
            [Description("DNI")]
            DNI = 1,
            [Description("NIF")]
            NIF = 2,
            [Description("NIE")]
            NIE = 3,
            [Description("TIN")]
            TIN = 4,
            [Description("PASAPORTE")]
            PASAPORTE = 5,
            [Description("OTROS")]
            OTROS = 6
        }
        /// <summary>
        /// Company subset of TipoDoc that keeps the same numbers (2, 4, 6), so a value can be cast
        /// between the two enums without remapping.
        /// </summary>
        public enum TipoDocSociedades
        {
            [Description("NIF")]
            NIF = 2,
            [Description("TIN")]
            TIN = 4,
            [Description("OTROS")]
            OTROS = 6
        }
        /// <summary>
        /// Report format of the accounts; values 1 to 3 are the stored codes.
        /// </summary>
        public enum TipoInforme
        {
            [Description("Normal")]
            Normal = 1,
            [Description("Abreviado")]
            Abreviado = 2,
            [Description("PYME")]
            PYME = 3
        }
        public enum TipoFjuridica
        {
            [Description("SA")]
            SA = 1,
            [Description("SL")]
            SL = 2,
            [Description("Otros")]
            Otros = 3
        }

        /// <summary>
        /// Filing status in step order, from Pendiente (1) to Generado (5); keep the numbers stable
        /// because they are stored.
        /// </summary>
        public enum Estado
        {
            [Description ("Pendiente")]
            Pendiente=1,
            [Description("Validado con incidencias")]
            ValidadoIncidencias=2,
            [Description("Validado")]
            Validado=3,
            /// <summary>
            /// Stage after validation and before Generado.
            /// </summary>
            [Description("Generada Huella")]
            GeneradaHuella=4,
            [Description("Generado")]
            Generado=5
        }

        /// <summary>
        /// Written from its callers (the third-party services page): states of _EstadoDeposito
        /// beside those of Estado (1 to 5). Baja is 0, the value _EstadoDeposito gives when the
        /// record holds no ESTADO: a deposit with no state on file, whose fields all stay locked.
        /// </summary>
        public enum _EstadosDeposito
        {
            [Description("Baja")]
            Baja = 0
        }
        #endregion
    }
}
