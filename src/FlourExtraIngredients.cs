/*
 * Counts finished extra-ingredient tools and notifies the manager by method name.
 */
using UnityEngine;

public class FlourExtraIngredients : MonoBehaviour {

    public MANAGER_PizzaMaking _manager;
    public bool isAnyToolInProcess;
    public bool canInteractOther = true;
    public bool canOperate;
    public int toolDoneCount;
    public string methodToCall;
    public int maxDoneCount;
    
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ExtraIngredientDone () {
        toolDoneCount++;
        // The check is strict, so with maxDoneCount 2 the message is sent on the third call and on
        // each call after it.
        if (toolDoneCount > maxDoneCount) {
            canInteractOther = false;
            _manager.SendMessage(methodToCall);
        }
    }
}
