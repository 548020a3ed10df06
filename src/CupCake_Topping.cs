/*
 * Shows exactly one of its items. EnableItem deactivates every entry, then activates the one at
 * the given index. An index outside the array leaves all of them hidden.
 */
using UnityEngine;

public class CupCake_Topping : MonoBehaviour
{

    public GameObject[] items;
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

    public void EnableItem(int changeItem)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(false);
        }
        items[changeItem].SetActive(true);
    }
}
