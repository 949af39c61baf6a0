using CredentialManagement;

namespace NorroTor.Properties
{
    /// <summary>
    /// The login and the pen passwords are kept in the credential store, not in the settings file.
    /// </summary>
    internal sealed partial class Settings
    {
        private static Credential LoadCredential(string target)
        {
            var credential = new Credential { Target = target };
            credential.Load();
            return credential;
        }

        public string GetUsername()
        {
            return LoadCredential("NorroTor").Username;
        }

        public string GetUserPassword()
        {
            return LoadCredential("NorroTor").Password;
        }

        public string GetProxyUsername()
        {
            return LoadCredential("NorroTorProxy").Username;
        }

        public string GetProxyUserPassword()
        {
            return LoadCredential("NorroTorProxy").Password;
        }

        /// <summary>
        /// The stored password of a pen, or null when none is stored.
        /// </summary>
        public string GetPenPassword(string penId)
        {
            var credential = LoadCredential("NorroTorPen:" + penId);
            return string.IsNullOrEmpty(credential.Password) ? null : credential.Password;
        }

        /// <summary>
        /// Stores the password of a pen; a blank one removes it.
        /// </summary>
        public void SetPenPassword(string penId, string password)
        {
            var credential = new Credential { Target = "NorroTorPen:" + penId, Username = penId, Password = password };
            if (string.IsNullOrEmpty(password))
                credential.Delete();
            else
                credential.Save();
        }
    }
}
