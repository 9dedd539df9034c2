/*
 * Destroys the GameObject it is attached to half a second after Start begins, giving it a fixed
 * lifetime.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class spark_selfDestroy : MonoBehaviour
{

    public spark_selfDestroy()
    {
    }

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5F);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
