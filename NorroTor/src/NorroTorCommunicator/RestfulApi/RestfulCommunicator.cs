/*
 * Sends pen stroke documents to a REST server through RestSharp and reports each outcome in two
 * ways: on the document's status, message and retry time, and through ConnectionStatusEvent.
 * Connection settings come from the stored settings via loadCredentials and go into
 * setCredentials, which builds the one shared client (base URL, basic auth, optional proxy) that
 * every request uses. SendDocument either posts a document directly or first posts it to the pages
 * endpoint, where addPenDocuments turns the server's booklets into new stored documents. Failed
 * requests consult the retry header to choose between a timed Retry and Failed, and TestConnection
 * reapplies settings before pinging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using NorroTor.PenDataProvider;
using Evmetix.Live.PenAccess.Common;
using Evmetix.Live.PenAccess.Client;
using RestSharp;
using RestSharp.Authenticators;
using Common.Logging;

namespace NorroTor.NorroTorCommunicator.RestfulApi
{
    class RestfulCommunicator : INorroTorCommunicator
    {
        /// <summary>
        /// Seconds to wait before a retry when the response carries no retry header or its value is
        /// not a number.
        /// </summary>
        public const int DEFAULT_RETRY_TIME = 60;
        /// <summary>
        /// Header names are compared case-insensitively in parseRetryTime.
        /// </summary>
        private static string RETRY_HEADER = "X-XMS-AutoRetry";
        private static string PAGES_TO_INCLUDE_HEADER = "X-XMS-pagesToInclude";

        /// <summary>
        /// Created once, in the first setCredentials call, and then only reconfigured, so all
        /// requests share its user agent, timeout, authenticator and proxy.
        /// </summary>
        RestClient client;
        ILog logger;
        
        /// <summary>
        /// Raised synchronously on the thread that made the request, and only when at least one
        /// handler is attached.
        /// </summary>
        public event EventHandler<ConnectionEvent> ConnectionStatusEvent;

        private string norroTorAddress = string.Empty;
        private string username = string.Empty;
        private string password = string.Empty;
        private string proxyAddress = string.Empty;
        private string proxyUsername = string.Empty;
        private string proxyPassword = string.Empty;
        /// <summary>
        /// Holds this default only until the constructor's loadCredentials replaces it with the
        /// stored port.
        /// </summary>
        private decimal proxyPort = 3128;

        /// <summary>
        /// Initiates a new RestfulCommunicator object
        /// </summary>
        public RestfulCommunicator()
        {
            logger = NorroTorLogger.Logger;
            // Runs setCredentials, so the client exists and is configured before any request
            // method can be called.
            loadCredentials();
            // Replaces the process-wide callback, so every HTTPS connection in the process accepts
            // a certificate only when it has no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };
        }
        
        /// <summary>
        /// Provides information about current object state
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

        /// <summary>
        /// Url address of the Evmetix Live™ Forms host
        /// </summary>
        public string Address {
            // Setting Address, Username or Password alone does not reconfigure the client; the new
            // values reach requests only after setCredentials or TestConnection runs.
            get { return norroTorAddress; }
            set { norroTorAddress = value; }
        }

        /// <summary>
        /// Username
        /// </summary>
        public string Username {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Sets the credentials of the server
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="norroTorAddress">url</param>
        /// <param name="proxyUsername">proxy username (blank if none)</param>
        /// <param name="proxyPassword">proxy password (blank if none)</param>
        /// <param name="proxyAddress">proxy address (blank if none)</param>
        /// <param name="proxyPort">proxy port (blank if none)</param>
        public void setCredentials(string username, string password, string norroTorAddress,
            string proxyUsername, string proxyPassword, string proxyAddress, decimal proxyPort)
        {
            // Fields are stored before the client is built, so TestConnection() and later calls
            // see the same values the client uses.
            this.username = username;
            this.password = password;
            this.norroTorAddress = norroTorAddress;
            this.proxyUsername = proxyUsername;
            this.proxyPassword = proxyPassword;
            this.proxyAddress = proxyAddress;
            this.proxyPort = proxyPort;

            if (this.client == null)
            {
                client = new RestClient();

                client.UserAgent = "NorroTor/" + Application.ProductVersion + " (" + Environment.OSVersion + ")";
                client.Timeout = 60*1000*60; // 1 hour to make sure the phone is asked again if we work on very old strokes data
            }

            try
            {
                // The address must be a bare host, optionally with a port, because the scheme and
                // API path are added here.
                client.BaseUrl = new Uri("https://" + this.norroTorAddress + "/liveforms/appserver/api/v1/");
            }
            catch (UriFormatException e)
            {
                logger.Debug("RestfulCommunicator::" + this.norroTorAddress + " is not a valid hostname. " + e.Message);
                // Falls back to a placeholder host so that BaseUrl can still be assigned and the
                // stored address shows the failure.
                this.norroTorAddress = "invalid_address_provided";
                client.BaseUrl= new Uri("https://" + this.norroTorAddress + "/liveforms/appserver/api/v1/");
            }

            // Basic auth is rebuilt on every call, so new credentials take effect on the next
            // request.
            client.Authenticator = new HttpBasicAuthenticator(this.username, this.password);

            // A blank proxy address ends configuration here, and proxy credentials are then
            // ignored.
            if (string.IsNullOrWhiteSpace(proxyAddress))
                return;
            
            Uri proxyUri = new Uri(string.Format("{0}:{1}", proxyAddress, proxyPort));
            client.Proxy = new WebProxy(proxyUri);

            // Proxy credentials are applied only when both the username and the password are
            // non-blank.
            if (string.IsNullOrWhiteSpace(proxyUsername) || string.IsNullOrWhiteSpace(proxyPassword))
                return;
            NetworkCredential proxyNetworkCredential = new NetworkCredential(proxyUsername, proxyPassword);
            client.Proxy.Credentials = proxyNetworkCredential;
            client.Proxy = new WebProxy(proxyUri, true, null, proxyNetworkCredential);
        }

        /// <summary>
        /// Loads the credentials stored in the NorroTor Properties Settings
        /// </summary>
        public void loadCredentials()
        {
            Properties.Settings settings = Properties.Settings.Default;

            // The stored secrets are fetched through getter methods, while the address and proxy
            // host and port are read directly from settings.
            setCredentials(settings.GetUsername(), settings.GetUserPassword(), settings.NorroTorAddress,
                settings.GetProxyUsername(), settings.GetProxyUserPassword(), settings.proxyHost, settings.proxyPort);
        }
        
        /// <summary>
        /// Dispatches a connection event
        /// </summary>
        /// <param name="type">Type of connection event</param>
        /// <param name="reason">Reason</param>
        private void DispatchConnectionEvent(ConnectionEvent.ConnectionEventType type, string reason)
        {
            // With no subscribers the event object is not even built.
            if (ConnectionStatusEvent != null)
            {
                ConnectionEvent connectionEvent = new ConnectionEvent(type);
                connectionEvent.Reason = reason;
                ConnectionStatusEvent(this, connectionEvent);
            }
        }


        /// <summary>
        /// Requests the status of a specific pen
        /// </summary>
        /// <param name="penId">id of the pen</param>
        /// <returns>active or missing</returns>
        public string GetPenStatus(string penId)
        {
            RestRequest request = new RestRequest("pens/" + penId, Method.GET);
            // The response body is deserialized into PenStatusResponse, and its status field is
            // what the method returns.
            IRestResponse<PenStatusResponse> response = client.Execute<PenStatusResponse>(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionSuccessful, "Successfully retrieved pen status: " + penId);
                logger.Info("RestfulCommunicator::Successfully retrieved pen status: " + penId);

                return response.Data.status;
            }
            else
            {
                DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionError, "Retreiving pen status failed: " + penId);
                logger.Info("RestfulCommunicator::Retreiving pen status failed: " + penId);
                // Callers get null for any non-OK status, including a transport failure.
                return null;
            }
        }

        /// <summary>
        /// Submits a pen document to the server
        /// </summary>
        /// <param name="pd"></param>
        public void SendDocument(PenDocument pd) 
        {
            // Documents that need splitting go to the pages endpoint instead; the documents split
            // out of them are stored separately by addPenDocuments.
            if (pd.NeedsSplitting)
            {
                pd.Status = PenDocument.DocumentStatus.NorroTorLookingUp;
                SendSplitRequest(pd);
            }
            else
            {
                RestRequest request = new RestRequest("documents/", Method.POST);

                
                // The raw stroke bytes form the request body, sent with the MIME type of that pen
                // data format.
                request.AddParameter(pd.PenData.getMime(), pd.PenData.Data, ParameterType.RequestBody);

                // Lists the page IDs to include, joined by a pipe; pages 3 and 7 give "3|7".
                request.AddHeader(PAGES_TO_INCLUDE_HEADER, string.Join("|", pd.PenData.PageIDs.Select(o => o.ToString())));

                IRestResponse<SubmitDocumentResponses> response = client.Execute<SubmitDocumentResponses>(request);

                // Just to dispatch the retry time signal if earlier infinite retries
                if (response.StatusCode != 0)
                {
                    DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionSuccessful, "Connection reestablished");
                }

                if (response.StatusCode == 0)
                {
                    // A transport failure marks the document for retry without setting a retry
                    // time and without reading any retry header.
                    pd.Status = PenDocument.DocumentStatus.Retry;
                    pd.Message = response.ErrorMessage;
                    DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionError, response.ErrorMessage);
                    logger.Error("RestfulCommunicator::Submit failed, pen document: " + pd + ", status code: " + response.StatusCode + ", message: " + response.ErrorMessage);
                    return;
                }
                else if (response.StatusCode.Equals(HttpStatusCode.OK))
                {   
                    if (response.Data != null)
                    {
                        // Only the first entry of the server's response list is applied to the
                        // document.
                        SubmitDocumentResponse submitResponse = response.Data.responses.First();
                        pd.Name = submitResponse.name;
                        pd.DocId = submitResponse.document_id;
                        pd.Message = submitResponse.message;
                    }
                    else
                    {
                        // It is a raw, so set it to an empty name
                        pd.Name = "";
                    }

                    pd.Status = PenDocument.DocumentStatus.OK;
                    // The submit counter goes up only on success, before the document is merged
                    // into storage.
                    pd.Submits++;
                    PenDocumentStorage.Instance.MergePenDocuments(pd);

                    DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionSuccessful, "Submit successful, pen document: " + pd);
                    logger.Debug("RestfulCommunicator::Submit successful, pen document: " + pd);
                    return;
                }
                else if (response.StatusCode == HttpStatusCode.BadRequest)
                {   
                    if (response.Data != null)
                    {
                        SubmitDocumentResponse submitResponse = response.Data.responses.First();
                        pd.Name = submitResponse.name;
                        pd.DocId = submitResponse.document_id;
                        pd.Message = submitResponse.message;
                        logger.Debug("RestfulCommunicator::Bad request, message: " + submitResponse.message + " for pen document: " + pd);
                    }
                    else
                    {
                        pd.Name = "Unknown";
                        pd.Message = response.Content;
                        logger.Debug("RestfulCommunicator::Bad request, message: " + response.Content + " for pen document: " + pd);
                    }

                    // The retry header decides whether a rejected document becomes Retry with a
                    // time or Failed.
                    handleHeaderRetryTime(pd, response.Headers);
                    
                    // Only a parsed error body causes the document to be merged into storage;
                    // otherwise just the event is raised.
                    if (response.Data != null)
                    {
                        PenDocumentStorage.Instance.MergePenDocuments(pd);
                        DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionSuccessful, response.Content + ", pen document: " + pd);
                        logger.Debug("RestfulCommunicator::Submit successful, pen document: " + pd);
                        return;
                    } else
                    {
                        DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionSuccessful, "Could communicate with server");
                    }
                }
                else
                {
                    // Text bodies are shown as the message, except on 401, where the HTTP status
                    // description is used instead.
                    if (response.ContentType.Contains("text") && response.StatusCode != HttpStatusCode.Unauthorized) {
                        pd.Message = response.Content;
                        logger.Error("RestfulCommunicator::Submit failed, message: " + response.Content + ", pen document: " + pd);
                    }
                    else
                    {
                        pd.Message = response.StatusDescription;
                        logger.Error("RestfulCommunicator::Submit failed, message: " + response.StatusDescription + ", pen document: " + pd);
                    }
                    // Every other status code also goes through the retry header, so without the
                    // header the document is retried after the default delay.
                    handleHeaderRetryTime(pd, response.Headers);
                }
            }
        }


        /// <summary>
        /// Sends a split request to the server
        /// </summary>
        /// <param name="pd"></param>
        private void SendSplitRequest(PenDocument pd)
        {
            RestRequest request = new RestRequest("pages/", Method.POST);

            try {
                // Reads the stroke data once up front so that a read failure marks the document
                // Failed with a user message instead of throwing while the request is built.
                byte[] data = pd.PenData.Data;
            } catch (Exception e) {
                logger.Error("RestfulCommunicator::SendSplitRequest, caught exception while trying to get strokes data for document " + pd, e);
                pd.Status = PenDocument.DocumentStatus.Failed;
                pd.Message = "Could not read strokes data - contact administrator";
                return;
            }
            request.AddParameter(pd.PenData.getMime(), pd.PenData.Data, ParameterType.RequestBody);

            IRestResponse<SplitResponse> response = client.Execute<SplitResponse>(request);

            // Just to dispatch the retry time signal if earlier infinite retries
            if (response.StatusCode != 0)
            {
                // Same reachability signal as in SendDocument: any real HTTP status counts as a
                // restored connection.
                DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionSuccessful, "Connection reastablished");
            }

            if (response.StatusCode == 0)
            {
                // As with a direct submit, no retry time is set when there was no HTTP response at
                // all.
                pd.Status = PenDocument.DocumentStatus.Retry;
                pd.Message = response.ErrorMessage;
                logger.Debug("RestfulCommunicator::Split request failed, pen document: " + pd + ", status code: " + response.StatusCode + ", message: " + response.ErrorMessage);
                DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionError, response.ErrorMessage);
                return;
            }
            else if (response.StatusCode == HttpStatusCode.OK)
            {
                // A successful split creates the per-booklet documents and sets or removes the
                // original; no connection event is raised on this path.
                addPenDocuments(pd, response.Data);

                logger.Debug("RestfulCommunicator::Split request successful, pen document: " + pd);
                return;
            }
            else if (response.StatusCode == HttpStatusCode.PreconditionFailed)
            {
                // The 412 body is read as a flat JSON object of string values so its status field
                // can be checked.
                var deserializer = new RestSharp.Serialization.Json.JsonDeserializer();
                var statusMessageObj = deserializer.Deserialize<Dictionary<string, string>>(response);

                if (statusMessageObj["status"] == "stf_missing_strokes")
                {
                    // no valid data, just ignore
                    logger.Debug("RestfulCommunicator::Split request precodition failed, stf missing strokes, removing pen document: " + pd);
                    // The server found no usable strokes, so the document is dropped from storage
                    // instead of being retried.
                    PenDocumentStorage.Instance.Remove(pd);
                    return;
                }

                // Other precondition failures fall back to the retry header, like any other error
                // status.
                pd.Message = response.StatusDescription;
                handleHeaderRetryTime(pd, response.Headers);
                logger.Debug("RestfulCommunicator::Split request precondition failed, pen document: " + pd + ", description: " + response.StatusDescription);
            }
            else
            {
                pd.Message = response.StatusDescription;
                handleHeaderRetryTime(pd, response.Headers);
                logger.Debug("RestfulCommunicator::Split request failed, pen document: " + pd + ", description: " + response.StatusDescription);
            }
        }

        /// <summary>
        /// Take part of the results from the split request and adds documents to the pen storage
        /// </summary>
        /// <param name="pd">The original pendocument</param>
        /// <param name="response">The spliting resquest answer</param>
        private void addPenDocuments(PenDocument pd, SplitResponse response)
        {
            PenDocumentStorage storage = PenDocumentStorage.Instance;
            // The stored instance is looked up by identifier, so the status and name changes below
            // go to the copy held in storage.
            PenDocument originalPenDocument = storage.GetPenDocument(pd.Identifier);

            // Each booklet becomes one new document that carries the original's full stroke data,
            // limited to that booklet's page addresses.
            foreach (Booklet booklet in response.booklets)
            {
                logger.Info("RestfulCommunicator::addPenDocuments, processing booklet information: " + booklet);
                PageAddress[] pageAddresses = booklet.CreatePageAddressArray();
                
                EvmetixPenData newPenData;
                // The new pen data keeps the original's concrete format class; an unrecognized
                // class throws, ending the loop, and documents added for earlier booklets stay in
                // storage.
                if (originalPenDocument.PenData is STF2)
                {
                    newPenData = new STF2(originalPenDocument.PenData.Data, pageAddresses, originalPenDocument.PenData.PenID);
                }
                else if (originalPenDocument.PenData is EncryptedSTF2)
                {
                    newPenData = new EncryptedSTF2(originalPenDocument.PenData.Data, pageAddresses, originalPenDocument.PenData.PenID);
                }
                else if (originalPenDocument.PenData is EncryptedPGC)
                {
                    newPenData = new EncryptedPGC(originalPenDocument.PenData.Data, pageAddresses, originalPenDocument.PenData.PenID);
                }
                else if (originalPenDocument.PenData is PGC)
                {
                    newPenData = new PGC(originalPenDocument.PenData.Data, pageAddresses, originalPenDocument.PenData.PenID);
                }
                else
                {
                    logger.Error("RestfulCommunicator::Unknown type of pendata in existing pen document: " + originalPenDocument);
                    throw new Exception("Unknown type of pendata in existing pen document: " + originalPenDocument);
                }

                PenDocument newPenDocument = new PenDocument(newPenData);

                // The label is preferred over the app name; the name is empty when both are empty
                // or missing.
                string name = "";
                if (!string.IsNullOrEmpty(booklet.label))
                {
                    name = booklet.label;
                }
                else if (!string.IsNullOrEmpty(booklet.app_name))
                {
                    name = booklet.app_name;
                }

                newPenDocument.Name = name;

                logger.Info("RestfulCommunicator::Adding new pen document: " + newPenDocument + " which originates from: " + originalPenDocument);
                storage.AddPenDocument(newPenDocument);
            }

            // If any pages were not recognized, the original stays in storage as Failed; one
            // unknown page gives the name "1 page was not recognized by the system".
            if (response.unknown.Count > 0)
            {
                PageAddress[] unknownPageAddresses = response.CreateUnknownPageAddressArray();
                originalPenDocument.Status = PenDocument.DocumentStatus.Failed;

                string pagesWere = (response.unknown.Count == 1) ? "page was" : "pages were";
                originalPenDocument.Name = response.unknown.Count + " " + pagesWere + " not recognized by the system";
                // The unrecognized page addresses are listed comma-separated in the message so the
                // user can see which pages failed.
                string pageAddrStrs = String.Join(", ", unknownPageAddresses.Select(o => o.ToString()));
                originalPenDocument.Message = "Please check your server settings and try resending.\n\n" + pageAddrStrs;
                logger.Info("RestfulCommunicator::Server reports " + response.unknown.Count + " " + pagesWere + " unknown: " + pageAddrStrs +", pen document: " + originalPenDocument);
            } else
            {
                // With every page assigned to a booklet, the original is removed, since its
                // content now lives in the new documents.
                originalPenDocument.Status = PenDocument.DocumentStatus.OK;
                storage.Remove(originalPenDocument);
            }
        }


        /// <summary>
        /// Tests the connection using the current settings
        /// </summary>
        /// <returns>true if successful</returns>
        public bool TestConnection()
        {
            // Passes the current fields through the full overload, which also reapplies them to
            // the client.
            return TestConnection(this.username, this.password, this.norroTorAddress,
                this.proxyUsername, this.proxyPassword, this.proxyAddress, this.proxyPort);
        }

        /// <summary>
        /// Tests the connection
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="norroTorAddress">url</param>
        /// <param name="proxyUsername">proxy username</param>
        /// <param name="proxyPassword">proxy password</param>
        /// <param name="proxyAddress">proxy address</param>
        /// <param name="proxyPort">proxy port</param>
        /// <returns></returns>
        public bool TestConnection(string username, string password, string norroTorAddress,
            string proxyUsername, string proxyPassword, string proxyAddress, decimal proxyPort)
        {
            logger.Info("RestfulCommunicator::TestConnection, trying to log in as '" + username + "' to server '" + norroTorAddress + "'");
            // The tested settings are applied to the shared client and fields, and they stay in
            // effect whatever the test result is.
            setCredentials(username, password, norroTorAddress, proxyUsername, proxyPassword, proxyAddress, proxyPort);
            RestRequest request = new RestRequest("ping/", Method.GET);
            IRestResponse<PingResponses> response = client.Execute<PingResponses>(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                // A 200 alone is not enough: the first pong must name the same user that logged
                // in, or the test fails.
                PingResponse pr = response.Data.pong.First();
                if (username != pr.user_id)
                {
                    DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionError, "Evmetix Live™ Forms didn't return expected username");
                    logger.Error("RestfulCommunicator::Test connection failed, Evmetix Live™ Forms didn't return expected username");
                    return false;
                }

                DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionSuccessful, "Authenticated");
                logger.Info("RestfulCommunicator::Test connection successful, authenticated with username '" + username + "'");
                return true;
            }
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionError, "Authentication failed, please check your credentials");
                logger.Error("RestfulCommunicator::Authentication failed, please check your credentials");
                return false;
            }
            else if (response.StatusCode == HttpStatusCode.InternalServerError) {
                // For a 500 the response body is passed on as the reason.
                DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionError, response.Content);
                logger.Error("RestfulCommunicator::Authentication failed, message: " + response.Content);
                return false;
            }
            else
            {
                // Every other outcome, including a transport failure with status 0, reports
                // RestSharp's error message.
                DispatchConnectionEvent(ConnectionEvent.ConnectionEventType.ConnectionError, response.ErrorMessage);
                logger.Error("RestfulCommunicator::Authentication failed, message: " + response.ErrorMessage);
                return false;
            } 
        }

        /// <summary>
        /// Checks if a network connection is available
        /// </summary>
        public bool ConnectionAvailable
        {
            // This reports only whether some network interface is up; it does not check that the
            // server can be reached.
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }

        

        /// <summary>
        /// Parses the retry header, and adds this to the pen document submited to the server.
        /// </summary>
        /// <param name="penDocument">the pen document</param>
        /// <param name="headers">the headers from the response to the submit request</param>
        private void handleHeaderRetryTime(PenDocument penDocument, IList<Parameter> headers)
        {
            // Maps the header value: 0 gives Retry with a time Int32.MaxValue seconds (about 68
            // years) ahead, -1 gives Failed, and any other value gives Retry after that many
            // seconds; for example, 120 means two minutes from now and a missing header means 60
            // seconds.
            int retryHeaderInSeconds = parseRetryTime(headers);
            if (retryHeaderInSeconds == 0)
            {
                penDocument.setRetryTime(DateTime.Now.AddSeconds(Int32.MaxValue));
                penDocument.Status = PenDocument.DocumentStatus.Retry;
            }
            else if (retryHeaderInSeconds == -1)
            {
                penDocument.Status = PenDocument.DocumentStatus.Failed;
            }
            else
            {
                penDocument.setRetryTime(DateTime.Now.AddSeconds(retryHeaderInSeconds));
                penDocument.Status = PenDocument.DocumentStatus.Retry;
            }
        }


        /// <summary>
        /// Parses the retry header value from the headers array
        /// If the header value is invalid or missing a default value of DEFAULT_RETRY_TIME will be returned
        /// </summary>
        /// <param name="headers">the headers sent from a rest service</param>
        /// <returns>retry value in seconds</returns>
        private int parseRetryTime(IList<Parameter> headers)
        {
            int retryHeaderInSeconds = DEFAULT_RETRY_TIME;

            // Only the first header with a matching name is used, because the loop breaks after it
            // whether or not its value parses.
            for (int i = 0; i < headers.Count(); i++)
            {
                Parameter header = headers[i];
                if (header.Name.ToLower() == RETRY_HEADER.ToLower())
                {
                    try
                    {
                        retryHeaderInSeconds = Int32.Parse(header.Value.ToString());
                    }
                    catch (FormatException e)
                    {
                        // An unparsable value is logged and the default of 60 seconds is kept.
                        logger.Debug("RestfulCommunicator::Could not parse " + RETRY_HEADER + " header. Invalid format: " + header.Value.ToString() + " " + e.Message);
                    }
                    break;
                }
            }
            return retryHeaderInSeconds;
        }
    }
}
