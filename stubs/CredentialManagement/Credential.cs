// STAND-IN for the CredentialManagement package (the Windows credential store, not served here).
// Each credential is kept in a file named by its target under the user's local application data.
using System;
using System.IO;

namespace CredentialManagement
{
    public class Credential
    {
        public string Target { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        private string FilePath
        {
            get
            {
                var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CredentialStore");
                return Path.Combine(dir, Uri.EscapeDataString(Target));
            }
        }

        public bool Exists()
        {
            return File.Exists(FilePath);
        }

        public bool Load()
        {
            if (!Exists())
                return false;
            var lines = File.ReadAllLines(FilePath);
            Username = lines.Length > 0 ? lines[0] : "";
            Password = lines.Length > 1 ? lines[1] : "";
            return true;
        }

        public bool Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, new[] { Username ?? "", Password ?? "" });
            return true;
        }

        public bool Delete()
        {
            if (!Exists())
                return false;
            File.Delete(FilePath);
            return true;
        }
    }
}
