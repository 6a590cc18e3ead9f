/*
 * Declares an empty sealed class with no members or behavior.
 */
using SecureBlackbox.SSLServer;
using System.Net.Sockets;
using MitaZaCF.Web.SessionState;
using MitaZaCF.Web.UI.WebControls;

namespace App.Http
{
    sealed class EmptyMarker
    {
    }
}
