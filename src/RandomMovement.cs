/*
 * Makes a NavMeshAgent wander: whenever it is within stopping distance of its destination, a
 * random point within range of centrePoint is snapped onto the NavMesh and set as the next target.
 */
using UnityEngine;
using UnityEngine.AI;

public class RandomMovement : MonoBehaviour
{
    public NavMeshAgent agent;
    public float range; 

    public Transform centrePoint; 

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        if (agent.remainingDistance <= agent.stoppingDistance) 
        {
            Vector3 point;
            if (RandomPoint(centrePoint.position, range, out point)) 
            {
                Debug.DrawRay(point, Vector3.up, Color.blue, 1.0f); 
                               //so you can see with gizmos
                agent.SetDestination(point);
            }
        }
    }
    /// <summary>
    /// Searches within 1 unit of a random point in the sphere; if no NavMesh is that close it
    /// returns false, and because Update's condition still holds it retries next frame.
    /// </summary>
    bool RandomPoint(Vector3 center, float range, out Vector3 result)
    {
        Vector3 randomPoint = center + Random.insideUnitSphere * range; 
                               //random point in a sphere 
        NavMeshHit hit; 
        if (NavMesh.SamplePosition(randomPoint, out hit, 1.0f, NavMesh.AllAreas))
                               //documentation: https://docs.unity3d.com/ScriptReference/AI.NavMesh.SamplePosition.html 
        {
            result = hit.position;
            return true;
        }
        result = Vector3.zero;
        return false;
    }
}
