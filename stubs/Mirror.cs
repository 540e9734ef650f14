// Stand-in for Mirror: one host, no weaving; commands and RPCs run in place, as on a host.
using System;
using System.Linq;
using UnityEngine;

namespace Mirror
{
    public class ClientAttribute : Attribute { }
    public class ClientRpcAttribute : Attribute { }
    public class ClientCallbackAttribute : Attribute { }
    public class CommandAttribute : Attribute { }
    public class ServerAttribute : Attribute { }
    public class SyncVarAttribute : Attribute { }

    public class NetworkBehaviour : MonoBehaviour
    {
        public bool hasAuthority { get; internal set; }
        public virtual void OnStartClient() { }
        public virtual void OnStartAuthority() { }
    }

    public static class NetworkClient
    {
        public static bool active;
    }

    public static class NetworkServer
    {
        public static bool active;

        public static void Spawn(GameObject obj, bool hostOwned)
        {
            foreach (var behaviour in obj.components.OfType<NetworkBehaviour>())
            {
                behaviour.hasAuthority = hostOwned;
                behaviour.OnStartClient();
                if (hostOwned) { behaviour.OnStartAuthority(); }
            }
        }
    }

    public class NetworkManager : MonoBehaviour
    {
        public void StartHost() => NetworkClient.active = NetworkServer.active = true;
    }
}
