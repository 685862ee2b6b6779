/*
 * Spawns a copy of the particleeffect prefab at this object's position and rotation each time
 * Instantiator is called.
 */
using UnityEngine;

public class ScoreMenuInfinityStarParticle : MonoBehaviour {


    public GameObject particleeffect;
    private ParticleSystem PS;

    void Start () {         

        }
    public void Instantiator()
    {
        Instantiate(particleeffect, transform.position, transform.rotation);
       
    }

	void Update () {

    }
}
