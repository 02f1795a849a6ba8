/*
 * Command-line host: selects each keyset name argument on one CCAPIToken as the sign key pair,
 * prints whether it is present and deletes its request data, then logs out and disposes the token.
 */
using System;
using ARM_BL;
using CAPIToken;

namespace TokenHost
{
    // Does the host's part: creates the token and drives it through IARMToken.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: TokenHost.exe KEYSET [KEYSET ...]");
                // With no keyset names, exits with code 1 before any token is created.
                return 1;
            }
            CCAPIToken token = new CCAPIToken();
            IARMToken host = token;
            foreach (string keysetName in args)
            {
                host.SelectSignKeyPair(new TokenCertInfo { KeysetName = keysetName });
                Console.WriteLine("{0}: present = {1}", keysetName, host.KeysetIsPresent(keysetName));
                host.DeleteRequestData(keysetName);
            }
            host.Logout();
            token.Dispose();
            Console.WriteLine("token released");
            return 0;
        }
    }
}
