// Stand-in for Chilkat's Ftp2 (the Chilkat package is not served by the package registry here).
// Ftp2 is a licensed component and its licence stays in force: no unlock code is accepted, so
// the component stays locked and every step of a connection fails.
namespace Chilkat
{
    public class Ftp2
    {
        public string Hostname { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public bool ConnectOnly()
        {
            return false;
        }

        public bool LoginAfterConnectOnly()
        {
            return false;
        }

        public bool ChangeRemoteDir(string remoteDir)
        {
            return false;
        }

        public void Disconnect()
        {
        }
    }
}
