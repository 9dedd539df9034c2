/*
 * Spawns spark prefabs at the contact points of ongoing collisions and clears them away.
 * OnCollisionStay runs as a coroutine. Against layer 22 it spawns one spark per contact, half a
 * second apart, and the sparking flag stops runs from overlapping. Against layer 23 it spawns
 * sparks at every contact at once, but only when the local forward speed is above 15. The
 * canDestroy flag is set by both paths and by OnCollisionExit, and while it is set Update destroys
 * objects named "mySpark(Clone)" and "mySpark", at most one of each per frame.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class spark : MonoBehaviour
{

    public Transform Spark_;
    private bool canDestroy;
    private bool sparking;
    private Rigidbody thisRigidbody;
    private Transform thisTransform;
    private Vector3 car_relativeVelocity;
    public spark()
    {
    }

    public virtual void Start()
    {
        // Update reads these cached references, so it depends on Start having run.
        thisRigidbody = rigidbody;
        thisTransform = transform;
    }

    public virtual IEnumerator OnCollisionStay(Collision collision)
    {
        // Each stay callback clears the flag, so cleanup in Update pauses until a path below sets
        // it again.
        canDestroy = false;
        if (collision.collider.gameObject.layer == 22)
        {
            // One run of sparks at a time, so a contact kept over many physics steps still gets
            // half a second between them.
            if (sparking)
            {
                yield break;
            }
            sparking = true;
            int i = 0;
            ContactPoint[] contactPoints = collision.contacts;
            int contactCount = contactPoints.Length;
            while ((i < contactCount))
            {
                UnityEngine.Object.Instantiate(Spark_, contactPoints[i].point, Quaternion.identity);
                // The wait comes after each spawn, so three contacts take 1.5 s, and setting
                // canDestroy lets Update start clearing sparks while the loop continues.
                yield return new WaitForSeconds(0.5F);
                canDestroy = true;
                i++;
            }
            sparking = false;
        }

        else
        {
            if (collision.collider.gameObject.layer == 23)
            {
                // This means z is greater than 15: a local forward speed of 15 makes no sparks,
                // and 15.1 makes them.
                if ((!((car_relativeVelocity.z <= 15))))
                {
                    int i = 0;
                    ContactPoint[] contactPoints = collision.contacts;
                    int contactCount = contactPoints.Length;
                    while ((i < contactCount))
                    {
                        UnityEngine.Object.Instantiate(Spark_, contactPoints[i].point, Quaternion.identity);
                        // Setting the flag right away lets Update begin removing these sparks on
                        // the next frame.
                        canDestroy = true;
                        i++;
                    }
                }
            }
        }
    }

    public virtual void OnCollisionExit()
    {
        // Only one object of each name is destroyed here, and the flag lets Update remove any
        // others over the following frames.
        canDestroy = true;
        if (GameObject.Find("mySpark(Clone)") != null)
        {
            UnityEngine.Object.Destroy(GameObject.Find("mySpark(Clone)"));
        }

        if (GameObject.Find("mySpark") != null)
        {
            UnityEngine.Object.Destroy(GameObject.Find("mySpark"));
        }

        canDestroy = true;
    }

    public virtual void Update()
    {
        // The velocity is converted into this object's local space each frame, so its z is the
        // forward speed that the layer-23 check reads.
        car_relativeVelocity = thisTransform.InverseTransformDirection(thisRigidbody.velocity);
        if (canDestroy)
        {
            if (GameObject.Find("mySpark(Clone)") != null)
            {
                UnityEngine.Object.Destroy(GameObject.Find("mySpark(Clone)"));
            }

            if (GameObject.Find("mySpark") != null)
            {
                UnityEngine.Object.Destroy(GameObject.Find("mySpark"));
            }
        }
    }

    public virtual void Main()
    {
    }
}
