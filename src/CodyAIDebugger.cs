/*
 * When the debug flag is set, copies the sibling NavMeshAgent's current path each frame and draws
 * it as connected line segments while the object is selected in the editor.
 */
using UnityEngine;
using UnityEngine.AI;

public class CodyAIDebugger : MonoBehaviour
{
    [SerializeField] bool debug = false;
    NavMeshPath path;
    NavMeshAgent agent;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        if (debug && agent.hasPath)
        {
            // Path is only replaced here and never cleared, so the last path stays drawn after the
            // agent loses it.
            path = agent.path;
        }
    }

    private void OnDrawGizmosSelected()
    {
        if (debug && path != null)
        {
            var corners = path.corners;
            for (int i = 0; i < corners.Length; i++)
            {
                // Skipping the final corner gives N corners N-1 segments; for example, 3 corners
                // draw 2 lines.
                if (i + 1 < corners.Length)
                {
                    Gizmos.DrawLine(corners[i], corners[i + 1]);
                }
            }
        }
    }
}
