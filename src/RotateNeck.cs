/*
 * Aims lookingObj at the mouse while the other animator is in "1_Idle". The target is a point 80
 * units along the camera ray through the cursor, with z fixed at 92. Running in LateUpdate lets
 * this rotation override the pose the animator set earlier in the same frame.
 */
using System;
using UnityEngine;


public class RotateNeck : MonoBehaviour
{
    public Transform lookingObj;
    public Vector3 LookingMouse;
    public Animator otherAnimator;
   
    private void LateUpdate()
    {
            if (otherAnimator.GetCurrentAnimatorStateInfo(0).IsName("1_Idle"))
        {
                try
                {
                    LookingMouse = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(80);

                    // Any exception, such as having no main camera, is ignored, and the rotation
                    // is left as it was for that frame.
                    lookingObj.LookAt(new Vector3(LookingMouse.x, LookingMouse.y, 92));
                }
                catch (Exception)
                {
                   
                }

            }
    }
}
