// Stand-in for the Unity engine's physics (not Unity's code, and no simulation): bodies move only
// when the host moves them, the ground is the plane y = 0, and wheels keep the values that the
// scripts and the host give them.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public float drag;
        public void Sleep() => velocity = Vector3.zero;
    }

    public class Collider : Component { }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, suspensionDistance = 0.1f, motorTorque, brakeTorque, steerAngle;
        /// <summary>Set by the host, as the simulation would.</summary>
        public float rpm, sidewaysSlip;

        /// <summary>Touches the ground when it lies within the suspension and radius below the centre.</summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            Vector3 c = transform.TransformPoint(center);
            hit = default;
            if (c.y < 0 || c.y > suspensionDistance + radius) return false;
            hit = new WheelHit { point = new Vector3(c.x, 0, c.z), sidewaysSlip = sidewaysSlip };
            return true;
        }
    }

    /// <summary>Moves its object; the ground stops it from sinking below y = 0.</summary>
    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            if (p.y < 0) p.y = 0;
            transform.position = p;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>Casts against the ground plane y = 0.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            Vector3 d = direction / direction.magnitude;
            if (origin.y < 0 || d.y >= 0) return false;
            float along = origin.y / -d.y;
            if (along > distance) return false;
            hitInfo.point = origin + d * along;
            return true;
        }
    }

    public class ContactPoint
    {
        public Collider otherCollider;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }
}
