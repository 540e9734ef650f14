/*
 * Keeps a Cinemachine target group framing the extra focus object and each networked game player
 * listed when Start runs. The public focusGroup list is updated alongside the target group, so
 * AddToFocus and RemoveFromFocus keep the two in step.
 */
using System.Collections.Generic;
using UnityEngine;
using Mirror;
using Cinemachine;

public class CameraFocus : MonoBehaviour
{
    public List<GameObject> focusGroup;
    [SerializeField] private GameObject extraFocus;
    private CustomNetworkManager netManager;
    private CinemachineTargetGroup targetGroup;

    void Start()
    {
        netManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<CustomNetworkManager>();
        targetGroup = GetComponent<CinemachineTargetGroup>();

        AddToFocus(extraFocus);

        foreach(NetworkGamePlayer np in netManager.GamePlayers)
        {
            AddToFocus(np.gameObject);
        }
    }

    public void AddToFocus(GameObject obj)
    {
        focusGroup.Add(obj);
        // A weight of 1 and a radius of 1 give every member an equal pull on the group's framing.
        targetGroup.AddMember(obj.transform, 1, 1);
    }

    public void RemoveFromFocus(GameObject obj)
    {
        focusGroup.Remove(obj);
        targetGroup.RemoveMember(obj.transform);
    }
}
