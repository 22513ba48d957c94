/*
 * Holds the identifying and contact details of a company, exposed to COM through ICompanyInfo with
 * no class interface. Every property is backed by a private field and raises PropertyChanged
 * through ModelBase on each set, including sets that leave the value unchanged. A bound listener
 * is therefore notified of all eight fields alike. All values start as null until assigned.
 */
using System.Runtime.InteropServices;
using Sage.Core.BankFeeds.Interfaces;

namespace Sage.Core.BankFeeds.Models
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICompanyInfo))]

    public class CompanyInfo : ModelBase, ICompanyInfo
    {
        /// <summary>
        /// Each field is read and written only through its matching property, which is what keeps
        /// change notification reliable.
        /// </summary>
        private string _CompanyCode;
        private string _CompanyName;
        private string _CrmID;
        private string _StdIndustryCode;
        private string _UserID;
        private string _VatNumber;
        private string _ZipCode;
        private string _ContactTelNo;

        public string CompanyCode
        {
            get => _CompanyCode;
            set { _CompanyCode = value; OnPropertyChanged(nameof(CompanyCode)); }
        }
        public string CompanyName
        {
            get => _CompanyName;
            set { _CompanyName = value; OnPropertyChanged(nameof(CompanyName)); }
        }

        public string CrmID
        {
            get => _CrmID;
            set { _CrmID = value; OnPropertyChanged(nameof(CrmID)); }
        }
        public string StdIndustryCode
        {
            get => _StdIndustryCode;
            set { _StdIndustryCode = value; OnPropertyChanged(nameof(StdIndustryCode)); }
        }
        public string UserID
        {
            get => _UserID;
            set { _UserID = value; OnPropertyChanged(nameof(UserID)); }
        }
        public string VatNumber
        {
            get => _VatNumber;
            set { _VatNumber = value; OnPropertyChanged(nameof(VatNumber)); }
        }

        public string ZipCode
        {
            get => _ZipCode;
            set { _ZipCode = value; OnPropertyChanged(nameof(ZipCode)); }
        }
        public string ContactTelNo
        {
            get => _ContactTelNo;
            set { _ContactTelNo = value; OnPropertyChanged(nameof(ContactTelNo)); }
        }
        #region Constructor & Builder | Start
        /// <summary>
        /// The empty constructor leaves all eight fields null until a caller assigns them.
        /// </summary>
        public CompanyInfo()
        {

        }
        #endregion Constructor & Builder | End
    }
}
