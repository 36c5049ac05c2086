using System;

namespace NetDeploy
{
    /// <summary>
    /// The credentials used to reach a server: user name, password and domain.
    /// </summary>
    public class ServerCredentials
    {
        private string _userName = String.Empty;
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _password = String.Empty;
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private string _domain = String.Empty;
        /// <summary>
        /// Gets or sets the domain of the user.
        /// </summary>
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }
    }
}
