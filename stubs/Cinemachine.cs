// Stand-in for Cinemachine's target group: it keeps the transforms the camera frames.
using System.Collections.Generic;
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineTargetGroup : MonoBehaviour
    {
        public readonly List<Transform> members = new List<Transform>();
        public void AddMember(Transform t, float weight, float radius) => members.Add(t);
        public void RemoveMember(Transform t) => members.Remove(t);
    }
}
