namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Company record of an outbound sync.
    /// </summary>
    public class CompanySyncModel : IOutboundSyncModel
    {
    }

    /// <summary>
    /// Contact record of an outbound sync.
    /// </summary>
    public class ContactSyncModel : IOutboundSyncModel
    {
    }

    /// <summary>
    /// Financial (GL) account record of an outbound sync.
    /// </summary>
    public class FinancialAccountSyncModel : IOutboundSyncModel
    {
    }

    /// <summary>
    /// Journal entry record of an outbound sync.
    /// </summary>
    public class JournalEntrySyncModel : IOutboundSyncModel
    {
    }

    /// <summary>
    /// Journal entry line record of an outbound sync.
    /// </summary>
    public class JournalEntryLineSyncModel : IOutboundSyncModel
    {
    }

    /// <summary>
    /// Primary contact of an inbound company, kept as JSON text there.
    /// </summary>
    public class ContactInboundSyncModel
    {
    }

    /// <summary>
    /// Address of an inbound company.
    /// </summary>
    public class CompanyAddress
    {
    }

    /// <summary>
    /// Attributes of an included address resource.
    /// </summary>
    public class AddressAttribute
    {
    }

    /// <summary>
    /// Links of an API error.
    /// </summary>
    public class ErrorLinks
    {
    }

    /// <summary>
    /// Meta block of an API error.
    /// </summary>
    public class Meta
    {
    }
}
