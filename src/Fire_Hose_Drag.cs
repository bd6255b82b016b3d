using UnityEngine;

public class Fire_Hose_Drag : MonoBehaviour {
	float _sensitivity;
	Vector3 _mouseReference;
	Vector3 _mouseOffset;
	Vector3 _rotation;
	bool _isRotating;

	public int eye_sight_factor;
	public float fire_out_rate;
	
	GameObject fire_parent;

	// Use this for initialization
	void Start () {

		_sensitivity = 0.4f;
		_rotation = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {

		Debug.DrawRay(transform.position, transform.forward*eye_sight_factor, Color.red);
		
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, eye_sight_factor))
		{
			if(hit.transform.root.tag == "Fire")
			{
				fire_parent = hit.transform.root.gameObject;
				// Drops every frame the ray hits, so the rate depends on frame rate. Emission 50
				// at 0.5 per frame goes below zero after 101 frames.
				fire_parent.transform.GetChild(0).particleSystem.emissionRate -= fire_out_rate;
				
				if(fire_parent.transform.GetChild(0).particleSystem.emissionRate < 0)
				{
					fire_parent.SetActive(false);
				}
				
			}
		}
		
		
		// Horizontal and vertical drag both turn only around Y. Dragging 10 px right and 5 px up
		// gives -(15) × 0.4 = -6 degrees. The reference is reset every frame, so each turn is
		// incremental.
		if (_isRotating)
		{
			// offset
			
			_mouseOffset = (Input.mousePosition - _mouseReference);
			
			// apply rotation
			_rotation.y = -(_mouseOffset.x + _mouseOffset.y) * _sensitivity;
			
			// rotate
			transform.Rotate(_rotation);
			
			// store mouse
			_mouseReference = Input.mousePosition;
		}
	}
	
	// rotate when mouse is down
	public void OnMouseDown()
	{
		
		// rotating flag
		_isRotating = true;
		
		// store mouse
		_mouseReference = Input.mousePosition;
	}
	
	// stop rotating when mouse is up
	public void OnMouseUp()
	{
		
		// rotating flag
		_isRotating = false;
	}
}
