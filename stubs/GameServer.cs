// Stand-in for the game server, which is not rebuilt: it listens at an address in this process, keeps
// every operation that it receives, in order, and sends the connected client any event a caller gives
// it. No game logic and no canned replies.
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Stubs
{
    public class GameServer
    {
        private static readonly Dictionary<string, GameServer> Listening = new Dictionary<string, GameServer>();
        private PhotonPeer _client;

        public GameServer(string address) => Listening[address] = this;

        /// <summary>Each operation's parameters.</summary>
        public List<Dictionary<byte, object>> Operations { get; } = new List<Dictionary<byte, object>>();

        public void SendEvent(EventData eventData) => _client.Deliver(eventData);

        internal static GameServer At(string address) => Listening.GetValueOrDefault(address);

        internal void Accept(PhotonPeer client) => _client = client;

        internal void Receive(Dictionary<byte, object> operation) => Operations.Add(operation);
    }
}
