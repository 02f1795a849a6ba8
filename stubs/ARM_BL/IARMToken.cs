// Stand-in for ARM_BL, the host's business layer, which can't be had here: only the interface
// that it drives the token through and the certificate info that it hands in.
namespace ARM_BL
{
    public interface IARMToken
    {
        void Logout();

        void SelectSignKeyPair(TokenCertInfo keysetInfo);

        void DeleteRequestData(string strKeysetName);

        bool KeysetIsPresent(string strKeysetName);
    }

    public class TokenCertInfo
    {
        public string KeysetName { get; set; }
    }
}
