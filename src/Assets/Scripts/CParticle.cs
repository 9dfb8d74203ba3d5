using UnityEngine;

/// <summary>
/// Removes its object once the particle system has no live particles left.
/// </summary>
public class CParticle : MonoBehaviour {
    private float elapsedTime = 0.0f;

    // Use this for initialization
    void Start () {
	    elapsedTime=0.0f;
    }
    
    // Update is called once per frame
    void Update () {
        elapsedTime += _Time.deltaTime;
        if(!particleSystem.IsAlive())
        {
            Destroy(this);
            Destroy(this.gameObject);
        }
    }
}
