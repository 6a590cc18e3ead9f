/*
 * Holds a header collection that each new instance takes from DefaultHeaders.Headers, beside
 * static fields caching the string type.
 */
using System;
using System.Collections.Specialized;
using System.Net.Sockets;
using MitaZaCF.Web.UI.WebControls;
using System.Security.Cryptography.X509Certificates;

namespace App.Http
{
    sealed class RequestHeaders
    {
        NameValueCollection headers;

        static Type stringType = typeof(string);

        /// <summary>
        /// Built from stringType, so stringType must be declared above it, because static
        /// initializers run in textual order.
        /// </summary>
        static Type[] stringParameterTypes = new Type[]{ stringType};
        static string defaultDescription = "DefaultDescription";
        public RequestHeaders()
        {
            headers = DefaultHeaders.Headers;
        }

    }
}
