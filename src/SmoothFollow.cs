using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public	Transform		target;
    public	float			distance                = 10.0f;
    public	float			height                  = 5.0f;
    public	float			heightDamping           = 2.0f;
    public	float			rotationDamping         = 3.0f;
    
    /// <summary>
    /// Runs in LateUpdate so the target has finished moving this frame before the camera follows.
    /// </summary>
    void  LateUpdate (){
        // Early out if we don't have a target
        if (!target)
            return;
        // Calculate the current rotation angles


        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        
		// Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // The camera sits distance behind the target along the damped yaw, so it swings round
        // gradually instead of snapping.
        transform.position -= currentRotation * Vector3.forward * distance;
        
        
        // Set the height of the camera
        Vector3 cameraPosition = transform.position;
        // Height is damped separately from the yaw so vertical moves of the target lag smoothly.
        cameraPosition.y = currentHeight;
        transform.position = cameraPosition;
        // Always look at the target
        transform.LookAt(target);
    }
}
