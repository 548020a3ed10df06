/*
 * Drives a character's Animator in two ways. Start begins an endless coroutine that fires a fixed
 * run of triggers, timed with local iTween moves and turns. Update turns each of five public bools
 * into a single trigger. Both paths share one Animator, so a bool set in the middle of the routine
 * plays at once, and the loop's next trigger takes over at its scheduled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimation : MonoBehaviour
{

    /// <summary>
    /// Read every frame, and each is reset to false before its trigger is sent, so one set plays
    /// its trigger once.
    /// </summary>
    public bool clap1, clap2, walking, idle, excited;
    public Animator _anim;
    // Use this for initialization
    void Start()
    {
        _anim.SetTrigger("Idle");

        // The loop has no exit of its own. Unity stops it only when this object is deactivated or
        // destroyed.
        StartCoroutine(MainmenuAnimationE());

    }

    // Update is called once per frame
    void Update()
    {
        if (clap1)
        {
            clap1 = false;
            _anim.SetTrigger("Clap1");
        }
        if (clap2)
        {
            clap2 = false;
            _anim.SetTrigger("Clap2");
        }
        if (walking)
        {
            walking = false;
            _anim.SetTrigger("Walking");
        }
        if (excited)
        {
            excited = false;
            _anim.SetTrigger("Excited");
        }
        if (idle)
        {
            idle = false;
            _anim.SetTrigger("Idle");
        }
    }

    IEnumerator MainmenuAnimationE()
    {
        while (true)
        {
            // One pass takes 1+5+2+3+3+3+2+4+2 = 25 seconds. Each wait after a move equals that
            // move's iTween time, so the move ends before the next trigger. The pass ends at
            // (0,0,0.268), so the first move of the next pass starts from there.
            yield return new WaitForSeconds(1);
            _anim.SetTrigger("Excited");
            yield return new WaitForSeconds(5);

            _anim.SetTrigger("Walking");
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(2);
            _anim.SetTrigger("Clap2");

            yield return new WaitForSeconds(3);

            _anim.SetTrigger("Walking");
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, -90, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.7f, 0, 0), "time", 3f, "islocal", true, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(3);
            _anim.SetTrigger("Excited");

            yield return new WaitForSeconds(3);
            _anim.SetTrigger("Clap1");

            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(2);
            _anim.SetTrigger("Walking");

            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 120, 0), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 0.268f), "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(4);

            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            _anim.SetTrigger("Clap2");

            yield return new WaitForSeconds(2);


        }

    }
}
