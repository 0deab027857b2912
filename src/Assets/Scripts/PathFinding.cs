using UnityEngine;
using UnityEngine.UI;

public class PathFinding : MonoBehaviour
{
    NavMeshAgent agent;

    public GameObject NavMeshTargetPoint;

    Vector3 targetPosition;

    // Use this for initialization
    void Start ()
	{
	    targetPosition = NavMeshTargetPoint.transform.position;
	    agent = GetComponent<NavMeshAgent>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	    // The destination is refreshed every frame so the agent keeps following the target if it
	    // moves.
	    agent.destination = NavMeshTargetPoint.transform.position;
        
    }


}
