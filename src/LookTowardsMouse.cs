using UnityEngine;

/// <summary>
/// Turns the object on the horizontal plane through its position to face the touch or mouse point.
/// </summary>
public class LookTowardsMouse : MonoBehaviour
{

    Vector3 targetPoint;

    Animator anim;

    public float speed = 5f;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        ChangeRotationTarget();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetMouseButton(0))
        {
            ChangeRotationTarget();
        }

        // If the target equals the object's position, the direction is zero and LookRotation gets
        // a zero vector.
        Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position);
        // Slerp covers speed times deltaTime of the remaining turn each frame, so the turn slows as
        // it nears the target and goes on after the input ends.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
    }

    void ChangeRotationTarget()
    {
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Plane groundPlane = new Plane(Vector3.up, transform.position);
        float rayDistance;

        // If the ray is parallel to the plane or points away from it, the old target is kept.
        if (groundPlane.Raycast(ray, out rayDistance))
        {
            targetPoint = ray.GetPoint(rayDistance);
        }
    }
}
