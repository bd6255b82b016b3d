using UnityEngine;
using System.Collections;

public class PlayerJoyStick : MonoBehaviour {
	
	
	
	public Transform player;
	private CharacterController controller;
	public GameObject MainCamera;
	bool isMovingBackWard;
	
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta;
	private Transform joyTrans; // caching joytran
	
	public bool isJoyStickTouched;
	float distanceSpeed;
	string[] AnimationClipsIdle;
	string[] AnimationClipsWalk;
	
	AudioScript mAudioScript;
	
	
	
	/// <summary>
	/// Multiplier picked from stick distance in moveJoyStick and used for both turning and moving.
	/// </summary>
	float speed=1;
  	public float playerSpeed = .5f;
  	public float maxJoyDelta = .05f;
	/// <summary>
	/// Index of the touch that grabbed the stick, or -1 when none has.
	/// </summary>
	int touchToWatch = -1;
	/// <summary>
	/// Starts at 2, then cycles between 1 and 2 in runIdleAnim; index 0 is never reached after
	/// that.
	/// </summary>
	int animIndex = 2; 
	bool isJumping = false,once = false;
   
    string previous_State_ani;
    bool isAttacking = false;
    bool once_ani = false;

    /// <summary>
    /// Only sets a flag; Update starts the jump on the next frame.
    /// </summary>
    public void isJumping_call_anim () {
            
        once = true;
        
    }
    
    
    IEnumerator call_jump_animation () {
        
        isJumping = true;
        GameObject.Find("Dog_woof").GetComponent<AudioSource>().Play();
        player.animation.Play("Jump");
        
        
        yield return new WaitForSeconds (0.1f);
        // The 0.1 s delay lets the jump animation start before the player is lifted 1 unit.
        player.GetComponent<CharacterController>().transform.localPosition = new Vector3(player.position.x, player.position.y+1, player.position.z);
        yield return new WaitForSeconds (player.animation["Jump"].length);
        
        // Returns to the last recorded state, or to idle if none has been recorded yet.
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
        
        // Releasing the stick stops movement for the whole attack.
        isJoyStickTouched = false;
        isAttacking = true;
        GameObject.Find("Dog_woof").GetComponent<AudioSource>().Play();
        player.animation.Play("attack");
        
        
        yield return new WaitForSeconds (player.animation["attack"].length);
        
        if (previous_State_ani != null) {
            player.animation.Play(previous_State_ani);
        } else {
                player.animation.Play(AnimationClipsIdle[2]);
        }
          
        isAttacking = false;
        
        
        
    }
    
    public bool isWallAppear;
    
	
	
	
	// Use this for initialization
	void Start () {
		joyTrans = transform;
		joystickOrigionalpos = transform.position;
		controller = player.gameObject.GetComponent<CharacterController>();
				 AnimationClipsIdle = new string[]{"idle", "idle", "idle"};  // if using animation
		AnimationClipsWalk = new string[]{"walk", "run", "walk"};  // if using animation
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		controller = player.GetComponent<CharacterController>();
	
	}
	
	// Update is called once per frame
	void Update () {
        
        if (once) {
            once = false;
            StartCoroutine (call_jump_animation());
        }
        
        if (once_ani) {
            once_ani = false;
            StartCoroutine (call_attack_animation());
        }
        
        // No stick input is read while the game is paused; queued jumps and attacks above still
        // run.
        if( StaticVariables.game_Pause == false ){
			
		if( Input.touchCount > 0 && isJoyStickTouched == false ){ // if one or more touch is there and the joystick is not pressed yet
		 	// Only the first touch that hits the stick's texture is taken.
		 	for(int i=0;i<Input.touchCount;i++) { // no multi touch on same joystick
				if(guiTexture != null && guiTexture.HitTest(Input.GetTouch(i).position )) {
					isJoyStickTouched = true;
                    StaticVariables.isTouchPressed = true;
					touchToWatch = i; // which touch is on this joystick
					break; // that's enough
				} 
			}	
		} else if( Input.touchCount == 0 && isJoyStickTouched == true ) { // if no finger is on joystick and isJoystick is true
				isJoyStickTouched = false;
                StaticVariables.isTouchPressed = false;
				joyTrans.position = joystickOrigionalpos; // snap back to center
				touchToWatch = -1;
				runIdleAnim();
		}
		
		
		//only move player if touched and there is a finger in the joystick zone
		if(isJoyStickTouched == true && Input.touchCount > 0){ 
			// A finger lifted before the stick's one moves it down the touch list. The stick's touch
			// leaving the left quarter of the screen releases the stick.
			touchToWatch = Mathf.Min(touchToWatch, Input.touchCount - 1);
			if(Input.GetTouch(touchToWatch).position.x < Screen.width/4){
				
					joyTrans.position = moveJoyStick();
					moveHorseWithRotation();
					
			} else {
				isJoyStickTouched = false;
				joyTrans.position = joystickOrigionalpos;
                runIdleAnim();
			}
		}
      }
	}
	
	
	
	// here we move joystick to follow finger, within the limit of maxJoyDelta unit
	Vector3 moveJoyStick() {
		// Touch position is turned into 0..1 screen units to match the stick's position, e.g. x
		// 270 on a 1080 px screen gives 0.25.
		float touchPosX =  (float)Input.GetTouch(touchToWatch).position.x/(float)Screen.width; // convert touch coord to normal (0-1)
		float touchPosY =  (float)Input.GetTouch(touchToWatch).position.y/(float)Screen.height;
		
		// The offset is clamped to maxJoyDelta, 0.05 by default, so the knob moves no more than
		// that from centre.
		Vector3 positionVector = Vector3.ClampMagnitude(new Vector3(touchPosX - joystickOrigionalpos.x, touchPosY - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos; // calc current joyStick position vector from center (clamped by maxJoyDelta) 
		// Stick up and down goes to x (forward/back) and left and right goes to z (turn), with the
		// vertical sign flipped.
		joyDelta = new Vector3(-1 * (positionVector.y - joystickOrigionalpos.y), 0, positionVector.x - joystickOrigionalpos.x); // get direction vector from pos vector, for rotation
		distanceSpeed = Vector3.Distance(positionVector, joystickOrigionalpos);
		
		// Compares the knob's current position before it is updated, so this lags one frame.
		if (joyTrans.position.y < 0.11){
			 isMovingBackWard = true;
			 
		} else {
			
			 isMovingBackWard = false;
			 
		}
		
		
		// Bands: under 0.04 or backward gives speed 3, 0.04–0.07 gives walk at speed 2, over 0.07
		// gives run at speed 3.
		if (distanceSpeed < 0.04 || isMovingBackWard) {
			speed = 3;
			runWalkAnim(2);
		} else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07){
            speed = 2;
			runWalkAnim(0);
		} else if (distanceSpeed > 0.07){
			speed = 3;
			runWalkAnim(1);
		}
		return positionVector;
	} 
	
	public void runIdleAnim () {
		// Stores the idle name as the state to return to even when jumping or attacking blocks
		// playback.
		previous_State_ani = AnimationClipsIdle[animIndex];
		
        if (isJumping == false && isAttacking == false) {
                player.animation.Play(AnimationClipsIdle[animIndex]);
                animIndex++;
                if(animIndex > 2)
                    animIndex = 1;

        }
	}
	
	public void runWalkAnim (int animIndexX) {
		// Stores the idle clip, not the walk clip, as the state to return to.
		previous_State_ani = AnimationClipsIdle[animIndex];
        if (isJumping == false && isAttacking == false) {
		        player.animation.Play(AnimationClipsWalk[animIndexX]);
        }
	}
	
	
  public void moveHorseWithRotation() {
	  
		// Turns by 15 degrees per unit of sideways offset times speed, each frame without delta
		// time.
		player.Rotate(player.up * joyDelta.z * speed * 15); // here we get torque value from joyStick for how much rotation
		// Move applies the CharacterController's collisions; at full offset 0.05, speed 3 and
		// playerSpeed 0.5 this gives 0.75 units per second.
		controller.Move((player.forward * joyDelta.x - player.right * joyDelta.z) * playerSpeed * Time.deltaTime * -1 * speed * 10); // overall plyer movement & rotation.
  }
 

}
