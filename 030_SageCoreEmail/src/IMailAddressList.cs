/*
 * Declares a minimal address list contract: clear, add one address, count entries.
 */
namespace Sage.Core.Email
{
    using System;

    public interface IMailAddressList
    {
        void Clear();

        void Add(String address);

        int Count { get; }
    }
}
