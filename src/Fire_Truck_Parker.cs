/*
 * Shows a radial fill image while a vehicle whose root is tagged "Fire_Bragde" or "Ambulance" is
 * inside this trigger, fills it during the stay and clears it on exit. When the fill completes,
 * the script hides the gameplay buttons and cameras through GamePlay_Script and starts the parked
 * step of the level: fire controls in "Level6", or snapping the ambulance and starting the patient
 * animation in "Level7". The fields are hidden from the Inspector, so they are expected to be
 * assigned from code.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fire_Truck_Parker : MonoBehaviour {


    [HideInInspector]
    public GameObject bus_parking_radial_image;
    [HideInInspector]
    public GameObject fire_truck;
    [HideInInspector]
    public GameObject fire_original_truck;
    [HideInInspector]
    public GameObject fire_button;
    [HideInInspector]
    public GameObject pause_button;
    [HideInInspector]
    public GameObject fire_slider;
    [HideInInspector]
    public GameObject getting_man_on_ambulance;
    [HideInInspector]
    public GameObject ambu;
    [HideInInspector]
    public GameObject camera_1;
    [HideInInspector]
    public GameObject take_paitent;

    /// <summary>
    /// Set to true together with stay_not_call_back on completion and never reset here, so the
    /// completion step runs at most once per instance.
    /// </summary>
    [HideInInspector]
    public bool once;
    [HideInInspector]
    public bool stay_not_call_back;




    [HideInInspector]
    private void Start()
    {
        
    }
   

    [HideInInspector]
    void Update()
    {
        
    }

    //when a vehicle collides with the given target this function is called
    [HideInInspector]
    void OnTriggerEnter(Collider col)
    {

        // Tags are read from the root, so a collider on any child of the vehicle counts.
        if (
            (col.transform.root.tag=="Fire_Bragde")||
            (col.transform.root.tag=="Ambulance")
            )
            {
            bus_parking_radial_image.SetActive(true);
        }

    }
    [HideInInspector]
    void OnTriggerStay(Collider col)
    {
        // Once stay_not_call_back is true, staying in the trigger no longer fills or completes
        // anything.
        if (
            ((col.transform.root.tag=="Fire_Bragde")||
            (col.transform.root.tag=="Ambulance"))  && 
           stay_not_call_back==false 
           )
        {

            if(bus_parking_radial_image.GetComponent<Image>().fillAmount!=1)
            {
               
                        // Progress is tied to physics steps, not time: from 0 each step adds
                        // 0.0035, so about 286 steps to reach 1.
                        bus_parking_radial_image.GetComponent<Image>().fillAmount = bus_parking_radial_image.GetComponent<Image>().fillAmount + 0.0035f;
                   


            }
            else
                if(!once)
            {
                    once = true;
                stay_not_call_back = true;
                bus_parking_radial_image.SetActive(false);
                // The gameplay object is looked up by name on each call, so it must exist in the
                // scene under exactly that name.
                GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
                GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
                // Only these two level names get a parked step; in any other level the buttons and
                // cameras are turned off and nothing else starts.
                if(Application.loadedLevelName=="Level6")
                {
                    fire_truck.SetActive(true);
                    fire_original_truck.SetActive(false);
                    fire_button.SetActive(true);
                    pause_button.SetActive(true);
                    fire_slider.SetActive(true);
                }
                else
                    if(Application.loadedLevelName=="Level7")
                {
                    // Making the rigidbody kinematic keeps physics from moving the ambulance after
                    // it is snapped into place below.
                    ambu.rigidbody.isKinematic = true;
                    getting_man_on_ambulance.GetComponent<Animator>().enabled = true;
                    getting_man_on_ambulance.transform.parent.gameObject.GetComponent<SWS.splineMove>().enabled = true;


                    camera_1.SetActive(true);
                    bus_parking_radial_image.SetActive(false);
                    ambu.transform.position = new Vector3(GameObject.Find("ambulance_pos").transform.position.x,
                                                                                  GameObject.Find("ambulance_pos").transform.position.y
                                                                                , GameObject.Find("ambulance_pos").transform.position.z);

                        ambu.transform.eulerAngles = new Vector3(GameObject.Find("ambulance_pos").transform.eulerAngles.x,
                                                                                  GameObject.Find("ambulance_pos").transform.eulerAngles.y,
                                                                                  GameObject.Find("ambulance_pos").transform.eulerAngles.z);

                    // The door animator is reached by child index, so it depends on the ambulance
                    // hierarchy order.
                    ambu.transform.GetChild(12).GetChild(0).GetComponent<Animator>().SetBool("open_door", true);
                    bus_parking_radial_image.GetComponent<Image>().fillAmount = 0;
                    take_paitent.SetActive(true);
                    
                    // Turning off the collider and then this object stops any further trigger
                    // callbacks.
                    GetComponent<BoxCollider>().enabled = false;

                    this.gameObject.SetActive(false);
                }
            }
        }

    }

    [HideInInspector]
    void OnTriggerExit(Collider col)
    {
        if (
#region
            (col.transform.root.tag=="Fire_Bragde")||
            (col.transform.root.tag=="Ambulance")
            #endregion
            )
        {
            
            bus_parking_radial_image.SetActive(false);
            // Leaving the trigger before completion discards progress, so the next entry starts
            // filling from 0.
            bus_parking_radial_image.GetComponent<Image>().fillAmount = 0;

        }


    }
}
