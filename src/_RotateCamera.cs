using UnityEngine;

public class _RotateCamera : MonoBehaviour {
    public Transform _point;
    public float _rotateSpeed = 5f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Orbits around _point about the world up axis at _rotateSpeed degrees per second.
        this.transform.RotateAround(_point.position, Vector3.up, _rotateSpeed * Time.deltaTime);
    }

   


}
