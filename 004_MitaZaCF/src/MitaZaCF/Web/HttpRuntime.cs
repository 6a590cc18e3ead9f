using System;
using MitaZaCF.Web.Logging;
using App.Http;

namespace MitaZaCF.Web
{
	/// <summary>
	/// A singleton class for the ASP.NET application.
	/// </summary>
	public static class HttpRuntime
	{
		/// <summary>
		/// Processes the HTTP worker request.
		/// </summary>
		/// <param name="wr">The wr.</param>
		public static void ProcessRequest(HttpWorkerRequest wr)
		{
			if (wr == null) throw new ArgumentNullException("wr");
			ProcessRequestInternal(wr, null);
		}

		internal static void WriteErrorResponse(HttpWorkerRequest wr, HttpErrorCode code, string fmt)
		{
			HttpContext ctx = new HttpContext(wr, false);
			ctx.Response.StatusCode = (int)code;
			ctx.Response.StatusDescription = fmt;
			ctx.Response.Write(fmt);
			ctx.Response.Flush();
		}

        /// <summary>
        /// Processes the HTTP worker request with an output log
        /// </summary>
        /// <param name="wr">The wr.</param>
        /// <param name="p">the output log</param>
        internal static void HandleRequest(HttpWorkerRequest wr, ILogProvider p)
        {
            if (wr == null) throw new ArgumentNullException("wr");
            ProcessRequestInternal(wr, p);
        }

		private static void ProcessRequestInternal(HttpWorkerRequest wr, ILogProvider p)
		{
            HttpContext context = null;
            try
            {
                // A failed context creation is only logged, so context stays null and the handler
                // receives null.
                context = new HttpContext(wr, true);
            }
            catch (Exception ex)
            {
                if (p != null)
                {
                    p.LogPadarnError(string.Format("HttpContext create failed: {0}: {1}", ex.GetType().Name, ex.Message), null);
                }
            }

			IHttpHandler handler = HandlerFactory.GetHandler(wr);
           
			if (handler == null)
			{
				if(p != null)p.LogPadarnError("HttpHandler was null",null);
                // Missing handler is fatal and thrown even when no log provider is present.
                throw new NullReferenceException("HttpHandler cannot be null");
			}

            try
            {
				handler.ProcessRequest(context);
				// Reached only when the handler returns without throwing.
				FinishRequest(context.WorkerRequest, context, null);
			}		
            catch (Exception ex)
            {
                if (p != null)
                {
                    p.LogPadarnError(string.Format("HttpHandler processing failed: {0}: {1}", ex.GetType().Name, ex.Message), null);
                }
            }

        }

		private static void FinishRequest(HttpWorkerRequest worker, HttpContext context, Exception ex)
		{
		}
	}
}
