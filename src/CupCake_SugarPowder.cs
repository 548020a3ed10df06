/*
 * Lets the player pour sugar by holding the mouse on the box. A press tilts the box, plays the
 * particles and the sound, and starts a coroutine that grows the bowl while the press lasts. A
 * release tilts the box back and stops emission. Ticks add up in count across presses. Once count
 * passes 100, the box locks itself through isDone, turns upright, moves aside, starts
 * CamFryingPanE on CupCake_Manager and deactivates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CupCake_SugarPowder : MonoBehaviour
{

    public ParticleSystem _particle;
    /// <summary>
    /// Only ever incremented, so several short pours add up toward the limit of 100.
    /// </summary>
    public int count;
    bool canParticleEmit;
    bool isDone;

    public GameObject sugarPowderBowl;
    public CupCake_Manager _cupCakeManager;

    SoundController soundController;
    // Use this for initialization
    void Start()
    {
        soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        if (!isDone)
        {
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 180, -50), "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));
            canParticleEmit = true;
            // A pour still waiting from an earlier press is stopped, so only one runs.
            StopAllCoroutines();
            StartCoroutine(SugarBoxTiltE());
            _particle.Play();
            soundController.PlaySugarDropSound();
        }
    }
    void OnMouseUp()
    {
        if (!isDone)
        {
            isDone = false;
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 180, 0), "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));
            _particle.Stop();
            canParticleEmit = false;
            soundController.StopSugarDropSound();
        }
    }

    IEnumerator SugarBoxTiltE()
    {
        // Growth starts 0.3 s after the press, while the 0.4 s tilt is still running. A release
        // within that time clears canParticleEmit, so the loop body never runs.
        yield return new WaitForSeconds(0.3f);
        while (canParticleEmit)
        {
            // A wait this short resumes on the next frame. Each held frame adds 0.0005 to x and z
            // and 0.001 to y. Starting from zero, 101 ticks add about 0.1 to y before the lock.
            yield return new WaitForSeconds(0.001f);
            count++;

            sugarPowderBowl.transform.localScale = new Vector3(sugarPowderBowl.transform.localScale.x + 0.0005f, sugarPowderBowl.transform.localScale.y + 0.001f, sugarPowderBowl.transform.localScale.z + 0.0005f);

            if (count > 100)
            {
                isDone = true;
                canParticleEmit = false;
                _particle.Stop();
                soundController.StopSugarDropSound();
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 180, 0), "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));

                yield return new WaitForSeconds(0.5f);

                iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(8.77f, 1.83f, 8.97f), "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));

                _cupCakeManager.StartCoroutine("CamFryingPanE");
                yield return new WaitForSeconds(0.6f);

                this.gameObject.SetActive(false);

            }

        }

    }
}
