/*
 * Runs the pickup half of a passenger ride. While no passenger is seated, a downward raycast finds
 * which entry of Passengers the car stands on, OnGUI drains a progress bar and waits out a door
 * delay, and Update plays the boarding walk and seats the passenger. Seating passes the index to
 * the Destination on the same object and marks it busy, and Destination later calls set(false) to
 * allow the next pickup. The static starttime links the stages: OnGUI sets it, Update boards while
 * it is true, and PassengerDirection reads it through SDF.
 */
using UnityEngine;

using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
public class Detection : MonoBehaviour
{


    public bool startDetection = false;
    public float start;
    Texture2D loading1;
    Texture2D loading2;
    Rect rect1;

    public GameObject[] Passengers;
    public GameObject indicate, warning;
    public int timelimit;
    /// <summary>
    /// While true the raycast is skipped, so no new pickup can start. It is set when boarding ends
    /// and cleared through set(false).
    /// </summary>
    bool IsSeated;
    int layerMask = 8;
    float time = 2.0f;
    /// <summary>
    /// Index into Passengers of the passenger under the car. The same number is passed to
    /// Destination, where it indexes Endingpoints.
    /// </summary>
    public int temp;
    GameObject selectedCar, body, person;
    bool gamepause = true;
    Vector3 current;
    GameObject gameplay;
    Vector3 cuurentpo;
    bool opengate;
    public GameObject pivot;
    public AudioClip doorOpenSound;
    public bool displaybar = true;
    RaycastHit hit;
    /// <summary>
    /// Boarding restores these starting values when it ends: timeForDoor 3 s, timeFordoorClose 3 s,
    /// and time 2 s.
    /// </summary>
    float timeForDoor = 3.0f;
    float timeFordoorClose = 3.0f;
    bool firstTimeDoorclose = true;
    public Camera InsideCamera, OutsideCamera;
    GameObject[] ListOFScripts;
    bool insideCameraFlag = true;
    /// <summary>
    /// Static, so every Detection shares it; it is a separate flag from Destination.startime.
    /// </summary>
    public static bool starttime = false;

    public bool StartdetectionRetun()
    {
        return starttime;
    }

    // Use this for initialization
    void Start()
    {
        // Subscribed in Start and removed in OnDestroy, so a destroyed Detection leaves the static
        // SDF list.
        PassengerDirection.SDF += StartdetectionRetun;
        startDetection = false;
        start = Time.time;
        loading1 = (Texture2D)Resources.Load("GamePlay/loading1", typeof(Texture2D));
        loading2 = (Texture2D)Resources.Load("GamePlay/loading2", typeof(Texture2D));
        rect1 = new Rect(Screen.width / 2 - Utils.getX(116f) / 2, Utils.getY(100), Utils.getX(116f), Utils.getY(20));


        selectedCar = GameObject.Find(PlayerPrefs.GetString("selected_car"));
        gameplay = GameObject.Find("Gameplay");
        person = GameObject.Find("person");
    }

    // Update is called once per frame
    void Update()
    {

        if (firstTimeDoorclose)
        {
            firstTimeDoorclose = false;

        }
        Vector3 fwd = transform.TransformDirection(Vector3.up);
        startDetection = false;

        if (!IsSeated && !GamePlayScript.isGamePaused)
        {
            // The ray runs along the object's local down for at most 10 units. A hit counts only
            // if the collider's own GameObject is a Passengers entry, not a child of one.
            if (Physics.Raycast(transform.position, -fwd, out hit, 10))
            {

                Debug.DrawLine(transform.position, hit.point, Color.red);

               


                for (int i = 0; i < Passengers.Length; i++)
                {
                    if (hit.collider.gameObject == Passengers[i].gameObject)
                    {
                        temp = i;



                        startDetection = true;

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
        }

        if (starttime && !GamePlayScript.isGamePaused)
        {
            // For 2 s the five children of the passenger walk with PassengerDirection enabled, and
            // StopGameObjects(true) is sent on every frame.
            if (time > 0.0f)
            {

                time -= Time.deltaTime;
                Passengers[temp].transform.GetChild(0).animation.CrossFade("walk", 0.5f);
                Passengers[temp].transform.GetChild(1).animation.CrossFade("walk", 0.5f);
                Passengers[temp].transform.GetChild(2).animation.CrossFade("walk", 0.5f);
                Passengers[temp].transform.GetChild(3).animation.CrossFade("walk", 0.5f);
                Passengers[temp].transform.GetChild(4).animation.CrossFade("walk", 0.5f);
                 Passengers[temp].transform.GetChild(0).GetComponent<PassengerDirection>().enabled = true;
                    Passengers[temp].transform.GetChild(1).GetComponent<PassengerDirection>().enabled = true;
                    Passengers[temp].transform.GetChild(2).GetComponent<PassengerDirection>().enabled = true;
                    Passengers[temp].transform.GetChild(3).GetComponent<PassengerDirection>().enabled = true;
                    Passengers[temp].transform.GetChild(4).GetComponent<PassengerDirection>().enabled = true;
                gameplay.GetComponent<GamePlayScript>().StopGameObjects(true);
            }
            else
            {
                // After the walk the passenger object is hidden and a 3 s door wait runs.
                // StopGameObjects(false) below is sent on each of these frames.
                Passengers[temp].SetActive(false);
                if (timeFordoorClose > 0.0f)
                {


                    timeFordoorClose -= Time.deltaTime;
                }
                else
                {


                    if (!insideCameraFlag)
                    {
                        insideCameraFlag = true;
                        InsideCamera.gameObject.SetActive(true);
                        OutsideCamera.gameObject.SetActive(false);


                    }
                    // Timers go back to their starting values, and setting IsSeated stops the
                    // raycast until Destination's Reset calls set(false).
                    timeFordoorClose = 3.0f;
                    timeForDoor = 3.0f;
                    time = 2.0f;
                    starttime = false;
                    startDetection = false;
                    IsSeated = true;
                    opengate = false;
                    // The index must reach Destination before setbzy, because Destination's Update
                    // shows Endingpoints[previous] once busy is set.
                    this.transform.GetComponent("Destination").SendMessage("setarrayvalue", temp);
                    this.transform.GetComponent("Destination").SendMessage("setbzy", true);



                }
                gameplay.GetComponent<GamePlayScript>().StopGameObjects(false);
            }
        }

    }

    /// <summary>
    /// Called by Destination.Reset through SendMessage with false, which re-enables the pickup
    /// raycast.
    /// </summary>
    public void set(bool istart)
    {
        IsSeated = istart;
    }

    void OnDestroy()
    {
        PassengerDirection.SDF -= StartdetectionRetun;
    }

    void OnGUI()
    {

        // Counted on the repaint pass alone, so the bar and the door delay advance once a frame.
        if (startDetection && Event.current.type == EventType.Repaint)
        {

            if (rect1.width > 0)
            {
                rect1.width -= Utils.getX(0.5f);
                GUI.DrawTexture(new Rect(Screen.width / 2 - Utils.getX(116f) / 2, Utils.getY(100), Utils.getX(116f), Utils.getY(20)), loading1); GUI.DrawTextureWithTexCoords(rect1, loading2, new Rect(0.0f, 0.0f, rect1.width / Utils.getX(116f), 1.0f));
            }
            else
            {
                // In mode 1 the passenger timer is restarted on every frame after the bar
                // empties, until starttime makes Update take over.
                if (PlayerPrefs.GetInt("Mode") == 1)
                {
                    GameObject.FindGameObjectWithTag("GamePlay").GetComponent("GamePlayScript").SendMessage("RestartPassengerTime");
                }
                // The door delay counts only while startDetection holds, so leaving the passenger
                // pauses it without resetting it. opengate lets the sound play once per pickup.
                if (timeForDoor > 0.0f)
                {

                    timeForDoor -= Time.deltaTime;

                }
                else
                {
                    if (!opengate)
                    {
                        audio.PlayOneShot(doorOpenSound);
                        opengate = true;
                    }

                    starttime = true;
                }

            }
        }
    }


}
