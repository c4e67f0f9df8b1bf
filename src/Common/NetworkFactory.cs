using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Hope.Common.Code
{
    /// <summary>
    /// The client's connection to the game server: operations go out through the Photon peer, and each
    /// event comes to the listeners of its code, a sub event also to the listeners of its sub code.
    /// </summary>
    public static class NetworkFactory
    {
        private static readonly Dictionary<EventCode, Action<EventData>> EventListeners = new Dictionary<EventCode, Action<EventData>>();
        private static readonly Dictionary<SubEventCode, Action<EventData>> SubEventListeners = new Dictionary<SubEventCode, Action<EventData>>();
        private static PhotonPeer _peer;

        /// <summary>False when no server answers at the address.</summary>
        public static bool Connect(string serverAddress)
        {
            _peer = new PhotonPeer(OnEvent);
            return _peer.Connect(serverAddress);
        }

        /// <summary>Sends one operation: the code under ParameterCode.SubCode, the args in order under the keys 0, 1, 2….</summary>
        public static void SendOperationEvent(OperationEventCode code, params object[] args)
        {
            var parameters = new Dictionary<byte, object> { [(byte)ParameterCode.SubCode] = (short)code };
            for (var i = 0; i < args.Length; i++)
            {
                parameters[(byte)i] = args[i];
            }

            _peer.SendOperation(parameters);
        }

        public static void AddEventListener(EventCode code, Action<EventData> listener) => Add(EventListeners, code, listener);

        public static void RemoveEventListener(EventCode code, Action<EventData> listener) => Remove(EventListeners, code, listener);

        public static void AddSubEventListener(SubEventCode code, Action<EventData> listener) => Add(SubEventListeners, code, listener);

        public static void RemoveSubEventListener(SubEventCode code, Action<EventData> listener) => Remove(SubEventListeners, code, listener);

        private static void Add<TCode>(Dictionary<TCode, Action<EventData>> listeners, TCode code, Action<EventData> listener) =>
            listeners[code] = listeners.GetValueOrDefault(code) + listener;

        private static void Remove<TCode>(Dictionary<TCode, Action<EventData>> listeners, TCode code, Action<EventData> listener) =>
            listeners[code] = listeners.GetValueOrDefault(code) - listener;

        private static void OnEvent(EventData eventData)
        {
            EventListeners.GetValueOrDefault((EventCode)eventData.Code)?.Invoke(eventData);
            if ((EventCode)eventData.Code == EventCode.SubEvent &&
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.SubCode, out SubEventCode subCode))
            {
                SubEventListeners.GetValueOrDefault(subCode)?.Invoke(eventData);
            }
        }
    }
}
