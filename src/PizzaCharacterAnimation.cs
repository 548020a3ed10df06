/*
 * Loops a scripted walk for a character, pairing Animator triggers with local iTween moves and
 * rotations. The coroutine starts once in Start and never returns. Each pass waits 26 s in total
 * and ends at the local origin with zero rotation, so every pass after the first starts from that
 * pose. Each wait matches or exceeds the length of the tween before it, so tweens on the same
 * object do not overlap within a pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PizzaCharacterAnimation : MonoBehaviour 
{
    public Animator _anim;

	// Use this for initialization
	void Start () 
	{
        StartCoroutine(MainmenuAnimationE());
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    IEnumerator MainmenuAnimationE()
    {
        // Endless loop; it ends only when Unity stops the coroutine, for example when the object
        // is deactivated or destroyed.
        while(1 == 1)
        {
            yield return new WaitForSeconds(3f);
            _anim.SetTrigger("walking");
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0f, -9f), "time", 3f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(3f);
            _anim.SetTrigger("happy");
            yield return new WaitForSeconds(3f);
            _anim.SetTrigger("walking");
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, -160f, 0f), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(2f);
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(8f, 0f, 0), "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(4f);
            // The rotation takes 1 s but the wait is 2 s, leaving a 1 s pause before the next
            // move.
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 8f, 0f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(2f);
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(2f);
            iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            _anim.SetTrigger("happy");
            yield return new WaitForSeconds(3f);
            _anim.SetTrigger("dancing");
            yield return new WaitForSeconds(3f);
        }
    }
}
