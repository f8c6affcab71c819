// Stand-in for the Unity engine, TextMeshPro, NavMesh and scene loading: the other components the
// scripts use, each printing what a player would see or hear. Not Unity's code.
using System.Linq;
using UnityEngine;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public bool isPlaying;

        public float volume
        {
            get => level;
            set { if (level != value) Engine.Print($"{gameObject.name} volume {value}"); level = value; }
        }

        public void Play()
        {
            isPlaying = true;
            Engine.Print($"{gameObject.name} plays");
        }

        public void Stop()
        {
            if (isPlaying) Engine.Print($"{gameObject.name} stops");
            isPlaying = false;
        }
    }

    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Engine.Print($"{gameObject.name} particles");
        }
    }
}

namespace TMPro
{
    public class TMP_Text : Component
    {
        string shown;

        public string text
        {
            get => shown;
            set { if (shown != value) Engine.Print($"{gameObject.name}: \"{value}\""); shown = value; }
        }
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        // The walkable surface is the top face of every solid box collider.
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            var near = Physics.Solids().OfType<BoxCollider>().Select(c => new Vector3(
                System.Math.Clamp(sourcePosition.x, c.min.x, c.max.x), c.max.y, System.Math.Clamp(sourcePosition.z, c.min.z, c.max.z)))
                .OrderBy(p => (p - sourcePosition).magnitude).ToList();
            hit = new NavMeshHit { position = near.FirstOrDefault() };
            return near.Count > 0 && (near[0] - sourcePosition).magnitude <= maxDistance;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        /// <summary>
        /// stoppingDistance is never read in this stub, so the agent walks all the way to its
        /// destination, unlike Unity, which stops it within that distance.
        /// </summary>
        public float stoppingDistance;
        Vector3? destination;

        public float remainingDistance => destination == null ? 0 : (destination.Value - transform.position).magnitude;

        /// <summary>
        /// Any target is accepted here and true is returned, unlike Unity, which returns false when
        /// the destination cannot be requested.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        // Walks straight to the destination; called each frame by the stand-in's loop.
        void Update()
        {
            if (destination == null) return;
            var step = destination.Value - transform.position;
            float reach = speed * Time.deltaTime;
            transform.position += step.magnitude <= reach ? step : step.normalized * reach;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
    }
}
