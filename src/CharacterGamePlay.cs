/*
 * Plays a one-time intro when the game starts: a walking trigger, then after 5 seconds a 1-second
 * iTween turn of the character object to -187 degrees local yaw, then a dancing trigger once the
 * turn has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterGamePlay : MonoBehaviour
{

    public Animator _anim;
    public GameObject character;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(GamePlayAnimationE());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator GamePlayAnimationE()
    {
        _anim.SetTrigger("walking");
        yield return new WaitForSeconds(5);
        iTween.RotateTo(character.gameObject, iTween.Hash("rotation", new Vector3(0, -187, 0), "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        _anim.SetTrigger("dancing");
    }

}
