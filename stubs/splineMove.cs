// Stand-in for Simple Waypoint System's splineMove: it keeps whether the object moves along its
// path and at what speed; the path itself is not followed.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool moving = true;
        public float speed = 1f;

        public void Stop() { moving = false; }
        public void ChangeSpeed(float value) { speed = value; }
    }
}
