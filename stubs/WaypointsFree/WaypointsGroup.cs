// Stand-in for the rest of the WaypointsFree asset (WaypointsGroup, Waypoint and the enums WaypointsTraveler.cs uses):
// a working list of waypoints that src's WaypointsTraveler walks. Written from the callers in src.
using System.Collections.Generic;
using UnityEngine;

namespace WaypointsFree
{
    public enum PositionConstraint { XYZ, XY, XZ }
    public enum MoveType { LERP_SIMPLE, FORWARD_TRANSLATE }
    public enum EndpointBehavior { STOP, LOOP, PINGPONG }
    public enum TravelDirection { FORWARD, REVERSE }

    public class WaypointsGroup : MonoBehaviour
    {
        // The route, in travel order.
        public List<Waypoint> waypoints = new List<Waypoint>();
    }

    [System.Serializable]
    public class Waypoint
    {
        public Vector3 position; // world position of the waypoint

        public Waypoint() { }
        public Waypoint(Vector3 position) { this.position = position; }

        // The position with the constrained-away axis set to 0 (XY drops z, XZ drops y).
        public Vector3 GetPosition(PositionConstraint constraint = PositionConstraint.XYZ)
        {
            Vector3 p = position;
            if (constraint == PositionConstraint.XY) p.z = 0;
            else if (constraint == PositionConstraint.XZ) p.y = 0;
            return p;
        }
    }
}
