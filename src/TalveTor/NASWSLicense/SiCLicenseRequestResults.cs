namespace TalveTor.NASWSLicense
{
    /// <summary>
    /// The answer to an ActivateKey request: the service's code and the encrypted package.
    /// </summary>
    public class SiCActivateKeyRequestResult
    {
        public SiCActivateKeyRequestResult(LicenseMessageCodes code, string content)
        {
            Success = code;
            Content = content;
        }

        public LicenseMessageCodes Success { get; private set; }
        public string Content { get; private set; }
    }

    /// <summary>
    /// The answer to a DownloadActivateContext request: the service's code and the encrypted
    /// context, which installs like a package.
    /// </summary>
    public class SiCDownloadContextRequestResult : SiCActivateKeyRequestResult
    {
        public SiCDownloadContextRequestResult(LicenseMessageCodes code, string content)
            : base(code, content)
        {
        }
    }
}
