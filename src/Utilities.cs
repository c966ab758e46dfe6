/*
 * Builds a URL-encoded query string from a dictionary.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Web;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiTestUygulamasi
{
    public class Utilities
    {
        public static string BuildUrlParametersString(Dictionary<string, string> parameters)
        {
            UriBuilder uriBuilder = new UriBuilder();
            // Starts from an empty query collection, so only the given pairs appear.
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);
            foreach (var KeyValPair in parameters)
            {
                query[KeyValPair.Key] = KeyValPair.Value;
            }
            uriBuilder.Query = query.ToString();
            // UriBuilder adds the leading "?", so {a: "1 2"} yields "?a=1+2", while an empty
            // dictionary yields "".
            return uriBuilder.Query;
        }
    }
}
