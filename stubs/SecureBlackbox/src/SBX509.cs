// Stand-in for the SecureBlackbox library (commercial, not on NuGet): its X.509 certificate and
// certificate validator classes, over System.Security.Cryptography.X509Certificates.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace SBX509
{
    public enum TSBCertificateValidity
    {
        cvOk,
        cvSelfSigned,
        cvInvalid,
        cvChainUnvalidated
    }

    public class TElX509CertificateSubjectName
    {
        private readonly X509Certificate2 _certificate;

        internal TElX509CertificateSubjectName(X509Certificate2 certificate)
        {
            _certificate = certificate;
        }

        public string CommonName
        {
            get { return _certificate == null ? string.Empty : _certificate.GetNameInfo(X509NameType.SimpleName, false); }
        }
    }

    public class TElX509Certificate : IDisposable
    {
        internal X509Certificate2 Certificate { get; private set; }

        public void FromX509Certificate2(X509Certificate2 certificate)
        {
            if (certificate == null)
                throw new ArgumentNullException("certificate");
            Certificate = certificate;
        }

        /// <summary>
        /// With privateKey false the copy holds the public certificate only.
        /// </summary>
        public X509Certificate2 ToX509Certificate2(bool privateKey)
        {
            if (Certificate == null)
                return null;
            return privateKey ? Certificate : new X509Certificate2(Certificate.RawData);
        }

        public bool PrivateKeyExists
        {
            get { return Certificate != null && Certificate.HasPrivateKey; }
        }

        public TElX509CertificateSubjectName SubjectName
        {
            get { return new TElX509CertificateSubjectName(Certificate); }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The certificates a signature carries.
    /// </summary>
    public class TElX509CertificateStorage
    {
        internal readonly List<TElX509Certificate> Certificates = new List<TElX509Certificate>();
    }
}

namespace SBCertValidator
{
    using SBX509;

    public enum TSBX509RevocationCheckPreference
    {
        rcpCheckBoth
    }

    /// <summary>
    /// Validates a certificate with an X509Chain at a given moment. The validity and the reason
    /// bits it gives back: 2 revoked, 4 not yet valid, 8 expired, 16 bad signature, 32 issuer not
    /// found, 128 revocation list unavailable, 1 anything else.
    /// </summary>
    public class TElX509CertificateValidator : IDisposable
    {
        internal static bool OnlineCRL;
        internal static bool OnlineOCSP;
        internal static bool OnlineCertificates;

        private readonly X509Certificate2Collection _trusted = new X509Certificate2Collection();

        public bool CheckCRL { get; set; }
        public bool CheckOCSP { get; set; }
        public bool CheckValidityPeriodForTrusted { get; set; }
        public bool ForceCompleteChainValidationForTrusted { get; set; }
        public bool ForceRevocationCheckForRoot { get; set; }
        public bool IgnoreBadOCSPChains { get; set; }
        public bool IgnoreCABasicConstraints { get; set; }
        public bool IgnoreCAKeyUsage { get; set; }
        public bool IgnoreCANameConstraints { get; set; }
        public bool IgnoreRevocationKeyUsage { get; set; }
        public bool IgnoreSSLKeyUsage { get; set; }
        public bool IgnoreSystemTrust { get; set; }
        public bool ImplicitlyTrustSelfSignedCertificates { get; set; }
        public bool LookupCRLByNameIfDPNotPresent { get; set; }
        public bool MandatoryCRLCheck { get; set; }
        public bool MandatoryOCSPCheck { get; set; }
        public bool MandatoryRevocationCheck { get; set; }
        public bool OfflineMode { get; set; }
        public bool PromoteLongOCSPResponses { get; set; }
        public TSBX509RevocationCheckPreference RevocationCheckPreference { get; set; }
        public int RevocationMomentGracePeriod { get; set; }
        public bool SkipSubjectNameIfAltNameExists { get; set; }
        public object Tag { get; set; }
        public bool UseSystemStorages { get; set; }
        public bool ValidateInvalidCertificates { get; set; }

        /// <summary>
        /// Takes the Windows trusted roots into the validator's own trust list.
        /// </summary>
        public void InitializeWinStorages()
        {
            _trusted.Clear();
            foreach (StoreLocation location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                var store = new X509Store(StoreName.Root, location);
                try
                {
                    store.Open(OpenFlags.ReadOnly);
                    _trusted.AddRange(store.Certificates);
                }
                finally
                {
                    store.Close();
                }
            }
        }

        public void Validate(TElX509Certificate certificate, TElX509CertificateStorage storage, bool completeChain, bool checkRevocationOfTrusted,
            DateTime validityMoment, ref TSBCertificateValidity validity, ref int reason)
        {
            X509Certificate2 cert = certificate.ToX509Certificate2(false);
            reason = 0;
            validity = TSBCertificateValidity.cvInvalid;

            var chain = new X509Chain(UseSystemStorages && !IgnoreSystemTrust);
            bool revocation = CheckCRL || CheckOCSP;
            chain.ChainPolicy.RevocationMode = !revocation ? X509RevocationMode.NoCheck
                : (!OfflineMode && (OnlineCRL || OnlineOCSP)) ? X509RevocationMode.Online : X509RevocationMode.Offline;
            chain.ChainPolicy.RevocationFlag = ForceRevocationCheckForRoot ? X509RevocationFlag.EntireChain : X509RevocationFlag.ExcludeRoot;
            chain.ChainPolicy.VerificationTime = validityMoment.Kind == DateTimeKind.Utc ? validityMoment.ToLocalTime() : validityMoment;
            if (storage != null)
                foreach (TElX509Certificate other in storage.Certificates)
                    chain.ChainPolicy.ExtraStore.Add(other.ToX509Certificate2(false));
            chain.ChainPolicy.ExtraStore.AddRange(_trusted);

            bool built = chain.Build(cert);
            bool selfSigned = cert.Subject == cert.Issuer;

            foreach (X509ChainStatus status in chain.ChainStatus)
            {
                switch (status.Status)
                {
                    case X509ChainStatusFlags.NoError:
                        break;
                    case X509ChainStatusFlags.Revoked:
                        reason |= 2;
                        break;
                    case X509ChainStatusFlags.NotTimeValid:
                        reason |= validityMoment < cert.NotBefore ? 4 : 8;
                        break;
                    case X509ChainStatusFlags.NotSignatureValid:
                        reason |= 16;
                        break;
                    case X509ChainStatusFlags.PartialChain:
                        reason |= 32;
                        break;
                    case X509ChainStatusFlags.RevocationStatusUnknown:
                    case X509ChainStatusFlags.OfflineRevocation:
                        reason |= 128;
                        break;
                    case X509ChainStatusFlags.UntrustedRoot:
                        break;
                    default:
                        reason |= 1;
                        break;
                }
            }

            bool untrusted = Array.Exists(chain.ChainStatus, s => s.Status == X509ChainStatusFlags.UntrustedRoot || s.Status == X509ChainStatusFlags.PartialChain);
            if (built && reason == 0)
                validity = TSBCertificateValidity.cvOk;
            else if (selfSigned && untrusted && (reason & ~32) == 0)
                validity = ImplicitlyTrustSelfSignedCertificates ? TSBCertificateValidity.cvOk : TSBCertificateValidity.cvSelfSigned;
            else if (untrusted && (reason & ~32) == 0)
                validity = TSBCertificateValidity.cvChainUnvalidated;
        }

        public void Dispose()
        {
        }
    }
}
