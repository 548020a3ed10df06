/*
 * Loops a fixed routine on a character's Animator from Start until the object is deactivated or
 * destroyed. Walking and happy triggers alternate with local iTween moves and turns. Each pass
 * ends at the local origin with zero rotation before a dancing trigger. Each wait after a move
 * equals that move's time, so every move finishes before the next trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ValentineCharacterAnimation : MonoBehaviour
{
    public Animator _anim;
    // Use this for initialization
    void Start()

    {
        StartCoroutine(MainmenuAnimationE());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator MainmenuAnimationE()
    {
        while (true)
        {
            // One pass lasts 3+3+3+2+4+3+2+3+5 = 28 seconds. This first 3-second wait also
            // separates one pass's dance from the next pass's walk.
            yield return new WaitForSeconds(3);
            _anim.SetTrigger("walking");
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, -0.3f), "time", 3f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(3);
            _anim.SetTrigger("happy");

            yield return new WaitForSeconds(3);
            _anim.SetTrigger("walking");
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.36f, 0, -0.378f), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, -160, 0), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(2);

            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(1.02f, 0, 0.32f), "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(4);
            _anim.SetTrigger("happy");

            yield return new WaitForSeconds(3);
            _anim.SetTrigger("walking");
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 107, 0), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.81f, 0, 0.32f), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(2);

            // Returning to the origin with zero rotation means every pass starts from the same
            // pose, so the first move to (0,0,-0.3) is the same each time.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 3f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 3f, "islocal", true, "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(3);
            _anim.SetTrigger("dancing");
            yield return new WaitForSeconds(5);


        }

    }
}
