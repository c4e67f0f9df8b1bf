// Stand-in for the Photon client (outside code): a peer that carries its operations, in this process,
// to the game server stand-in listening at the address it connects to, and hands that server's events
// to its listener.
using System;
using System.Collections.Generic;
using Stubs;

namespace ExitGames.Client.Photon
{
    public class EventData
    {
        public byte Code;
        public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
    }

    public class PhotonPeer
    {
        private readonly Action<EventData> _onEvent;
        private GameServer _server;

        public PhotonPeer(Action<EventData> onEvent) => _onEvent = onEvent;

        /// <summary>False when no server listens at the address.</summary>
        public bool Connect(string serverAddress)
        {
            _server = GameServer.At(serverAddress);
            _server?.Accept(this);
            return _server != null;
        }

        public void SendOperation(Dictionary<byte, object> parameters) => _server.Receive(parameters);

        internal void Deliver(EventData eventData) => _onEvent(eventData);
    }
}
