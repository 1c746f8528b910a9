// Stand-in for the engine's NavMeshAgent: with no navigation mesh, an enabled agent walks its transform
// straight to its destination until it is nearer than stoppingDistance.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? destination;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Walk()
        {
            if (destination == null)
                return;
            Vector3 way = destination.Value - transform.position;
            float distance = way.magnitude;
            if (distance <= 0 || distance < stoppingDistance)
                return;
            transform.position += way * (System.Math.Min(speed * Time.deltaTime, distance) / distance);
        }
    }
}
