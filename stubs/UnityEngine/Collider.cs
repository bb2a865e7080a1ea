// Stand-in for UnityEngine's Collider family (simple world shapes for Physics queries; Unity is not here).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public Bounds bounds
        {
            get
            {
                if (IsBox(out var c, out var half)) return new Bounds(c, half * 2f);
                Sphere(out c, out var r);
                return new Bounds(c, new Vector3(r, r, r) * 2f);
            }
        }

        internal static float MaxAbs(Vector3 s) => Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));

        // the world shape queries see: an axis-aligned box, or else a sphere
        internal virtual bool IsBox(out Vector3 center, out Vector3 halfExtents) { center = default(Vector3); halfExtents = default(Vector3); return false; }
        internal virtual void Sphere(out Vector3 center, out float radius)
        {
            center = transform.position;
            radius = 0.5f * MaxAbs(transform.lossyScale);
        }

        public Vector3 ClosestPoint(Vector3 position)
        {
            if (IsBox(out var c, out var h)) return new Bounds(c, h * 2f).ClosestPoint(position);
            Sphere(out c, out var r);
            var d = position - c;
            return d.magnitude <= r ? position : c + d.normalized * r;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override void Sphere(out Vector3 c, out float r)
        {
            c = transform.TransformPoint(center);
            r = radius * MaxAbs(transform.lossyScale);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override bool IsBox(out Vector3 c, out Vector3 half)
        {
            c = transform.TransformPoint(center);
            var s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
            half = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
            return true;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override void Sphere(out Vector3 c, out float r)
        {
            c = transform.TransformPoint(center);
            r = Mathf.Max(radius, height * 0.5f) * MaxAbs(transform.lossyScale);
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public bool detectCollisions { get; set; } = true;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                default: velocity += force / mass * Time.fixedDeltaTime; break;
            }
        }
        public void MovePosition(Vector3 p) => position = p;
        public void MoveRotation(Quaternion r) => rotation = r;
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
}
