/*
 * Turns CurrentPet about the vertical axis while a press on this UI element is held, following the
 * horizontal movement of the finger that began the press. OnPointerDown picks that finger and its
 * start position, Update adds each frame's movement from GetTouchDelta into rotationAngle.x, and
 * OnPointerUp clears the tracking state.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PetPanelUITouch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	private float rotationSensitivity = 1f;

	private                  bool      onPointerDown;
	private                  Vector2   rotationAngle;
	private                  int       touchId = -1;
	public                   Transform CurrentPet;
	private                  Vector2   lastPosition;
	
	private void Update()
	{
		if( onPointerDown && CurrentPet && Input.touchCount > 0 ) 
		{
			if( lastPosition != Input.GetTouch( Input.touchCount - 1 ).position ) 
			{
				Debug.Log( $"{ lastPosition } { Input.GetTouch( Input.touchCount - 1 ).position }" );
				Vector2 touchDelta = GetTouchDelta();
				// rotationSensitivity is applied here and again in GetDelta, so at a sensitivity
				// of 2 a 30-pixel drag adds 120 degrees.
				this.rotationAngle.x = this.rotationAngle.x + touchDelta.x * this.rotationSensitivity;
				CurrentPet.rotation = Quaternion.AngleAxis( this.rotationAngle.x, -Vector3.up );
			}			
		}
	}

	public void OnPointerDown( PointerEventData eventData )
	{
		// Further presses are ignored until release, so the first finger keeps control.
		if( onPointerDown ) return;
		
		onPointerDown = true;
		// This stays -1 if no touch began this frame, and GetTouchDelta then returns zero.
		touchId       = -1;
			
		foreach( Touch touch in Input.touches ) {
			if( touch.phase == TouchPhase.Began ) {
				touchId       = touch.fingerId;
				lastPosition  = touch.position;
				break;
			}
		}
	}

	public void OnPointerUp( PointerEventData eventData )
	{
		onPointerDown = false;
		lastPosition = new Vector2( 0f, 0f );
		touchId      = -1;
	}

	private float ClampAngle( float angle, float min, float max ) 
	{
		if( angle < -360f ) angle += 360f;
		if( angle > 360f )  angle -= 360f; 
		return Mathf.Clamp( angle, min, max );
	}
        
	public Vector2 GetTouchDelta() {
		if( !onPointerDown ) return Vector2.zero;

		Vector2 delta = Vector2.zero;

		foreach( Touch touch in Input.touches ) {
			if( touch.fingerId == touchId ) {
				if( touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary ) {
					delta = GetDelta( touch.position );
					break;
				}
			}
		}

		return delta;
	}

	private Vector2 GetDelta( Vector2 newPos ) {
		Vector3 delta =  newPos - lastPosition;
		delta          *= rotationSensitivity;
		// Updating lastPosition makes the next delta relative to this frame's position.
		lastPosition   =  newPos;

		return delta;
	}
}
