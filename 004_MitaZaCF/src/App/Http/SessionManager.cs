using System.Collections.Generic;
using MitaZaCF.Web.Configuration;
using MitaZaCF.Web.SessionState;

namespace App.Http
{
    /// <summary>
    /// One instance per process, built from the session configuration that exists when it is first
    /// used.
    /// </summary>
    internal sealed class SessionManager
    {
        private static SessionManager instance;
        private SessionConfiguration configuration;
        private SessionIDManager idManager;
        private Dictionary<string, HttpSessionState> sessions = new Dictionary<string, HttpSessionState>();

        private SessionManager()
        {
            // Configuration changes made after the first call to Instance are not seen by the
            // session manager.
            configuration = ServerConfig.GetConfig().Session;
            idManager = new SessionIDManager();
        }

        internal static SessionManager Instance
        {
            get
            {
                // The null check has no locking, so two threads arriving at the same time can each
                // create an instance.
                if (instance == null)
                {
                    instance = new SessionManager();
                }

                return instance;
            }
        }
    }
}
