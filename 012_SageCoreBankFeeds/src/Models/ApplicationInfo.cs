/*
 * Holds the settings a host application passes in for bank-feed work: product identity, licence
 * data, locale, environment identifiers and a key storage object. It is exposed to COM through
 * IApplicationInfo, with no class interface of its own. The product, licence, provider header and
 * embedded-resource properties raise PropertyChanged through ModelBase on every set, even when the
 * value does not change. The other properties raise nothing. RefreshSigningKey.KeyRefresh reads
 * Language, ProductName, EmbeddedResource and MessageManualKeyRefresh from it.
 */
using System;
using System.Runtime.InteropServices;

using Sage.Core.BankFeeds.Interfaces;


namespace Sage.Core.BankFeeds.Models
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IApplicationInfo))]
    public class ApplicationInfo : ModelBase, IApplicationInfo
    {
        /// <summary>
        /// Backing fields exist only for the properties that notify; they start as null, so an
        /// unset string property reads as null, not empty.
        /// </summary>
        private string _productCode;
        private string _productName;
        private string _productID;
        private string _licenseSerialNumber;
        private string _licenseVAT;
        private string _providerHeader;
        private string _embeddedResource;

        public string ProductCode
        {
            get => _productCode;
            set { _productCode = value; OnPropertyChanged(nameof(ProductCode)); }
        }
        public string ProductName
        {
            get => _productName;
            set { _productName = value; OnPropertyChanged(nameof(ProductName)); }
        }
        public string ProductID
        {
            get => _productID;
            set { _productID = value; OnPropertyChanged(nameof(ProductID)); }
        }
        public string LicenseSerialNumber
        {
            get => _licenseSerialNumber;
            set { _licenseSerialNumber = value; OnPropertyChanged(nameof(LicenseSerialNumber)); }
        }
        public string LicenseVAT
        {
            get => _licenseVAT;
            set { _licenseVAT = value; OnPropertyChanged(nameof(LicenseVAT)); }
        }
        public string ProviderHeader
        {
            get => _providerHeader;
            set { _providerHeader = value; OnPropertyChanged(nameof(ProviderHeader)); }
        }
        /// <summary>
        /// The auto-properties from here down to KeyStorage notify no listener when they are
        /// changed.
        /// </summary>
        public int WindowHandle { get; set; }
        public string AccountNumber { get; set; }
        public string Language { get; set; }
        public string Country { get; set; }
        public string MessageManualKeyRefresh { get; set; }
        public string Environment { get; set; }
        public string InstallationId { get; set; }
        public string ProductPropertyId { get; set; }
        public BankingCloud.Client.Interfaces.IKeyStorage KeyStorage { get; set; }
        public string EmbeddedResource
        {
            get => _embeddedResource;
            set { _embeddedResource = value; OnPropertyChanged(nameof(EmbeddedResource)); }
        }
        #region Constructor & Builder | Start
        /// <summary>
        /// The parameterless constructor leaves every property at its default: null for strings and
        /// objects, zero for WindowHandle.
        /// </summary>
        public ApplicationInfo()
        {

        }
        #endregion Constructor & Builder | End

    }
}
