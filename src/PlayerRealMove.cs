/*
 * Turns this object on each physics step toward where the mouse ray meets a horizontal plane at
 * its own height. With speed 5 and a 0.02 s step, Slerp closes 10% of the remaining angle.
 */
using UnityEngine;

public class PlayerRealMove : MonoBehaviour
{
    public float speed;
    

private void FixedUpdate()
{
    Plane playerPlane = new Plane(Vector3.up, transform.position);
    Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
    float hitdist = 0.0f;

    if (playerPlane.Raycast(mouseRay, out hitdist))
    {
        Vector3 targetPoint = mouseRay.GetPoint(hitdist);

        Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
    }

    

}

}
