/*
 * Plays a cheese particle burst with a rotation tween, either when called or on the P key. Invoke
 * stops the particles one second later, and the O key stops them at once.
 */
using UnityEngine;

public class CheeseParticleEmitter : MonoBehaviour {

    public ParticleSystem _ps;
    public TweenRotation _tweenRot;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.P))
        {
            ParticleEmitter();
        }

        if(Input.GetKeyDown(KeyCode.O))
        {
            StopParticle();
        }
	}

    public void ParticleEmitter()
    {
        _tweenRot.enabled = true;
        _ps.Play();
        Invoke("StopParticle" ,1);
    }
    public void StopParticle()
    {
        _ps.Stop();
    }
}
