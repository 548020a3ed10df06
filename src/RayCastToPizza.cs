/*
 * Each frame casts a ray from the camera through the mouse and sets canDraw and canChangeTex only
 * when the first hit is the object named PizzaPan.
 */
using UnityEngine;

public class RayCastToPizza : MonoBehaviour
{
    public Camera camera;
    RaycastHit hit;

    public bool canDraw;
    public bool canChangeTex;
    void Start()
    {
        
    }

    void Update()
    {
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.transform.name == "PizzaPan")
            {
                canDraw = true;
                canChangeTex = true;
            }
            else
            {
                canDraw = false;
                canChangeTex = false;
            }
            
            // Releasing the button clears canDraw but not canChangeTex. With no hit at all, both
            // flags keep their last values.
            if (Input.GetMouseButtonUp(0))
            {
                canDraw = false;
            }
        }
    }
}
