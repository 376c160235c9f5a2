// Stand-in for the Fleck library, handed on to websocket-sharp.
using System;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Fleck
{
    public interface IWebSocketConnection
    {
        Action<string> OnMessage { get; set; }
        /// <summary>
        /// Fleck's Send returns a Task, but this one returns nothing.
        /// </summary>
        void Send(string message);
    }

    public class WebSocketServer
    {
        WebSocketSharp.Server.WebSocketServer server;

        public WebSocketServer(string location)
        {
            server = new WebSocketSharp.Server.WebSocketServer(location);
        }

        public void Start(Action<IWebSocketConnection> config)
        {
            server.AddWebSocketService<Connection>("/", connection => { connection.IgnoreExtensions = true; config(connection); });
            server.Start();
        }
    }

    class Connection : WebSocketBehavior, IWebSocketConnection
    {
        Action<string> IWebSocketConnection.OnMessage { get; set; }

        void IWebSocketConnection.Send(string message)
        {
            Send(message);
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            ((IWebSocketConnection)this).OnMessage(e.Data);
        }
    }
}
