using UnityEngine;
using System.Collections;

/// <summary>
/// Same stick as PlayerJoyStick but also reads the mouse and keyboard, and tracks the finger by
/// fingerId.
/// </summary>
public class PlayerJoyStickMouse : MonoBehaviour {
	
	
	
	public Transform player;
	public bool isMovingBackWard;
	public GameObject playerObj;
	public GameObject MainCamera;
	
	Vector3 joystickOrigionalpos;
	Vector3 joyDelta;
	Transform joyTrans; // caching joytran
	public bool isJoyStickTouched;
	float distanceSpeed;
	public string[] AnimationClipsIdle;
	public string[] AnimationClipsWalk;
	public string jumpAnimation;
	Vector3 TouchPosition;
	
	CharacterController controller;
	
	
	float speed = 1;
  	public float playerSpeed = .5f;
  	public float maxJoyDelta = .05f;
	int fingerId;
	AudioScript mAudioScript;
	bool isJumping = false,once = false;
   
	bool once_ani = false;
    string previous_State_ani ;
    bool isAttacking = false;
	
	/// <summary>
	/// Public, so the Inspector sets the first idle or walk index; after that it cycles 1, 2.
	/// </summary>
	public int animIndex = 1; 
	
	
	// Use this for initialization
	void Start () {
		joyTrans = transform;
		joystickOrigionalpos = transform.position;
		controller = player.gameObject.GetComponent<CharacterController>();
		 AnimationClipsIdle = new string[]{"idle", "idle", "idle"};  // if using animation
		AnimationClipsWalk = new string[]{"walk", "run", "walk2"};  // if using animation
		
		// Jump playback uses this name, but the wait below still reads the "Jump" clip length.
		jumpAnimation = "Jump";
		
	
     mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
     controller = player.GetComponent<CharacterController>();
	}
	
	
	
	public void isJumping_call_anim () {
            
        once = true;
        
    }
    
    
    IEnumerator call_jump_animation () {
        
        isJumping = true;
        
        player.animation.Play(jumpAnimation);
        yield return new WaitForSeconds (0.5f);
        // Lifts by 0.67 units 0.5 s into the jump.
        player.GetComponent<CharacterController>().transform.localPosition = new Vector3(player.position.x, player.position.y+0.67f, player.position.z);
        yield return new WaitForSeconds (player.animation["Jump"].length);
        
        if (previous_State_ani != null) {
            player.animation.Play(previous_State_ani);
        } else {
                player.animation.Play(AnimationClipsIdle[2]);
        }
        
        
        isJumping = false;
        
        
        
    }
	
	public void isAttacking_call_anim () {
            
        once_ani = true;
        
    }
    
    
    IEnumerator call_attack_animation () {
        
        isJoyStickTouched = false;
        isAttacking = true;
        
        player.animation.Play("attack");
        
        
        yield return new WaitForSeconds (player.animation["attack"].length);
        
        if (previous_State_ani != null) {
            player.animation.Play(previous_State_ani);
        } else {
                player.animation.Play(AnimationClipsIdle[2]);
        }
          
        isAttacking = false;
        
        
        
    }
    
	
	// Update is called once per frame
	void Update () {
        
        // Only the frame a key goes down starts a jump or attack.
        if (Input.GetKeyDown(KeyCode.Space)) {
			isJumping_call_anim();
        }
		
		if (Input.GetKeyDown(KeyCode.D)) {
			isAttacking_call_anim();
		}
		
	
        
        if (once) {
            once = false;
            StartCoroutine (call_jump_animation());
        }
        
        if (once_ani) {
            once_ani = false;
            StartCoroutine (call_attack_animation());
        }
        
        
        // On Android and iPhone the touches are read only while no jump or attack runs.
        if((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)  && isJumping == false && isAttacking == false ){
                    
				// Cleared every frame and set again only while a touch is on the texture.
				isJoyStickTouched = false;
				for(int i=0;i<Input.touchCount;i++) { // no multi touch on same joystick
					if(guiTexture != null && guiTexture.HitTest(Input.GetTouch(i).position ) && isJoyStickTouched == false) {
						TouchPosition = Input.GetTouch(i).position;
						isJoyStickTouched = true;
						fingerId = Input.GetTouch(i).fingerId; // which touch is on this joystick
					}
					
					
					// Only the tracked finger releases the stick; other fingers lifting are
					// ignored.
					if(Input.GetTouch(i).phase == TouchPhase.Ended){ // when user remove finger this event called
						if(Input.GetTouch(i).fingerId == fingerId) {
							isJoyStickTouched = false;
							joyTrans.position = joystickOrigionalpos; 
							fingerId = -1;
							runIdleAnim();
						}
					}
					
        		}
        } else if (Input.GetMouseButtonDown (0)) {
                if(guiTexture != null && guiTexture.HitTest(Input.mousePosition)) {
					
							isJoyStickTouched = true;
                            StaticVariables.isTouchPressed = true;
						 
				} 
		} else if (Input.GetMouseButtonUp (0)) { // when user remove finger this event called
				isJoyStickTouched = false;
				joyTrans.position = joystickOrigionalpos;
                StaticVariables.isTouchPressed = false;
				runIdleAnim();
		}
			
      	
		
		//only move player if touched and there is finger near joystick
      	
      	if(isJoyStickTouched == true ){
				// Mouse position is checked on touch devices too; the touch position is used only
				// inside moveJoyStick.
				if(Input.mousePosition.x < Screen.width/4){
					
						joyTrans.position = moveJoyStick();
						moveHorseWithRotation();
						
				} else {
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						runIdleAnim();
				}
		}
	}
	
	// here we move joystick to follow finger, within the limit of maxJoyDelta unit
	Vector3 moveJoyStick() {
		float touchPosX =  Input.mousePosition.x/Screen.width; // convert touch coord to normal (0-1)
		float touchPosY =  Input.mousePosition.y/Screen.height;
                // On devices the position saved when the touch hit the stick is used instead of
                // the mouse.
                if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ) {
		        touchPosX = TouchPosition.x/Screen.width; // convert touch coord to normal (0-1)
		        touchPosY = TouchPosition.y/Screen.height;
                }
		
		Vector3 positionVector = Vector3.ClampMagnitude(new Vector3(touchPosX - joystickOrigionalpos.x, touchPosY - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos; // calc current joyStick position vector from center (clamped by maxJoyDelta) 
		joyDelta = new Vector3(-1 * (positionVector.y - joystickOrigionalpos.y), 0, positionVector.x - joystickOrigionalpos.x); // get direction vector from pos vector, for rotation
		distanceSpeed = Vector3.Distance(positionVector, joystickOrigionalpos);
		
		if (joyTrans.position.y < 0.11){
			 isMovingBackWard = true;
			 
		} else {
			
			 isMovingBackWard = false;
			 
		}
		
		// Bands: under 0.04 or backward gives speed 2, 0.04–0.07 gives 1.5, over 0.07 gives 3.
		if (distanceSpeed < 0.04 || isMovingBackWard) {
            speed = 2;
			runWalkAnim(2);
        } else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07){
                speed = 1.5f;
			    runWalkAnim(0);
		} else if (distanceSpeed > 0.07){
                speed = 3;
			    runWalkAnim(1);
		}
		return positionVector;
	} 
	
	public void runIdleAnim () {
        previous_State_ani = AnimationClipsIdle[animIndex];
       
        if(isJumping == false && isAttacking == false ){
		               player.animation.Play(AnimationClipsIdle[animIndex]);
        }
		        // The index advances even when playback is blocked by a jump or attack.
		        animIndex++;
                if(animIndex > 2)
                    animIndex = 1;

	}

	
	public void runWalkAnim (int animIndexX) {
		
        previous_State_ani = AnimationClipsWalk[animIndexX];
        if(isJumping == false && isAttacking == false ){
		           player.animation.Play(AnimationClipsWalk[animIndexX]);
        }
	}
	
	
  public void moveHorseWithRotation() {
	  
		player.Rotate(player.up * joyDelta.z * speed * 10); // here we get torque value from joyStick for how much rotation
		// Backward moves at a fixed 10 units per second, regardless of playerSpeed and speed.
		if(isMovingBackWard) // here -1 multilication is to move horse in negative direction
		    controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * 10 * -1));
		else 
			controller.Move (player.TransformDirection (Vector3.forward * Time.deltaTime * playerSpeed * speed));
  }
 
	
}
