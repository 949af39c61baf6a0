/*
 * Plain data shapes for responses carrying a status string, a pong list of user ids, booklets and
 * unknown pages from a split, and submitted document results. Only SplitResponse and Booklet
 * contain logic: each turns its list of page strings into a PageAddress array. The array has one
 * element per string, in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroTor.NorroTorCommunicator.RestfulApi
{
    class PenStatusResponse
    {

        /// <summary>
        /// Possible values are PEN_BUSY, APP_BUSY, SELECTING, COMPLETE, UNAVAILABLE
        /// </summary>
        public string status { get; set; }

    }

    class PingResponses
    {
        public List<PingResponse> pong { get; set; }
    }

    class PingResponse
    {
        public string user_id { get; set; }
    }

    class SplitResponse
    {

        public List<Booklet> booklets { get; set; }
        public List<string> unknown { get; set; }

        /// <summary>
        /// Builds one PageAddress per string in unknown and keeps the index order. For example, two
        /// strings give a two-element array whose element 0 comes from unknown[0]. An empty list
        /// gives an empty array.
        /// </summary>
        internal Evmetix.Live.PenAccess.Common.PageAddress[] CreateUnknownPageAddressArray()
        {

            var ret = new Evmetix.Live.PenAccess.Common.PageAddress[unknown.Count()];
            for (int i = 0; i < unknown.Count(); i++)
            {
                ret[i] = new Evmetix.Live.PenAccess.Common.PageAddress(unknown[i]);
            }
            return ret;
        }
    }

    class Booklet
    {
        /// <summary>
        /// Possible values are COMPLETE, NAVIGATE, UNAVAILABLE
        /// </summary>
        public string status { get; set; }
        public string first_page { get; set; }
        public string last_page { get; set; }
        public string app_id { get; set; }
        public string label { get; set; }
        public string app_name { get; set; }
        public List<string> requested_pages { get; set; }

        /// <summary>
        /// Does the same conversion as CreateUnknownPageAddressArray, applied to requested_pages.
        /// </summary>
        internal Evmetix.Live.PenAccess.Common.PageAddress[] CreatePageAddressArray()
        {
            var ret = new Evmetix.Live.PenAccess.Common.PageAddress[requested_pages.Count()];
            for (int i = 0; i < requested_pages.Count(); i++)
            {
                ret[i] = new Evmetix.Live.PenAccess.Common.PageAddress(requested_pages[i]);
            }
            return ret;
        }

        /// <summary>
        /// Joins requested_pages with commas and no spaces, so pages a and b print as [a,b]. Only
        /// app_name and label are wrapped in quotes.
        /// </summary>
        public override string ToString()
        {
            return "Booklet: requested pages: [" + String.Join(",", requested_pages) + "], first page: " + first_page + ", last page: " + last_page + ", app_id: " + app_id + ", app_name: '" + app_name + "', label: '" + label + "'";
        }
    }


    class SubmitDocumentResponses
    {
        public List<SubmitDocumentResponse> responses { get; set; }
    }

    class SubmitDocumentResponse
    {
        public int document_id { get; set; }
        public List<string> document_pages { get; set; }
        public string name { get; set; }
        public string path { get; set; }
        public string message_mime { get; set; }
        public string message { get; set; }
    }
}
