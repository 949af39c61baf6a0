using System;

namespace NorroTor.NorroTorCommunicator
{
    /// <summary>
    /// Interface for communication with the Evmetix Live™ Forms service
    /// </summary>
    public interface INorroTorCommunicator
    {
        /// <summary>
        /// Read-only url address of the Evmetix Live™ Forms service
        /// </summary>
        String Address { get;}

        /// <summary>
        /// Read-only username for the service
        /// </summary>
        String Username { get; }

        /// <summary>
        /// Read-only password for the service
        /// </summary>
        String Password { get; }

        /// <summary>
        /// Occurs when a connectiontest is completed
        /// </summary>
        event EventHandler<ConnectionEvent> ConnectionStatusEvent;

        /// <summary>
        /// Submits a document
        /// </summary>
        /// <param name="pd">the pendocument representing the filled NorroTor 
        /// and or included stroke information</param>
        void SendDocument(PenDocument pd);

        /// <summary>
        /// Tests the connection with the parameters given
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="norroTorAddress">url </param>
        /// <param name="proxyUsername">proxy username (blank if none)</param>
        /// <param name="proxyPassword">proxy password (blank if none)</param>
        /// <param name="proxyAddress">proxy server (blank if none)</param>
        /// <param name="proxyPort">proxy port (blank if none)</param>
        /// <returns>True if the test was sucessful</returns>
        bool TestConnection(String username, String password, String norroTorAddress,
            String proxyUsername, String proxyPassword, String proxyAddress, decimal proxyPort);

        /// <summary>
        /// Tests the connection with the current parameters
        /// </summary>
        /// <returns>True if the test was successful</returns>
        bool TestConnection();

        /// <summary>
        /// Checks if there is a valid network interface available
        /// </summary>
        bool ConnectionAvailable { get; }

        /// <summary>
        /// Set the connectiond settings
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="norroTorAddress">url</param>
        /// <param name="proxyUsername">proxy username (blank if none)</param>
        /// <param name="proxyPassword">proxy password (blank if none)</param>
        /// <param name="proxyAddress">proxy servers address (blank if none)</param>
        /// <param name="proxyPort">proxy port (blank if none)</param>
        void setCredentials(string username, string password, string norroTorAddress,
            string proxyUsername, string proxyPassword, string proxyAddress, decimal proxyPort);


        

        /// <summary>
        /// Loads the stored credentials, 
        /// to be used when credentials are modified outside of the NorroTorCommunicator
        /// </summary>
        void loadCredentials();
    }
}
