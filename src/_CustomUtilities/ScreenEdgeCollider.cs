/*
 * On Awake, outlines the main camera's visible area with a closed EdgeCollider2D on this object,
 * reusing an existing collider or adding one. It needs an orthographic main camera and otherwise
 * logs an error and stops. The outline is computed once, so it does not follow later resizes or
 * camera moves.
 */
using UnityEngine;

namespace _CustomUtilities
{
    public class ScreenEdgeCollider : MonoBehaviour
    {
        private void Awake()
        {
            AddCollider();
        }

        private void AddCollider()
        {
            if (Camera.main == null)
            {
                UnityEngine.Debug.LogError("Camera.main not found, failed to create edge colliders");
                return;
            }
            Camera mainCamera = Camera.main;
            if (!mainCamera.orthographic)
            {
                UnityEngine.Debug.LogError("Camera.main is not Orthographic, failed to create edge colliders");
                return;
            }

            // Screen (0,0) is the bottom-left pixel.
            Vector2 bottomLeft = mainCamera.ScreenToWorldPoint(new Vector3(0f, 0f, mainCamera.nearClipPlane));
            Vector2 topLeft = mainCamera.ScreenToWorldPoint(new Vector3(0f, mainCamera.pixelHeight, mainCamera.nearClipPlane));
            Vector2 topRight = mainCamera.ScreenToWorldPoint(new Vector3(mainCamera.pixelWidth, mainCamera.pixelHeight, mainCamera.nearClipPlane));
            Vector2 bottomRight = mainCamera.ScreenToWorldPoint(new Vector3(mainCamera.pixelWidth, 0f, mainCamera.nearClipPlane));

            EdgeCollider2D edgeCollider2D = GetComponent<EdgeCollider2D>() == null ? gameObject.AddComponent<EdgeCollider2D>() : GetComponent<EdgeCollider2D>();
            // The first corner repeats at the end to close the loop: five points make four edges.
            Vector2[] edgeColliderPoints = new Vector2[] { bottomLeft, topLeft, topRight, bottomRight, bottomLeft };
            edgeCollider2D.points = edgeColliderPoints;
        }
    }
}
