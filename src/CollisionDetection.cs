/*
 * Tracks whether this object's collider tagged "Collider" is touching something. Entry sets
 * isCollideEnter, exit clears it, and each stay frame recomputes isTouchingCollider from the
 * contact points and copies the result into isCollided.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {

    private bool isCollided;
    private bool isCollideEnter;
    private bool isTouchingCollider;
    

	// Use this for initialization
	void Start () {    	
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter(Collision collision)
    {

        for (int i = 0; i < collision.contacts.Length; i++ )
        {
            ContactPoint contactPoint = collision.contacts[i];
            Debug.Log(contactPoint.thisCollider.name + "     " + contactPoint.thisCollider.tag + "     " + contactPoint.otherCollider.name + "    " + contactPoint.otherCollider.tag);
            if(contactPoint.thisCollider.tag == "Collider")
            {
                isCollideEnter = true;
                break;
            }
        }

        
    }

    void OnCollisionExit(Collision collision)
    {
        // Cleared on any exit, whichever contact ended.
        isCollideEnter = false;
        Debug.Log("Exit Stay");
    }

    void OnCollisionStay(Collision collision)
    {
        // Once GamePlayScript.isGameOver is set, the loop runs no iterations, so
        // isTouchingCollider keeps its last value. Each untagged point clears the flag, and the
        // break keeps a tagged match.
        for (int i = 0; i < collision.contacts.Length && !GamePlayScript.isGameOver; i++)
        {
            ContactPoint contactPoint = collision.contacts[i];
            if (contactPoint.thisCollider.tag == "Collider")
            {
                isTouchingCollider = true;
                break;
            }
            else
            {
                isTouchingCollider = false;
            }
        }

        // After every stay frame, isCollided ends up equal to isTouchingCollider.
        if (isTouchingCollider && !isCollided)
        {
            isCollided = true;
        }
        else if (!isTouchingCollider)
        {
            isCollided = false;
        }
    }
}
