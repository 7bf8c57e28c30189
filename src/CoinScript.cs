/*
 * Drives one collectible coin. It spins while IsRotate is set. On the first trigger contact it
 * plays the parent's collision animation and grab sound, raises Coin_Tick with 1, and switches
 * into a faster spin that shrinks the coin away. A coin that is never collected hides itself and
 * its parent once its assigned timer toggles.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {

    public delegate void OnClickEvent(int q);

    public event OnClickEvent Coin_Tick;

    private Timer coinDestroyTimer;
    public bool isDestroyMe;

    private int coinLaneType;

    private float rotationSpeed;

    private bool collided;

    //The coin is rotated if this flag is set
    public bool IsRotate = false;

    //Sound played on touch
    private AudioClip sound_coinGrab;

	// Use this for initialization
    void Start () {
	    isDestroyMe = false;
        rotationSpeed = 2;
        collided = false;

        sound_coinGrab = (AudioClip)Resources.Load("Sounds/CoinGrab", typeof(AudioClip));
	    gameObject.AddComponent(typeof(AudioSource));
    }

    /// <summary>
    /// Resets the timer before storing it, so the expiry countdown checked in Update starts when
    /// the timer is assigned.
    /// </summary>
    public void SetTimer(Timer time) {
        time.reset();
        coinDestroyTimer = time;
    }

    public Timer GetTimer() {
        return coinDestroyTimer;
    }

    public int GetLaneType() {
        return coinLaneType;
    }

    public void SetLaneType(int t) {
        coinLaneType = t;
    }

    /// <summary>
    /// Acts only on the first call. Setting rotationSpeed to 7 is also the marker Update uses to
    /// start shrinking.
    /// </summary>
    public void SetCollided(bool v)
    {
      if(!IsCollided())
      {
        collided = v;
        rotationSpeed = 7;
        if (v && PlayerPrefs.GetInt("sound") == 1)
        {
          audio.Play();
        }
      }
    } 

    public bool IsCollided()
    {
      return collided;
    }

	// Update is called once per frame
	void Update () {

	    if (IsRotate)
	    {
	      transform.Rotate(0,rotationSpeed,0);
	    }

	    // A speed of 7 only comes from SetCollided. Shrinking by 0.009 per frame from scale 1 goes
	    // below zero after 112 frames, and the next frame deactivates the object.
	    if (transform.localScale.x > 0 && rotationSpeed == 7.0f)
	    {
	        transform.localScale = new Vector3(transform.localScale.x - 0.009f, transform.localScale.y - 0.009f, transform.localScale.z - 0.009f);
	    }
	    else if (transform.localScale.x < 0)
	    {
	        gameObject.SetActive(false);
	    }

	    // A collided coin never expires here, so it finishes its shrink instead of vanishing
	    // early.
	    if (!IsCollided() && coinDestroyTimer && coinDestroyTimer.Toggle())
	    {
	      isDestroyMe = true;
	      gameObject.SetActive(false);
          transform.parent.gameObject.SetActive(false);
	    }

    }

    void ToggleDestroy(int t)
    {
        isDestroyMe = true;
    }

    void OnTriggerEnter(Collider collider)
    {
      if(!IsCollided())
      {
        transform.parent.animation.Play("CoinCollisionAnimation");
        audio.PlayOneShot(sound_coinGrab);
        Coin_Tick(1);
        SetCollided(true);
      }
    }

}
