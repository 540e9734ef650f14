using Mirror;
using UnityEngine;

public class NetworkGamePlayer : NetworkBehaviour
{
    public override void OnStartClient()
    {
        GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<CustomNetworkManager>().GamePlayers.Add(this);
    }
}
