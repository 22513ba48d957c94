using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Annual-accounts submission form. Members are written in ascending Order, and members that
    /// share an Order are written in name order.
    /// </summary>
    [DataContract]
    public class AnnualAccountsSubmissionFormEntry
    {
        /// <summary>
        /// Libro Registro de empresa mercantil LC(2-4)
        /// </summary>
        [DataMember(Order=10, EmitDefaultValue = false)]
        public int? RegistryBook { get; set; }

        /// <summary>
        /// Hoja del Registro LC(5-6)
        /// </summary>
        [DataMember(Order=20, EmitDefaultValue = false)]
        public int? RegistrySheet { get; set; }

        /// <summary>
        /// Número de Hoja del Registro LC(7-8)
        /// </summary>
        [DataMember(Order=30, EmitDefaultValue = false)]
        public int? RegistrySheetNumber { get; set; }

        /// <summary>
        /// Fecha de cierre del ejercicio (Campo obligatorio o numérico) FECHA AAAA(9-16)    
        /// </summary>
        [DataMember(Order=40, EmitDefaultValue = false)]
        public DateTime? ClosingDate { get; set; }

        /// <summary>
        /// Balance de situación ENTERO(17)
        /// </summary>
        [DataMember(Order=50, EmitDefaultValue = false)]
        public string BalanceSheetType { get; set; }

        /// <summary>
        /// Cuenta de pérdidas y ganancias ENTERO(18)
        /// </summary>
        [DataMember(Order=60, EmitDefaultValue = false)]
        public string ProfitAndLossType { get; set; }

        /// <summary>
        /// Memoria ENTERO(19)
        /// </summary>
        [DataMember(Order=70, EmitDefaultValue = false)]
        public string MemoryReportType { get; set; }

        /// <summary>
        /// Estado de cambios en el patrimonio neto ENTERO(20)
        /// </summary>
        [DataMember(Order=80, EmitDefaultValue = false)]
        public bool? StatementOfChangesInEquityType { get; set; }

        /// <summary>
        /// Estado de flujos efectivo ENTERO(21)
        /// </summary>
        [DataMember(Order=90, EmitDefaultValue = false)]
        public bool? CashFlowStatementType { get; set; }

        /// <summary>
        /// Ficha de Identificación fiscal de la Empresa ENTERO(22)
        /// </summary>
        [DataMember(Order=100, EmitDefaultValue = false)]
        public bool? CompanyIdentificationSheet { get; set; }

        /// <summary>
        /// Declaración Medioambiental ENTERO(23)
        /// </summary>
        [DataMember(Order=110, EmitDefaultValue = false)]
        public bool? EnvironmentalStatement { get; set; }

        /// <summary>
        /// Informe de Gestión ENTERO(24)
        /// </summary>
        [DataMember(Order=120, EmitDefaultValue = false)]
        public bool? ManagementReport { get; set; }

        /// <summary>
        /// Informe de auditoría ENTERO(25)
        /// </summary>
        [DataMember(Order=130, EmitDefaultValue = false)]
        public string AuditReport { get; set; }

        /// <summary>
        /// Declaración de información no financiera ENTERO(26)
        /// </summary>
        [DataMember(Order=140, EmitDefaultValue = false)]
        public bool? NonFinancialInformationStatement { get; set; }

        /// <summary>
        /// Documento de análisis de servicios a terceros ENTERO(27)
        /// </summary>
        [DataMember(Order=150, EmitDefaultValue = false)]
        public string ThirdPartiesServicesDocument { get; set; }

        /// <summary>
        /// Declaración de titularidad real ENTERO(28)
        /// </summary>
        [DataMember(Order=160, EmitDefaultValue = false)]
        public bool? RealOwnerIdentificationDeclaration { get; set; }

        /// <summary>
        /// Formulario de acciones propias ENTERO(29)
        /// </summary>
        [DataMember(Order=170, EmitDefaultValue = false)]
        public bool? OwnSharesForm { get; set; }

        /// <summary>
        /// Certificado SICAV ENTERO(30)
        /// </summary>
        [DataMember(Order=180, EmitDefaultValue = false)]
        public bool? SICAVCertificate { get; set; }

        /// <summary>
        /// Anuncio de convocatoria de la Junta General de Accionistas ENTERO(31)
        /// </summary>
        [DataMember(Order=190, EmitDefaultValue = false)]
        public bool? GeneralShareholdersMeetingAnnouncement { get; set; }

        /// <summary>
        /// Certificado aprobación de las cuentas ENTERO(32)
        /// </summary>
        [DataMember(Order=200, EmitDefaultValue = false)]
        public bool? AgreementCertification { get; set; }

        /// <summary>
        /// Otro documento ENTERO(33)
        /// </summary>
        [DataMember(Order=210, EmitDefaultValue = false)]
        public bool? OtherDocuments { get; set; }

        /// <summary>
        /// Número de documentos presentados ENTERO(34)
        /// </summary>
        [DataMember(Order=220, EmitDefaultValue = false)]
        public int? AttachedDocuments { get; set; }

        /// <summary>
        /// Código ROAC del auditor LC(35-42)
        /// </summary>
        [DataMember(Order=230, EmitDefaultValue = false)]
        public string SigningAuditorROACCode { get; set; }
        /// <summary>
        /// Second auditor code, written after SigningAuditorROACCode. When it is null, nothing is
        /// emitted for it.
        /// </summary>
        [DataMember(Order=240, EmitDefaultValue = false)]
        public string SigningAuditorROACCode2 { get; set; }

        /// <summary>
        /// Fecha de suscripción informe de auditoría FECHA AAAA(43-50)    
        /// </summary>
        [DataMember(Order=250, EmitDefaultValue = false)]
        public DateTime? AuditorReportData { get; set; }

        /// <summary>
        /// Every member starts as null, so the form emits only what the caller sets.
        /// Deserialization bypasses this constructor.
        /// </summary>
        public AnnualAccountsSubmissionFormEntry()
        {
            this.RegistryBook = null;
            this.RegistrySheet = null;
            this.RegistrySheetNumber = null;
            this.ClosingDate = null;
            this.BalanceSheetType = null;
            this.ProfitAndLossType = null;
            this.MemoryReportType = null;
            this.StatementOfChangesInEquityType = null;
            this.CashFlowStatementType = null;
            this.CompanyIdentificationSheet = null;
            this.EnvironmentalStatement = null;
            this.ManagementReport = null;
            this.AuditReport = null;
            this.NonFinancialInformationStatement = null;
            this.ThirdPartiesServicesDocument = null;
            this.RealOwnerIdentificationDeclaration = null;
            this.OwnSharesForm = null;
            this.SICAVCertificate = null;
            this.GeneralShareholdersMeetingAnnouncement = null;
            this.AgreementCertification = null;
            this.OtherDocuments = null;
            this.AttachedDocuments = null;
            this.SigningAuditorROACCode = null;
            this.SigningAuditorROACCode2 = null;
            this.AuditorReportData = null;
        }
    }
}
