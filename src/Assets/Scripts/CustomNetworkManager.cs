using System.Collections.Generic;
using Mirror;

public class CustomNetworkManager : NetworkManager
{
    public List<NetworkGamePlayer> GamePlayers { get; } = new List<NetworkGamePlayer>();
}
