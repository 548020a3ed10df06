using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flour bag: while held, it tilts, pours, and grows the poured flour until enough ticks have
/// passed.
/// </summary>
public class FlourPowder : MonoBehaviour {
	public ParticleSystem _particle;
	public int count;
	bool canParticleEmit;
    bool isDone;
	public GameObject sugarPowderBowl;
	public MANAGER_PizzaMaking _manager;
	SoundController soundController;

	// Use this for initialization
	void Start () {
		soundController = FindObjectOfType<SoundController>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown() {
		if (!isDone && _manager._gameState == MANAGER_PizzaMaking.GameState.FlourToCollander) {
			iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 52f), "time", 0.4f,
	             "islocal", true, "easetype", iTween.EaseType.linear));
			canParticleEmit = true;
			// OnMouseUp stops this loop by clearing canParticleEmit; a loop still waiting from an
			// earlier press is stopped here, so only one runs.
			StopAllCoroutines();
			StartCoroutine(FlourBagTiltE());
			_particle.Play();
			soundController.PlaySugarDropSound();
		}
	}
	void OnMouseUp () {
        if (!isDone) {
            isDone = false;
			iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0f), "time", 0.4f,
	             "islocal", true, "easetype", iTween.EaseType.linear));
			_particle.Stop();
			canParticleEmit = false;
			soundController.StopSugarDropSound();
        }
	}

	IEnumerator FlourBagTiltE () {
		yield return new WaitForSeconds(0.3f);
		// count carries over between presses. The step finishes after 101 ticks of at least 0.02 s
		// each, about 2 s of pouring in total.
		while (canParticleEmit) {
			yield return new WaitForSeconds(0.02f);
			count++;
			sugarPowderBowl.transform.localScale = new Vector3(sugarPowderBowl.transform.localScale.x + 0.25f, sugarPowderBowl.transform.localScale.y + 0.35f,
			 sugarPowderBowl.transform.localScale.z + 0.25f);
			if (count > 100) {
				isDone = true;
				canParticleEmit = false;
				_particle.Stop();
				soundController.StopSugarDropSound();
				iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.4f,
		            "islocal", true, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(15, 6, 13), "time", 0.6f,
	                "islocal", true, "easetype", iTween.EaseType.linear));
				// Started on the manager so it keeps running after this object is deactivated
				// below.
				_manager.StartCoroutine("FlourToBowlE");
				yield return new WaitForSeconds(0.6f);
				this.gameObject.SetActive(false);
			}
		}
	}
}
