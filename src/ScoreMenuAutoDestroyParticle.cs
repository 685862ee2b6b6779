using UnityEngine;

/// <summary>
/// Runs the particle effect even while time is stopped, then destroys it after one duration.
/// </summary>
public class ScoreMenuAutoDestroyParticle : MonoBehaviour {

    private ParticleSystem _ps;

    void Start()
    {
        _ps = GetComponent<ParticleSystem>();
        Destroy(_ps.gameObject, GetComponent<ParticleSystem>().duration);
    }

    void Update()
    {
        // The effect is advanced each frame by unscaled time, because scaled time is zero while the
        // menu has the game paused.
        _ps.Simulate(Time.unscaledDeltaTime, true, false);
    }
}
