/*
 * Turns this object each frame to face the way the camera faces, using Camera.main when no camera
 * is assigned.
 */
using UnityEngine;

namespace _CustomUtilities
{
    public class CameraFacingBillboard : MonoBehaviour
    {

        public Camera active_camera;

        public Camera m_Camera
        {
            get
            {
                if (active_camera == null)
                {
                    active_camera = Camera.main;
                }
                return active_camera;
            }
        }
        void Update()
        {
            if (m_Camera)
            {
                // Looks at a point one unit along the camera's forward from itself, with the
                // camera's up, so the object lies parallel to the view rather than pointing at the
                // camera.
                transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward,
                    m_Camera.transform.rotation * Vector3.up);
            }
        }
    }
}
