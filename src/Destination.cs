/*
 * Runs the drop-off half of a passenger ride. A downward raycast detects when the car stands on an
 * ending point, OnGUI drains a progress bar and then waits out a door delay, and Update plays the
 * arrival, pays rupees and counts the passenger down. Detection, on the same object, hands over
 * the chosen index through setarrayvalue and setbzy, and Reset hands control back to the car's
 * Detection. Progress is shared through PlayerPrefs keys and the static startime, which OnGUI sets
 * and Reset clears. After the last passenger the game is ended through GamePlayScript messages.
 */
using UnityEngine;
using System.Collections;

public class Destination : MonoBehaviour
{
    public bool startDetection = false;
    public float start;
    Texture2D loading1;
    Texture2D loading2;
    Rect rect1;
    public bool hired = false;
    GameObject car;
    public GameObject MoneyIndication, rentmoney;
    GameObject passenger, passengerEnd;
    /// <summary>
    /// Index into Endingpoints of the drop-off point set by Detection through setarrayvalue; Update
    /// shows this point and later hides it.
    /// </summary>
    public int previous;
    /// <summary>
    /// Set through setbzy once a passenger is aboard. While it is true, Update reactivates
    /// Endingpoints[previous] on every frame, and Reset clears it.
    /// </summary>
    bool busy;
    public GameObject indicate;
    public GameObject[] Endingpoints;
    public int totalpassengers;
    bool timerFlag;
    /// <summary>
    /// Index of the ending point the raycast last matched. The arrival animations play on this
    /// point's children, which need not be the same point as previous.
    /// </summary>
    int reachedIndex;
    GameObject gameplay;
    int RemainingCustomer;
    RaycastHit hit;
    int layerMask = 8;
    bool opengate;
    public GameObject pivot;
    public AudioClip DoorOpen;
    public bool displaybar = true;
    /// <summary>
    /// Reset restores these same starting values: timer gives 3 s of arrival animation, timeForDoor
    /// 2 s of wait after the bar empties, and timeFordoorClose 1 s before payout.
    /// </summary>
    float speed = 2.5f, timer = 3.0f, timeForDoor = 2.0f, timeFordoorClose = 1.0f;
    bool firstTimeDoorclose = true;
    public Camera InsideCamera, OutsideCamera;
    /// <summary>
    /// Static, so every Destination shares one value. OnGUI sets it after the door delay, Reset
    /// clears it, and Update runs the arrival sequence only while it is true.
    /// </summary>
    public static bool startime = false;
    bool insideCameraFlag = true;
    // Use this for initialization
    void Start()
    {
        gameplay = GameObject.Find("Gameplay");
        passengerEnd = GameObject.Find("passengerEnd");

        startDetection = false;
        start = Time.time;
        loading1 = (Texture2D)Resources.Load("GamePlay/loading1", typeof(Texture2D));
        loading2 = (Texture2D)Resources.Load("GamePlay/loading2", typeof(Texture2D));
        rect1 = new Rect(Screen.width / 2 - Utils.getX(116f) / 2, Utils.getY(100), Utils.getX(116f), Utils.getY(20));
        // Resets the ride counters for the level: passengers starts at totalpassengers and counts
        // down per delivery, and RemainingCustomer starts at 0 and counts up.
        PlayerPrefs.SetInt("passengers", totalpassengers);
        PlayerPrefs.SetInt("RemainingCustomer", 0);
        PlayerPrefs.Save();
        // The car is found by the name stored under selected_car. Reset needs it to hand control
        // back to that car's Detection.
        car = GameObject.Find(PlayerPrefs.GetString("selected_car"));
        hired = false;



    }

    // Update is called once per frame
    void Update()
    {
        // fwd is the object's up axis in world space, so the ray below runs along its local down
        // for at most 5 units.
        Vector3 fwd = transform.TransformDirection(Vector3.up);
        startDetection = false;
        // Only a hit whose collider name equals an ending point's object name counts, so two
        // ending points sharing a name would both match and reachedIndex ends on the last one.
        if (Physics.Raycast(transform.position, -fwd, out hit, 5) && !GamePlayScript.isGamePaused)
        {
            for (int i = 0; i < Endingpoints.Length; i++)
            {
                if (hit.collider.name == Endingpoints[i].gameObject.name)
                {
                    startDetection = true;
                    reachedIndex = i;
                }
            }
            // Anything else under the car, such as the road, refills the bar as a miss does.
            if (!startDetection)
            {
                start = Time.time;
                rect1.width = Utils.getX(116f);
            }
        }
        else if (hit.collider == null && !startDetection)
        {
            start = Time.time;
            rect1.width = Utils.getX(116f);
            startDetection = false;

        }
        else
        {
            start = Time.time;
            rect1.width = Utils.getX(116f);
            startDetection = false;
        }

        if (busy)
        {
            // This runs on every frame while busy, so deactivating the point elsewhere only holds
            // once busy is false.
            Endingpoints[previous].SetActive(true);
        }
        if (startime && !GamePlayScript.isGamePaused)
        {
            // Mode 1 pays 15 rupees and plays each child's default animation. Other modes pay 10,
            // play walk and enable passengerArrivedirection on the children, and unlock the next
            // level after the last passenger.
            if (PlayerPrefs.GetInt("Mode") == 1)
            {

                if (timer > 0.0f)
                {

                    timer -= Time.deltaTime;
                    // The first five children of the assigned point are made visible while the
                    // animations run on the matched point, so both points need at least five
                    // children.
                    Endingpoints[previous].transform.GetChild(0).gameObject.SetActive(true);
                    Endingpoints[previous].transform.GetChild(1).gameObject.SetActive(true);
                    Endingpoints[previous].transform.GetChild(2).gameObject.SetActive(true);
                    Endingpoints[previous].transform.GetChild(3).gameObject.SetActive(true);
                    Endingpoints[previous].transform.GetChild(4).gameObject.SetActive(true);

                    Endingpoints[reachedIndex].transform.GetChild(0).animation.Play();
                    Endingpoints[reachedIndex].transform.GetChild(1).animation.Play();
                    Endingpoints[reachedIndex].transform.GetChild(2).animation.Play();
                    Endingpoints[reachedIndex].transform.GetChild(3).animation.Play();
                    Endingpoints[reachedIndex].transform.GetChild(4).animation.Play();
                    // Sent on every frame of the 3 s timer, just as StopGameObjects(false) is sent
                    // on every frame after it.
                    gameplay.GetComponent<GamePlayScript>().StopGameObjects(true);
                }
                else
                {
                    gameplay.GetComponent<GamePlayScript>().StopGameObjects(false);
                    if (timeFordoorClose > 0.0f)
                    {


                        timeFordoorClose -= Time.deltaTime;
                    }
                    else
                    {

                        // Reset runs first for two reasons. It clears busy, so the
                        // SetActive(false) at the end of this block is not undone by the busy
                        // check on the next frame. It also clears startime, so the payout happens
                        // only once.
                        Reset();
                        GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("RestartPassengerTime");
                        if (PlayerPrefs.GetInt("rupees") == 0)
                        {

                            // Both branches add 15, so 0 rupees become 15 and 20 become 35.
                            PlayerPrefs.SetInt("rupees", PlayerPrefs.GetInt("rupees") + 15);
                            PlayerPrefs.Save();
                        }
                        else
                        {

                            PlayerPrefs.SetInt("rupees", PlayerPrefs.GetInt("rupees") + 15);
                            PlayerPrefs.Save();
                        }

                        // passengers counts down from totalpassengers. With 1 left it becomes 0,
                        // and SetGameOverWithCrash is sent with 1 at once.
                        PlayerPrefs.SetInt("passengers", PlayerPrefs.GetInt("passengers") - 1);
                        PlayerPrefs.Save();
                        // RemainingCustomer counts delivered passengers and is what GameOverDialog
                        // displays. It is written without a Save call in this block.
                        PlayerPrefs.SetInt("RemainingCustomer", PlayerPrefs.GetInt("RemainingCustomer") + 1);
                        if (PlayerPrefs.GetInt("passengers") == 0)
                        {
                            GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("SetGameOverWithCrash", 1);

                        }
                        Endingpoints[previous].SetActive(false);
                    }
                }
            }
            else
            {

                if (timer > 0.0f)
                {

                    timer -= Time.deltaTime;
                    Endingpoints[previous].transform.GetChild(0).gameObject.SetActive(true);
                    Endingpoints[previous].transform.GetChild(1).gameObject.SetActive(true);
                    Endingpoints[previous].transform.GetChild(2).gameObject.SetActive(true);
                    Endingpoints[previous].transform.GetChild(3).gameObject.SetActive(true);
                    Endingpoints[previous].transform.GetChild(4).gameObject.SetActive(true);

                    Endingpoints[reachedIndex].transform.GetChild(0).animation.CrossFade("walk", 0.5f);
                    Endingpoints[reachedIndex].transform.GetChild(1).animation.CrossFade("walk", 0.5f);
                    Endingpoints[reachedIndex].transform.GetChild(2).animation.CrossFade("walk", 0.5f);
                    Endingpoints[reachedIndex].transform.GetChild(3).animation.CrossFade("walk", 0.5f);
                    Endingpoints[reachedIndex].transform.GetChild(4).animation.CrossFade("walk", 0.5f);
                    Endingpoints[reachedIndex].transform.GetChild(0).GetComponent<passengerArrivedirection>().enabled = true;
                    Endingpoints[reachedIndex].transform.GetChild(1).GetComponent<passengerArrivedirection>().enabled = true;
                    Endingpoints[reachedIndex].transform.GetChild(2).GetComponent<passengerArrivedirection>().enabled = true;
                    Endingpoints[reachedIndex].transform.GetChild(3).GetComponent<passengerArrivedirection>().enabled = true;
                    Endingpoints[reachedIndex].transform.GetChild(4).GetComponent<passengerArrivedirection>().enabled = true;
                    gameplay.GetComponent<GamePlayScript>().StopGameObjects(true);
                }
                else
                {
                    gameplay.GetComponent<GamePlayScript>().StopGameObjects(false);
                    if (timeFordoorClose > 0.0f)
                    {


                        timeFordoorClose -= Time.deltaTime;
                    }
                    else
                    {

                        Reset();
                        if (PlayerPrefs.GetInt("rupees") == 0)
                        {

                            // Each branch adds 10, so 0 rupees become 10 and 25 become 35.
                            PlayerPrefs.SetInt("rupees", PlayerPrefs.GetInt("rupees") + 10);
                            PlayerPrefs.Save();
                        }
                        else
                        {

                            PlayerPrefs.SetInt("rupees", PlayerPrefs.GetInt("rupees") + 10);
                            PlayerPrefs.Save();
                        }

                        PlayerPrefs.SetInt("passengers", PlayerPrefs.GetInt("passengers") - 1);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("RemainingCustomer", PlayerPrefs.GetInt("RemainingCustomer") + 1);
                        if (PlayerPrefs.GetInt("passengers") == 0)
                        {
                            // One more level is unlocked only when the stored count is at most the
                            // scene index minus 2. In scene 5, levels 3 becomes 4, while levels 4
                            // stays as it is.
                            if (PlayerPrefs.GetInt("levels") <= Application.loadedLevel - 2)
                            {
                                PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels") + 1);
                            }
                            // Outside mode 1 the game over message goes out one second later,
                            // through Delay, instead of in this frame.
                            StartCoroutine(Delay());

                        }
                        Endingpoints[previous].SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Called through SendMessage by Detection with the index of the passenger it just seated,
    /// before setbzy.
    /// </summary>
    public void setarrayvalue(int val)
    {
        previous = val;
    }

    /// <summary>
    /// Called through SendMessage by Detection with true once the passenger is seated; Reset sets
    /// it back to false.
    /// </summary>
    public void setbzy(bool set)
    {
        busy = set;
    }
    IEnumerator Delay()
    {

        yield return new WaitForSeconds(1f);
        GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("SetGameOverWithCrash", 1);



    }
    /// <summary>
    /// Runs the stop timer in OnGUI on its repaint pass alone, once a frame, so the bar
    /// shrinks by getX(0.5) per frame, not at a fixed speed per second.
    /// </summary>
    void OnGUI()
    {
        if (startDetection && Event.current.type == EventType.Repaint)
        {

            if (rect1.width > 0)
            {
                rect1.width -= Utils.getX(0.5f);
                // The empty bar is drawn at full width, then the fill is drawn over it. The
                // texture coordinates use the same width fraction, so the fill is cropped rather
                // than squeezed: at half width it shows the left half of loading2.
                GUI.DrawTexture(new Rect(Screen.width / 2 - Utils.getX(116f) / 2, Utils.getY(100), Utils.getX(116), Utils.getY(20)), loading1);
                GUI.DrawTextureWithTexCoords(rect1, loading2, new Rect(0.0f, 0.0f, rect1.width / Utils.getX(116), 1.0f));
            }
            else
            {
                // Once the bar is empty, timeForDoor counts down 2 s by Time.deltaTime per
                // repaint. After that, opengate lets the door sound play once, and startime starts
                // the arrival in Update.
                if (timeForDoor > 0.0f)
                {

                    timeForDoor -= Time.deltaTime;

                }
                else if (!opengate)
                {

                    opengate = true;
                    audio.PlayOneShot(DoorOpen);
                   
                    startime = true;
                }

            }
        }
       
        
    }
    /// <summary>
    /// Returns this script to its waiting state and hands control to the car. Detection.set(false)
    /// lets the car look for the next passenger, and every timer goes back to its starting value.
    /// </summary>
    void Reset()
    {
        if (!insideCameraFlag)
        {
            insideCameraFlag = true;
            InsideCamera.gameObject.SetActive(true);
            OutsideCamera.gameObject.SetActive(false);


        }
        car.GetComponent("Detection").SendMessage("set", false);
        busy = false;
        timeFordoorClose = 1.0f;
        opengate = false;
        timeForDoor = 2.0f;
        startime = false;
        MoneyIndication.SetActive(true);
        timer = 3.0f;
        startDetection = false;

    }
}
