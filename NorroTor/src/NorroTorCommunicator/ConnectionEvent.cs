#region Import
using System;
#endregion Import

namespace NorroTor.NorroTorCommunicator
{
    /// <summary>
    /// Event class that handles an connection event to NorroTor.
    /// </summary>
    public class ConnectionEvent : EventArgs
    {
        #region ConnectionEvent Members

        /// <summary>
        /// Enumeration for the different event types that are generated
        /// </summary>
        public enum ConnectionEventType
        {
            /// <summary>
            /// Connection is refused
            /// </summary>
            ConnectionError,

            /// <summary>
            /// Connection is successful
            /// </summary>
            ConnectionSuccessful,
        }

        /// <summary>
        /// Type is set only by the constructor, while Title, Message and Reason may be changed by
        /// handlers after the event is created.
        /// </summary>
        private ConnectionEventType eventType;
        private string message;
        private string title;
        #endregion ConnectionEvent Members

        /// <summary>
        /// Message
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Type of event
        /// </summary>
        public ConnectionEventType EventType
        {
            get { return eventType; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventType">event type</param>
        public ConnectionEvent(ConnectionEventType eventType)
        {
            this.eventType = eventType;
        }


        /// <summary>
        /// Reason is separate from Message and is left null unless a sender sets it.
        /// </summary>
        public string Reason { get; set; }
    }
}
