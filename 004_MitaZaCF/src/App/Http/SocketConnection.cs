/*
 * Exposes the state of a wrapped Socket through TransportBase's properties: connection status,
 * local and remote endpoints, bytes waiting to be read, and the native handle, each read under one
 * shared lock.
 */
using System;
using MitaZaCF.Web.UI;
using System.Net;
using System.Net.Sockets;

namespace App.Http
{
    sealed class SocketConnection : TransportBase
    {
        public override bool IsConnected
        {
            get
            {
                lock (syncRoot)
                    return socket.Connected;
            }
        }

        Socket socket;

        /// <summary>
        /// Each property getter locks this object, so no two of these reads run at once.
        /// </summary>
        object syncRoot = new object();

        public override EndPoint LocalAddress
        {
            get
            {
                lock (syncRoot)
                    return socket.LocalEndPoint;
            }
        }

        public override EndPoint RemoteAddress
        {
            get
            {
                lock (syncRoot)
                    return socket.RemoteEndPoint;
            }
        }

        /// <summary>
        /// Reports received bytes that can be read without blocking, as given by Socket.Available.
        /// </summary>
        public override int BytesAvailable
        {
            get
            {
                lock (syncRoot)
                    return socket.Available;
            }
        }

        public nint SocketHandle
        {
            get
            {
                lock (syncRoot)
                    return socket.Handle;
            }
        }
    }
}
