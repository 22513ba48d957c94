namespace WelreVo.NetStandard20.Interfaces
{
    /// <summary>
    /// Marks a JSON:API resource carried in a document's data member.
    /// </summary>
    public interface IJsonApiData
    {
    }

    /// <summary>
    /// Marks a JSON:API error object, the item type of SageApiErroredModel.
    /// </summary>
    public interface IJsonApiError
    {
    }

    /// <summary>
    /// Marks a JSON:API attributes block.
    /// </summary>
    public interface IJsonApiObjectAttributes
    {
    }

    /// <summary>
    /// Marks a model that the ERP updates back (it carries an ERP update status).
    /// </summary>
    public interface IErpUpdatableModel
    {
    }

    /// <summary>
    /// Marks an outbound model that is matched on the network by its ErpKey.
    /// </summary>
    public interface IErpKeySyncModel
    {
    }
}
