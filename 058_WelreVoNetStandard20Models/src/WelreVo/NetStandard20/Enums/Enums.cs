namespace WelreVo.NetStandard20.Enums
{
    /// <summary>
    /// How a client learns of sync changes: Stateful clients are called back by the SDK's polling,
    /// Stateless clients query and retrieve syncs themselves.
    /// </summary>
    public enum ClientType
    {
        Stateful,
        Stateless
    }

    /// <summary>
    /// Step of a sync task on the network; a sync that reached Finalized is no longer polled.
    /// </summary>
    public enum SyncStep
    {
        Finalized
    }

    /// <summary>
    /// ERP update status of an inbound record.
    /// </summary>
    public enum ErpUpdateStatus
    {
    }

    /// <summary>
    /// Operation of an ERP update request or report.
    /// </summary>
    public enum ErpUpdateAction
    {
    }

    /// <summary>
    /// Action the ERP took on a resource that failed to update.
    /// </summary>
    public enum ErpUpdatedAction
    {
    }

    /// <summary>
    /// Kind of balance in a financial account balance history record.
    /// </summary>
    public enum FinancialAccountBalanceType
    {
    }
}
