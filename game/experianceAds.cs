/*
 * Waits two seconds after start, then asks the assigned ad manager to run call_Vast3D.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class experianceAds : MonoBehaviour
{
	public CallAdManager myObj;

    void Start()
    {
        StartCoroutine("waitTime");
    }

    IEnumerator waitTime()
    {
        yield return new WaitForSeconds(2f);

		myObj.call_Vast3D ();

    }
}
