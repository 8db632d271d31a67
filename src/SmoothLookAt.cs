/*
 * Turns the camera smoothly toward one of three marker transforms chosen by device tilt: right or
 * left when sideways acceleration passes ±0.05 and Movement.startGame is set, otherwise center.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{
    private	Transform		target;
    public	float			damping                 = 6.0f;
    public	Transform		right;
    public	Transform		left;
    public	Transform		center;
    
    void  LateUpdate (){

        if (Input.acceleration.x >= 0.05f && Movement.startGame)
        {
            target = right;
            // If the marker is missing, the rotation stays unchanged this frame.
            if (target)
            {
                Quaternion rotationRight = Quaternion.LookRotation(target.position - transform.position);
                // Slerp with t = deltaTime × damping eases out: at 60 fps and damping 6, t is 0.1,
                // so each frame covers a tenth of the remaining angle.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotationRight, Time.deltaTime * damping);	
            }
        }

       
        
        else if (Input.acceleration.x <= -0.05f && Movement.startGame)
        {
            // Tilt between -0.05 and 0.05, or any tilt before the game starts, falls through to
            // center.
            target = left;
            if (target) 
            {
                Quaternion rotationLeft = Quaternion.LookRotation(target.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotationLeft, Time.deltaTime * damping);	
            }
        }
        else
        {
            target = center;
            if (target)
            {
                Quaternion rotationCenter = Quaternion.LookRotation(target.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotationCenter, Time.deltaTime * damping);	
            }
        }
    }
}
